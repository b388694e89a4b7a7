/*
 * Keeps a connection to one press control over the Prip adapter and reports its state. Connect
 * makes a first attempt and then starts a watchdog thread. While connected, the watchdog polls the
 * adapter status and has the task manager read and fire events; while disconnected or disturbed,
 * it retries the connection. Each state change is made under a lock, raises ConnectionStateChanged
 * and is logged. CommunicationHandle is -1 whenever no network has been started, and TryConnect,
 * TryDisconnect and StopNetwork keep that rule.
 */
using System;
using System.Linq;
using System.Threading;
using System.Globalization;
using log4net;
using log4net.Ext.EventID;

using EvmeVan.Communication;
using EvmeVan.Communication.PripClient.Nci;

namespace EvmeVan.Communication.PripClient
{
    class PripConnection : ConnectionBase, IConnection, IPripTaskEnvironment
    {
        private readonly object _connectionStateSyncRoot;
        private readonly PripTaskManager _taskManager;
        static readonly ILog Logger = log4net.LogManager.GetLogger(typeof(PripConnection));

        /// <summary>
        /// The handle starts at -1 and the state at Disconnected, so the first TryConnect starts
        /// the network without stopping anything first. The task manager is built last, after all
        /// other properties are set, since it receives this object as its environment.
        /// </summary>
        internal PripConnection(EntityModel.PressControl pressControl, int connectFlags, int timeout, int eventPollingInterval, int reconnectInterval)
        {
            _connectionStateSyncRoot = new object();
            HostName = pressControl.HostName;
            Timeout = timeout;
            EventPollingInterval = eventPollingInterval;
            ReconnectInterval = reconnectInterval;
            CommunicationHandle = -1;
            Adapter = new CommunicationAdapter();
            IsWatchdogRunning = false;
            EventRepository = new EventDictionary();

            ConnectionFlags = connectFlags;

            ConnectionState = ConnectionState.Disconnected;
            _taskManager = new PripTaskManager(this);
        }

        #region IConnection Members

        public event EventHandler<ConnectionStateEventArgs> ConnectionStateChanged;

        /// <summary>
        /// A failed first attempt is only logged. The watchdog is started either way and keeps
        /// retrying, so a return from Connect does not mean the connection is up.
        /// </summary>
        public void Connect()
        {
            try
            {
                TryConnect();
            }
            catch (CommunicationAdapterException adapterException)
            {
                // The log line carries the numeric adapter error code, its text from
                // GetPRIP_ERR_Text and the host name.
                int pripAdapterErrorCode = adapterException.ErrorCode;
                string errText = String.Format(CultureInfo.InvariantCulture,
                    "Try to connect PRIP_ERR: " + pripAdapterErrorCode + " " + this.GetPRIP_ERR_Text(adapterException.ErrorCode) + "  " + this.HostName);
                Logger.Error(errText);
            }

            //start watchdog thread
            WatchdogThread = new Thread(WatchdogMainLoop)
            {
                Name = string.Format(CultureInfo.InvariantCulture, "WatchdogThread_{0}", HostName),
                CurrentUICulture = Thread.CurrentThread.CurrentUICulture
            };
            // The flag is set before Start so the loop condition is already true when the thread
            // begins.
            IsWatchdogRunning = true;
            WatchdogThread.Start();
        }

        /// <summary>
        /// The watchdog is stopped first so it cannot reconnect behind this call. Join waits out
        /// the current loop pass, which may include an EventPollingInterval or ReconnectInterval
        /// sleep. Adapter errors during shutdown are ignored.
        /// </summary>
        public void Disconnect()
        {
            IsWatchdogRunning = false;
            WatchdogThread.Join();
            WatchdogThread = null;

            try
            {
                TryDisconnect();
            }
            catch (CommunicationAdapterException)
            {
                //silent handling
            }
        }

        public bool IsConnected()
        {
            return (ConnectionState == ConnectionState.Connected);
        }

        /// <summary>
        /// All three transfer interfaces are served by the same task manager instance.
        /// </summary>
        public IPressControlPropertiesTransfer PressControlPropertiesTransfer
        {
            get { return _taskManager; }
        }

