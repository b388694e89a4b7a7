/*
 * Replays a scripted storyboard against a simulated press control and keeps the current project,
 * system data set, result packages and press control properties that callers read. The constructor
 * converts the initial XML state into entities. InitializeTimeBase then sets the simulated clocks,
 * and StartStoryboardFlow starts two threads. One thread walks the storyboard's delays and data
 * transfer events: it waits for a connection and operational mode, applies each event to the
 * shared state under one lock, enqueues it for ReadEvents and, where needed, blocks until
 * ConfirmEvent arrives. The other thread replays the connection-state loop and switches the
 * connection helper, which the read methods, the confirmation wait and the first thread all
 * consult.
 */
namespace EvmeVan.Communication.Simulation
{
    using System;
    using System.Globalization;
    using System.Threading;

    using log4net;

    using EvmeVan.Communication.Simulation.Xsd;
    using EvmeVan.EntityModel;
    using EvmeVan.EntityModel.Chronological;
    using EvmeVan.EntityModel.ProcessPreset;
    using EvmeVan.EntityModel.ProcessResult;

    using Axis = EvmeVan.EntityModel.Axis;
    using AxisIndependentResultPackage = EvmeVan.EntityModel.ProcessResult.AxisIndependentResultPackage;
    using Event = EvmeVan.Communication.Simulation.Xsd.Event;
    using PressControl = EvmeVan.EntityModel.PressControl;
    using PressControlProperties = EvmeVan.EntityModel.PressControlProperties;
    using PressResultPackage = EvmeVan.EntityModel.ProcessResult.PressResultPackage;
    using Project = EvmeVan.EntityModel.ProcessPreset.Project;
    using Settings = EvmeVan.EntityModel.ProcessPreset.Settings;
    using SystemDataSet = EvmeVan.EntityModel.ProcessPreset.SystemDataSet;
    using ToleranceFile = EvmeVan.EntityModel.ProcessPreset.ToleranceFile;

    internal class SimulationEngine : IDisposable
    {
        /// <summary>
        /// The base folder paths are kept for resolving the file references of later events. XML
        /// references of the whole press control are resolved once here, before the initial project
        /// and system data set are converted. The storyboard is only stored; nothing runs until
        /// InitializeTimeBase and StartStoryboardFlow are called.
        /// </summary>
        internal SimulationEngine(Xsd.PressControl xsdPressControl, string binaryBaseFolderPath, string xmlBaseFolderPath, string xsdFilePath)
        {
            // Starting false means the storyboard thread blocks in WaitForInOperation until
            // SetInOperationFlag(true) is called.
            this._inOperation = false;
            this._syncObject = new object();
            this._connectionHelper = new ConnectionHandlingHelper();
            // Starts unsignaled. ConfirmEvent sets it, and each successful WaitOne in
            // HandleEventConfirmation resets it automatically.
            this._eventConfirmationSignal = new AutoResetEvent(false);
            this.EventQueue = new EventQueue();
            this.BinaryBaseFolderPath = binaryBaseFolderPath;
            this.XmlBaseFolderPath = xmlBaseFolderPath;
            this.XsdFilePath = xsdFilePath;
            xsdPressControl.ResolveXmlFileRefs(this.XmlBaseFolderPath, this.XsdFilePath);

            lock (this._syncObject)
            {
                this._pressControl = xsdPressControl.ToEntity();
                // InitialState.Item holds the project and Item1 the system data set; either cast
                // throws if the XML carries another type there.
                var xsdProject = (Xsd.Project)xsdPressControl.InitialState.Item;
                xsdProject.ResolveBinaryFileRefs(this.BinaryBaseFolderPath);
                this._currentProject = xsdProject.ToEntity(this._pressControl);
                var xsdSystemDataSet = (Xsd.SystemDataSet)xsdPressControl.InitialState.Item1;
                xsdSystemDataSet.ResolveBinaryFileRefs(this.BinaryBaseFolderPath);
                // The initial data set is built against the project converted just above, so the
                // two start out consistent.
                this._currentSystemDataSet = xsdSystemDataSet.ToEntity(this._currentProject);
            }

            this.Storyboard = xsdPressControl.Storyboard;
        }

        /// <summary>
        /// Simulated time of the main storyboard. InitializeTimeBase sets it and only HandleDelay
        /// advances it, so time spent waiting for a connection, operational mode, a confirmation or
        /// an interrupt is not counted. Data transfer events are stamped with this value.
        /// </summary>
        internal Timestamp CurrentTimestamp { get; private set; }

        /// <summary>
        /// Polled by WaitForConnect and before every step of the confirmation wait.
        /// </summary>
        internal bool IsConnected
        {
            get
            {
                return this._connectionHelper.IsConnected;
            }
        }

