/*
 * Integration tests that drive the Windows service object through start, stop, restart and command
 * codes against the simulated press control and a test database. They check the outcome through
 * files on disk, the press control configuration stored in the database and the text of the
 * service log. The constructor writes the settings files, resets log4net and builds ServiceMain
 * around shared service instances. Dispose stops the service and removes those files and the
 * output folder. Each test first registers press controls with Configure, then starts the service
 * or sends commands, and polls with WaitFor rather than asserting at once.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using EvmeVan.Communication;
using EvmeVan.Db.Common;
using EvmeVan.Db.QueryTemplateModel;
using EvmeVan.Db.Services;
using EvmeVan.Db.Services.Configuration;
using EvmeVan.Db.Services.DataAcquisition;
using EvmeVan.Db.WinService;
using EvmeVan.Tests.DataAccess;
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.Utilities;
using log4net;
using log4net.Core;
using log4net.Repository.Hierarchy;
using Xunit;

namespace EvmeVan.Tests.Service
{
    /// <summary>
    /// The service's jobs, with the services joined as Main joins them and the simulated press control MM01 of SimulationData.
    /// </summary>
    public class ServiceTests : IDisposable
    {
        /// <summary>
        /// Must match the simulated press control; it also names the export and product subfolders
        /// and the transaction accounting file.
        /// </summary>
        private const string Host = "MM01";
        private readonly string _settingsFolder = Path.Combine(ImpExpToolkit.GetCommonDataFolderPath_(), ImpExpToolkit.SettingsFolderName);
        /// <summary>
        /// A fresh folder per test instance keeps runs from seeing each other's exports; Dispose
        /// deletes it recursively.
        /// </summary>
        private readonly string _outputFolder = Path.Combine(Path.GetTempPath(), "ServiceTests_" + Guid.NewGuid().ToString("N"));
        private readonly GlobalConfigurationService _globalConfigurationService = new GlobalConfigurationService();
        /// <summary>
        /// Kept as a field and also handed to ServiceMain, so tests can read IsRunning and reach
        /// its running job handlers by reflection.
        /// </summary>
        private readonly DataAcquisitionService _dataAcquisitionService = new DataAcquisitionService();
        private readonly ServiceMain _service;

        public ServiceTests()
        {
            Directory.CreateDirectory(_settingsFolder);
            Directory.CreateDirectory(_globalConfigurationService.LoggingFolderPath);
            File.Delete(Path.Combine(_settingsFolder, ImpExpToolkit.ControllerAdmin_File));
            // Deleting this leftover means the file the first test finds after Stop must have been
            // written by this run.
            File.Delete(Path.Combine(_globalConfigurationService.DataAcquisitionAuxiliaryStorageFolderPath, "TransactionAccounting_" + Host + ".xml"));
            File.Delete(Path.Combine(_settingsFolder, "GlobalConfiguration.xml"));
            // Exports go under the per-test output folder, so the export checks see only this
            // run's results.
            XmlToolkit.SerializeObjectToFile(new ExportConfiguration { ResultPath = Path.Combine(_outputFolder, "Export"), ExportFormat = 3 },
                Path.Combine(_settingsFolder, ImpExpToolkit.ExportSettings_FileName));
            // HostName and ProductName give the product file path Products/MM01/Product.xml that
            // the product data test waits on.
            XmlToolkit.SerializeObjectToFile(new ProductDataExportConfiguration { HostName = Host, ProductName = "Product", SrcDestPath = Path.Combine(_outputFolder, "Products") },
                Path.Combine(_settingsFolder, ImpExpToolkit.ProductDataConfiguration_FileName));

            // Removing the old log before logging is configured means the log text checks can only
            // match entries from this test.
            File.Delete(Path.Combine(_globalConfigurationService.LoggingFolderPath, "Service.log"));
            _globalConfigurationService.ConfigureLog4Net("EvmeVan.Fx.Service.log4net", "Service", 60);
            // The jobs log their steps at debug level.
            ((Hierarchy)LogManager.GetRepository()).Root.Level = Level.Debug;
            ((Hierarchy)LogManager.GetRepository()).RaiseConfigurationChanged(EventArgs.Empty);
            // Built last, after the settings files and logging exist.
            _service = new ServiceMain(_globalConfigurationService, new DatabaseConfigurationService(), new CommunicationConfigurationService(), _dataAcquisitionService);
        }

        public void Dispose()
        {
            // Stops the service in case the test left it running.
            _service.Stop();
            _service.Dispose();
            // Also removes the import settings, which only the auto import test writes.
            foreach (string fileName in new[] { ImpExpToolkit.ControllerAdmin_File, ImpExpToolkit.ExportSettings_FileName, ImpExpToolkit.ProductDataConfiguration_FileName, ImpExpToolkit.ImportSettings_FileName, "GlobalConfiguration.xml" })
            {
                File.Delete(Path.Combine(_settingsFolder, fileName));
            }
            if (Directory.Exists(_outputFolder))
            {
                Directory.Delete(_outputFolder, true);
            }
        }

        [Fact]
        public void Start_AcquiresAndExportsResults_Stop_WritesTransactionAccounting()
        {
            Configure(Host);
            _service.Start(new string[0]);
            Assert.True(_dataAcquisitionService.IsRunning);

            string exportFolder = Path.Combine(_outputFolder, "Export", Host);
            // Waits until both the Axis-0 and the FurtherResults folders under Export/MM01 hold at
            // least one file.
            WaitFor(() => Directory.Exists(Path.Combine(exportFolder, "Axis-0")) && Directory.GetFiles(Path.Combine(exportFolder, "Axis-0")).Length > 0
                && Directory.Exists(Path.Combine(exportFolder, "FurtherResults")) && Directory.GetFiles(Path.Combine(exportFolder, "FurtherResults")).Length > 0);
            // The status flags are read back from the database, not from the service objects.
            PressControlConfigurationEntry entry = LoadEntry(Host);
            Assert.True(entry.connection_status);
            Assert.True(entry.data_acquisition_status);

            _service.Stop();
            Assert.False(_dataAcquisitionService.IsRunning);
            Assert.False(LoadEntry(Host).data_acquisition_status);
            Assert.True(File.Exists(Path.Combine(_globalConfigurationService.DataAcquisitionAuxiliaryStorageFolderPath, "TransactionAccounting_" + Host + ".xml")));
            Assert.Contains("Saving transaction(s)", File.ReadAllText(Path.Combine(_globalConfigurationService.LoggingFolderPath, "Service.log")));
        }

        [Fact]
        public void Restart_StopsTheRemovedAndStartsTheAddedPressControl()
        {
            Configure(Host);
            _service.Start(new string[0]);
            // Waiting for the connection first ensures the restart has a running press control to
            // stop.
            WaitFor(() => LoadEntry(Host).connection_status);

            // The added host is missing in the scenario: its start fails, the removed one is stopped all the same.
            Configure("MM99");
            _service.ExecuteCommand((int)WinServiceCommandCode.Restart);
            // Only MM99 is configured and its start fails, so nothing runs after the restart.
            Assert.False(_dataAcquisitionService.IsRunning);

            Configure(Host);
            // Restarts only data acquisition, now with MM01 registered again.
            _service.ExecuteCommand((int)WinServiceCommandCode.FxDataAcquisition_Restart);
            Assert.True(_dataAcquisitionService.IsRunning);
            WaitFor(() => LoadEntry(Host).connection_status);
        }

        [Fact]
        public void GetProductData_WritesTheProductFile_SetProductData_WritesItToThePress()
        {
            Configure(Host);
            _service.Start(new string[0]);
            string productFile = Path.Combine(_outputFolder, "Products", Host, "Product.xml");

            _service.ExecuteCommand((int)WinServiceCommandCode.GetProductData);
            // ReadCompleteFile yields an empty string until the file ends with its closing tag, so
            // a partly written file cannot satisfy the check.
            WaitFor(() => ReadCompleteFile(productFile).Contains("<d2p1:Value>45</d2p1:Value>"));

            // The job reads the tolerances and parameters from the product file and hands them to the press control.
            _service.ExecuteCommand((int)WinServiceCommandCode.SetProductData);
            WaitFor(() => ReadLog().Contains("Return value WriteTolerancesAndParameters: 0"));
            // The log line names the product file the job read from.
            Assert.Contains("Dateiname: " + productFile, ReadLog());
        }

        [Fact]
        public void PressRequest_WithAutoImport_ChecksTheImportFolder()
        {
            Configure(Host);
            // Auto import is enabled in the database before the service starts, so the job handler
            // sees it.
            var pressControlConfigurationService = new PressControlConfigurationService();
            pressControlConfigurationService.Initialize(new DatabaseConfigurationService().RequestAdministrationAccessToDatabase());
            pressControlConfigurationService.EnableAutoImportForPressControl(new PressControl(Host));
            pressControlConfigurationService.Terminate();
            XmlToolkit.SerializeObjectToFile(new ImportConfiguration { ImportDir = Path.Combine(_outputFolder, "Import") },
                Path.Combine(_settingsFolder, ImpExpToolkit.ImportSettings_FileName));
            string importFolder = Path.Combine(_outputFolder, "Import", Host);
            // The host's import folder exists but stays empty, which is what produces the "No
            // import file" log entry.
            Directory.CreateDirectory(importFolder);
            _service.Start(new string[0]);

            // The press control's request, raised on the connection as the PRIP connection raises it.
            object jobHandler = ((IList)typeof(DataAcquisitionService).GetField("_runningJobHandlers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_dataAcquisitionService))[0];
            IProcessPresetTransfer presetTransfer = ((IConnection)jobHandler.GetType().GetProperty("Connection").GetValue(jobHandler)).ProcessPresetTransfer;
            // Invoking the private event delegate directly reaches the job's subscribers without a
            // real connection.
            var sendProcessPresetData = (EventHandler<AxisEventArgs>)presetTransfer.GetType().GetField("sendProcessPresetDataEvent", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(presetTransfer);
            sendProcessPresetData(presetTransfer, new AxisEventArgs(new Timestamp(DateTime.Now), Guid.NewGuid(), new Axis(0)));

            WaitFor(() => ReadLog().Contains("No import file in the import directory"));
            Assert.Contains("Import directory base: " + importFolder, ReadLog());
        }

        [Fact]
        public void TwoPressControls_ExportEachResultUnderItsOwnHost()
        {
            // A second simulated press control, MM02, plays a copy of MM01's scenario, in a working folder with the export templates.
            const string secondHost = "MM02";
            // Saved so the finally block can restore it.
            string workingDirectory = Environment.CurrentDirectory;
            string folder = Path.Combine(_outputFolder, "Work");
            // Copies the templates, ini files and the SimulationData tree into Work; any copied
            // path containing MM01 is copied again with MM02, e.g. SimulationData/MM01/a.xml also
            // becomes SimulationData/MM02/a.xml.
            foreach (string file in Directory.GetFiles(workingDirectory, "*.xsl").Concat(Directory.GetFiles(workingDirectory, "*.ini"))
                .Concat(Directory.GetFiles(Path.Combine(workingDirectory, "SimulationData"), "*", SearchOption.AllDirectories)))
            {
                // Cutting off the working folder and its separator leaves the relative path.
                string copy = Path.Combine(folder, file.Substring(workingDirectory.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
                if (copy.Contains(Host))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(copy.Replace(Host, secondHost)));
                    File.Copy(file, copy.Replace(Host, secondHost));
                }
            }
            string scenario = Path.Combine(folder, "SimulationData", "PressControlScenario.xml");
            // Singleline lets the pattern span lines, and the greedy match runs from the first
            // opening tag to the last closing tag; that block is then appended again with MM01
            // replaced by MM02.
            string pressControl = Regex.Match(File.ReadAllText(scenario), "<PressControl>.*</PressControl>", RegexOptions.Singleline).Value;
            File.WriteAllText(scenario, File.ReadAllText(scenario).Replace(pressControl, pressControl + pressControl.Replace(Host, secondHost)));
            File.Delete(Path.Combine(_globalConfigurationService.DataAcquisitionAuxiliaryStorageFolderPath, "TransactionAccounting_" + secondHost + ".xml"));
            // Replaces the export settings from the constructor for this test only.
            XmlToolkit.SerializeObjectToFile(new ExportConfiguration { ResultPath = Path.Combine(_outputFolder, "Export"), ExportFormat = 0 },
                Path.Combine(_settingsFolder, ImpExpToolkit.ExportSettings_FileName));

            // The simulation reads its scenario once per process: it forgets it while the test plays its own.
            FieldInfo scenarioManager = typeof(CommunicationAccessManager).Assembly.GetType("EvmeVan.Communication.Simulation.ScenarioManager")
                .GetField("theInstance", BindingFlags.NonPublic | BindingFlags.Static);
            scenarioManager.SetValue(null, null);
            // The scenario and templates are now looked up relative to the Work folder.
            Environment.CurrentDirectory = folder;
            try
            {
                Configure(Host, secondHost);
                _service.Start(new string[0]);
                // Returns an empty array until the host's Axis-0 folder exists, so WaitFor can
                // poll before any export.
                Func<string, string[]> results = host => Directory.Exists(Path.Combine(_outputFolder, "Export", host, "Axis-0"))
                    ? Directory.GetFiles(Path.Combine(_outputFolder, "Export", host, "Axis-0")) : new string[0];
                // Six or more files per host before stopping.
                WaitFor(() => results(Host).Length >= 6 && results(secondHost).Length >= 6);
                _service.Stop();

                foreach (string host in new[] { Host, secondHost })
                {
                    // Every result file except tolerance files must carry its own host between
                    // semicolons, so results of one press are not exported under the other.
                    Assert.All(results(host).Where(file => !file.Contains("_Tol")), file => Assert.Contains(";" + host + ";", File.ReadAllText(file)));
                }
                // Neither the temporary result file nor an XML parse error may appear in the log.
                Assert.DoesNotContain("TmpProcessResult.xml", ReadLog());
                Assert.DoesNotContain("Root element is missing", ReadLog());
            }
            finally
            {
                Environment.CurrentDirectory = workingDirectory;
                // Cleared again so later tests load the scenario from the restored working folder.
                scenarioManager.SetValue(null, null);
                File.Delete(Path.Combine(_globalConfigurationService.DataAcquisitionAuxiliaryStorageFolderPath, "TransactionAccounting_" + secondHost + ".xml"));
            }
        }

        [Fact]
        public void SetCurrentDatabase_InstallsAMissingDatabase_AndUsesAValidOne()
        {
            // With the databases dropped, SetCurrentDatabase has to install the productive
            // database.
            PgTestServer.DropDatabases();
            _globalConfigurationService.GlobalConfiguration.ChangeDatabaseInfoForProductiveDatabase(PgTestServer.ProductiveDatabaseInfo);
            // No host names: every press control is unregistered.
            Configure();

            _service.ExecuteCommand((int)WinServiceCommandCode.SetCurrentDatabase);
            // The installed database holds exactly one row in its about table.
            Assert.Equal(1L, PgTestServer.Scalar("prcdb", "SELECT count(*) FROM about"));

            // A valid database is kept as it is: the row count stays one, and with no press
            // control registered data acquisition does not run.
            _service.ExecuteCommand((int)WinServiceCommandCode.DatabaseInfoChanged);
            Assert.Equal(1L, PgTestServer.Scalar("prcdb", "SELECT count(*) FROM about"));
            Assert.False(_dataAcquisitionService.IsRunning);
        }

        /// <summary>
        /// Registers the press controls as the frontend does and enables their data acquisition; the others are unregistered.
        /// </summary>
        private void Configure(params string[] hostNames)
        {
            var pressControlConfigurationService = new PressControlConfigurationService();
            pressControlConfigurationService.Initialize(new DatabaseConfigurationService().RequestAdministrationAccessToDatabase());
            // ToList takes a snapshot of the entries before any of them are unregistered.
            foreach (PressControlConfigurationEntry entry in pressControlConfigurationService.CurrentPressControlConfiguration.Entries.ToList())
            {
                pressControlConfigurationService.UnregisterPressControl(entry.PressControl);
            }
            foreach (string hostName in hostNames)
            {
                pressControlConfigurationService.RegisterPressControl(new PressControl(hostName), true, false);
                pressControlConfigurationService.EnableDataAcquisitionForPressControl(new PressControl(hostName));
            }
            // Ends the administration session once the changes are made.
            pressControlConfigurationService.Terminate();
        }

        /// <summary>
        /// Opens fresh administration access on every call, so each poll reads the configuration
        /// currently stored in the database.
        /// </summary>
        private static PressControlConfigurationEntry LoadEntry(string hostName)
        {
            return new DatabaseConfigurationService().RequestAdministrationAccessToDatabase().LoadCurrentPressControlConfiguration().GetEntry(hostName);
        }

        /// <summary>
        /// Returns an empty string while the file is missing or does not yet end with the closing
        /// ProcessResultBase tag; otherwise it returns the whole text.
        /// </summary>
        private static string ReadCompleteFile(string path)
        {
            string text = File.Exists(path) ? File.ReadAllText(path) : string.Empty;
            return text.TrimEnd().EndsWith("</ProcessResultBase>") ? text : string.Empty;
        }

        /// <summary>
        /// Sharing ReadWrite lets the log be read while the logger still holds it open for writing.
        /// </summary>
        private string ReadLog()
        {
            using (var stream = new FileStream(Path.Combine(_globalConfigurationService.LoggingFolderPath, "Service.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return new StreamReader(stream).ReadToEnd();
            }
        }

        /// <summary>
        /// Checks the condition before each 200 ms sleep, so a condition that is already true
        /// returns at once; after 60 seconds the assertion fails the test.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(stopwatch.Elapsed < TimeSpan.FromSeconds(60), "Timed out.");
                Thread.Sleep(200);
            }
        }
    }
}
