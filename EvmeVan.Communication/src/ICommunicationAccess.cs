using log4net;
using EvmeVan.EntityModel;

namespace EvmeVan.Communication {
    /// <summary>
    /// Provides methods to create new connections to the press control hardware electronics.
    /// </summary>
    public interface ICommunicationAccess {
        /// <summary>
        /// Creates a new connection to the given press control including a COM-commuication timeout, an event polling interval and a reconnection-timeout.
        /// This method reflects ZENTANOR4.x behavior where the first two flags spefify that the usage of communication via network is deactivated.
        /// </summary>
        /// <param name="pressControl">the PressControl HardwareConfiguration item. Never <c>null</c>.</param>
        /// <param name="useCommunicationSimulation"><c>True</c> if the communication simulation shall be used, <c>false</c> if the press control hardware electronics shall be used.</param>
        /// <param name="timeout">COM-communication timeout.</param>
        /// <param name="eventPollingInterval">Way for the system to search events which have been arrived.</param>
        /// <param name="reconnectInterval">Way for the system to reestablish a connection to a press control, which was disturbed before.</param>
        /// <returns>Newly created connection.</returns>
        IConnection CreateNewConnection(PressControl pressControl, bool useCommunicationSimulation, int timeout, int eventPollingInterval, int reconnectInterval);
        /// <summary>
        /// Creates a new connection to the given press control including a COM-commuication timeout, an event polling interval and a reconnection-timeout.
        /// The use of the flags <paramref name="ConnectionFlags"/> allow the user to specify if the communication shall be done via connectinos.ini and/or udp-socket.
        /// </summary>
        /// <param name="pressControl">the PressControl HardwareConfiguration item. Never <c>null</c>.</param>
        /// <param name="ConnectionFlags">the connectionflags like the local channel (ecd) and or network connection (udp) will be used. Could not be grtreater 3</param>
        /// <param name="useCommunicationSimulation"><c>True</c> if the communication simulation shall be used, <c>false</c> if the press control hardware electronics shall be used.</param>
        /// <param name="timeout">COM-communication timeout.</param>
        /// <param name="eventPollingInterval">Way for the system to search events which have been arrived.</param>
        /// <param name="reconnectInterval">Way for the system to reestablish a connection to a press control, which was disturbed before.</param>
        /// <returns>Newly created connection.</returns>
        IConnection CreateNewConnection_NT(PressControl pressControl, int ConnectionFlags, bool useCommunicationSimulation, int timeout, int eventPollingInterval, int reconnectInterval);
    }
}