        /// <summary>
        /// Releases only the confirmation signal. The storyboard threads are not touched here, so
        /// StopStoryboardFlow has to end them separately.
        /// </summary>
        public void Dispose()
        {
            if (this._eventConfirmationSignal != null)
            {
                this._eventConfirmationSignal.Dispose();

                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Releases the storyboard thread waiting in HandleEventConfirmation, and does nothing
        /// until the first data transfer event has been sent. The helper check runs before the
        /// match, so a staged confirmation failure can act on this call. The signal is set only
        /// when the ID matches the event sent last and that event needs confirmation. Retries keep
        /// their ID, so confirming an earlier send of the same event still counts.
        /// </summary>
        internal void ConfirmEvent(Event simulatedEvent)
        {
            if (this.CurrentEvent == null)
            {
                return;
            }

            this._connectionHelper.CheckForHandleEventConfirmationFailure();

            if (this.CurrentEvent.EventId == simulatedEvent.EventId
                && this.CurrentEvent as NeedsConfirmationEvent != null)
            {
                this._eventConfirmationSignal.Set();
            }
        }

        internal void Connect()
        {
            this._connectionHelper.Connect();
        }

        internal void Disconnect()
        {
            this._connectionHelper.Disconnect();
        }

        /// <summary>
        /// A fixed starting point in the storyboard makes event timestamps repeatable across runs;
        /// otherwise the wall clock is used.
        /// </summary>
        internal void InitializeTimeBase()
        {
            if (this.Storyboard.FixedStartingPointInTime != null)
            {
                this.CurrentTimestamp = new Timestamp(this.Storyboard.FixedStartingPointInTime.DateTime);
            }
            else
            {
                this.CurrentTimestamp = new Timestamp(DateTime.Now);
            }

            // Both timelines start at the same value and then advance independently, each by its
            // own thread's delays.
            this.CurrentTimestamp2 = this.CurrentTimestamp;

            var message = string.Format(
                CultureInfo.InvariantCulture,
                "{0} Storyboard execution starts with Timestamp={1}",
                this._pressControl.HostName,
                this.CurrentTimestamp);

            Logger.Debug(message);
        }

        /// <summary>
        /// Both loops sleep forever after their last item, so this stays true until
        /// StopStoryboardFlow aborts the thread. It turns false earlier only if the loop ended on
        /// an exception.
        /// </summary>
        internal bool IsStoryboardRunning()
        {
            return this.StoryboardExecutionThread != null && this.StoryboardExecutionThread.IsAlive;
        }

        /// <summary>
        /// Returns null until the first axis-independent result event has been handled. The helper
        /// check runs first, so a staged process-result transfer failure can act on this read. The
        /// lock is the one held while HandleDataTransferEvent applies an event, so the read waits
        /// until any event in progress has been applied.
        /// </summary>
        internal AxisIndependentResultPackage ReadAxisIndependentResultPackage()
        {
            this._connectionHelper.CheckForProcessResultDataTransferFailure();

            lock (this._syncObject)
            {
                return this._currentAxisIndependentResultPackage;
            }
        }

        /// <summary>
        /// Hands out the events enqueued by HandleDataTransferEvent. A re-sent event appears again
        /// with the same EventId.
        /// </summary>
        internal System.Collections.Generic.IEnumerable<Event> ReadEvents()
        {
            return this.EventQueue.GetAvailableEvents();
        }

        /// <summary>
        /// Returns the properties from the last UserChangedEvent, or the initial ones from the
        /// constructor.
        /// </summary>
        internal PressControlProperties ReadPressControlProperties()
        {
            lock (this._syncObject)
            {
                return this._pressControl.PressControlProperties;
            }
        }

        /// <summary>
        /// Null until a press result event has been handled; it uses the same check-then-lock
        /// pattern as the axis-independent read.
        /// </summary>
        internal PressResultPackage ReadPressResultPackage()
        {
            this._connectionHelper.CheckForProcessResultDataTransferFailure();

            lock (this._syncObject)
            {
                return this._currentPressResultPackage;
            }
        }

        /// <summary>
        /// Goes through the process-preset failure check, which the preset-changing handlers
        /// prepare. The project is replaced only by a ProjectLoadedEvent.
        /// </summary>
        internal Project ReadProject()
        {
            this._connectionHelper.CheckForProcessPresetDataTransferFailure();

            lock (this._syncObject)
            {
                return this._currentProject;
            }
        }

        /// <summary>
        /// The data set is replaced by project or data set loaded events and changed in parts by
        /// parameter, tolerance and settings events.
        /// </summary>
        internal SystemDataSet ReadSystemDataSet()
        {
            this._connectionHelper.CheckForProcessPresetDataTransferFailure();

            lock (this._syncObject)
            {
                return this._currentSystemDataSet;
            }
        }

        /// <summary>
        /// Gates the storyboard thread, which WaitForInOperation checks before every item.
        /// HandleConnectionFailure clears the flag, so after each staged interrupt the caller must
        /// set it again for the storyboard to go on.
        /// </summary>
        internal void SetInOperationFlag(bool inOperation)
        {
            this._inOperation = inOperation;
        }

        /// <summary>
        /// The main storyboard and the connection-state loop run on separate threads, so connection
        /// drops can happen while the main thread sleeps or waits for a confirmation. Both threads
        /// are named after the host and copy the caller's UI culture.
        /// </summary>
        internal void StartStoryboardFlow()
        {
            this.StoryboardExecutionThread = new Thread(this.StoryboardExecutionLoop)
            {
                Name = string.Format(CultureInfo.InvariantCulture, "StoryboardThread1_{0}", this._pressControl.HostName),
                CurrentUICulture = Thread.CurrentThread.CurrentUICulture
            };

            this.StoryboardExecutionThread.Start();

            this.StoryboardConnectionStateExecutionThread = new Thread(this.StoryboardConnectionStateExecutionLoop)
            {
                Name = string.Format(CultureInfo.InvariantCulture, "StoryboardThread2_{0}", this._pressControl.HostName),
                CurrentUICulture = Thread.CurrentThread.CurrentUICulture
            };

            this.StoryboardConnectionStateExecutionThread.Start();
        }

        /// <summary>
        /// Abort raises ThreadAbortException in each loop, including inside Thread.Sleep(-1) and
        /// the confirmation wait. Join waits until the loop's finally block has logged before the
        /// reference is cleared, so IsStoryboardRunning is false afterwards.
        /// </summary>
        internal void StopStoryboardFlow()
        {
            if (this.StoryboardExecutionThread != null)
            {
                this.StoryboardExecutionThread.Abort();
                this.StoryboardExecutionThread.Join();

                this.StoryboardExecutionThread = null;
            }

            if (this.StoryboardConnectionStateExecutionThread != null)
            {
                this.StoryboardConnectionStateExecutionThread.Abort();
                this.StoryboardConnectionStateExecutionThread.Join();

                this.StoryboardConnectionStateExecutionThread = null;
            }
        }

        /// <summary>
        /// Milliseconds a NeedsConfirmationEvent waits when it sets no timeout of its own; at one
        /// WaitStepTime per step this is 30 steps.
        /// </summary>
        private const int DefaultConfirmationTimeout = 30000;

        /// <summary>
        /// Length in ms of one confirmation wait step. Connection loss is checked between steps, so
        /// it is noticed within about a second.
        /// </summary>
        private const int WaitStepTime = 1000;

        private static readonly ILog Logger = LogManager.GetLogger(typeof(SimulationEngine));

        /// <summary>
        /// Shared by both storyboard threads and by callers; it holds the connection state and the
        /// staged failures.
        /// </summary>
        private readonly ConnectionHandlingHelper _connectionHelper;

        private readonly AutoResetEvent _eventConfirmationSignal;

        private readonly PressControl _pressControl;

        /// <summary>
        /// Guards the current project, data set, result packages and press control properties
        /// between the main storyboard thread and the Read methods.
        /// </summary>
        private readonly object _syncObject;

        private AxisIndependentResultPackage _currentAxisIndependentResultPackage;

        private PressResultPackage _currentPressResultPackage;

        private Project _currentProject;

        private SystemDataSet _currentSystemDataSet;

        /// <summary>
        /// Written by callers through SetInOperationFlag and by HandleConnectionFailure, and read
        /// by WaitForInOperation.
        /// </summary>
        private bool _inOperation;

        private string BinaryBaseFolderPath { get; set; }

        /// <summary>
        /// Set only when a data transfer event is sent for the first time. It is null until then,
        /// which makes ConfirmEvent do nothing.
        /// </summary>
        private Event CurrentEvent { get; set; }

        /// <summary>
        /// Simulated time of the connection-state loop. Only HandleDelay2 advances it, and it is
        /// used to stamp connection state events.
        /// </summary>
        private Timestamp CurrentTimestamp2 { get; set; }

        private EventQueue EventQueue { get; set; }

        private Storyboard Storyboard { get; set; }

        private Thread StoryboardConnectionStateExecutionThread { get; set; }

        private Thread StoryboardExecutionThread { get; set; }

        private string XmlBaseFolderPath { get; set; }

        private string XsdFilePath { get; set; }

        /// <summary>
        /// Replaces one parameter value file in the current data set without naming an axis. It is
        /// called for every data transfer event, and the null check skips it when the event is of
        /// another type.
        /// </summary>
        private void HandleAxisIndependentParameterChangedEvent(AxisIndependentParameterChangedEvent xsdParameterChangedEvent)
        {
            if (xsdParameterChangedEvent == null)
            {
                return;
            }

            var xsdParameterValueFile = (Xsd.ParameterValueFile)xsdParameterChangedEvent.Item;
            var parameterValueFile = xsdParameterValueFile.ToEntity();

            this._currentSystemDataSet.ParameterValuePackage.ReplaceParameterValueFile(parameterValueFile);

            this._connectionHelper.PrepareProcessPresetDataTransferFailure(xsdParameterChangedEvent);
        }

        /// <summary>
        /// Builds the new package stamped with the event's timestamp, which HandleDataTransferEvent
        /// set from CurrentTimestamp on the first send. Both a result-transfer failure and a
        /// confirmation failure can be staged from this event.
        /// </summary>
        private void HandleAxisIndependentResultAvailableEvent(
            AxisIndependentResultAvailableEvent xsdAxisIndependentResultAvailableEvent)
        {
            if (xsdAxisIndependentResultAvailableEvent == null)
            {
                return;
            }

            var xsdAxisIndependentResultPackage = (Xsd.AxisIndependentResultPackage)xsdAxisIndependentResultAvailableEvent.Item;

            this._currentAxisIndependentResultPackage =
                xsdAxisIndependentResultPackage.ToEntity(xsdAxisIndependentResultAvailableEvent.Timestamp);

            this._connectionHelper.PrepareProcessResultDataTransferFailure(xsdAxisIndependentResultAvailableEvent);
            this._connectionHelper.PrepareEventConfirmationFailure(xsdAxisIndependentResultAvailableEvent);
        }

        /// <summary>
        /// Runs after the event has been enqueued and before the confirmation wait. The interrupt
        /// length is the time of day of a DateTime, so 00:00:05 gives 5000 ms of sleep, which is
        /// not added to CurrentTimestamp. Marking the connection repaired lets the following
        /// confirmation wait see a connection. Clearing the flag makes the next item wait for
        /// SetInOperationFlag(true).
        /// </summary>
        private void HandleConnectionFailure(DataTransferEvent xsdDataTransferEvent)
        {
            var message = string.Format(
                CultureInfo.InvariantCulture,
                "{0} Failure prepared. Connection will interrupt for {1} EventTimestamp={2}",
                this._pressControl.HostName,
                xsdDataTransferEvent.GetType().Name,
                xsdDataTransferEvent.Timestamp);

            Logger.Warn(message);

            var interruptDuration = (int)this._connectionHelper.ConnectionInterruptDuration.TimeOfDay.TotalMilliseconds;
            Thread.Sleep(interruptDuration);

            this._inOperation = false;
            this._connectionHelper.SetConnectionRepairedState();
        }

        /// <summary>
        /// The new data set is built against the current project; HandleProjectLoadedEvent, by
        /// contrast, replaces both.
        /// </summary>
        private void HandleDataSetLoadedEvent(DataSetLoadedEvent xsdDataSetLoadedEvent)
        {
            if (xsdDataSetLoadedEvent == null)
            {
                return;
            }

            var xsdSystemDataSet = (Xsd.SystemDataSet)xsdDataSetLoadedEvent.Item;
            xsdSystemDataSet.ResolveBinaryFileRefs(this.BinaryBaseFolderPath);

            this._currentSystemDataSet = xsdSystemDataSet.ToEntity(this._currentProject);

            this._connectionHelper.PrepareProcessPresetDataTransferFailure(xsdDataSetLoadedEvent);
        }

        /// <summary>
        /// Sends one storyboard item and returns true once it needs no further sending. A
        /// SignalingCount of zero marks a first send. A false result leaves the count above zero,
        /// and the loop calls this again with the same item, so the retry keeps its EventId and
        /// Timestamp. Example: a PressResultAvailableEvent times out once, so the first call
        /// returns false with count 1. The second call logs RetryCount=1, raises the count to 2,
        /// re-applies and re-enqueues the event and, once it is confirmed, resets the count to 0.
        /// </summary>
        private bool HandleDataTransferEvent(DataTransferEvent xsdDataTransferEvent)
        {
            if (xsdDataTransferEvent == null)
            {
                return false;
            }

            var retryInfo = string.Empty;

            if (xsdDataTransferEvent.SignalingCount == 0)
            {
                // XML references are resolved only on the first send; retries reuse the resolved
                // data.
                xsdDataTransferEvent.ResolveXmlFileRefs(this.XmlBaseFolderPath, this.XsdFilePath);
                xsdDataTransferEvent.EventId = Guid.NewGuid();
                xsdDataTransferEvent.Timestamp = this.CurrentTimestamp;
                // Only first sends update CurrentEvent, which is what ConfirmEvent compares IDs
                // against.
                this.CurrentEvent = xsdDataTransferEvent;
                this._eventConfirmationSignal.Reset();
            }
            else
            {
                retryInfo = string.Format(CultureInfo.InvariantCulture, "RetryCount={0} ", xsdDataTransferEvent.SignalingCount);
            }

            xsdDataTransferEvent.SignalingCount++;

            // Each handler checks for its own type through the as-cast and returns on null, so
            // only the matching one changes state. They run under the lock the Read methods take,
            // so those wait while an event is being applied.
            lock (this._syncObject)
            {
                this.HandleAxisIndependentParameterChangedEvent(
                    xsdDataTransferEvent as AxisIndependentParameterChangedEvent);
                this.HandleParameterChangedEvent(xsdDataTransferEvent as ParameterChangedEvent);
                this.HandleToleranceChangedEvent(xsdDataTransferEvent as ToleranceChangedEvent);
                this.HandleProjectLoadedEvent(xsdDataTransferEvent as ProjectLoadedEvent);
                this.HandleDataSetLoadedEvent(xsdDataTransferEvent as DataSetLoadedEvent);
                this.HandleSettingsChangedEvent(xsdDataTransferEvent as SettingsChangedEvent);
                this.HandlePressResultAvailableEvent(xsdDataTransferEvent as PressResultAvailableEvent);
                this.HandleAxisIndependentResultAvailableEvent(
                    xsdDataTransferEvent as AxisIndependentResultAvailableEvent);
                this.HandleUserChangedEvent(xsdDataTransferEvent as UserChangedEvent);
            }

            var message = string.Format(
                CultureInfo.InvariantCulture,
                "{0} Enqueuing {1} {2}EventTimestamp={3}",
                this._pressControl.HostName,
                xsdDataTransferEvent.GetType().Name,
                retryInfo,
                xsdDataTransferEvent.Timestamp);

            Logger.Debug(message);

            // Enqueued before any staged failure or confirmation wait, so the event is readable
            // even if it then fails and is sent again.
            this.EventQueue.Enqueue(xsdDataTransferEvent);

            var needsConfirmationEvent = xsdDataTransferEvent as NeedsConfirmationEvent;

            // Checked only after the handlers above have had the chance to stage a failure for
            // this event.
            if (this._connectionHelper.IsFailurePrepared())
            {
                this.HandleConnectionFailure(xsdDataTransferEvent);
            }

            bool confirmationResult;

            if (needsConfirmationEvent != null)
            {
                confirmationResult = this.HandleEventConfirmation(needsConfirmationEvent);
            }
            else
            {
                confirmationResult = true;
            }

            if (confirmationResult)
            {
                // Resetting the count lets any later pass over this same object count as a first
                // send, with a new ID and timestamp.
                xsdDataTransferEvent.SignalingCount = 0;
            }

            return confirmationResult;
        }

        /// <summary>
        /// Returns false when the item is not a Delay, so the loop tries it as a data transfer
        /// event. Duration is a DateTime whose time of day is the length: 00:00:02.500 gives 2500
        /// ms, the thread sleeps 2.5 s and CurrentTimestamp moves 2500 ms ahead. A zero duration
        /// returns true without sleeping or moving the clock.
        /// </summary>
        private bool HandleDelay(Delay xsdDelay)
        {
            if (xsdDelay == null)
            {
                return false;
            }

            var tempDuration = xsdDelay.Duration;
            var duration = (int)tempDuration.TimeOfDay.TotalMilliseconds;

            if (duration > 0)
            {
                var message = string.Format(
                    CultureInfo.InvariantCulture,
                    "{0} {1}   {2:F3} s",
                    this._pressControl.HostName,
                    xsdDelay.GetType().Name,
                    duration / 1000.0);

                Logger.Debug(message);

                Thread.Sleep(duration);

                var newTimestamp = this.CurrentTimestamp.Value.AddMilliseconds(duration);
                this.CurrentTimestamp = new Timestamp(newTimestamp);
            }

            return true;
        }

        /// <summary>
        /// Works like HandleDelay but on the connection-state thread. It moves only
        /// CurrentTimestamp2, so the two timelines never change each other's clock.
        /// </summary>
        private bool HandleDelay2(Delay xsdDelay)
        {
            if (xsdDelay == null)
            {
                return false;
            }

            var tempDuration = xsdDelay.Duration;
            var duration = (int)tempDuration.TimeOfDay.TotalMilliseconds;

            if (duration > 0)
            {
                var message = string.Format(
                    CultureInfo.InvariantCulture,
                    "{0} {1}   {2:F3} s",
                    this._pressControl.HostName,
                    xsdDelay.GetType().Name,
                    duration / 1000.0);

                Logger.Debug(message);

                Thread.Sleep(duration);

                var newTimestamp = this.CurrentTimestamp2.Value.AddMilliseconds(duration);
                this.CurrentTimestamp2 = new Timestamp(newTimestamp);
            }

            return true;
        }

        /// <summary>
        /// Waits in WaitStepTime steps. The step count is the timeout divided by 1000 ms, rounded
        /// down and at least 1: 2.5 s gives 2 steps, 0.4 s gives 0 and is raised to 1, and the
        /// default 30000 gives 30. Returns false on timeout or lost connection, which makes the
        /// storyboard send the event again.
        /// </summary>
        private bool HandleEventConfirmation(NeedsConfirmationEvent needsConfirmationEvent)
        {
            var confirmationTimeout = DefaultConfirmationTimeout;

            if (needsConfirmationEvent.ConfirmationTimeout != null)
            {
                var tempTimeout = needsConfirmationEvent.ConfirmationTimeout.Duration;
                confirmationTimeout = (int)tempTimeout.TimeOfDay.TotalMilliseconds;
            }

            var maxWaitCount = confirmationTimeout / WaitStepTime;

            if (maxWaitCount < 1)
            {
                maxWaitCount = 1;
            }

            var errorTimeout = true;
            var errorConnection = false;

            for (var waitCount = 0; waitCount < maxWaitCount; waitCount++)
            {
                // Checked before each wait, so a ConnectionInterruptedEvent from the other thread,
                // or a call to Disconnect, ends the wait within one step.
                if (!this.IsConnected)
                {
                    errorConnection = true;
                    break;
                }

                // The AutoResetEvent resets itself on success, so each Set releases exactly one
                // wait.
                if (this._eventConfirmationSignal.WaitOne(WaitStepTime))
                {
                    errorTimeout = false;
                    break;
                }
            }

            if (errorConnection)
            {
                var message = string.Format(
                    CultureInfo.InvariantCulture,
                    "{0} Lost connection on confirmation wait for {1} EventTimestamp={2}",
                    this._pressControl.HostName,
                    needsConfirmationEvent.GetType().Name,
                    needsConfirmationEvent.Timestamp);

                Logger.Error(message);

                return false;
            }

            if (errorTimeout)
            {
                var message = string.Format(
                    CultureInfo.InvariantCulture,
                    "{0} Timeout occurred on confirmation wait for {1} EventTimestamp={2}",
                    this._pressControl.HostName,
                    needsConfirmationEvent.GetType().Name,
                    needsConfirmationEvent.Timestamp);

                Logger.Error(message);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Works like the axis-independent variant but replaces the file for the axis named in the
        /// event.
        /// </summary>
        private void HandleParameterChangedEvent(ParameterChangedEvent xsdParameterChangedEvent)
        {
            if (xsdParameterChangedEvent == null)
            {
                return;
            }

            var xsdParameterValueFile = (Xsd.ParameterValueFile)xsdParameterChangedEvent.Item;
            var xsdAxis = xsdParameterChangedEvent.Axis;

            var parameterValueFile = xsdParameterValueFile.ToEntity();
            var axis = xsdAxis.ToEntity();

            this._currentSystemDataSet.ParameterValuePackage.ReplaceParameterValueFile(parameterValueFile, axis);

            this._connectionHelper.PrepareProcessPresetDataTransferFailure(xsdParameterChangedEvent);
        }

        /// <summary>
        /// The package is converted with the tolerance package in effect now, so a
        /// ToleranceChangedEvent earlier in the storyboard shapes it.
        /// </summary>
        private void HandlePressResultAvailableEvent(PressResultAvailableEvent xsdPressResultAvailableEvent)
        {
            if (xsdPressResultAvailableEvent == null)
            {
                return;
            }

            var xsdPressResultPackage = (Xsd.PressResultPackage)xsdPressResultAvailableEvent.Item;
            xsdPressResultPackage.ResolveBinaryFileRefs(this.BinaryBaseFolderPath);

            this._currentPressResultPackage = xsdPressResultPackage.ToEntity(
                xsdPressResultAvailableEvent.Timestamp,
                this._currentSystemDataSet.TolerancePackage);

            // The package's axis is copied onto the event before it is enqueued, so readers of the
            // event see which axis the result belongs to.
            xsdPressResultAvailableEvent.Axis = xsdPressResultPackage.Axis;

            this._connectionHelper.PrepareProcessResultDataTransferFailure(xsdPressResultAvailableEvent);
            this._connectionHelper.PrepareEventConfirmationFailure(xsdPressResultAvailableEvent);
        }

        /// <summary>
        /// Binary references of both parts are resolved before conversion; the new data set is then
        /// built against the new project.
        /// </summary>
        private void HandleProjectLoadedEvent(ProjectLoadedEvent xsdProjectLoadedEvent)
        {
            if (xsdProjectLoadedEvent == null)
            {
                return;
            }

            var xsdProject = (Xsd.Project)xsdProjectLoadedEvent.Item;
            xsdProject.ResolveBinaryFileRefs(this.BinaryBaseFolderPath);

            var xsdSystemDataSet = (Xsd.SystemDataSet)xsdProjectLoadedEvent.Item1;
            xsdSystemDataSet.ResolveBinaryFileRefs(this.BinaryBaseFolderPath);

            this._currentProject = xsdProject.ToEntity(this._pressControl);
            this._currentSystemDataSet = xsdSystemDataSet.ToEntity(this._currentProject);

            this._connectionHelper.PrepareProcessPresetDataTransferFailure(xsdProjectLoadedEvent);
        }

        /// <summary>
        /// Replaces only the settings of the current data set.
        /// </summary>
        private void HandleSettingsChangedEvent(SettingsChangedEvent xsdSettingsChangedEvent)
        {
            if (xsdSettingsChangedEvent == null)
            {
                return;
            }

            var xsdSettings = (Xsd.Settings)xsdSettingsChangedEvent.Item;
            Settings settings = xsdSettings.ToEntity();
            this._currentSystemDataSet.ReplaceSettings(settings);

            this._connectionHelper.PrepareProcessPresetDataTransferFailure(xsdSettingsChangedEvent);
        }

        /// <summary>
        /// Replaces the tolerance file of the event's axis. Press results handled later are
        /// converted with the updated package.
        /// </summary>
        private void HandleToleranceChangedEvent(ToleranceChangedEvent xsdToleranceChangedEvent)
        {
            if (xsdToleranceChangedEvent == null)
            {
                return;
            }

            var xsdToleranceFile = (Xsd.ToleranceFile)xsdToleranceChangedEvent.Item;
            xsdToleranceFile.ResolveBinaryFileRefs(this.BinaryBaseFolderPath);
            var xsdAxis = xsdToleranceChangedEvent.Axis;

            var toleranceFile = xsdToleranceFile.ToEntity();
            var axis = xsdAxis.ToEntity();

            this._currentSystemDataSet.TolerancePackage.ReplaceToleranceFile(toleranceFile, axis);

            this._connectionHelper.PrepareProcessPresetDataTransferFailure(xsdToleranceChangedEvent);
        }

        /// <summary>
        /// Replaces the properties that ReadPressControlProperties returns; no transfer failure is
        /// staged for this event type.
        /// </summary>
        private void HandleUserChangedEvent(UserChangedEvent xsdUserChangedEvent)
        {
            if (xsdUserChangedEvent == null)
            {
                return;
            }

            var pressControlProperties = xsdUserChangedEvent.PressControlProperties.ToEntity();
            this._pressControl.PressControlProperties = pressControlProperties;
        }

        /// <summary>
        /// Replays ConnectionStateLoop without waiting for a connection or operational mode, so
        /// interrupts and repairs happen at scripted times even while the main thread sleeps or
        /// waits. Without a ConnectionStateLoop the thread goes straight to the idle wait. After
        /// the last item it sleeps until StopStoryboardFlow aborts it; any other exception is
        /// logged as fatal and ends the thread.
        /// </summary>
        private void StoryboardConnectionStateExecutionLoop()
        {
            try
            {
                var message = string.Format(
                    CultureInfo.InvariantCulture,
                    "{0} Connection state storyboard loop started.",
                    this._pressControl.HostName);

                Logger.Warn(message);

                if (this.Storyboard.ConnectionStateLoop != null)
                {
                    this.Storyboard.ConnectionStateLoop.Reset();

                    var loopedItem = this.Storyboard.ConnectionStateLoop.NextItem;

                    while (loopedItem != null)
                    {
                        // HandleDelay2 returns false for anything that is not a Delay; the item is
                        // then handled as a connection state event.
                        var result = this.HandleDelay2(loopedItem as Delay);

                        if (!result)
                        {
                            result = this.HandleConnectionStateEvent(loopedItem as Event);
                        }

                        if (result)
                        {
                            loopedItem = this.Storyboard.ConnectionStateLoop.NextItem;
                        }
                    }
                }

                message = string.Format(
                    CultureInfo.InvariantCulture,
                    "{0} Connection state storyboard loop finished (Waiting for thread termination).",
                    this._pressControl.HostName);

                Logger.Warn(message);

                // Sit and spin until we are terminated by parent thread.
                Thread.Sleep(-1);
            }
            catch (ThreadAbortException)
            {
                // Ignore
            }
            catch (Exception e)
            {
                Logger.Fatal(e);
            }
            finally
            {
                var message = string.Format(
                    CultureInfo.InvariantCulture,
                    "{0} Connection state storyboard loop finished (Thread aborted).",
                    this._pressControl.HostName);

                Logger.Warn(message);
            }
        }

        /// <summary>
        /// Stamps the event with the connection-state clock and a fresh ID on every pass, then
        /// switches the helper's state. Any other event type is only logged. A non-null event
        /// always returns true, so the loop moves on.
        /// </summary>
        private bool HandleConnectionStateEvent(Event xsdConnectionStateEvent)
        {
            if (xsdConnectionStateEvent == null)
            {
                return false;
            }

            xsdConnectionStateEvent.EventId = Guid.NewGuid();
            xsdConnectionStateEvent.Timestamp = this.CurrentTimestamp2;

            var message = string.Format(
                            CultureInfo.InvariantCulture,
                            "{0} {1} EventTimestamp={2}",
                            this._pressControl.HostName,
                            xsdConnectionStateEvent.GetType().Name,
                            xsdConnectionStateEvent.Timestamp);

            Logger.Debug(message);

            var connectionInterruptedEvent = xsdConnectionStateEvent as ConnectionInterruptedEvent;

            if (connectionInterruptedEvent != null)
            {
                this._connectionHelper.SetConnectionInterruptedState();
            }

            var connectionRepairedEvent = xsdConnectionStateEvent as ConnectionRepairedEvent;

            if (connectionRepairedEvent != null)
            {
                this._connectionHelper.SetConnectionRepairedState();
            }

            return true;
        }

        /// <summary>
        /// Every item, delays included, first waits for a connection and operational mode, so the
        /// simulated clock does not run while disconnected. The item advances only when its handler
        /// returns true; a failed confirmation keeps the same item and sends it again on the next
        /// pass.
        /// </summary>
        private void StoryboardExecutionLoop()
        {
            try
            {
                var message = string.Format(
                    CultureInfo.InvariantCulture,
                    "{0} Storyboard started.",
                    this._pressControl.HostName);

                Logger.Warn(message);

                this.Storyboard.Reset();

                var item = this.Storyboard.NextItem;

                while (item != null)
                {
                    this.WaitForConnect();
                    this.WaitForInOperation();

                    var result = this.HandleDelay(item as Delay);

                    if (!result)
                    {
                        result = this.HandleDataTransferEvent(item as DataTransferEvent);
                    }

                    if (result)
                    {
                        item = this.Storyboard.NextItem;
                    }
                }

                message = string.Format(
                    CultureInfo.InvariantCulture,
                    "{0} Storyboard finished (Waiting for thread termination).",
                    this._pressControl.HostName);

                Logger.Warn(message);

                // Sit and spin until we are terminated by parent thread.
                Thread.Sleep(-1);
            }
            catch (ThreadAbortException)
            {
                // Ignore
            }
            catch (Exception e)
            {
                Logger.Fatal(e);
            }
            finally
            {
                var message = string.Format(
                    CultureInfo.InvariantCulture,
                    "{0} Storyboard finished (Thread aborted).",
                    this._pressControl.HostName);

                Logger.Warn(message);
            }
        }

        /// <summary>
        /// Polls every 5 s, so the storyboard can go on up to 5 s after SetInOperationFlag(true).
        /// </summary>
        private void WaitForInOperation()
        {
            while (!this._inOperation)
            {
                Logger.Debug(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "{0} Engine waits for operational mode.",
                        this._pressControl.HostName));

                Thread.Sleep(5000);
            }

            Logger.Debug(
                string.Format(
                    CultureInfo.InvariantCulture, 
                    "{0} Engine is in operational mode.", 
                    this._pressControl.HostName));
        }

        /// <summary>
        /// The first check comes before any sleep, so a connected engine continues without delay;
        /// otherwise it polls once a second.
        /// </summary>
        private void WaitForConnect()
        {
            while (!this.IsConnected)
            {
                Thread.Sleep(1000);

                Logger.Info(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "{0} Engine waits for connect.",
                        this._pressControl.HostName));
            }

            Logger.Debug(
                string.Format(
                    CultureInfo.InvariantCulture,
                    "{0} Engine is connected.",
                    this._pressControl.HostName));
        }

        /// <summary>
        /// Releases the confirmation signal when Dispose was never called.
        /// </summary>
        ~SimulationEngine()
        {
            this.Dispose();
        }
    }
}