        public IProcessPresetTransfer ProcessPresetTransfer
        {
            get { return _taskManager; }
        }

        public IProcessResultTransfer ProcessResultTransfer
        {
            get { return _taskManager; }
        }

        public void SendDataStorageState(DataStorageState dataStorageState)
        {
            SetInOperationFlag(dataStorageState);
        }

        public void EnsurePressControlHasFinishedStartupInitialization()
        {
            EnsurePlcAndCncAreRunning();
        }

        #endregion

        #region IPripTaskEnvironment

        public ICommunicationAdapter Adapter { get; private set; }
        /// <summary>
        /// Drops the raw event stored for an invoke id. An id with nothing stored is ignored, and
        /// only an actual removal is logged.
        /// </summary>
        public void CleanupOutdatedEvent(Guid invokeId)
        {
            if (EventRepository != null)
            {
                var outdatedEvent = EventRepository.GetAndDeleteEvent(invokeId);
                if (outdatedEvent != null)
                {
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.Debug(String.Format(CultureInfo.InvariantCulture,
                            "Removed outdated event with invoke id = {0}", invokeId));
                    }
                }
            }
        }

        /// <summary>
        /// Turns an adapter error into the exception the caller should throw; it does not throw
        /// itself. A disturbed connection sets the state to Disturbed, fires the change without a
        /// timestamp, which makes the watchdog start reconnecting, and yields
        /// NoConnectionException. Any other error becomes a CommunicationException with the message
        /// "(error code=N) original message" and the adapter error as its inner exception.
        /// </summary>
        public Exception CheckForDisturbedConnection(CommunicationAdapterException ex)
        {
            if (ex.IsConnectionDisturbed)
            {
                lock (_connectionStateSyncRoot)
                {
                    ConnectionState = ConnectionState.Disturbed;
                    FireConnectionStateChangedEvent(null, ConnectionState);
                }
                return new NoConnectionException();
            }

            var message = string.Format(CultureInfo.InvariantCulture, "(error code={0}) {1}", ex.ErrorCode, ex.Message);
            return new CommunicationException(message, ex);
        }

        public int CommunicationHandle { get; private set; }
        public EventDictionary EventRepository { get; private set; }  
        public int Timeout { get; private set; }

        #endregion

        #region Properties

        /// <summary>
        /// Changes are made under _connectionStateSyncRoot together with firing the event, so each
        /// set-and-announce pair completes before the next one starts.
        /// </summary>
        private ConnectionState ConnectionState { get; set; }

        private bool IsWatchdogRunning { get; set; }

        private Thread WatchdogThread { get; set; }

        #endregion

        #region Private

        /// <summary>
        /// Maps the adapter status to a ConnectionState. Disturbed is the fallback: both an adapter
        /// exception and a status other than Fail, Disconnected or Ok yield Disturbed.
        /// </summary>
        private ConnectionState CheckAdapterConnectionState()
        {
            var connectionState = ConnectionState.Disturbed;
            try
            {
                using (var pripContext = new PrmtCallCtx(CommunicationHandle, Timeout))
                {
                    var adapterConnectionState = this.Adapter.Sys_GetConnStatus(pripContext);
                    switch (adapterConnectionState)
                    {
                        case ConnStat.Fail: 
                            connectionState = ConnectionState.Disturbed;
                            break;
                        case ConnStat.Disconnected: 
                            connectionState = ConnectionState.Disconnected;
                            break;
                        case ConnStat.Ok: 
                            connectionState = ConnectionState.Connected;
                            break;
                    }
                }
            }
            catch (CommunicationAdapterException)
            {
                //silent handling
                //connectionState is already set to Disturbed
            }
            return connectionState;
        }

