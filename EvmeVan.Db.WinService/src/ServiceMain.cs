/*
 * Runs the press data service. OnStart hands start-up to a helper thread that starts data
 * acquisition, while stop, shutdown, custom commands and a periodic timer all take one lock, so
 * only one of them changes acquisition state at a time. Custom commands map to acquisition start,
 * stop and restart, read and write jobs for product data, and setting up the productive database.
 * Starting acquisition gathers the press control configuration, communication access and storage
 * access and hands them to the acquisition service. Monitor locks are re-entrant, so a handler
 * that already holds the lock can call OnCustomCommand on the same thread, and the handlers log
 * errors as fatal instead of rethrowing them.
 */
using System;
using System.ServiceProcess;
using System.Threading;
using System.Globalization;
using System.Diagnostics;

using log4net;
using log4net.Ext.EventID;

using EvmeVan.Db.Services;
using EvmeVan.Db.Services.DataAcquisition;
using EvmeVan.Db.DataAccess;
using EvmeVan.Db.Services.Configuration;
using EvmeVan.Db.Common;
using EvmeVan.Communication;
using EvmeVan.Common;

namespace EvmeVan.Db.WinService
{
  /// <summary>
  /// Class ServiceMain.
  /// </summary>
  sealed partial class ServiceMain : ServiceBase
  {
    /// <summary>
    /// Set to true by every custom command, by stop and by shutdown; the start helper's loop checks
    /// it before each pass, so once the service has been given an explicit command the helper stops
    /// retrying.
    /// </summary>
    private bool _finishStartHelper = false;
    /// <summary>
    /// Created in OnStart so that start-up work, which may need a database that is not yet
    /// reachable, runs without keeping OnStart from returning.
    /// </summary>
    private Thread _startHelperThread = null;
    /// <summary>
    /// Shared by the service control thread, the timer's thread-pool thread and the start helper
    /// thread; nested OnCustomCommand calls from a thread that already holds it do not block,
    /// because Monitor locks are re-entrant.
    /// </summary>
    private readonly object _syncObject = new object();

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="globalConfigurationService"></param>
    /// <param name="databaseConfigurationService"></param>
    /// <param name="communicationConfigurationService"></param>
    /// <param name="dataAcquisitionService"></param>
    public ServiceMain(
      IGlobalConfigurationService globalConfigurationService,
      IDatabaseConfigurationService databaseConfigurationService,
      ICommunicationConfigurationService communicationConfigurationService,
      IDataAcquisitionService dataAcquisitionService)
    {
      // Initialize.
      InitializeComponent();

      // Configure logging.
      Logger = LogManager.GetLogger(typeof(ServiceMain));

      // Save configuration services.
      GlobalConfigurationService = globalConfigurationService;
      DatabaseConfigurationService = databaseConfigurationService;

      // Save service.
      DataAcquisitionService = dataAcquisitionService;
      // All four services are stored before the timer is configured, because the timer interval
      // below is read from GlobalConfigurationService.
      CommunicationConfigurationService = communicationConfigurationService;

      // Initialize tick timer.
      _serviceTimerDatabaseCheck.Interval = GlobalConfigurationService.GlobalConfiguration.ServiceDatabaseSizeCycle * 1000;
      // The cycle is in seconds and Interval is in milliseconds, so a cycle of 300 gives 300000
      // ms. System.Timers.Timer rejects an interval of zero or less, so a cycle of zero throws
      // during construction. The timer is enabled here, so ticks can fire before OnStart runs.
      _serviceTimerDatabaseCheck.Enabled = true;
    }

