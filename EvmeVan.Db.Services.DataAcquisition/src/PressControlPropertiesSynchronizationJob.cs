using EvmeVan.EntityModel.Chronological;
using System;

namespace EvmeVan.Db.Services.DataAcquisition
{
    /// <summary>
    /// PC's "SynchronizePressControlProperties" notification is a combination of the job-based implementation of all specific
    /// event-based service methods.
    /// </summary>
    internal class PressControlPropertiesSynchronizationJob : JobBase
    {
        /// <summary>
        /// Constructor for creation of a "PressControlPropertiesSynchronizationJob" job instance.
        /// </summary>
        /// <param name="jobContext">The common job context containing relevant information.</param>
        /// <param name="eventTimestamp">The timestamp of the incoming event that triggers the job.</param>
        /// <param name="invokeId">The invoke ID of the incoming event that triggers the job.</param>
        internal PressControlPropertiesSynchronizationJob(IJobContext jobContext, Timestamp eventTimestamp, Guid invokeId)
            : base(jobContext, eventTimestamp, invokeId)
        {
        }
        /// <summary>
        /// Executes a job triggered by receiving the SYNCHRONIZE_PRESS_CONTROL event call. This job sets PC controller properties in 
        /// the context and stores these properties to the database.
        /// </summary>
        internal override void Execute()
        {
            JobContext.Connection.EnsurePressControlHasFinishedStartupInitialization();
            
            JobContext.CurrentPressControlProperties = JobContext.Connection.PressControlPropertiesTransfer.ReadPressControlProperties();
            
            JobContext.DataStorageChannel.PressControlPropertiesStorage.
                StorePressControlPropertiesForSynchronization(JobContext.CurrentPressControlProperties, EventTimestamp);

            JobContext.Connection.ProcessPresetTransfer.ConfirmEvent(InvokeId);

        }
    }
}
