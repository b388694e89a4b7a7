/*
 * Refreshes one axis's tolerance file after the press control reports a tolerance change. It reads
 * the file for the axis and replaces it in the cached system data set, so later results use it. It
 * stores the file with the event timestamp and then confirms the event.
 */
using log4net;
using EvmeVan.Communication;
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.ProcessPreset;

namespace EvmeVan.Db.Services.DataAcquisition
{
    internal class ToleranceChangedJob
        : JobBase
    {
        internal ToleranceChangedJob(IJobContext jobContext, Timestamp eventTimestamp, System.Guid invokeId, Axis axis)
            : base(jobContext, eventTimestamp, invokeId)
        {
            Axis = axis;
        }
        
        /// <summary>
        /// The scheduling queue keys its buffer by `Axis.ZeroBasedNumber`, so a later buffered job
        /// for the same axis replaces an earlier one.
        /// </summary>
        internal Axis Axis
        {
            get;
            private set;
        }

        internal override void Execute()
        {
            ToleranceFile toleranceFile = JobContext.Connection.ProcessPresetTransfer.ReadToleranceFile(Axis);
            // The cache is updated before the database store, so the cached tolerance is already
            // replaced if the store throws.
            JobContext.CurrentSystemDataSet.TolerancePackage.ReplaceToleranceFile(toleranceFile, Axis);
            JobContext.DataStorageChannel.ProcessPresetStorage.StoreTolerance(toleranceFile, Axis, EventTimestamp);

            // Reached only after both the cache update and the store have returned.
            JobContext.Connection.ProcessPresetTransfer.ConfirmEvent(InvokeId);
        }

        private static readonly ILog Logger = LogManager.GetLogger(typeof(JobHandler));
    }
}
