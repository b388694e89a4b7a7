using EvmeVan.EntityModel.Chronological;

namespace EvmeVan.Db.Services.DataAcquisition
{
    /// <summary>
    /// Der Job ReadProductDataJob entspricht dem Event PC_READ_PRODUCT_DATA der DLL-Schnittstelle. Der Job besteht
    /// aus drei Schritten: (a) Lesen des PC-Projektes und des Systemdatensatzes vom PC, (b) Speichern
    /// des PC-Projektes und des Systemdatensatzes in die DB, (c) Bestätigung des Events an den PC.
    /// </summary>
    internal class ReadProductDataJob : JobBase
    {
        ///<summary>
        /// A constructor is required by the class 'InstantiatedJob'.
        ///</summary>
        ///<param name="jobContext">The common job context containing relevant information.</param>
        /// <param name="eventTimestamp">The timestamp of the incoming event that triggers the job.</param>
        /// <param name="invokeId">The invoke ID of the incoming event that triggers the job.</param>
        internal ReadProductDataJob(IJobContext jobContext, Timestamp eventTimestamp, System.Guid invokeId)
            : base(jobContext, eventTimestamp, invokeId)
        {
        }

        ///<summary>
        /// Die Methode Execute() führt die folgenden Aktionen aus: (a) Lesen des PC-Projektes und des Systemdatensatzes
        /// vom PC, (b) Speichern des PC-Projektes und des Systemdatensatzes in die DB, (c) Bestätigung des Events an
        /// den PC.
        ///</summary>
        internal override void Execute()
        {
            JobContext.Connection.EnsurePressControlHasFinishedStartupInitialization();
            JobContext.CurrentProject = JobContext.Connection.ProcessPresetTransfer.ReadProject();
            JobContext.CurrentSystemDataSet = JobContext.Connection.ProcessPresetTransfer.ReadSystemDataSet
                (JobContext.CurrentProject);
            JobContext.DataStorageChannel.ProcessPresetStorage.StoreProductData(JobContext.CurrentProject,
                                                                                JobContext.CurrentSystemDataSet,
                                                                                EventTimestamp);
            JobContext.Connection.ProcessPresetTransfer.ConfirmEvent(InvokeId);
        }
    }
}
