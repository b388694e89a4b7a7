/*
 * Runs one JobHandler for each press control entry that has data acquisition enabled. Each handler
 * is built from a data storage channel and a new connection that uses the timeout, polling and
 * reconnect values read from the application settings in Start. IsRunning is derived from the
 * handler list not being empty. Restart compares the current configuration with the updated one:
 * it stops handlers whose press control was removed, starts handlers for added entries, and then
 * restarts the entries whose import setting changed, before it adopts the new configuration.
 * Start_ReadJob and Start_WriteJob read a host name from a settings XML file in the auxiliary
 * storage folder and enqueue a job on each handler with that host name. Start has to run first,
 * because Restart and the job methods rely on the state it stores.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using log4net;
using EvmeVan.Communication;
using EvmeVan.Db.DataAccess;
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.ProcessPreset;
using EvmeVan.Db.QueryTemplateModel;
using EvmeVan.Utilities;
using XmlToolkit = EvmeVan.Utilities.XmlToolkit;

namespace EvmeVan.Db.Services.DataAcquisition
{
/// <summary>
/// ZENTANOR data acquisition service.
/// </summary>
public class DataAcquisitionService : IDataAcquisitionService
{
/// <summary>
/// Initializes a new instance of the DataAcquisitionService class.
/// </summary>
public DataAcquisitionService()
: base()
{

// The list starts empty, so a new service reports not running until Start adds at least one
// handler.
_runningJobHandlers = new List<JobHandler>();
Logger = LogManager.GetLogger(typeof(DataAcquisitionService));
}

#region IDataAcquisitionService - constants -------------------------

/// <summary>
/// Set in Start. GetDataFolderPath uses it as the base of the settings folder, and every new
/// JobHandler receives it for its transaction file.
/// </summary>
private string _auxiliaryStorageFolderPath;

/// <summary>
/// Holds the configuration the running handlers were built from. Restart diffs against it and
/// replaces it only at the very end.
/// </summary>
PressControlConfiguration _currentPressControlConfiguration;

/// <summary>
/// Read once in Start (default 250) and passed to every connection created afterwards, including
/// those created by Restart.
/// </summary>
private int _eventPollingInterval;

/// <summary>
/// Read once in Start (default 10000) and handed to each new connection.
/// </summary>
private int _reconnectInterval;

/// <summary>
/// List where all job handlers for the items managed by the service
/// are put, when the service is running. The list is empty when the service is stopped.
/// </summary>
private List<JobHandler> _runningJobHandlers;

/// <summary>
/// Read once in Start (default 5000) and handed to each new connection.
/// </summary>
private int _timeout;

/// <summary>
/// Indicates that the service has been started.
/// </summary>
public bool IsRunning
{
get
{
// Running means at least one handler exists. If Start finds no enabled entry, the service still
// reports not running, so another Start call proceeds again and Restart throws.
return _runningJobHandlers.Count > 0;
}
}

/// <summary>
/// Restart the service with the updated configuration. 
/// </summary>
/// <param name="updatedPressControlConfiguration"></param>
public void Restart(PressControlConfiguration updatedPressControlConfiguration)
{
if (!(IsRunning))
{
throw new InvalidOperationException("Restart is not allowed if service is not running.");
}

if (Logger.IsDebugEnabled)
{
Logger.Debug("Restart");
Logger.Debug("Restart data acquisition");
}

// Handlers are matched to removed entries by PressControl equality, not by entry identity.
ICollection<PressControlConfigurationEntry> removedList = _currentPressControlConfiguration.CompareAndReturnRemovedEntries(updatedPressControlConfiguration);

// A new list is built instead of removing items during the foreach, because changing a List while
// enumerating it throws.
List<JobHandler> selectedList = new List<JobHandler>();

foreach (JobHandler runningJobHandler in _runningJobHandlers)
{
bool removed = false;
foreach (PressControlConfigurationEntry entry in removedList)
{
if (runningJobHandler.PressControlConfigurationEntry.PressControl.Equals(entry.PressControl))
{
StopJobHandler(runningJobHandler);
removed = true;
break;
}
}
if (!removed)
{
selectedList.Add(runningJobHandler);
}
}
_runningJobHandlers = selectedList;

// The old configuration is still current here, because it is only replaced after
// RestartPripConnection returns.
ICollection<PressControlConfigurationEntry> addedList = _currentPressControlConfiguration.CompareAndReturnAddedEntries(updatedPressControlConfiguration);

foreach (PressControlConfigurationEntry entry in addedList)
{
// If a start throws, the exception leaves Restart. Handlers already stopped stay stopped, and the
// stored configuration keeps its old value.
JobHandler jobHandler = StartJobHandler(entry);
_runningJobHandlers.Add(jobHandler);
}

// This must run before the assignment below, because RestartPripConnection compares against
// _currentPressControlConfiguration, which must still hold the old configuration.
RestartPripConnection(updatedPressControlConfiguration, addedList, removedList);
_currentPressControlConfiguration = updatedPressControlConfiguration;
}

private void RestartPripConnection(PressControlConfiguration updatedPressControlConfiguration, ICollection<PressControlConfigurationEntry> addedList, ICollection<PressControlConfigurationEntry> removedList)
{

Logger.Debug("RestartPripConnection");

// Find all entries in the updated list where IsImportEnabled has changed
ICollection<PressControlConfigurationEntry> importChangedList = _currentPressControlConfiguration.CompareAndReturnChangedImportEntries_1(updatedPressControlConfiguration, addedList, removedList);

// The count is logged even when debug is off only if the logger level allows it; the per-entry
// details below are built only at debug level.
Logger.Debug("Import activated changed entries number " + importChangedList.Count);

// Print out all changed controllers with their IsPressCycleStartEnabled value
if(Logger.IsDebugEnabled)
{
foreach(var entry in importChangedList)
{
string hostName = entry.PressControl.HostName;
Logger.Debug("HostName: " + hostName + " IsPressCycleStartEnabled: " + entry.IsPressCycleStartEnabled);
}
}

// Restart properly the controllers that have changed
if(importChangedList.Count > 0)
{
// The same rebuild pattern as in Restart: handlers for changed entries are stopped and dropped,
// and all others are kept.
List<JobHandler> selectedList = new List<JobHandler>();

foreach (JobHandler runningJobHandler in _runningJobHandlers)
{
bool restarted = false;
foreach (PressControlConfigurationEntry entry in importChangedList)
{
if (runningJobHandler.PressControlConfigurationEntry.PressControl.Equals(entry.PressControl))
{
Logger.Debug("Stop job handler " + runningJobHandler.PressControlConfigurationEntry.PressControl.HostName);
StopJobHandler(runningJobHandler);
restarted = true;
break;
}
}
if (!restarted)
{
selectedList.Add(runningJobHandler);
}
}
_runningJobHandlers = selectedList;

// Blocks the calling thread for 3000 milliseconds between stopping and restarting the changed
// controllers. The log line is written after the pause.
System.Threading.Thread.Sleep(3000);
Logger.Debug("Sleep 3 seconds");
// restart the controllers with the new PIP mode
foreach (PressControlConfigurationEntry entry in importChangedList)
{
// A changed entry with data acquisition disabled is stopped above but not started again, so it
// drops out of the running list.
if (entry.IsDataAcquisitionEnabled)
{
Logger.Debug("Start job handler " + entry.PressControl.HostName + " IsPressCycleStartEnabled: " + entry.IsPressCycleStartEnabled);
JobHandler jobHandler = StartJobHandler(entry);
_runningJobHandlers.Add(jobHandler);
}
else
{
Logger.Debug("Data acquisition disabled, not start job handler " + entry.PressControl.HostName);
}
}
}
}

/// <summary>
/// Enqueues a read job for the selected controller.
/// </summary>
public void Start_ReadJob()
{

Logger.Debug("Start_ReadJob() in DataAcquisitionService.cs (Enqueues a job)");

// Read the ProcessPresetSettings.xml file, and returns a controllerName.
// Find the controller name in the _runningJobHandlers, and call ExecuteReadJob for that controller.

string controllerName = GetSelectedControllerName();
Logger.Debug("Selected controller name " + controllerName);
Logger.Debug("_auxiliaryStorageFolderPath: " + _auxiliaryStorageFolderPath);

// Every handler whose host name equals the selected name gets a read job. The comparison is
// ordinal and case-sensitive, and if no handler matches, nothing is enqueued.
foreach (JobHandler runningJobHandler in _runningJobHandlers)
{
string controllerName_1 = runningJobHandler.PressControlConfigurationEntry.PressControl.HostName;
Logger.Debug("Running job handler for controller " + controllerName_1);

if(controllerName.Equals(controllerName_1))
{
runningJobHandler.ExecuteReadJob();
}
}
}

/// <summary>
/// Works like Start_ReadJob but enqueues a write job on each handler whose host name matches the
/// name from the settings file.
/// </summary>
public void Start_WriteJob()
{

Logger.Debug("Start_WriteJob() in DataAcquisitionService.cs (Enqueues a job)");

string controllerName = GetSelectedControllerName();
Logger.Debug("Selected controller name " + controllerName);

foreach (JobHandler runningJobHandler in _runningJobHandlers)
{
string controllerName_1 = runningJobHandler.PressControlConfigurationEntry.PressControl.HostName;
if(controllerName.Equals(controllerName_1))
{
Logger.Debug("Execute a job for controller " + controllerName_1);
runningJobHandler.ExecuteWriteJob();

}
}
}

/// <summary>
/// Return the current host name
/// </summary>
/// <returns></returns>
private string GetSelectedControllerName()
{
    // When the settings file is absent, this default instance is returned as is, so the host name
    // is whatever a new ProductDataExportConfiguration holds.
    ProductDataExportConfiguration configuration = new ProductDataExportConfiguration();

    string folderPath = GetDataFolderPath();

    // The file is looked up as <auxiliary folder>/<SettingsFolderName>/ProcessPresetSettings.xml.
    string filePath = System.IO.Path.Combine(folderPath, "ProcessPresetSettings.xml");

    if(System.IO.File.Exists(filePath))
    {

        Logger.Debug("Reads the product data export configuration file: " + filePath);
        configuration = XmlToolkit.DeserializeObjectFromFile<ProductDataExportConfiguration>(filePath);
    }

    return configuration.HostName;
}

/// <summary>
/// Returns the path to the specified folder in the ZENTANOR-database 
/// folder structure. 
/// </summary>
/// <returns></returns>
private string GetDataFolderPath()
{
// Path.Combine throws ArgumentNullException if _auxiliaryStorageFolderPath is still null, which is
// the case before Start.
string folderPath =
System.IO.Path.Combine(_auxiliaryStorageFolderPath, ImpExpToolkit.SettingsFolderName);

System.IO.DirectoryInfo info =
new System.IO.DirectoryInfo(folderPath);

// A lookup can therefore create the settings folder on disk as a side effect.
if (!info.Exists)
{
Logger.Debug("Creates the data folder path: " + folderPath);
info.Create();
}

return folderPath;
}

/// <summary>
/// Start thread for the job queue.
/// </summary>
/// <param name="dataStorage">The data storage to use</param>
/// <param name="communicationAccess">Service object for the ZENTANOR communication</param>
/// <param name="pressControlConfiguration">Configuration of the press controls to acquire data from</param>
/// <param name="auxiliaryStorageFolderPath">Path to folder where transaction log file will be stored</param>
public void Start(IDataStorage dataStorage, ICommunicationAccess communicationAccess, PressControlConfiguration pressControlConfiguration, string auxiliaryStorageFolderPath)
{
if (dataStorage == null)
{
throw new ArgumentNullException("dataStorage");
}

if (pressControlConfiguration == null)
{
throw new ArgumentNullException("pressControlConfiguration");
}

// A second Start while running is ignored, and its arguments are discarded.
if (IsRunning)
{
return;
}

if (Logger.IsDebugEnabled)
{
Logger.Debug("Start");
}

DataStorage = dataStorage;
CommunicationAccess = communicationAccess;
_currentPressControlConfiguration = pressControlConfiguration;
_auxiliaryStorageFolderPath = auxiliaryStorageFolderPath;

// AppSettingsReader.GetValue throws InvalidOperationException when a key is missing or cannot be
// converted to int, so each value falls back to its default.
AppSettingsReader ar = new AppSettingsReader();

try
{
this._timeout = (int)ar.GetValue("EvmeVan.Db.Services.DataAcquisition.DataAcquisitionService.Timeout", typeof(int));
}
catch (InvalidOperationException)
{
this._timeout = 5000;
}

try
{
this._eventPollingInterval = (int)ar.GetValue("EvmeVan.Db.Services.DataAcquisition.DataAcquisitionService.EventPollingInterval", typeof(int));
}
catch (InvalidOperationException)
{
this._eventPollingInterval = 250;
}

try
{
this._reconnectInterval = (int)ar.GetValue("EvmeVan.Db.Services.DataAcquisition.DataAcquisitionService.ReconnectInterval", typeof(int));
}
catch (InvalidOperationException)
{
this._reconnectInterval = 10000;
}

// Entries with data acquisition disabled get no handler. A failing StartJobHandler aborts the
// loop, and handlers added so far stay in the list.
foreach (PressControlConfigurationEntry entry in pressControlConfiguration.Entries)
{
if (entry.IsDataAcquisitionEnabled)
{
JobHandler jobHandler = StartJobHandler(entry);
_runningJobHandlers.Add(jobHandler);
}
}
}

public void Stop()
{
if (!IsRunning)
{
return;
}

if (Logger.IsDebugEnabled)
{
Logger.Debug("Stop");
}

// Every handler is stopped and disposed, then the list is cleared, which makes IsRunning false.
foreach (JobHandler jobHandler in _runningJobHandlers)
{
StopJobHandler(jobHandler);
}

_runningJobHandlers.Clear();
}

#endregion

#region private properties ------ properties

private ICommunicationAccess CommunicationAccess { get; set; }

private IDataStorage DataStorage { get; set; }

private ILog Logger { get; set; }

#endregion

#region private methods ------ methods

private JobHandler StartJobHandler(PressControlConfigurationEntry entry)
{

IDataStorageChannel dataStorageChannel = DataStorage.SelectPressControl(entry.PressControl);

// The bool flag is turned into the 1 or 0 value that CreateNewConnection_NT expects.
int pripEnable;
if(entry.IsPressCycleStartEnabled)
{
pripEnable = 1;
}
else
{
pripEnable = 0;
}

// The connection is only created here; JobHandler.Start registers its events and then connects it.
IConnection connection = CommunicationAccess.CreateNewConnection_NT(entry.PressControl, pripEnable, entry.UseCommunicationSimulation, _timeout, _eventPollingInterval, _reconnectInterval);

JobHandler jobHandler = new JobHandler(entry.AcquireAllEvents, _auxiliaryStorageFolderPath);

try
{
if (Logger.IsDebugEnabled)
{
Logger.Debug(string.Format(CultureInfo.InvariantCulture, "Starting job handler for {0}", entry.PressControl));
}

jobHandler.Start(dataStorageChannel, connection, entry);
return jobHandler;
}
catch (Exception)
{
// On failure the handler's wait handle is released and the exception is rethrown, so callers never
// add a half-started handler to the list.
jobHandler.Dispose();
throw;
}
}

private void StopJobHandler(JobHandler jobHandler)
{
try
{
if (Logger.IsDebugEnabled)
{
Logger.Debug(string.Format(CultureInfo.InvariantCulture, "Stopping job handler for {0}", jobHandler.PressControlConfigurationEntry.PressControl));
}

jobHandler.Stop();
}
finally
{
// Dispose sits in finally, so the handler's wait handle is released even when Stop throws.
jobHandler.Dispose();
}
}

#endregion

}
}
