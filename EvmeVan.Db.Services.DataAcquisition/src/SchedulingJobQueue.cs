using System.Collections.Generic;
using System.Threading;
using EvmeVan.Communication;
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.Chronological;

namespace EvmeVan.Db.Services.DataAcquisition
{
    internal class SchedulingJobQueue
        : JobQueue
    {
        internal SchedulingJobQueue(AutoResetEvent jobsToExecuteAvailableSignal)
            : base(jobsToExecuteAvailableSignal)
        {
            _toleranceChangedJobBuffer = new Dictionary<int, ToleranceChangedJob>();
        }

        internal override void EnqueueAnyParameterChangedJob(AnyParameterChangedJob anyParameterChangedJob)
        {
            BufferAnyParameterChangedJob(anyParameterChangedJob);
        }

        internal override void EnqueueAxisIndependentResultAvailableJob(TransactionalJob axisIndependentResultAvailableJob)
        {
            EnqueueBufferedJobs(axisIndependentResultAvailableJob.EventTimestamp);

            EnqueueJob(axisIndependentResultAvailableJob);
            JobsToExecuteAvailableSignal.Set();
        }

        internal override void EnqueueDataSetLoadedJob(DataSetLoadedJob dataSetLoadedJob)
        {
            BufferDataSetLoadedJob(dataSetLoadedJob);
        }

        internal override void EnqueuePressControlPropertiesChangedJob(PressControlPropertiesChangedJob pressControlPropertiesChangedJob)
        {
            EnqueueJob(pressControlPropertiesChangedJob);
            JobsToExecuteAvailableSignal.Set();
        }

        internal override void EnqueuePressControlPropertiesSynchronizationJob(PressControlPropertiesSynchronizationJob pressControlPropertiesSynchronizationJob)
        {
            EnqueueJob(pressControlPropertiesSynchronizationJob);
            JobsToExecuteAvailableSignal.Set();
        }

        internal override void EnqueuePressResultAvailableJob(TransactionalJob pressResultAvailableJob)
        {
            EnqueueBufferedJobs(pressResultAvailableJob.EventTimestamp);

            EnqueueJob(pressResultAvailableJob);
            JobsToExecuteAvailableSignal.Set();
        }

        internal override void EnqueueProjectLoadedJob(ProjectLoadedJob projectLoadedJob)
        {
            EnqueueBufferedJobs(projectLoadedJob.EventTimestamp);

            EnqueueJob(projectLoadedJob);
            JobsToExecuteAvailableSignal.Set();
        }

        internal override void EnqueueProjectSynchronizationJob(ProjectSynchronizationJob projectSynchronizationJob)
        {
            EnqueueJob(projectSynchronizationJob);
            JobsToExecuteAvailableSignal.Set();
        }

        internal override void EnqueueSettingsChangedJob(SettingsChangedJob settingsChangedJob)
        {
            EnqueueJob(settingsChangedJob);
            JobsToExecuteAvailableSignal.Set();
        }

        internal override void EnqueueToleranceChangedJob(ToleranceChangedJob toleranceChangedJob)
        {
            BufferToleranceChangedJob(toleranceChangedJob);
        }

        private AnyParameterChangedJob AnyParameterChangedJobBuffer { get; set; }

        private void BufferAnyParameterChangedJob(AnyParameterChangedJob anyParameterChangedJob)
        {
            lock (UnderlyingJobQueue)
            {
                // check whether new project has been loaded but not yet communicated to database.
                // Buffer parameter change job until project has been communicated to database.
                if (DataSetLoadedJobBuffer == null)
                {
                    AnyParameterChangedJobBuffer = anyParameterChangedJob;
                }
            }
        }

        private void BufferDataSetLoadedJob(DataSetLoadedJob dataSetLoadedJob)
        {
            lock (UnderlyingJobQueue)
            {
                DataSetLoadedJobBuffer = dataSetLoadedJob;

                // if data set has been loaded no other previous buffers are needed any more
                AnyParameterChangedJobBuffer = null;
                ToleranceChangedJobBuffer.Clear();
            }
        }

        private void BufferToleranceChangedJob(ToleranceChangedJob toleranceChangedJob)
        {
            lock (UnderlyingJobQueue)
            {
                // check whether new project has been loaded but not yet communicated to database.
                // Buffer parameter change job until project has been communicated to database.
                if (DataSetLoadedJobBuffer == null)
                {
                    int zeroBasedAxisNumber = toleranceChangedJob.Axis.ZeroBasedNumber;
                    ToleranceChangedJobBuffer[zeroBasedAxisNumber] = toleranceChangedJob;
                }
            }
        }

        private DataSetLoadedJob DataSetLoadedJobBuffer { get; set; }

        private void EnqueueBufferedJobs(Timestamp adjustedEventTimestamp)
        {
            lock (UnderlyingJobQueue)
            {
                // if project has been newly loaded, its jobs have to be executed first.
                if (DataSetLoadedJobBuffer != null)
                {
                    // Replace EventTimestamps of buffered project load jobs by time stamp of result jobs.
                    // This happens in case the current result is acquired with the same configuration data (project, parameters, etc.)
                    // as loaded at earlier timestamp. This the case when close COMPLETE or FINAL head measure.
                    DataSetLoadedJobBuffer.ReplaceEventTimestamp(adjustedEventTimestamp);

                    EnqueueJob(DataSetLoadedJobBuffer);
                    DataSetLoadedJobBuffer = null;
                }

                if (AnyParameterChangedJobBuffer != null)
                {
                    // Replace EventTimestamp of buffered parameter change job by time stamp of result job
                    AnyParameterChangedJobBuffer.ReplaceEventTimestamp(adjustedEventTimestamp);

                    EnqueueJob(AnyParameterChangedJobBuffer);
                    AnyParameterChangedJobBuffer = null;
                }
                foreach (ToleranceChangedJob toleranceChangedJob in ToleranceChangedJobBuffer.Values)
                {
                    // Replace EventTimestamp of buffered parameter change job by time stamp of result job
                    toleranceChangedJob.ReplaceEventTimestamp(adjustedEventTimestamp);
                    EnqueueJob(toleranceChangedJob);
                }
                ToleranceChangedJobBuffer.Clear();
            }
        }

        private readonly Dictionary<int, ToleranceChangedJob> _toleranceChangedJobBuffer;

        private Dictionary<int, ToleranceChangedJob> ToleranceChangedJobBuffer
        {
            get
            {
                return _toleranceChangedJobBuffer;
            }
        }
    }
}
