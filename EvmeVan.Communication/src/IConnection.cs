using System;
using log4net;
using EvmeVan.EntityModel;

namespace EvmeVan.Communication {
    /// <summary>
    /// Represents a connection to a single press control.
    /// </summary>
    public interface IConnection {
        /// <summary>
        /// Notification of changes in the connection state.
        /// </summary>
        event EventHandler<ConnectionStateEventArgs> ConnectionStateChanged;

        /// <summary>
        /// Removes a given occurrence of a notification about an event from the private notification dictionary maintained by the related connection.
        /// Any program-redundancy for the removed notification has to be prevented before such actions.
        /// </summary>
        /// <param name="invokeId">Guid of the awake-value which corresponds to a notification</param>
        void CleanupOutdatedEvent(Guid invokeId);
        /// <summary>
        /// Connects this connection to the press control.
        /// Note that the connection is not established after this method returns.
        /// </summary>
        void Connect();
        /// <summary>
        /// Disconnects this connection from the press control.
        /// Note that the connection is not closed after this method returns.
        /// </summary>
        void Disconnect();
        /// <summary>
        /// Gets the event-polling interval.
        /// </summary>
        int EventPollingInterval { get; }
        /// <summary>
        /// Gets the host-name or the IP-address of the press control to connect.
        /// </summary>
        string HostName { get; }
        /// <summary>
        /// Gets a value indicating whether this connection is connected.
        /// </summary>
        /// <returns><c>true</c> if connected; otherwise, <c>false</c>.</returns>
        bool IsConnected();
        /// <summary>
        /// Gets an interface for transfers of press-control properties
        /// </summary>
        IPressControlPropertiesTransfer PressControlPropertiesTransfer { get; }
        /// <summary>
        /// Gets an interface for transfers of ProcessPresetData
        /// </summary>
        IProcessPresetTransfer ProcessPresetTransfer { get; }
        /// <summary>
        /// Gets an interface for transfers of Process result data
        /// </summary>
        IProcessResultTransfer ProcessResultTransfer { get; }
        /// <summary>
        /// Sends a message that tells the state of any data-storages
        /// </summary>
        /// <param name="dataStorageState"></param>
        void SendDataStorageState(DataStorageState dataStorageState);
        /// <summary>
        /// Will run some very specific startup-transfers with the PC and block the calling thread until all tasks were done.
        /// </summary>
        void EnsurePressControlHasFinishedStartupInitialization();
    }
}