    /// <summary>
    /// The whole command runs under the lock, so a command waits for any running tick, helper step
    /// or stop to finish.
    /// </summary>
    protected override void OnCustomCommand(int command)
    {
      lock (_syncObject)
      {
        try
        {
          // Get and log command code.

          WinServiceCommandCode commandCode = (WinServiceCommandCode)command;
          // The invariant culture keeps the log text the same whatever the machine's locale is.
          string notifyMessage = string.Format(
              CultureInfo.InvariantCulture,
              "OnCustomCommand received: Command={0}",
              commandCode);
          Logger.Info(notifyMessage);

          // Every command, including those the service sends to itself from SetProductiveDatabase
          // and the start helper, ends the helper's wait loop.
          _finishStartHelper = true;

          // Command processing.
          switch (commandCode)
          {
            case WinServiceCommandCode.StopDataAcquisition:
              StopDataAcquisition();
              break;
            case WinServiceCommandCode.StartDataAcquisition:
              StartDataAcquisition();
              break;
            case WinServiceCommandCode.RestartDataAcquisition:
              RestartDataAcquisition();
              break;
            case WinServiceCommandCode.GetProductData:
              GetProductData();
              break;
            case WinServiceCommandCode.SetProductData:
              SetProductData();
              break;
            // This first tries to use an existing valid database and installs a new one only if
            // that attempt fails.
            case WinServiceCommandCode.SetCurrentDatabase:
              CreateAndSetProductiveDatabase();
              break;
            case WinServiceCommandCode.StopDataAcquisition_OnePressControl:
              StopDataAcquisition_OnePressControl();
              break;
            case WinServiceCommandCode.SoftReset:
                break;
            default:
              break;
          }
        }
        catch (Exception ex)
        {
          // Exceptions from any command are logged and swallowed, so a failing command leaves the
          // service running, and internal callers of OnCustomCommand cannot tell that it failed.
          HandleException(ex);
        }
      }
    }

    protected override bool OnPowerEvent(PowerBroadcastStatus powerStatus)
    {
      lock (_syncObject)
      {
        try
        {
          // Log.
          Logger.Info("OnPowerEvent " + powerStatus + " received.");

          // Event processing.
          switch (powerStatus)
          {
            case PowerBroadcastStatus.BatteryLow:
              break;
            case PowerBroadcastStatus.OemEvent:
              break;
            case PowerBroadcastStatus.PowerStatusChange:
              break;
            case PowerBroadcastStatus.QuerySuspend:
              break;
            case PowerBroadcastStatus.QuerySuspendFailed:
              break;
            case PowerBroadcastStatus.ResumeCritical:
            case PowerBroadcastStatus.ResumeAutomatic:
              break;
            case PowerBroadcastStatus.ResumeSuspend:
              break;
            case PowerBroadcastStatus.Suspend:
              break;
            default:
              // An unrecognised status throws here only so that the catch below logs it;
              // recognised statuses are just logged.
              throw new ArgumentOutOfRangeException("powerStatus");
          }
        }
        catch (Exception ex)
        {
          HandleException(ex);
        }
      }
      // Returning true grants requests such as QuerySuspend, even when an exception was logged.
      return true;
    }

    protected override void OnShutdown()
    {
      lock (_syncObject)
      {
        try
        {
          // Log.
          Logger.Info("OnShutdown received.");

          // The helper loop is told to finish before acquisition is stopped, so it will not start
          // acquisition again after shutdown.
          _finishStartHelper = true;

          // Stop data acquisition.
          OnCustomCommand((int)WinServiceCommandCode.StopDataAcquisition);
        }
        catch (Exception ex)
        {
          HandleException(ex);
        }
      }
    }

    protected override void OnStart(string[] args)
    {
      try
      {
        // Log.
        Logger.Info("OnStart received.");

        // Start service.
        _startHelperThread = new Thread(StartHelper);
        // OnStart neither takes the lock nor waits for the thread. Threads are foreground by
        // default, so this one keeps the process alive until it finishes.
        _startHelperThread.Start();
      }
      catch (Exception ex)
      {
        HandleException(ex);
      }
    }

