namespace EvmeVan.Communication.Simulation {
    using EvmeVan.Communication.Simulation.Xsd;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;

    /// <summary>
    /// Manager which is responsible for holding the simulation parameters (Xml files) and pass the 
    /// appropriate parameter to its simulated engine or any other dependency which makes use of simulation.
    /// </summary>
    internal class ScenarioManager
    {
        #region Fields

        private static ScenarioManager theInstance;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Prevents a default instance of the <see cref="ScenarioManager"/> class from being created.
        /// </summary>
        private ScenarioManager()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the root folder path in which binary simulation data is located.
        /// </summary>
        private static string BinaryRootFolderPath
        {
            get
            {
                return "SimulationData";
            }
        }
        #endregion

        #region Methods

        /// <summary>   
        /// Gets the ScenarioManager instance via Singleton.
        /// </summary>
        /// <returns>The current instance of the <see cref="ScenarioManager"/> class.</returns>
        internal static ScenarioManager GetInstance()
        {
            return theInstance ?? (theInstance = new ScenarioManager());
        }

        /// <summary>
        /// Loads the press control scenario from a directory.
        /// </summary>
        /// <returns>The press control scenario.</returns>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA2208:InstantiateArgumentExceptionsCorrectly",
            Justification = "Loading a file from XML could fail in a clear manner.")]
        private static PressControlScenario LoadPressControlScenario()
        {
            return Utilities.DeserializeXml<PressControlScenario>(XmlRootFolderPath, "PressControlScenario.xml", XsdFilePath);
        }

        /// <summary>
        /// Gets the root folder path in which Xml simulation data is located.
        /// </summary>
        private static string XmlRootFolderPath
        {
            get
            {
                return "SimulationData";
            }
        }

        /// <summary>
        /// Gets the path of the xsd file.
        /// </summary>
        private static string XsdFilePath
        {
            get
            {
                return Path.Combine(XmlRootFolderPath, "Simulation.xsd");
            }
        }

        /// <summary>
        /// Creates a simulation engine with the help of a host name. 
        /// All registered press controls in data storage must have a unique host name.
        /// </summary>
        /// <param name="hostName">Host name of the press control in the data storage.</param>
        /// <returns>The <see cref="SimulationEngine"/>.</returns>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA2208:InstantiateArgumentExceptionsCorrectly",
            Justification = "Reviewed for string formatting operations.")]
        internal SimulationEngine CreateSimulationEngine(string hostName)
        {
            if (this.Scenario == null)
            {
                this.Scenario = LoadPressControlScenario();
            }

            foreach (PressControl pressControl in this.Scenario.PressControl)
            {
                if (pressControl.HostName == hostName)
                {
                    string xmlFolderPath = Path.Combine(XmlRootFolderPath, pressControl.HostName);
                    string binaryFolderPath = Path.Combine(BinaryRootFolderPath, pressControl.HostName);
                    SimulationEngine result = new SimulationEngine(pressControl, binaryFolderPath, xmlFolderPath, XsdFilePath);
                    return result;
                }
            }

            string message = string.Format(
                CultureInfo.InvariantCulture,
                "The press control with host name '{0}' was not found in the scenario!",
                hostName);
            throw new SimulationException(message);
        }

        /// <summary>
        /// Gets or sets the scenario.
        /// </summary>
        private PressControlScenario Scenario { get; set; }
        #endregion
    }
}
