/*
 * Sends the current data storage state to the press control on each run, but only while the
 * connection reports it is connected. When it is not connected, it only logs at debug level, and
 * the next scheduled broadcast tries again. No event confirmation is sent.
 */
using System.Globalization;
using log4net;
using EvmeVan.Communication;
using EvmeVan.EntityModel.Chronological;

namespace EvmeVan.Db.Services.DataAcquisition
{
    internal class StatusBroadcastJob
        : JobBase
    {

        internal StatusBroadcastJob(IJobContext jobContext, Timestamp eventTimestamp, System.Guid invokeId)
            : base(jobContext, eventTimestamp, invokeId)
        {
        }

        internal override void Execute()
        {
            // Send state information only in case there is a connection
            // Otherwise, retry sending state in next broadcast interval.

            IConnection connection = JobContext.Connection;
            // The check comes before sending, so a disconnected run does not attempt to send at
            // all.
            if (connection.IsConnected())
            {
                // Sends the state value held in the job context at the time of this run.
                JobContext.Connection.SendDataStorageState(JobContext.CurrentDataStorageState);
                if (Logger.IsDebugEnabled)
                {
                    string message = string.Format(CultureInfo.InvariantCulture,
                                                   "Sending state. State is {0}.",
                                                   JobContext.CurrentDataStorageState);
                    Logger.Debug(message);
                }
            }
            else
            {
                // Skipping here is harmless because the state is re-sent on the next broadcast.
                if (Logger.IsDebugEnabled)
                {
                    string message = string.Format(CultureInfo.InvariantCulture,
                                                   "No connection. Cannot send state. State is {0}.",
                                                   JobContext.CurrentDataStorageState);
                    Logger.Debug(message);
                }
            }
        }

        private static readonly ILog Logger = LogManager.GetLogger(typeof(StatusBroadcastJob));
    }
}