    protected override void OnStop()
    {
      lock (_syncObject)
      {
        try
        {
          // Log.
          Logger.Info("OnStop received.");

          // As in OnShutdown, the helper is told to finish before the stop command runs, so it
          // cannot restart acquisition after the service stops.
          _finishStartHelper = true;

          // Stop data acquisition.
          OnCustomCommand((int)WinServiceCommandCode.StopDataAcquisition);
        }
        catch (Exception ex)
        {
          HandleException(ex);
        }
      }
    }

    /// <summary>
    /// Check if the database description for the productive database is valid.
    /// </summary>
    /// <returns>Returns the database server information, if information is valid. Otherwise returns <code>null</code>.</returns>
    private DatabaseServerInfo CheckProductiveDatabaseServerInfo()
    {
      // Only the configured description is checked here; the server itself is never contacted.
      Logger.Info("Reading and checking database server info of productive database.");

      DatabaseServerInfo databaseServerInfo = GlobalConfigurationService.GlobalConfiguration.ProductiveDatabaseInfo.ServerInfo;
      if ((databaseServerInfo != null) && databaseServerInfo.IsValid)
      {
        Logger.Info("Database description of productive database is: " + databaseServerInfo);
        return databaseServerInfo;
      }
      else
      {
        Logger.Warn("No database description for productive database available.");
        return null;
      }
    }

    /// <summary>
    /// Check if the database description for the productive database is valid and the database is accessible.
    /// </summary>
    /// <returns>Returns the database server information, if information is valid. Otherwise returns <code>null</code>.</returns>
    private DatabaseServerInfo CheckProductiveDatabaseDescriptionAndAccessibility()
    {
      Logger.Info("Checking database description and accessibility of of productive database.");

      ProductiveDatabaseInfo productiveDatabaseInfo = GlobalConfigurationService.GlobalConfiguration.ProductiveDatabaseInfo;
      if (productiveDatabaseInfo != null)
      {
        // first check if a server name is specified
        DatabaseServerInfo databaseServerInfo = productiveDatabaseInfo.ServerInfo;
        if ((databaseServerInfo != null) && databaseServerInfo.IsValid)
        {
          // now check for accessibility of database server
          if (DatabaseConfigurationService.PingDatabase(databaseServerInfo))
          {
            // The ping runs before the database check, so validation is only attempted on a
            // reachable server. Each failed step logs at its own level and falls through to the
            // null return.
            if (DatabaseConfigurationService.IsValidDatabase(productiveDatabaseInfo).Succeeded)
            {
              Logger.Info("Database description of productive database is: " + databaseServerInfo);
              return databaseServerInfo;
            }
            else
            {
              Logger.Warn("Database is invalid: " + databaseServerInfo);
            }
          }
          else
          {
            Logger.Error("Database is not accessible: " + databaseServerInfo);
          }
        }
        else
        {
          Logger.Warn("No database description for productive database available.");
        }
      }
      return null;
    }

    private ICommunicationConfigurationService CommunicationConfigurationService { get; set; }

    private void CreateAndSetProductiveDatabase()
    {
      // We first check if the productive database is already available and set as productive database.
      if (SetProductiveDatabase(true))
      {
        // When the configured database already passes the accessibility and validity checks, it is
        // used as it is and nothing is installed.
        return;
      }

      Logger.Info("Trying to create and set the productive database.");

      ProductiveDatabaseInfo productiveDatabaseInfo = GlobalConfigurationService.GlobalConfiguration.ProductiveDatabaseInfo;
      if ((productiveDatabaseInfo != null) && productiveDatabaseInfo.IsValid)
      {
        // Installation runs only for a valid description; an invalid or missing description only
        // logs and leaves acquisition as it was.
        IDatabaseInstallation databaseInstallation = DatabaseConfigurationService.RequestDatabaseInstallationAccess(productiveDatabaseInfo);

        Logger.Info("Creating productive database...   " + productiveDatabaseInfo);
        databaseInstallation.InstallProductiveDatabase();
        Logger.Info("Productive database created.");
        // After the new database is created it must be checked and set as productive database.
        SetProductiveDatabase(true);
      }
      else
      {
        Logger.Info("No database description available. Current productive database not created.");
      }
    }

