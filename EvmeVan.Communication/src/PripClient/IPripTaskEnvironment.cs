using System;
using log4net;
using EvmeVan.EntityModel;

namespace EvmeVan.Communication.PripClient {
    /// <summary>
    /// Environment for tasks related to a <see cref="PripConnection"/>. 
    /// </summary>
    internal interface IPripTaskEnvironment {
        /// <summary>
        /// Gets the adapter instance.
        /// </summary>
        ICommunicationAdapter Adapter { get; }
        /// <summary>
        /// Checks if a high probability for a disturbed connection or a CommunicationAdapterException contains the error condition.
        /// </summary>
        /// <param name="ex">The CommunicationAdapterException.</param>
        /// <returns>The exception to throw in case of having the error condition. Otherwise <c>null</c>.</returns>
        Exception CheckForDisturbedConnection(CommunicationAdapterException ex);
        /// <summary>
        /// Gets the communication handle.
        /// </summary>
        int CommunicationHandle { get; }
        /// <summary>
        /// Gets the event repository.
        /// </summary>
        EventDictionary EventRepository { get; }
        /// <summary>
        /// Gets the host name of the press control.
        /// </summary>
        string HostName { get; }
        /// <summary>
        /// Gets a value indicating whether the connection is connected.
        /// </summary>
        /// <returns><c>True</c> if the connection is connected.</returns>
        bool IsConnected();
        /// <summary>
        /// Gets the timeout.
        /// </summary>
        int Timeout { get; }
    }
}
