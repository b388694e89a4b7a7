using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using EvmeVan.EntityModel.Chronological;
using log4net;

namespace EvmeVan.Db.Services.DataAcquisition
{
    /// <summary>
    /// Base class for "JobQueue".
    /// </summary>
    internal class JobQueue
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof (JobQueue));
        private readonly AutoResetEvent _jobsToExecuteAvailableSignal;
        private readonly Queue<JobBase> _underlyingJobQueue;

        /// <summary>
        /// Creates a JobQueue-instance. This queue is used as a thread-safe buffer between worker thread and all other
        /// participating threads. Invariant(s): This class needs to perform all locking and therefore the
        /// underlying queue may only be manipulated using methods from this class. If worker- and other threads try to
        /// manipulate the underlying queue directly, it likely get corrupted, which in turn leads to difficult to track
        /// bugs.
        /// </summary>
        /// <param name="jobsToExecuteAvailableSignal">
        /// An "AutoResetEvent" object for the signalling between producer and consumer threads.
        /// </param>
        internal JobQueue(AutoResetEvent jobsToExecuteAvailableSignal)
        {
            _jobsToExecuteAvailableSignal = jobsToExecuteAvailableSignal;
            _underlyingJobQueue = new Queue<JobBase>();
        }

        /// <summary>
        /// Enqueues "AnyParameterChangedJob".
        /// </summary>
        internal virtual void EnqueueAnyParameterChangedJob(AnyParameterChangedJob anyParameterChangedJob)
        {
            EnqueueJob(anyParameterChangedJob);
            JobsToExecuteAvailableSignal.Set();
        }

        /// <summary>
        /// Enqueues "AxisIndependentResultAvailableJob".
        /// </summary>
        internal virtual void EnqueueAxisIndependentResultAvailableJob(TransactionalJob axisIndependentResultAvailableJob)
        {
            EnqueueJob(axisIndependentResultAvailableJob);
            JobsToExecuteAvailableSignal.Set();
        }

        /// <summary>
        /// Enqueues "DataSetLoadedJob".
        /// </summary>
        internal virtual void EnqueueDataSetLoadedJob(DataSetLoadedJob dataSetLoadedJob)
        {
            EnqueueJob(dataSetLoadedJob);
            JobsToExecuteAvailableSignal.Set();
        }

        /// <summary>
        /// Enqueues "DataStorageCheckJob".
        /// </summary>
        internal void EnqueueDataStorageCheckJob(DataStorageCheckJob dataStorageCheckJob)
        {
            EnqueueJob(dataStorageCheckJob);

            JobsToExecuteAvailableSignal.Set();
        }

        /// <summary>
        /// Enqueues "FinalizeJob".
        /// </summary>
        internal void EnqueueFinalizeJob(FinalizeJob finalizeJob)
        {
            EnqueueJob(finalizeJob);

            JobsToExecuteAvailableSignal.Set();
        }

        /// <summary>
        /// Enqueues "PressControlPropertiesChangedJob".
        /// </summary>
        internal virtual void EnqueuePressControlPropertiesChangedJob(PressControlPropertiesChangedJob pressControlPropertiesChangedJob)
        {
            EnqueueJob(pressControlPropertiesChangedJob);
            JobsToExecuteAvailableSignal.Set();
        }

        /// <summary>
        /// Enqueues "PressControlPropertiesSynchronizationJob".
        /// </summary>
        internal virtual void EnqueuePressControlPropertiesSynchronizationJob(
            PressControlPropertiesSynchronizationJob pressControlPropertiesSynchronizationJob)
        {
            EnqueueJob(pressControlPropertiesSynchronizationJob);
            JobsToExecuteAvailableSignal.Set();
        }

        /// <summary>
        /// Enqueues "PressResultAvailableJob".
        /// </summary>
        internal virtual void EnqueuePressResultAvailableJob(
            TransactionalJob pressResultAvailableJob)
        {
            EnqueueJob(pressResultAvailableJob);
            JobsToExecuteAvailableSignal.Set();
        }

        /// <summary>
        /// Enqueues "ProjectLoadedJob".
        /// </summary>
        internal virtual void EnqueueProjectLoadedJob(ProjectLoadedJob projectLoadedJob)
        {
            EnqueueJob(projectLoadedJob);
            JobsToExecuteAvailableSignal.Set();
        }

        /// <summary>
        /// Enqueues "ProjectSynchronizationJob".
        /// </summary>
        internal virtual void EnqueueProjectSynchronizationJob(ProjectSynchronizationJob projectSynchronizationJob)
        {
            EnqueueJob(projectSynchronizationJob);
            JobsToExecuteAvailableSignal.Set();
        }

        /// <summary>
        /// Enqueues "ReadProductDataJob".
        /// </summary>
        internal virtual void EnqueueReadProductDataJob(ReadProductDataJob readProductDataJob)
        {
            EnqueueJob(readProductDataJob);
            JobsToExecuteAvailableSignal.Set();
        }

        /// <summary>
        /// Enqueues "WriteProductDataJob".
        /// </summary>
        internal virtual void EnqueueWriteProductDataJob(WriteProductDataJob writeProductDataJob)
        {
            EnqueueJob(writeProductDataJob);
            JobsToExecuteAvailableSignal.Set();
        }

        /// <summary>
        /// Enqueues "WriteProductDataJob_Event".
        /// </summary>
        internal virtual void EnqueueWriteProductDataJob_Event(WriteProductDataJob_Event writeProductDataJob_Event)
        {
            EnqueueJob(writeProductDataJob_Event);
            JobsToExecuteAvailableSignal.Set();
        }

        /// <summary>
        /// Enqueues "SettingsChangedJob".
        /// </summary>
        internal virtual void EnqueueSettingsChangedJob(SettingsChangedJob settingsChangedJob)
        {
            EnqueueJob(settingsChangedJob);
            JobsToExecuteAvailableSignal.Set();
        }

        /// <summary>
        /// Enqueues "StatusBroadcastJob".
        /// </summary>
        internal void EnqueueStatusBroadcastJob(StatusBroadcastJob statusBroadcastJob)
        {
            EnqueueJob(statusBroadcastJob);
            JobsToExecuteAvailableSignal.Set();
        }

        /// <summary>
        /// Enqueues "StatusSynchronizationJob".
        /// </summary>
        internal virtual void EnqueueStatusSynchronizationJob(StatusSynchronizationJob statusSynchronizationJob)
        {
            EnqueueJob(statusSynchronizationJob);
            JobsToExecuteAvailableSignal.Set();
        }

        /// <summary>
        /// Enqueues "ToleranceChangedJob".
        /// </summary>
        internal virtual void EnqueueToleranceChangedJob(ToleranceChangedJob toleranceChangedJob)
        {
            EnqueueJob(toleranceChangedJob);
            JobsToExecuteAvailableSignal.Set();
        }

        /// <summary>
        /// Gets all jobs stored in the job queue for execution.
        /// </summary>
        /// <remarks>Not virtual for performance reasons.</remarks>
        /// <returns>A <see cref="Queue{TJob}"/> object containing job instances.</returns>
        internal Queue<JobBase> GetJobsForExecution()
        {
            var jobsForExecution = new Queue<JobBase>();
            // Lock underlying job queue
            lock (UnderlyingJobQueue)
            {
                while (UnderlyingJobQueue.Count > 0)
                {
                    var job = UnderlyingJobQueue.Dequeue();
                    jobsForExecution.Enqueue(job);
                }
            } // unlock underlying job queue
            return jobsForExecution;
        }

        /// <summary>
        /// Enqueues a job into the job queue.
        /// </summary>
        /// <param name="job">An object from class <see cref="JobBase"/> or derived classes.</param>
        protected void EnqueueJob(JobBase job)
        {
            if (job == null)
                return;

            // Lock underlying job queue
            lock (UnderlyingJobQueue)
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(String.Format(CultureInfo.InvariantCulture, "Enqueuing: {0}", job));
                }
                UnderlyingJobQueue.Enqueue(job);

                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(String.Format(CultureInfo.InvariantCulture, "Queue length is: {0}",
                                               UnderlyingJobQueue.Count));

                    var i = 1;
                    foreach (var j in UnderlyingJobQueue)
                    {
                        Logger.Debug(String.Format(CultureInfo.InvariantCulture, "Job #{0}: {1}", i, j));
                        i++;
                    }
                }
            } // unlock underlying job queue
        }

        /// <summary>
        /// Gets a <c>AutoResetEvent</c> object for signaling that at least one job waits for execution.
        /// </summary>
        protected AutoResetEvent JobsToExecuteAvailableSignal
        {
            get
            {
                return _jobsToExecuteAvailableSignal;
            }
        }

        /// <summary>
        /// Gets an underlying <see cref="Queue{T}"/> wrapped by this job queue.
        /// </summary>
        protected Queue<JobBase> UnderlyingJobQueue
        {
            get
            {
                return _underlyingJobQueue;
            }
        }
    }
}
