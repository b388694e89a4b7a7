namespace EvmeVan.Communication.Simulation {
    using log4net;
    using log4net.Ext.EventID;
    using EvmeVan.EntityModel;
    using EvmeVan.EntityModel.Chronological;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Threading;

    /// <summary>
    /// Virtual connection to a press control for simulation purposes.
    /// </summary>
    internal class SimulatedConnection : ConnectionBase, IConnection, ISimulationTaskEnvironment {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(SimulatedConnection));
        private readonly object _connectionStateSyncRoot;
        private readonly SimulationTaskManager _taskManager;


        /// <summary>
        /// Initializes a new instance of the <see cref="SimulatedConnection"/> class.
        /// </summary>
        /// <param name="pressControl">Data entity of type "PressControl".</param>
        /// <param name="eventPollingInterval">The event polling interval.</param>
        /// <param name="reconnectInterval">Interval between two reconnection attempts.</param>
        internal SimulatedConnection(PressControl pressControl, int eventPollingInterval, int reconnectInterval) {
            this._connectionStateSyncRoot = new object();
            this.HostName = pressControl.HostName;
            this.EventPollingInterval = eventPollingInterval;
            this.ReconnectInterval = reconnectInterval;
            this.IsWatchdogRunning = false;

            this.EventRepository = new EventDictionary();
            this.ConnectionState = ConnectionState.Disconnected;
            ScenarioManager scenarioManager = ScenarioManager.GetInstance();
            this.SimulationEngine = scenarioManager.CreateSimulationEngine(this.HostName);
            this._taskManager = new SimulationTaskManager(this);
        }
        /// <summary>
        /// Gets the event repository.
        /// </summary>
        public EventDictionary EventRepository { get; private set; }

        /// <summary>
        /// Called when an event with Simulation instead "No Confirmation".
        /// </summary>
        /// <param name="invokeId">The event invoke id.</param>
        public void CleanupOutdatedEvent(Guid invokeId) {
            if (this.EventRepository == null) {
                return;
            }

            if (this.EventRepository.GetAndDeleteEvent(invokeId) != null) {
                if (Logger.IsDebugEnabled) {
                    Logger.Debug(
                        string.Format(CultureInfo.InvariantCulture, "Removed outdated event with invoke id = {0}", invokeId));
                }
            }
        }

        /// <summary>
        /// Connects this press control connection instance asynchronously.
        /// </summary>
        public void Connect() {
            try {
                this.SimulationEngine.InitializeTimeBase();
                this.TryConnect();
            }
            catch (CommunicationException) {
                // Do not propagate exception because this would cancel the startup process of the
                // whole ZENTANOR service!! This exception can be ignored here, because connection is
                // started afterwards by the watchdog thread standalone and as long as required!
            }
            Thread watchdogThread = new Thread(this.WatchdogMainLoop);
            watchdogThread.Name = string.Format(CultureInfo.InvariantCulture, "WatchdogThread_{0}", this.HostName);
            watchdogThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            this.WatchdogThread = watchdogThread;
            this.IsWatchdogRunning = true;
            this.WatchdogThread.Start();
            try {
                this.SimulationEngine.StartStoryboardFlow();
            }
            catch (SimulationException ex) {
                throw new CommunicationException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Occurs when connection state changes.
        /// </summary>
        public event EventHandler<ConnectionStateEventArgs> ConnectionStateChanged;

        /// <summary>
        /// Disconnects this press control connection instance asynchronously.
        /// </summary>
        public void Disconnect() {
            try {
                if (this.SimulationEngine.IsStoryboardRunning()) {
                    this.SimulationEngine.StopStoryboardFlow();
                }
            }
            catch (SimulationException ex) {
                throw new CommunicationException(ex.Message, ex);
            }
            this.IsWatchdogRunning = false;
            this.WatchdogThread.Join();
            this.WatchdogThread = null;
            try {
                this.TryDisconnect();
            }
            catch (CommunicationException) {
                // Do not propagate exception because this would cancel the whole ZENTANOR Service. 
                // This exception can be ignored here, because service is stopped anyway afterwards.
            }
        }

        /// <summary>
        /// Check for an established connection between the server and the press controls.
        /// </summary>
        /// <returns>
        /// <c>TRUE</c> if an connection could be made otherwise <c>FALSE</c>.
        /// </returns>
        public bool IsConnected() {
            try {
                return this.SimulationEngine.IsConnected;
            }
            catch (SimulationException ex) {
                throw new CommunicationException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Gets an instance implementing the <see cref="IPressControlPropertiesTransfer"/> interface, 
        /// or <c>NULL</c> if not supported.
        /// </summary>
        public IPressControlPropertiesTransfer PressControlPropertiesTransfer {
            get { return this._taskManager; }
        }

        /// <summary>
        /// Gets an instance implementing the <see cref="IProcessPresetTransfer"/> interface,
        /// or <c>NULL</c> if not supported.
        /// </summary>
        public IProcessPresetTransfer ProcessPresetTransfer {
            get { return this._taskManager; }
        }

        /// <summary>
        /// Gets an instance implementing the <see cref="IProcessResultTransfer"/> interface,
        /// or <c>NULL</c> if not supported.
        /// </summary>
        public IProcessResultTransfer ProcessResultTransfer {
            get { return this._taskManager; }
        }

        /// <summary>
        /// Informs the pressControl about the current state of the data storage. 
        /// E.g. when disconnected, no subsequent events must be emitted.
        /// </summary>
        /// <param name="dataStorageState">State of the data storage.</param>
        public void SendDataStorageState(DataStorageState dataStorageState) {
            switch (dataStorageState) {
                case DataStorageState.DataStorageDisconnected:
                case DataStorageState.NotInitialized:
                    this.SimulationEngine.SetInOperationFlag(false);
                    break;
                case DataStorageState.DataStorageConnected:
                    this.SimulationEngine.SetInOperationFlag(true);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("dataStorageState");
            }
        }

        /// <summary>
        /// Ensures the Press Control has finished the startup initialization.
        /// All Datasets are correctly loaded into the RPC
        /// </summary>
        public void EnsurePressControlHasFinishedStartupInitialization() { }

        /// <summary>
        /// Gets the simulation engine.
        /// </summary>
        public SimulationEngine SimulationEngine { get; private set; }

        /// <summary>
        /// Gets or sets the connection state.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Performance",
            "CA1811:AvoidUncalledPrivateCode",
            Justification = "Method is used in code due to changeability of the connection state member.")]
        private ConnectionState ConnectionState { get; set; }

        /// <summary>
        /// Fire the Connection State Changed event.
        /// </summary>
        /// <param name="eventTimestamp">The Timestamp.</param>
        /// <param name="newConnectionState">New state of the connection.</param>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA2208:InstantiateArgumentExceptionsCorrectly",
            Justification = "Reviewed for string formatting operations.")]
        private void FireConnectionStateChangedEvent(Timestamp eventTimestamp, ConnectionState newConnectionState) {
            ConnectionStateEventArgs eventData;

            if (this.ConnectionStateChanged != null) {
                eventData = this.EventRepository.CreateConnectionStateEventArgs(eventTimestamp, newConnectionState);
                this.ConnectionStateChanged(this, eventData);
            }

            IEventIDLog eventIdLog = EventIDLogManager.GetLogger("WindowsEventLog");
            string logMessage;
            switch (newConnectionState) {
                case ConnectionState.Connected:
                    logMessage = string.Format(CultureInfo.InvariantCulture, Resources.TransitionToConnected, this.HostName);
                    eventIdLog.Info(1111, logMessage);
                    Logger.Info(logMessage);
                    break;
                case ConnectionState.Disconnected:
                    logMessage = string.Format(CultureInfo.InvariantCulture, Resources.TransitionToDisconnected, this.HostName);
                    eventIdLog.Info(2222, logMessage);
                    Logger.Info(logMessage);
                    break;
                case ConnectionState.Disturbed:
                    logMessage = string.Format(CultureInfo.InvariantCulture, Resources.TransitionToDisturbed, this.HostName);
                    eventIdLog.Info(2223, logMessage);
                    Logger.Info(logMessage);
                    break;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is watchdog running.
        /// </summary>
        private bool IsWatchdogRunning { get; set; }

        /// <summary>
        /// Connect to a press control asynchronously and raise the corresponding events.
        /// </summary>
        /// <exception cref="CommunicationException">Could not connect to press control.</exception>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA1806:DoNotIgnoreMethodResults",
            MessageId = "System.Threading.Monitor.Enter(System.Object,System.Boolean@)",
            Justification = "Code-contract constructed storage base type description to null is ok.")]
        [SuppressMessage(
            "Microsoft.Usage",
            "CA2208:InstantiateArgumentExceptionsCorrectly",
            Justification = "Reviewed for string formatting operations.")]
        private void TryConnect() {
            if (this.ConnectionState == ConnectionState.Connected) {
                return;
            }

            try {
                this.SimulationEngine.Connect();
            }
            catch (SimulationException ex) {
                throw new CommunicationException(ex.Message, ex);
            }

            Timestamp timestamp = this.SimulationEngine.CurrentTimestamp;

            bool isLockAcquired = false;
            try {
                Monitor.Enter(this._connectionStateSyncRoot, ref isLockAcquired);
                this.ConnectionState = ConnectionState.Connected;
                this.FireConnectionStateChangedEvent(timestamp, this.ConnectionState);
            }
            finally {
                if (isLockAcquired) {
                    Monitor.Exit(this._connectionStateSyncRoot);
                }
            }
        }

        /// <summary>
        /// Disconnect from a press control and cleanup resources.
        /// </summary>
        /// <exception cref="CommunicationException">Connection could not be terminated.</exception>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA1806:DoNotIgnoreMethodResults",
            MessageId = "System.Threading.Monitor.Enter(System.Object,System.Boolean@)",
            Justification = "Code-contract constructed storage base type description to null is ok.")]
        [SuppressMessage(
            "Microsoft.Usage",
            "CA2208:InstantiateArgumentExceptionsCorrectly",
            Justification = "Reviewed for string formatting operations.")]
        private void TryDisconnect() {
            if (this.ConnectionState != ConnectionState.Connected) {
                return;
            }

            try {
                this.SimulationEngine.Disconnect();
            }
            catch (SimulationException ex) {
                throw new CommunicationException(ex.Message, ex);
            }

            Timestamp timestamp = this.SimulationEngine.CurrentTimestamp;

            bool isLockAcquired = false;
            try {
                Monitor.Enter(this._connectionStateSyncRoot, ref isLockAcquired);
                this.ConnectionState = ConnectionState.Disconnected;
                this.FireConnectionStateChangedEvent(timestamp, this.ConnectionState);
            }
            finally {
                if (isLockAcquired) {
                    Monitor.Exit(this._connectionStateSyncRoot);
                }
            }
        }

        /// <summary>
        /// The main loop of the watchdog target.
        /// </summary>
        [SuppressMessage(
        "Microsoft.Usage",
        "CA1806:DoNotIgnoreMethodResults",
        MessageId = "System.Threading.Monitor.Enter(System.Object,System.Boolean@)",
        Justification = "Code-contract constructed storage base type description to null is ok.")]
        private void WatchdogMainLoop() {
            try {
                while (this.IsWatchdogRunning) {
                    switch (this.ConnectionState) {
                        case ConnectionState.Connected:
                            ConnectionState newConnectionState = this.SimulationEngine.IsConnected 
                                ? ConnectionState.Connected
                                : ConnectionState.Disconnected;

                            if (newConnectionState != ConnectionState.Connected) {
                                bool isLockAcquired = false;
                                try {
                                    Monitor.Enter(this._connectionStateSyncRoot, ref isLockAcquired);
                                    this.ConnectionState = newConnectionState;
                                    this.FireConnectionStateChangedEvent(null, this.ConnectionState);
                                }
                                finally {
                                    if (isLockAcquired) {
                                        Monitor.Exit(this._connectionStateSyncRoot);
                                    }
                                }
                            }
                            break;
                        case ConnectionState.Disconnected:
                        case ConnectionState.Disturbed:
                            if (Logger.IsInfoEnabled)
                            {
                                string message = string.Format(
                                    CultureInfo.InvariantCulture,
                                    Resources.ConnectionState,
                                    this.HostName,
                                    this.ConnectionState);
                                Logger.Info(message);
                            }
                            try {
                                this.TryConnect();
                            }
                            catch (CommunicationException) {
                                Thread.Sleep(this.ReconnectInterval);
                            }
                            break;
                    }

                    if (this.ConnectionState == ConnectionState.Connected) {
                        this._taskManager.ReadAndFireEvents();
                        Thread.Sleep(this.EventPollingInterval);
                    }
                    Thread.Sleep(5);
                }
            }
            catch (ThreadAbortException) {
                // It is acceptable _not_ to (re-)throw this exception, because it is unrecoverable anyway!
                // (see https://msdn.microsoft.com/en-us/library/ty6w0af7.aspx
                // "... When the ThreadAbortException is caught, the runtime executes all the finally blocks ...
                // ... When the last finally block finishes executing, the runtime ends the abort and re-throws the exception ...
                // This final re-throw only works when code that aborts the thread also joins the thread. ...
                // ... you should not attempt to stop its execution."
                // Because the remote returns after the thread.abort(), the re-throw cannot occur)
            }
            catch (Exception ex) {
                Logger.Fatal(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the watchdog thread.
        /// </summary>
        private Thread WatchdogThread { get; set; }
    }
}
