using System;
using System.Globalization;
using EvmeVan.EntityModel.Chronological;

namespace EvmeVan.Db.Services.DataAcquisition
{
    ///<summary>
    /// Base class for jobs. At the base of JobBase lies an abstract and parameterless method. Iternally it generalizes
    /// jobs performing commands only and jobs performing commands and returning a result. The result of the job
    /// execution may be a resource that can be used for invoking a transaction or a method to trigger a transaction
    /// execution. As well external events and cyclically timed events will be decribed and handled by jobs. Together 
    /// with the job processor jobs and transactions are the operational logic of the service.
    ///</summary>
    internal abstract class JobBase
    {
        ///<summary>
        /// Empty constructor for derived classes.
        ///</summary>
        ///<param name="jobContext">The common job context containing relevant information.</param>
        ///<param name="eventTimestamp">The timestamp of the incoming event that triggers the job.</param>
        ///<param name="invokeId">The invoke ID of the incoming event that triggers the job.</param>
        internal JobBase(IJobContext jobContext, Timestamp eventTimestamp, Guid invokeId)
        {
            if (jobContext == null)
                throw new ArgumentNullException("jobContext");

            JobContext = jobContext;
            EventTimestamp = eventTimestamp;
            InvokeId = invokeId;
        }

        /// <summary>
        /// After job execution cleanup all in progress host events with an invoke ID that matches the invoke ID of the
        /// executed job. Hence there is no need to give it a second look, because it is already processed. Assumes that a
        /// job is only based on one incoming event.
        /// </summary>
        internal virtual void AfterExecution()
        {
            JobContext.Connection.CleanupOutdatedEvent(InvokeId);
        }

        /// <summary>
        /// Is called before each job is executed.
        /// </summary>
        internal virtual void BeforeExecution()
        {
            // It is not implemented by the CommonJobBase class, because exactly one job is used by one transaction
            // only. Hence it is rather implemented by the TransactionalJob.
        }

        /// <summary>
        /// Gets the timestamp of the incoming event that triggers the job.
        /// </summary>
        internal Timestamp EventTimestamp { get; private set; }

        /// <summary>
        /// Gets the invoke ID of the incoming event that triggers the job.
        /// </summary>
        internal Guid InvokeId { get; private set; }

        /// <summary>
        /// Updates the event timestamp with the timestamp of a read backup file. The current event timestamp for the job
        /// is replaced by the given timestamp. Attention: Use with care, because this operation should be limited to the
        /// initial serialized transaction situation.
        /// </summary>
        /// <param name="updatedTimestamp">Timestamp of the related backup file</param>
        internal void ReplaceEventTimestamp(Timestamp updatedTimestamp)
        {
            EventTimestamp = updatedTimestamp;
        }

        /// <summary>
        /// Gets the current job context.
        /// </summary>
        protected IJobContext JobContext { get; private set; }

        /// <summary>
        /// The default ToString implementation.
        /// </summary>
        /// <returns>Returns a friendly type and object information string of the job.</returns>
        public override string ToString()
        {
            string s = String.Format(CultureInfo.InvariantCulture, "{0,-35}-> EventTimestamp={1} InvokeId={2}",
                                     GetType().Name, EventTimestamp, InvokeId);
            return s;
        }

        /// <summary>
        /// Executes a job.
        /// </summary>
        internal abstract void Execute();
    }
}
