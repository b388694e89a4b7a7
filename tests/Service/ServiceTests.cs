using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using EvmeVan.Db.Common;
using EvmeVan.Db.QueryTemplateModel;
using EvmeVan.Db.Services;
using EvmeVan.Db.Services.Configuration;
using EvmeVan.Db.Services.DataAcquisition;
using EvmeVan.Db.WinService;
using EvmeVan.Tests.DataAccess;
using EvmeVan.EntityModel;
using EvmeVan.Utilities;
using Xunit;

namespace EvmeVan.Tests.Service
{
    /// <summary>
    /// The service's jobs, with the services joined as Main joins them and the simulated press control MM01 of SimulationData.
    /// </summary>
    public class ServiceTests : IDisposable
    {
        private const string Host = "MM01";
        private readonly string _settingsFolder = Path.Combine(ImpExpToolkit.GetCommonDataFolderPath_(), ImpExpToolkit.SettingsFolderName);
        private readonly string _outputFolder = Path.Combine(Path.GetTempPath(), "ServiceTests_" + Guid.NewGuid().ToString("N"));
        private readonly GlobalConfigurationService _globalConfigurationService = new GlobalConfigurationService();
        private readonly DataAcquisitionService _dataAcquisitionService = new DataAcquisitionService();
        private readonly ServiceMain _service;

        public ServiceTests()
        {
            Directory.CreateDirectory(_settingsFolder);
            Directory.CreateDirectory(_globalConfigurationService.LoggingFolderPath);
            File.Delete(Path.Combine(_settingsFolder, ImpExpToolkit.ControllerAdmin_File));
            File.Delete(Path.Combine(_globalConfigurationService.DataAcquisitionAuxiliaryStorageFolderPath, "TransactionAccounting_" + Host + ".xml"));
            File.Delete(Path.Combine(_settingsFolder, "GlobalConfiguration.xml"));
            XmlToolkit.SerializeObjectToFile(new ExportConfiguration { ResultPath = Path.Combine(_outputFolder, "Export"), ExportFormat = 3 },
                Path.Combine(_settingsFolder, ImpExpToolkit.ExportSettings_FileName));
            XmlToolkit.SerializeObjectToFile(new ProductDataExportConfiguration { HostName = Host, ProductName = "Product", SrcDestPath = Path.Combine(_outputFolder, "Products") },
                Path.Combine(_settingsFolder, ImpExpToolkit.ProductDataConfiguration_FileName));

            File.Delete(Path.Combine(_globalConfigurationService.LoggingFolderPath, "Service.log"));
            _globalConfigurationService.ConfigureLog4Net("EvmeVan.Fx.Service.log4net", "Service", 60);
            _service = new ServiceMain(_globalConfigurationService, new DatabaseConfigurationService(), new CommunicationConfigurationService(), _dataAcquisitionService);
        }

        public void Dispose()
        {
            _service.Stop();
            _service.Dispose();
            foreach (string fileName in new[] { ImpExpToolkit.ControllerAdmin_File, ImpExpToolkit.ExportSettings_FileName, ImpExpToolkit.ProductDataConfiguration_FileName, "GlobalConfiguration.xml" })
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
            WaitFor(() => Directory.Exists(Path.Combine(exportFolder, "Axis-0")) && Directory.GetFiles(Path.Combine(exportFolder, "Axis-0")).Length > 0
                && Directory.Exists(Path.Combine(exportFolder, "FurtherResults")) && Directory.GetFiles(Path.Combine(exportFolder, "FurtherResults")).Length > 0);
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
            WaitFor(() => LoadEntry(Host).connection_status);

            // The added host is missing in the scenario: its start fails, the removed one is stopped all the same.
            Configure("MM99");
            _service.ExecuteCommand((int)WinServiceCommandCode.Restart);
            Assert.False(_dataAcquisitionService.IsRunning);

            Configure(Host);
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
            WaitFor(() => ReadCompleteFile(productFile).Contains("<d2p1:Value>45</d2p1:Value>"));

            File.WriteAllText(productFile, ReadCompleteFile(productFile).Replace("<d2p1:Value>45</d2p1:Value>", "<d2p1:Value>42</d2p1:Value>") + "<!-- edited -->");
            _service.ExecuteCommand((int)WinServiceCommandCode.SetProductData);
            _service.ExecuteCommand((int)WinServiceCommandCode.DownloadProcessPresetData);

            // Read back from the press: the file is written anew (without the comment) with the value set.
            WaitFor(() => ReadCompleteFile(productFile).Length > 0);
            Assert.Contains("<d2p1:Value>42</d2p1:Value>", ReadCompleteFile(productFile));
            Assert.DoesNotContain("<d2p1:Value>45</d2p1:Value>", ReadCompleteFile(productFile));
        }

        [Fact]
        public void SetCurrentDatabase_InstallsAMissingDatabase_AndUsesAValidOne()
        {
            PgTestServer.DropDatabases();
            _globalConfigurationService.GlobalConfiguration.ChangeDatabaseInfoForProductiveDatabase(PgTestServer.ProductiveDatabaseInfo);
            Configure();

            _service.ExecuteCommand((int)WinServiceCommandCode.SetCurrentDatabase);
            Assert.Equal(1L, PgTestServer.Scalar("prcdb", "SELECT count(*) FROM about"));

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
            foreach (PressControlConfigurationEntry entry in pressControlConfigurationService.CurrentPressControlConfiguration.Entries.ToList())
            {
                pressControlConfigurationService.UnregisterPressControl(entry.PressControl);
            }
            foreach (string hostName in hostNames)
            {
                pressControlConfigurationService.RegisterPressControl(new PressControl(hostName), true, false);
                pressControlConfigurationService.EnableDataAcquisitionForPressControl(new PressControl(hostName));
            }
            pressControlConfigurationService.Terminate();
        }

        private static PressControlConfigurationEntry LoadEntry(string hostName)
        {
            return new DatabaseConfigurationService().RequestAdministrationAccessToDatabase().LoadCurrentPressControlConfiguration().GetEntry(hostName);
        }

        private static string ReadCompleteFile(string path)
        {
            string text = File.Exists(path) ? File.ReadAllText(path) : string.Empty;
            return text.TrimEnd().EndsWith("</ProcessResultBase>") ? text : string.Empty;
        }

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
