/*
 * Brings the database in line with the press control's current project. It first makes the
 * connection ensure that the press control has finished startup initialization. It then reads the
 * project and its system data set into the job context and stores them through the synchronization
 * store with the event timestamp. Only after that does it confirm the event.
 */
using log4net;
using EvmeVan.Communication;
using EvmeVan.EntityModel.Chronological;

namespace EvmeVan.Db.Services.DataAcquisition
{
    internal class ProjectSynchronizationJob
        : JobBase
    {

        internal ProjectSynchronizationJob(IJobContext jobContext, Timestamp eventTimestamp, System.Guid invokeId)
            : base(jobContext, eventTimestamp, invokeId)
        {
        }

        internal override void Execute()
        {
            var connection = JobContext.Connection;

            // Runs before any read, so the project is read only after this call returns.
            JobContext.Connection.EnsurePressControlHasFinishedStartupInitialization();

            // read (cached at PressControl) set points

            JobContext.CurrentProject = JobContext.Connection.ProcessPresetTransfer.ReadProject();
            // Reads the data set for the project cached on the previous line.
            JobContext.CurrentSystemDataSet = JobContext.Connection.ProcessPresetTransfer.ReadSystemDataSet(JobContext.CurrentProject);

            // synchronize with database

            JobContext.DataStorageChannel.ProcessPresetStorage.StoreProjectForSynchronization(JobContext.CurrentProject, JobContext.CurrentSystemDataSet, EventTimestamp);

            connection.ProcessPresetTransfer.ConfirmEvent(InvokeId);
        }
    }

}