        /// <summary>
        /// The event is raised only when there are subscribers; its args come from the event
        /// repository but are not stored for confirmation. The transition is then logged twice: to
        /// the logger named WindowsEventLog with a numeric event id per state, and to the class
        /// logger. A state outside the three handled ones is not logged.
        /// </summary>
        private void FireConnectionStateChangedEvent(EntityModel.Chronological.Timestamp eventTimestamp, ConnectionState newConnectionState)
        {
            if (ConnectionStateChanged != null)
            {
                var ev = EventRepository.CreateConnectionStateEventArgs(eventTimestamp, newConnectionState);
                ConnectionStateChanged(this, ev);
            }

            //Log to EventLog
            var logger = EventIDLogManager.GetLogger("WindowsEventLog");

            switch (newConnectionState)
            {
                case ConnectionState.Connected:
                    {
                        var msg = string.Format(CultureInfo.InvariantCulture, Resources.TransitionToConnected, HostName);
                        logger.Info(1111, msg);
                        Logger.Info(msg);
                        break;
                    }
                case ConnectionState.Disconnected:
                    {
                        var msg = string.Format(CultureInfo.InvariantCulture, Resources.TransitionToDisconnected, HostName);
                        logger.Info(2222, msg);
                        Logger.Info(msg);
                        break;
                    }
                case ConnectionState.Disturbed:
                    {
                        var msg = string.Format(CultureInfo.InvariantCulture, Resources.TransitionToDisturbed, HostName);
                        logger.Info(2223, msg);
                        Logger.Info(msg);
                        break;
                    }
            }
        }

        /// <summary>
        /// Reads the press control's system clock over the current handle. Adapter errors pass to
        /// the caller, and the call context is disposed either way.
        /// </summary>
        private EntityModel.Chronological.Timestamp GetCurrentPressControlTime()
        {
            PrmtCallCtx pripContext = null;
            try
            {
                pripContext = new PrmtCallCtx(CommunicationHandle, Timeout);
                var zentanorSysTime = (DateTime)Adapter.Sys_GetZentanorSysTime(pripContext);
                return new EntityModel.Chronological.Timestamp(zentanorSysTime);
            }
            finally
            {
                if (pripContext != null)
                {
                    pripContext.Dispose();
                }
            }
        }

        /// <summary>
        /// Polls the controller status up to 30 times, one second apart, so it waits at most about
        /// 30 seconds plus call time. Both lowest bits must be set: a status of 0x0001 or 0x0002
        /// keeps waiting, while 0x0003, or any value with both bits set, returns at once. The
        /// give-up exception and any adapter error go through CheckForDisturbedConnection, so the
        /// caller gets NoConnectionException or CommunicationException.
        /// </summary>
        private void EnsurePlcAndCncAreRunning()
        {
            PrmtCallCtx pripContext = null;
            try
            {
                pripContext = new PrmtCallCtx(CommunicationHandle, Timeout);
                var checkCount = 30;
                const int WAIT_TIME_NEW_CHECK_MS = 1000;
                for (var checkIdx = 0; checkIdx < checkCount; checkIdx++)
                {
                    var zentanorStatus = Adapter.Sys_GetZentanorStatus(pripContext);
                    //Bit1=PLC running, Bit2=CNC running 
                    if ((zentanorStatus & 0x0003) == 0x0003)
                    {
                        return;
                    }
                    Thread.Sleep(WAIT_TIME_NEW_CHECK_MS);
                }
                throw new CommunicationAdapterException("PLC and CNC not yet running");
            }
            catch (CommunicationAdapterException ex)
            {
                var exception = CheckForDisturbedConnection(ex);
                throw exception;
            }
            finally
            {
                if (pripContext != null)
                {
                    pripContext.Dispose();
                }
            }
        }

        /// <summary>
        /// NotInitialized is sent the same as a disconnected storage, as 0, and only
        /// DataStorageConnected sends 1. An unlisted state throws before any adapter call is made.
        /// </summary>
        private void SetInOperationFlag(DataStorageState dataStorageState)
        {
            int dataStorageStateID;
            switch (dataStorageState)
            {
                case DataStorageState.DataStorageDisconnected:
                case DataStorageState.NotInitialized:
                    dataStorageStateID = 0;
                    break;
                case DataStorageState.DataStorageConnected:
                    dataStorageStateID = 1;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("dataStorageState");
            }

            PrmtCallCtx pripContext = null;
            try
            {
                pripContext = new PrmtCallCtx(CommunicationHandle, Timeout);
                Adapter.Prip_SetInOperationFlag(pripContext, dataStorageStateID);
            }
            catch (CommunicationAdapterException ex)
            {
                var exception = CheckForDisturbedConnection(ex);
                throw exception;
            }
            finally
            {
                if (pripContext != null)
                {
                    pripContext.Dispose();
                }
            }
        }

