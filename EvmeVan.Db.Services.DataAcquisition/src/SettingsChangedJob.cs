/*
 * Replaces the settings in the cached system data set with settings re-read from the press
 * control, using the cached project's axis configuration, then confirms the event. The database is
 * not written here.
 */
using EvmeVan.Communication;
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.ProcessPreset;

namespace EvmeVan.Db.Services.DataAcquisition
{
    internal class SettingsChangedJob
        : JobBase
    {

        internal SettingsChangedJob(IJobContext jobContext, Timestamp eventTimestamp, System.Guid invokeId)
            : base(jobContext, eventTimestamp, invokeId)
        {
        }

        internal override void Execute()
        {
            Settings settingsRetransmitted = JobContext.Connection.ProcessPresetTransfer.ReadSettings(JobContext.CurrentProject.AxisConfiguration);
            // Only the cached data set changes, so later result transactions read their
            // acquisition settings from the new values.
            JobContext.CurrentSystemDataSet.ReplaceSettings(settingsRetransmitted);

            JobContext.Connection.ProcessPresetTransfer.ConfirmEvent(InvokeId);
        }
    }
}