    /// <summary>
    /// Gets or sets the productive database info.
    /// </summary>
    /// <value>The productive database info. If <code>null</code> no productive database exists.</value>
    private ProductiveDatabaseInfo ProductiveDatabaseInfo { get; set; }

    private IDataAcquisitionService DataAcquisitionService { get; set; }

    private IDatabaseConfigurationService DatabaseConfigurationService { get; set; }

    /// <summary>
    /// Checks if database needs to be archived.
    /// </summary>
    /// <returns></returns>
    private bool DatabaseNeedsArchiving()
    {
      return false;
    }

    private IGlobalConfigurationService GlobalConfigurationService { get; set; }

    /// <summary>
    /// Handles the exception.
    /// </summary>
    /// <param name="ex">The exception.</param>
    private void HandleException(Exception ex)
    {
      // Logs at fatal level only; nothing is rethrown, so callers continue after the catch block.
      Logger.Fatal(ex);
    }

    /// <summary>
    /// Gets or sets the logger.
    /// </summary>
    /// <value>The logger.</value>
    private ILog Logger { get; set; }

    /// <summary>
    /// Occurs when periodic timer for service detects a scheduled event.
    /// </summary>
    /// <param name="sender">Source of the event.</param>
    /// <param name="e">
    /// Event data that is provided by the periodic timer for service
    /// detects a scheduled event.
    /// </param>
    private void OnTickDatabaseCheck(object sender, EventArgs e)
    {
      lock (_syncObject)
      {
        try
        {
          // Main procedure.

          Logger.Info("Start for scheduled database size check");

          // The cycle is read again on each tick, so a changed ServiceDatabaseSizeCycle takes
          // effect for the next interval; for example, 600 seconds becomes 600000 ms.
          _serviceTimerDatabaseCheck.Interval = GlobalConfigurationService.GlobalConfiguration.ServiceDatabaseSizeCycle * 1000;

          // Archive database
          if (DatabaseNeedsArchiving() && DataAcquisitionService.IsRunning)
          {
            Logger.Info("Database exceeds max size -> needs archiving -> stop data acquisition");

            string notifyMessage = String.Format(CultureInfo.InvariantCulture, Resources.DatabaseNeedsArchivingWillStop, GlobalConfigurationService.GlobalConfiguration.ServiceStopText);
            IEventIDLog windowsEventLog = EventIDLogManager.GetLogger("WindowsEventLog");
            windowsEventLog.Info((int)Constants.WindowsEventLog.EventId.DatabaseExceedsSize, notifyMessage);

            StopDataAcquisition();

            // Disable data acquisition.
            IDatabaseAdministration databaseAdministration = DatabaseConfigurationService.RequestAdministrationAccessToDatabase();
            databaseAdministration.DisableDataAcquisition();
          }
        }
        catch (Exception ex)
        {
          HandleException(ex);
        }
      }
    }

    /// <summary>
    /// When acquisition is stopped, a restart is a normal full start.
    /// </summary>
    private void RestartDataAcquisition()
    {
      // Start data acquisition if not running.
      if (!DataAcquisitionService.IsRunning)
      {
        StartDataAcquisition();
        return;
      }
      else
      {
        IDatabaseAdministration databaseAdministration = DatabaseConfigurationService.RequestAdministrationAccessToDatabase();
        PressControlConfiguration pressControlConfiguration = databaseAdministration.LoadCurrentPressControlConfiguration();
        // Only the press control configuration is reloaded from the database and passed on;
        // storage and communication access are not requested again on this path.
        DataAcquisitionService.Restart(pressControlConfiguration);
      }
    }

