/*
 * Runs one worker thread per press control and executes job objects from a queue on it. Connection
 * events and the service's read and write requests build jobs and hand them to a JobQueue or
 * SchedulingJobQueue. The queue sets a shared AutoResetEvent, which wakes JobExecutionLoop to run
 * the next batch until a FinalizeJob appears. Start stores the channel and entry, loads
 * transaction accounting, writes status entries, starts the thread, queues a storage check,
 * registers events and then connects. Stop disconnects and unregisters, finalizes and joins the
 * thread, writes a stopped status and saves the accounting. The class also serves as the
 * IJobContext through which jobs reach the connection, storage channel and current project data.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using log4net;
using log4net.Ext.EventID;
using EvmeVan.Communication;
using EvmeVan.Db.Common;
using EvmeVan.Db.DataAccess;
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.ProcessPreset;

namespace EvmeVan.Db.Services.DataAcquisition
{
internal class JobHandler : IDisposable, IJobContext
{
#region Construction/Destruction/Disposal

/// <summary>
/// The executeAllJobs flag selects a plain JobQueue or a SchedulingJobQueue. Both share the same
/// signal that wakes the worker thread.
/// </summary>
internal JobHandler(bool executeAllJobs, string auxiliaryStorageFolderPath)
{
if (auxiliaryStorageFolderPath == null)
{
throw new ArgumentNullException("auxiliaryStorageFolderPath");
}

_auxiliaryStorageFolderPath = auxiliaryStorageFolderPath;
// The event starts unsignaled. An AutoResetEvent releases one waiter and resets itself, so several
// enqueues before a wake-up count as one signal.
_jobsToExecuteAvailableSignal = new AutoResetEvent(false);

if (executeAllJobs)
{
_jobQueue = new JobQueue(_jobsToExecuteAvailableSignal);
}
else
{
_jobQueue = new SchedulingJobQueue(_jobsToExecuteAvailableSignal);
}

IsRunning = false;
_currentDataStorageState = DataStorageState.NotInitialized;
}

/// <summary>
/// Releases only the signal. It does not stop the thread, so DataAcquisitionService calls Stop
/// before Dispose.
/// </summary>
public void Dispose()
{
if (_jobsToExecuteAvailableSignal != null)
{
_jobsToExecuteAvailableSignal.Dispose();
}
}

#endregion

#region IJobContext - properties

public IConnection Connection { get; private set; }

public DataStorageState CurrentDataStorageState
{
get
{
return _currentDataStorageState;
}
}

public PressControlProperties CurrentPressControlProperties
{
get
{
// Reads and writes go through the shared configuration entry's PressControl, so changes are
// visible to whoever holds that entry. The entry is null before Start and after Stop.
return PressControlConfigurationEntry.PressControl.PressControlProperties;
}

set
{
PressControlConfigurationEntry.PressControl.PressControlProperties = value;
}
}

public Project CurrentProject { get; set; }

public SystemDataSet CurrentSystemDataSet { get; set; }

public ToleranceFile CurrentTolerances { get; set; }

public ToleranceFile[] CurrentToleranceFileArray { get; set; }

public Parameter[] CurrentParameterArray { get; set; }

#endregion

#region IJobContext - methods

public IDataStorageChannel DataStorageChannel { get; private set; }

public PressControlConfigurationEntry PressControlConfigurationEntry { get; private set; }

/// <summary>
/// A change of state broadcasts status at once, on the calling thread. Every call with
/// NotInitialized enqueues another storage check, whether or not the state changed.
/// </summary>
public void SetDataStorageState(DataStorageState newDataStorageState)
{
if (_currentDataStorageState != newDataStorageState)
{
_currentDataStorageState = newDataStorageState;
AddStatusBroadcastJob(true);
}

if (_currentDataStorageState == DataStorageState.NotInitialized)
{
EnqueueDataStorageCheckJob();
}
}

#endregion

#region internal methods ------ methods

internal void Start(IDataStorageChannel dataStorageChannel, IConnection connection, PressControlConfigurationEntry pressControlConfigurationEntry)
{
DataStorageChannel = dataStorageChannel;
PressControlConfigurationEntry = pressControlConfigurationEntry;
// Loaded before any job can run, because the result event handlers route through
// _transactionAccounting.
_transactionAccounting = TransactionAccounting.LoadFromFile(_auxiliaryStorageFolderPath, PressControlConfigurationEntry.PressControl.HostName, this);

// This call has no try/catch, so a storage failure here leaves Start before the thread starts.
// StartJobHandler then disposes the handler.
CleanupStatusEntries();

IEventIDLog e = EventIDLogManager.GetLogger("WindowsEventLog");
string Mess = string.Format(CultureInfo.InvariantCulture, Resources.DataAcquisitionStarted, PressControlConfigurationEntry.PressControl.HostName);

e.Info(1110, Mess);
Logger.Info(Mess);

Logger.Debug("internal void Start in Jobhandler.cs");

// Create a status entry: data acquisition is up and running
try
{
// Overwrites the "not running" acquisition state just written by CleanupStatusEntries. A failure
// here is only logged.
DataAcquisitionStateStatusEntry StatusEntry = new DataAcquisitionStateStatusEntry(PressControlConfigurationEntry.PressControl, true);
SystemTimestamp creationTimestamp = new SystemTimestamp();
DataStorageChannel.StoreStatusEntry(StatusEntry, creationTimestamp);
}
catch (DataAccessException DataStorageException)
{
Logger.Fatal(DataStorageException);
}

// Assigned before the thread starts, so queued jobs find a connection.
Connection = connection;

JobExecutionThread = new Thread(JobExecutionLoop);
JobExecutionThread.Name = string.Format(CultureInfo.InvariantCulture, "JobHandlerThread_{0}", PressControlConfigurationEntry.PressControl.HostName);
// Copies the UI culture so that resource-based messages on the worker thread use the same language
// as the starting thread.
JobExecutionThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

JobExecutionThread.Start();

// The storage check is the first job queued, before any event handler can enqueue work.
EnqueueDataStorageCheckJob();

// Handlers are attached before Connect, so the state change events that connecting produces reach
// OnConnectionStateChanged.
RegisterEvents();
Connection.Connect();

// Set only after every step succeeded. If Start throws, a later Stop returns at once.
IsRunning = true;
}

internal void ExecuteReadJob()
{

EnqueueReadProductDataJob();

}

internal void ExecuteWriteJob()
{

Logger.Debug("Execute a write job");

EnqueueWriteProductDataJob();
}

/// <summary>
/// Stop and wait for the job execution thread to stop
/// </summary>
internal void Stop()
{
if (!(IsRunning))
{
return;
}

// Disconnect runs while the handlers are still attached, so a state event raised during Disconnect
// can still queue jobs ahead of the FinalizeJob.
Connection.Disconnect();
UnregisterEvents();

// Stop thread and wait for thread to terminate
if (JobExecutionThread != null)
{
// The FinalizeJob is what ends JobExecutionLoop. Without it, Join below would wait forever.
EnqueueFinalizeJob();

if (Logger.IsDebugEnabled)
{
Logger.Debug("Waiting for worker thread to terminate.");
}

JobExecutionThread.Join();
JobExecutionThread = null;

if (Logger.IsDebugEnabled)
{

Logger.Debug("Worker thread has terminated.");

}
}

Connection = null;

// Create an status entry: data acquisition is disconnected
try
{
DataAcquisitionStateStatusEntry StatusEntry = new DataAcquisitionStateStatusEntry(PressControlConfigurationEntry.PressControl, false);
SystemTimestamp creationTimestamp = new SystemTimestamp();
DataStorageChannel.StoreStatusEntry(StatusEntry, creationTimestamp);
}
catch (DataAccessException DataStorageException)
{
Logger.Fatal(DataStorageException);
}

IEventIDLog GroundControlEventIDLogger = EventIDLogManager.GetLogger("WindowsEventLog");
string GroundControlMess = string.Format(CultureInfo.InvariantCulture, Resources.DataAcquisitionStopped, PressControlConfigurationEntry.PressControl.HostName);

GroundControlEventIDLogger.Info(2220, GroundControlMess);
Logger.Info(GroundControlMess);

// Saved after the worker thread has ended, so no job changes the accounting while it is written.
_transactionAccounting.StoreToFile(_auxiliaryStorageFolderPath, PressControlConfigurationEntry.PressControl.HostName);
// Cleared only now, because the status entry and log messages above still read it.
PressControlConfigurationEntry = null;
DataStorageChannel = null;

IsRunning = false;
}

#endregion

#region private methods -------- methods
/// <summary>
/// With executeImmediately the broadcast runs on the calling thread, which is the worker thread
/// when called from a job. Otherwise it is queued.
/// </summary>
private void AddStatusBroadcastJob(bool executeImmediately)
{
StatusBroadcastJob statusBroadcastJob = new StatusBroadcastJob(this, null, Guid.NewGuid());

if (executeImmediately)
{
statusBroadcastJob.Execute();
}
else
{
JobQueue.EnqueueStatusBroadcastJob(statusBroadcastJob);
}
}

/// <summary>
/// Both the acquisition state and the connection state are written as false with one shared
/// timestamp.
/// </summary>
private void CleanupStatusEntries()
{
SystemTimestamp currentTimestamp = new SystemTimestamp();

DataAcquisitionStateStatusEntry dataAcquisitionStateStatusEntry = new DataAcquisitionStateStatusEntry(PressControlConfigurationEntry.PressControl, false);
DataStorageChannel.StoreStatusEntry(dataAcquisitionStateStatusEntry, currentTimestamp);

ConnectionStateStatusEntry connectionStateStatusEntry = new ConnectionStateStatusEntry(PressControlConfigurationEntry.PressControl, false);
DataStorageChannel.StoreStatusEntry(connectionStateStatusEntry, currentTimestamp);
}

private void EnqueueDataStorageCheckJob()
{
DataStorageCheckJob DataStorageCheckJob = new DataStorageCheckJob(
this,
null,
Guid.NewGuid());

JobQueue.EnqueueDataStorageCheckJob(DataStorageCheckJob);
}

/// <summary>
/// Add a read job 
/// </summary>
private void EnqueueReadProductDataJob()
{
Timestamp timeStamp;
DateTime now = DateTime.Now;
timeStamp = new Timestamp(now);

ReadProductDataJob ReadProductDataJob = new ReadProductDataJob(
this,
timeStamp,
Guid.NewGuid());

JobQueue.EnqueueReadProductDataJob(ReadProductDataJob);
}

/// <summary>
/// Add a write job 
/// </summary>
private void EnqueueWriteProductDataJob()
{
Timestamp timeStamp;
DateTime now = DateTime.Now;
timeStamp = new Timestamp(now);

WriteProductDataJob WriteProductDataJob = new WriteProductDataJob(
this,
timeStamp,
Guid.NewGuid());

JobQueue.EnqueueWriteProductDataJob(WriteProductDataJob);
}

private void EnqueueFinalizeJob()
{
FinalizeJob FinalizeJob = new FinalizeJob(this, null, Guid.NewGuid());

JobQueue.EnqueueFinalizeJob(FinalizeJob);
}

/// <summary>
/// Failures in BeforeExecution and AfterExecution are only logged, and AfterExecution always runs.
/// Communication and storage exceptions also go to the Windows event log with id 1118. Out-of-range
/// and null-reference exceptions are only logged. Any other exception is rethrown, which leaves
/// JobExecutionLoop and ends the worker thread.
/// </summary>
private void ExecuteJob(JobBase job)
{
try
{
job.BeforeExecution();
}
catch (Exception e)
{
Logger.Fatal(e);
}

try
{
try
{
if (Logger.IsDebugEnabled)
{
Logger.Debug(string.Format(CultureInfo.InvariantCulture,
Resources.JobHandlerStartExecutionMessage,
PressControlConfigurationEntry.PressControl.HostName,
job));
}

job.Execute();

if (Logger.IsDebugEnabled)
{
Logger.Debug(string.Format(CultureInfo.InvariantCulture,
Resources.JobHandlerFinishExecutionMessage,
PressControlConfigurationEntry.PressControl.HostName,
job));
}
}
catch (CommunicationException ex)
{
string Mess = string.Format(CultureInfo.InvariantCulture,
Resources.JobHandlerExecutionException,
PressControlConfigurationEntry.PressControl.HostName,
job,
ex);
IEventIDLog GroundControlEventIDLogger = EventIDLogManager.GetLogger("WindowsEventLog");
GroundControlEventIDLogger.Fatal(1118, Mess);
Logger.Fatal(Mess);
}
catch (DataAccessException ex)
{
if (CurrentDataStorageState == DataStorageState.DataStorageConnected)
{
// Dropping to NotInitialized broadcasts status at once and queues a new storage check through
// SetDataStorageState.
SetDataStorageState(DataStorageState.NotInitialized);
}
string Mess = string.Format(CultureInfo.InvariantCulture,
Resources.JobHandlerExecutionException,
PressControlConfigurationEntry.PressControl.HostName,
job,
ex);
IEventIDLog GroundControlEventIDLogger = EventIDLogManager.GetLogger("WindowsEventLog");

GroundControlEventIDLogger.Fatal(1118, Mess);
Logger.Fatal(Mess);
}
catch (ArgumentOutOfRangeException ex)
{
string Mess = string.Format(CultureInfo.InvariantCulture,
Resources.JobHandlerExecutionException,
PressControlConfigurationEntry.PressControl.HostName,
job,
ex);

Logger.Fatal(Mess);
}
catch (NullReferenceException ex)
{
string Mess = string.Format(CultureInfo.InvariantCulture,
Resources.JobHandlerExecutionException,
PressControlConfigurationEntry.PressControl.HostName,
job,
ex);

Logger.Fatal(Mess);
}
catch (Exception ex)
{
string Mess = string.Format(CultureInfo.InvariantCulture,
Resources.JobHandlerExecutionException,
PressControlConfigurationEntry.PressControl.HostName,
job,
ex);

Logger.Fatal(Mess);
throw;
}
}
finally
{
try
{
job.AfterExecution();
}
catch (Exception e)
{
Logger.Fatal(e);
}
}
}

private bool IsRunning { get; set; }

private void JobExecutionLoop()
{
bool terminateLoop = false;

while (!terminateLoop)
{
// One wake-up may stand for several enqueues, so the whole batch from GetJobsForExecution is
// drained.
_jobsToExecuteAvailableSignal.WaitOne();

Queue<JobBase> jobsToExecute = JobQueue.GetJobsForExecution();

while (jobsToExecute.Count > 0)
{
JobBase job = jobsToExecute.Dequeue();

// The loop ends after this batch. Jobs after the FinalizeJob in the same batch still run, but jobs
// queued later are never taken.
if (job is FinalizeJob)
{
terminateLoop = true;
}

ExecuteJob(job);
}
}
}

private Thread JobExecutionThread { get; set; }

private JobQueue JobQueue
{
get
{
return _jobQueue;
}
}

/// <summary>
/// Event handlers run on whatever thread raises the event. They only build and enqueue jobs, and
/// execution happens on the worker thread.
/// </summary>
private void OnAnyParameterChanged(object sender, TimestampEventArgs args)
{
AnyParameterChangedJob job = new AnyParameterChangedJob(this, args.Timestamp, args.InvokeId);
JobQueue.EnqueueAnyParameterChangedJob(job);
}

private void OnAxisIndependentResultAvailable(object sender, GroupEventArgs args)
{
// Result events pass through transaction accounting, which produces the job. That accounting state
// is saved to file in Stop.
TransactionalJob job = _transactionAccounting.HandleAxisIndependentResultAvailable(args);
JobQueue.EnqueueAxisIndependentResultAvailableJob(job);
}

private void OnConnectionStateChanged(object sender, ConnectionStateEventArgs args)
{
// On Connected, four jobs are queued in this order: status broadcast, status synchronization,
// press control properties synchronization, project synchronization. Other states only queue the
// status synchronization.
if (args.NewConnectionState == ConnectionState.Connected)
{
AddStatusBroadcastJob(false);
}

StatusSynchronizationJob statusSynchronizationJob = new StatusSynchronizationJob(this, args.Timestamp, args.InvokeId, args.NewConnectionState);
JobQueue.EnqueueStatusSynchronizationJob(statusSynchronizationJob);

if (args.NewConnectionState == ConnectionState.Connected)
{
PressControlPropertiesSynchronizationJob pressControlPropertiesSynchronizationJob = new PressControlPropertiesSynchronizationJob(this, args.Timestamp, args.InvokeId);
JobQueue.EnqueuePressControlPropertiesSynchronizationJob(pressControlPropertiesSynchronizationJob);

ProjectSynchronizationJob projectSynchronizationJob = new ProjectSynchronizationJob(this, args.Timestamp, args.InvokeId);
JobQueue.EnqueueProjectSynchronizationJob(projectSynchronizationJob);
}
}

private void OnDataSetLoaded(object sender, TimestampEventArgs args)
{
DataSetLoadedJob job = new DataSetLoadedJob(this, args.Timestamp, args.InvokeId);
JobQueue.EnqueueDataSetLoadedJob(job);
}

private void OnPressResultAvailable(object sender, AxisEventArgs args)
{
TransactionalJob job = _transactionAccounting.HandlePressResultAvailable(args);
JobQueue.EnqueuePressResultAvailableJob(job);
}

private void OnProjectLoaded(object sender, TimestampEventArgs args)
{
ProjectLoadedJob job = new ProjectLoadedJob(this, args.Timestamp, args.InvokeId);
JobQueue.EnqueueProjectLoadedJob(job);
}

private void OnSettingsChanged(object sender, TimestampEventArgs args)
{
SettingsChangedJob job = new SettingsChangedJob(this, args.Timestamp, args.InvokeId);
JobQueue.EnqueueSettingsChangedJob(job);
}

private void OnToleranceChanged(object sender, AxisEventArgs args)
{
ToleranceChangedJob job = new ToleranceChangedJob(this, args.Timestamp, args.InvokeId, args.Axis);
JobQueue.EnqueueToleranceChangedJob(job);
}

private void OnUserChanged(object sender, TimestampEventArgs args)
{
PressControlPropertiesChangedJob job = new PressControlPropertiesChangedJob(this, args.Timestamp, args.InvokeId);
JobQueue.EnqueuePressControlPropertiesChangedJob(job);
}

private void OnSendProcessPresetData(object sender, TimestampEventArgs args)
{
Logger.Debug("OnSendProcessPresetData");

WriteProductDataJob_Event job = new WriteProductDataJob_Event(this, args.Timestamp, args.InvokeId);
JobQueue.EnqueueWriteProductDataJob_Event(job);
}

/// <summary>
/// Each of the ten subscriptions here needs its matching removal in UnregisterEvents. Otherwise the
/// connection keeps references to this handler.
/// </summary>
private void RegisterEvents()
{
Connection.ConnectionStateChanged += OnConnectionStateChanged;

Connection.ProcessPresetTransfer.ProjectLoaded += OnProjectLoaded;
Connection.ProcessPresetTransfer.DataSetLoaded += OnDataSetLoaded;
Connection.ProcessPresetTransfer.SettingsChanged += OnSettingsChanged;
Connection.ProcessPresetTransfer.AnyParameterChanged += OnAnyParameterChanged;
Connection.ProcessPresetTransfer.ToleranceChanged += OnToleranceChanged;
Connection.ProcessResultTransfer.AxisIndependentResultAvailable += OnAxisIndependentResultAvailable;
Connection.ProcessResultTransfer.PressResultAvailable += OnPressResultAvailable;
Connection.ProcessPresetTransfer.SendProcessPresetData += OnSendProcessPresetData;
Connection.PressControlPropertiesTransfer.UserChanged += OnUserChanged;
}

private void UnregisterEvents()
{
Connection.ConnectionStateChanged -= OnConnectionStateChanged;
Connection.ProcessPresetTransfer.ProjectLoaded -= OnProjectLoaded;
Connection.ProcessPresetTransfer.DataSetLoaded -= OnDataSetLoaded;
Connection.ProcessPresetTransfer.SettingsChanged -= OnSettingsChanged;
Connection.ProcessPresetTransfer.AnyParameterChanged -= OnAnyParameterChanged;
Connection.ProcessPresetTransfer.ToleranceChanged -= OnToleranceChanged;
Connection.ProcessResultTransfer.AxisIndependentResultAvailable -= OnAxisIndependentResultAvailable;
Connection.ProcessResultTransfer.PressResultAvailable -= OnPressResultAvailable;
Connection.ProcessPresetTransfer.SendProcessPresetData -= OnSendProcessPresetData;
Connection.PressControlPropertiesTransfer.UserChanged -= OnUserChanged;
}
#endregion

#region private properties -- properties

/// <summary>
/// Contains the current State of the DataStorage
/// </summary>
private DataStorageState _currentDataStorageState;

private readonly JobQueue _jobQueue;

private readonly AutoResetEvent _jobsToExecuteAvailableSignal;

private TransactionAccounting _transactionAccounting;
#endregion

#region private constants ------- constants ////

private static readonly ILog Logger = LogManager.GetLogger(typeof(JobHandler));
private readonly string _auxiliaryStorageFolderPath;
#endregion
}
}
