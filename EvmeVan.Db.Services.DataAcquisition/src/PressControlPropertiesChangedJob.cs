/*
 * Handles a user-changed event. It reads the press control properties from the controller, sets
 * them on the job context (and so on the shared configuration entry), stores them under the event
 * timestamp and then confirms the event by its invoke id.
 */
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.Chronological;
using System;

namespace EvmeVan.Db.Services.DataAcquisition
{
    internal class PressControlPropertiesChangedJob : JobBase
    {
        internal PressControlPropertiesChangedJob(
            IJobContext jobContext,
            Timestamp eventTimestamp,
            Guid invokeId) : base(jobContext, eventTimestamp, invokeId)
        {
        }



        internal override void Execute()
        {
            PressControlProperties pressControlProperties =
            JobContext.Connection.PressControlPropertiesTransfer.ReadPressControlProperties();

            JobContext.CurrentPressControlProperties = pressControlProperties;

            JobContext.DataStorageChannel.PressControlPropertiesStorage.StorePressControlProperties(
                pressControlProperties,
                EventTimestamp);

            // The confirmation comes last, so a read or storage exception leaves the event
            // unconfirmed.
            JobContext.Connection.ProcessPresetTransfer.ConfirmEvent(InvokeId);
        }
    }
}