    private void StopDataAcquisition_OnePressControl()
    {
      if (DataAcquisitionService.IsRunning)
      {
        return;
      }
      else
      {
        return;
      }     
    }

    /// <summary>
    /// Check if the productive database is valid. If so the database will be set as productive database.
    /// </summary>
    /// <param name="restartDataAcquisition">If <code>true</code>, data acquisition will be restarted, if database is valid and set.</param>
    /// <returns></returns>
    private bool SetProductiveDatabase(bool restartDataAcquisition)
    {
      // A null result means the description is missing or invalid, the server did not answer the
      // ping, or the database failed validation; in all of these cases nothing changes and false
      // is returned.
      DatabaseServerInfo databaseServerInfo = CheckProductiveDatabaseDescriptionAndAccessibility();
      if (databaseServerInfo != null)
      {
        Logger.Info("Setting the productive database.");

        // We start with stopping the data acquisition if this is necessary because we need to work with 
        // the access objects (path,...) of the current database.
        if (restartDataAcquisition)
        {
          // Stop and start are sent through OnCustomCommand, so each is logged, runs under the
          // lock and sets _finishStartHelper. With restartDataAcquisition false, only
          // ProductiveDatabaseInfo changes.
          OnCustomCommand((int)WinServiceCommandCode.StopDataAcquisition);
        }

        Logger.Info("Current productive database is: " + databaseServerInfo);
        // A new instance built from the checked server info replaces any previous value.
        ProductiveDatabaseInfo = new ProductiveDatabaseInfo(databaseServerInfo);

        if (restartDataAcquisition)
        {
          OnCustomCommand((int)WinServiceCommandCode.StartDataAcquisition);
        }

        return true;
      }
      else
      {
        return false;
      }
    }

    private void GetProductData()
    {
      Logger.Debug("Creates a job to read product data from ZENTANOR.");
      // Only starts a read job on the acquisition service; whether acquisition is running is not
      // checked here.
      DataAcquisitionService.Start_ReadJob();
    }

    private void SetProductData()
    {
      Logger.Debug("Creates a job to write product data to ZENTANOR.");
      // Only starts a write job on the acquisition service; whether acquisition is running is not
      // checked here.
      DataAcquisitionService.Start_WriteJob();
    }

    private void StartDataAcquisition()
    {
      // Do nothing if data acquisition is already running.
      if (DataAcquisitionService.IsRunning)
      {
        Logger.Info("Data acquisition is already running (Nothing to do).");
        // The guard makes repeated start commands harmless: the running acquisition keeps its
        // current configuration and connections.
        return;
      }

      // The configuration comes from the current database, then communication is prepared and
      // storage write access is requested, in that order. If any of these requests throws, Start
      // is never called and the exception reaches the caller's catch block.
      Logger.Info("Starting data acquisition.");

      // Check if database need archiving.
      if (!DatabaseNeedsArchiving())
      {
        // We need administration access to the database (using write access to the database).
        IDatabaseAdministration databaseAdministration = DatabaseConfigurationService.RequestAdministrationAccessToDatabase();

        // Get pressControlConfiguration from current database.
        PressControlConfiguration pressControlConfiguration = databaseAdministration.LoadCurrentPressControlConfiguration();

        // Prepare communication.
        ICommunicationAccess communicationAccess = CommunicationConfigurationService.PrepareCommunication();

        // We need write access to storage.
        IDataStorage dataStorage = DatabaseConfigurationService.RequestStorageAccessToDatabase();

        // Start service.
        DataAcquisitionService.Start(
          dataStorage,
          communicationAccess,
          pressControlConfiguration,
          GlobalConfigurationService.DataAcquisitionAuxiliaryStorageFolderPath);
      }
      else
      {
        Logger.Info("Database exceeds max size -> needs archiving -> no data acquisition start");

        string notifyMessage = String.Format(CultureInfo.InvariantCulture, Resources.DatabaseNeedsArchivingWillNotStart, GlobalConfigurationService.GlobalConfiguration.ServiceStopText);
        IEventIDLog windowsEventLog = EventIDLogManager.GetLogger("WindowsEventLog");
        windowsEventLog.Info((int)Constants.WindowsEventLog.EventId.DatabaseExceedsSize, notifyMessage);

        // Disable data acquisition.
        IDatabaseAdministration databaseAdministration = DatabaseConfigurationService.RequestAdministrationAccessToDatabase();
        databaseAdministration.DisableDataAcquisition();
      }
    }

