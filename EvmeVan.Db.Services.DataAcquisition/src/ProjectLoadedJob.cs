/*
 * Handles a project load reported by the press control. It reads the project and caches it, then
 * reads the system data set for that freshly cached project. It stores both with the event
 * timestamp and finally confirms the event. The order matters, because the data set read uses the
 * project just read.
 */
using log4net;
using EvmeVan.Communication;
using EvmeVan.EntityModel.Chronological;

namespace EvmeVan.Db.Services.DataAcquisition
{
    internal class ProjectLoadedJob
        : JobBase
    {

        internal ProjectLoadedJob(IJobContext jobContext, Timestamp eventTimestamp, System.Guid invokeId)
            : base(jobContext, eventTimestamp, invokeId)
        {
        }

        internal override void Execute()
        {
            var connection = JobContext.Connection;

            // acquire project data available from PressControl
            JobContext.CurrentProject = JobContext.Connection.ProcessPresetTransfer.ReadProject();

            // acquire (cashed at PressControl) set points

            JobContext.CurrentSystemDataSet = JobContext.Connection.ProcessPresetTransfer.ReadSystemDataSet(JobContext.CurrentProject);

            // Store loaded project to db
            JobContext.DataStorageChannel.ProcessPresetStorage.StoreProject(JobContext.CurrentProject,
                                                                            JobContext.CurrentSystemDataSet,
                                                                            EventTimestamp);

            // Confirmation comes last, so the event is confirmed only after both reads and the
            // database store have returned.
            connection.ProcessPresetTransfer.ConfirmEvent(InvokeId);
        }

        private static readonly ILog Logger = LogManager.GetLogger(typeof(JobHandler));
    }
}
