using System;
using EvmeVan.EntityModel;

namespace EvmeVan.Communication.Simulation {
    /// <summary>
    /// Environment for tasks related to a <see cref="SimulationConnection"/>. 
    /// </summary>
    internal interface ISimulationTaskEnvironment {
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
        /// Gets the simulation engine of the communication simulation.
        /// </summary>
        SimulationEngine SimulationEngine { get; }
    }
}