        /// <summary>
        /// Does nothing if already connected. A handle left from an earlier start is stopped first,
        /// so at most one network is open per connection. The connection counts as made only once
        /// the press time can be read. If that read fails, the new network is stopped again and the
        /// adapter error is rethrown, which leaves the state unchanged and the handle at -1.
        /// </summary>
        private void TryConnect()
        {
            if (ConnectionState == ConnectionState.Connected)
            {
                return;
            }

            if (CommunicationHandle != -1)
            {
                StopNetwork();
            }

            CommunicationHandle = Adapter.Prip_StartNetworkExEx
                (
                    HostName,
                    ClientCategory.eAny,
                    ConnectionFlags
                 );

            EntityModel.Chronological.Timestamp zentanorStartupTime;
            try
            {
                zentanorStartupTime = this.GetCurrentPressControlTime();
            }
            catch (CommunicationAdapterException)
            {
                StopNetwork();
                throw;
            }
            lock (_connectionStateSyncRoot)
            {
                ConnectionState = ConnectionState.Connected;
                FireConnectionStateChangedEvent(zentanorStartupTime, ConnectionState);
            }
        }

        /// <summary>
        /// When not connected, only a started network is stopped and no event is fired. Otherwise
        /// the press time is read on a best-effort basis, so the Disconnected event may carry a
        /// null timestamp.
        /// </summary>
        private void TryDisconnect()
        {
            if (ConnectionState != ConnectionState.Connected)
            {
                if (CommunicationHandle != -1)
                {
                    StopNetwork();
                }
                return;
            }

            EntityModel.Chronological.Timestamp turnDownTime = null;
            try
            {
                turnDownTime = GetCurrentPressControlTime();
            }
            catch (CommunicationAdapterException)
            {
                //press control time not available, stop network anyway
            }
            // Here the handle is reset only after the stop call returns, so if that call throws,
            // both handle and state stay as they were.
            Adapter.Prip_StopNetwork(CommunicationHandle);

            CommunicationHandle = -1;
            lock (_connectionStateSyncRoot)
            {
                ConnectionState = ConnectionState.Disconnected;
                FireConnectionStateChangedEvent(turnDownTime, ConnectionState);
            }
        }

        /// <summary>
        /// The handle is cleared before the adapter call, so it is -1 even if stopping throws.
        /// </summary>
        private void StopNetwork()
        {
            var handle = CommunicationHandle;
            CommunicationHandle = -1;
            Adapter.Prip_StopNetwork(handle);
        }

        /// <summary>
        /// Runs until IsWatchdogRunning is cleared. When connected, any adapter status other than
        /// Connected becomes the new state and is announced without a timestamp. When disconnected
        /// or disturbed, one reconnect attempt is made per pass, followed by a ReconnectInterval
        /// sleep after an adapter failure.
        /// </summary>
        private void WatchdogMainLoop()
        {            
            try
            {
                while (IsWatchdogRunning)
                {
                    switch (ConnectionState)
                    {
                        case ConnectionState.Connected:
                            ConnectionState adapterConnectionState = CheckAdapterConnectionState();

                            if (adapterConnectionState != ConnectionState.Connected)
                            {
                                lock (_connectionStateSyncRoot)
                                {
                                    ConnectionState = adapterConnectionState;
                                    FireConnectionStateChangedEvent(null, ConnectionState);
                                }
                            }
                            break;
                        case ConnectionState.Disconnected:
                        case ConnectionState.Disturbed:
                            if (Logger.IsInfoEnabled)
                            {
                                var msg = string.Format(CultureInfo.InvariantCulture, Resources.ConnectionState, HostName, ConnectionState);
                                Logger.Info(msg);
                            }

                            try
                            {
                                // Only adapter exceptions are caught here; any other exception
                                // reaches the outer handler and ends the loop.
                                TryConnect();
                            }
                            catch (CommunicationAdapterException)
                            {
                                //wait for next try
                                Thread.Sleep(this.ReconnectInterval);
                            }
                            break;
                    }

                    // The state is checked again because the switch may have just connected or
                    // dropped the connection. Events are read only while connected, so after a
                    // successful reconnect the same pass already reads events, and then waits
                    // EventPollingInterval.
                    if (ConnectionState == ConnectionState.Connected)
                    {
                        _taskManager.ReadAndFireEvents();
                        Thread.Sleep(this.EventPollingInterval);
                    }
                    Thread.Sleep(5); //give other threads time
                }
            }
            catch (ThreadAbortException)
            {
                //silent handling
            }
            catch (Exception exception)
            {
                // Any other exception is logged as fatal and rethrown, which ends the watchdog
                // thread without changing the connection state.
                Logger.Fatal(exception);
                throw;
            }
        }

