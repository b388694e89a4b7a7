namespace EvmeVan.Communication.Simulation
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using log4net;

    /// <summary>
    /// Implements the interface <see cref="IProcessPresetTransfer"/> for the simulation.
    /// </summary>
    internal partial class SimulationTaskManager : IProcessPresetTransfer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SimulationTaskManager"/> class.
        /// </summary>
        /// <param name="environment">The environment of the new instance.</param>
        internal SimulationTaskManager(ISimulationTaskEnvironment environment)            
        {
            this.Environment = environment;
            this.SimulationEngine = environment.SimulationEngine;        
        }        
    }
}