    /// <summary>
    /// The procedure to be executed inside <code>_startHelperThread</code>.
    /// </summary>
    /// <notes>
    /// Provides all operations that should run concurrently to the service start. 
    /// Normally the service need a database and a database connection which may not yet be
    /// available at startup.
    /// </notes>
    private void StartHelper()
    {
      // Runs on _startHelperThread, started by OnStart.
      Logger.Info("Start helper has been started.");

      try
      {
        // _finishStartHelper is checked first, so once a command, stop or shutdown has set it, no
        // further start attempt is made.
        while (!_finishStartHelper && StartHelperNeedsToWaitForDatabaseAvailability())
        {
          Logger.Info("Start helper waits for database to become available.");
          // Retries every five seconds while the check reports that the database is not yet
          // available.
          Thread.Sleep(5000);
        }

        Logger.Info("Start helper has finished.");
      }
      catch (Exception ex)
      {
        HandleException(ex);
      }
    }
    /// <summary>
    /// The procedure to be executed inside <code>_startHelperThread</code>.
    /// </summary>
    private void StartHelper_org()
    {
      Logger.Info("Start helper has been started.");

      // Return if no database description available.
      if (CheckProductiveDatabaseServerInfo() == null)
      {
        Logger.Info("Start helper has finished. No database description available.");
        return;
      }

      try
      {
        while (!_finishStartHelper && StartHelperNeedsToWaitForDatabaseAvailability())
        {
          Logger.Info("Start helper waits for database to become available.");
          Thread.Sleep(5000);
        }

        Logger.Info("Start helper has finished.");
      }
      catch (Exception ex)
      {
        HandleException(ex);
      }
    }

    /// <summary>
    /// The start is sent as a StartDataAcquisition command, so any failure is logged inside
    /// OnCustomCommand and does not reach this method. It therefore returns false whether or not
    /// acquisition started, and that command also sets _finishStartHelper.
    /// </summary>
    private bool StartHelperNeedsToWaitForDatabaseAvailability()
    {
      bool needsToWaitForDatabase = true;
      lock (_syncObject)
      {
        OnCustomCommand((int)WinServiceCommandCode.StartDataAcquisition);
        needsToWaitForDatabase = false;
      }
      return needsToWaitForDatabase;
    }

    private bool StartHelperNeedsToWaitForDatabaseAvailability_org()
    {
      bool needsToWaitForDatabase = true;
      lock (_syncObject)
      {
        bool success = SetProductiveDatabase(false);
        if (success)
        {
          OnCustomCommand((int)WinServiceCommandCode.StartDataAcquisition);
          needsToWaitForDatabase = false;
        }
      }
      return needsToWaitForDatabase;
    }

    /// <summary>
    /// Stops acquisition only when it is running, so repeated stop commands from OnStop, OnShutdown
    /// and SetProductiveDatabase are harmless.
    /// </summary>
    private void StopDataAcquisition()
    {
      // Do nothing if data acquisition is already stopped.
      if (!DataAcquisitionService.IsRunning)
      {
        Logger.Info("Data acquisition is not running (Nothing to do).");
        return;
      }

      // Reached only when the acquisition service reports that it is running.
      Logger.Info("Stopping data acquisition.");

      // Stop service.
      DataAcquisitionService.Stop();
    }
  }
}
