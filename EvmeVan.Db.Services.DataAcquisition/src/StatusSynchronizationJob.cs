/*
 * Records a connection state change of the press control as a status entry in the database. The
 * state is fixed at construction, and `Execute` builds a connection state entry for the configured
 * press control plus a new `SystemTimestamp`, then stores them. No event confirmation is sent.
 */
using EvmeVan.Communication;
using EvmeVan.Db.Common;
using EvmeVan.EntityModel.Chronological;

namespace EvmeVan.Db.Services.DataAcquisition
{
    internal class StatusSynchronizationJob
        : JobBase
    {

        /// <summary>
        /// Set only by the constructor and chooses which branch `Execute` takes.
        /// </summary>
        public ConnectionState NewConnectionState
        {
            get;
            private set;
        }

        internal StatusSynchronizationJob(IJobContext jobContext, Timestamp eventTimestamp, System.Guid invokeId, ConnectionState newConnectionState)
            : base(jobContext, eventTimestamp, invokeId)
        {
            NewConnectionState = newConnectionState;
        }

        internal override void Execute()
        {
            // Any state other than the three handled cases falls through the switch and stores
            // nothing.
            switch (NewConnectionState)
            {
                case ConnectionState.Connected:
                    // Connected is the only state recorded with the flag true.
                    var connectedEntry = new ConnectionStateStatusEntry(JobContext.PressControlConfigurationEntry.PressControl,
                                                                        true);
                    var connectedTransaction = new SystemTimestamp();

                    // Stored with both the new `SystemTimestamp` and the job's `EventTimestamp`.
                    JobContext.DataStorageChannel.StoreStatusEntry(connectedEntry,
                                                                   connectedTransaction,
                                                                   EventTimestamp);
                    break;
                case ConnectionState.Disconnected:
                    var disconnectedEntry = new ConnectionStateStatusEntry(JobContext.PressControlConfigurationEntry.PressControl,
                                                                          false);
                    var disconnectedTransaction = new SystemTimestamp();

                    // Unlike the other two cases, this store call is given no `EventTimestamp`.
                    JobContext.DataStorageChannel.StoreStatusEntry(disconnectedEntry, disconnectedTransaction);
                    break;

                case ConnectionState.Started:
                    // Started is recorded with the flag false, the same value as Disconnected, but
                    // it is stored with the event timestamp.
                    var startedEntry = new ConnectionStateStatusEntry(JobContext.PressControlConfigurationEntry.PressControl,
                                                                      false);
                    var startedTransaction = new SystemTimestamp();

                    JobContext.DataStorageChannel.StoreStatusEntry(startedEntry, startedTransaction, EventTimestamp);
                    break;
            }
        }
    }
}