        /// <summary>
        /// Maps a PRIP_ERR code to a short English text for log lines; any code not listed keeps
        /// the default text.
        /// </summary>
        private string GetPRIP_ERR_Text(int Number)
        {
            string Text = "Unkown error";

            switch (Number)
            {
                case (int)PRIP_ERR.PRIP_E_OK:
                    Text = "OK";
                    break;
                case (int)PRIP_ERR.PRIP_E_GENERAL:
                    Text = "General error";
                    break;
                case (int)PRIP_ERR.PRIP_E_HANDLE:
                    Text = "Bad handle";
                    break;
                case (int)PRIP_ERR.PRIP_E_TIMEOUT:
                    Text = "Timeout";
                    break;
                case (int)PRIP_ERR.PRIP_E_NOT_CONNECTED:
                    Text = "Not connected";
                    break;
                case (int)PRIP_ERR.PRIP_E_PARAM:
                    Text = "Bad param";
                    break;
                case (int)PRIP_ERR.PRIP_E_CONNECT:
                    Text = "Cannot connect";
                    break;
                case (int)PRIP_ERR.PRIP_E_CONNECTIONS:
                    Text = "Max. connections";
                    break;
                case (int)PRIP_ERR.PRIP_E_REQUESTS:
                    Text = "All requests in use";
                    break;
                case (int)PRIP_ERR.PRIP_E_CATEGORY:
                    Text = "Category busy";
                    break;
                case (int)PRIP_ERR.PRIP_E_HOST:
                    Text = "Host not found";
                    break;
                case (int)PRIP_ERR.PRIP_E_NOT_ONLINE:
                    Text = "Host not reachable";
                    break;
                case (int)PRIP_ERR.PRIP_E_SOCKET:
                    Text = "Bad socket";
                    break;
                case (int)PRIP_ERR.PRIP_E_IMPOSSIBLE:
                    Text = "Not possible";
                    break;
                case (int)PRIP_ERR.PRIP_E_NOMEM:
                    Text = "No memory";
                    break;
                case (int)PRIP_ERR.PRIP_E_NODATA:
                    Text = "No data available";
                    break;
                case (int)PRIP_ERR.PRIP_E_SMALLBUFFER:
                    Text = "Buffer to small";
                    break;
                case (int)PRIP_ERR.PRIP_E_NOFILE:
                    Text = "No file";
                    break;
                case (int)PRIP_ERR.PRIP_E_OVERFLOW:
                    Text = "Overflow";
                    break;
                case (int)PRIP_ERR.PRIP_E_NOTSUPPORTED:
                    Text = "Not supported";
                    break;
                case (int)PRIP_ERR.PRIP_E_OLDSERVER:
                    Text = "Server too old";
                    break;
                case (int)PRIP_ERR.PRIP_E_ACCESDENIED:
                    Text = "Access denied";
                    break;
                case (int)PRIP_ERR.PRIP_E_NOLICENCE:
                    Text = "No licence";
                    break;
                case (int)PRIP_ERR.PRIP_EX_NOTIMPLEMENTED:
                    Text = "Error not implemented";
                    break;

            }
            return Text;
        }




        #endregion
    }
}
