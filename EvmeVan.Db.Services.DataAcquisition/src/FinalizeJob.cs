using EvmeVan.EntityModel.Chronological;
using log4net;

namespace EvmeVan.Db.Services.DataAcquisition
{
    /// <summary>
    /// Finalize job: Is called at the end of the running job loop, i.e the job loop is running as long as the 
    /// finalize job isn't sent for execution.
    /// </summary>
    internal class FinalizeJob : JobBase
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof (FinalizeJob));

        ///<summary>
        /// A constructor is required by the class 'InstantiatedJob'.
        ///</summary>
        ///<param name="jobContext">The common job context containing relevant information.</param>
        /// <param name="eventTimestamp">The timestamp of the incoming event that triggers the job.</param>
        /// <param name="invokeId">The invoke ID of the incoming event that triggers the job.</param>
        internal FinalizeJob(IJobContext jobContext, Timestamp eventTimestamp, System.Guid invokeId)
            : base(jobContext, eventTimestamp, invokeId)
        {
        }

        /// <summary>
        /// Executes the finalize job by sending the signal to terminate the worker thread.
        /// </summary>
        internal override void Execute()
        {
            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("This is the signal for the worker thread to terminate.");
            }
        }
    }
}
