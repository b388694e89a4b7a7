using System;
using System.Configuration;
using System.IO;

using log4net;
using log4net.Config;
using EvmeVan.Db.QueryTemplateModel;
using EvmeVan.Utilities;

namespace EvmeVan.Db.Services.Configuration
{
    /// <summary>
    /// Implements the <see cref="IGlobalConfigurationService"/> interface: the folders of the product under the common
    /// application data folder, the global configuration kept in a settings file there, and the Windows service manager.
    /// </summary>
    public class GlobalConfigurationService : IGlobalConfigurationService
    {
        private const string GlobalConfigurationFileName = "GlobalConfiguration.xml";
        private const string WindowsServiceName = "PRCFX Service";

        private GlobalConfiguration _globalConfiguration;
        private WindowsServiceManager _windowsServiceManager;

        /// <summary>
        /// Configures Log4Net with the current logging folder path and the selected configuration file name.
        /// </summary>
        public void ConfigureLog4Net(string log4NetConfigFileName, string logFileNamePrefix)
        {
            Directory.CreateDirectory(LoggingFolderPath);
            GlobalContext.Properties["LoggingFolderPath"] = LoggingFolderPath;
            GlobalContext.Properties["LogFileNamePrefix"] = logFileNamePrefix;
            XmlConfigurator.ConfigureAndWatch(new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, log4NetConfigFileName)));
        }

        /// <summary>
        /// Configures Log4Net and deletes the log files older than the age limit.
        /// </summary>
        public void ConfigureLog4Net(string log4NetConfigFileName, string logFileNamePrefix, int ageLimitForOldFilesInDays)
        {
            ConfigureLog4Net(log4NetConfigFileName, logFileNamePrefix);
            foreach (var logFile in new DirectoryInfo(LoggingFolderPath).GetFiles(logFileNamePrefix + "*"))
            {
                if (logFile.LastWriteTime < DateTime.Now.AddDays(-ageLimitForOldFilesInDays))
                {
                    logFile.Delete();
                }
            }
        }

        public string DataAcquisitionAuxiliaryStorageFolderPath
        {
            get { return ImpExpToolkit.GetCommonDataFolderPath_(); }
        }

        public string DatabaseDescriptionFolderPath
        {
            get { return Path.Combine(ImpExpToolkit.GetCommonDataFolderPath_(), "DatabaseDescriptions"); }
        }

        public string DatabaseDumpPath
        {
            // pg_dump writes its file there, so the folder is there from the first archiving on
            get { return Directory.CreateDirectory(Path.Combine(ImpExpToolkit.GetCommonDataFolderPath_(), "DatabaseDumps")).FullName; }
        }

        public string DefaultQueryTemplateFolderPath
        {
            // the report and the curve files are written there, so the folder is there from the first start on
            get { return Directory.CreateDirectory(Path.Combine(ImpExpToolkit.GetCommonDataFolderPath_(), "QueryTemplates")).FullName; }
        }

        public string SettingsSubFolderName
        {
            get { return ImpExpToolkit.SettingsFolderName; }
        }

        public string GetExportConfigFileName
        {
            get { return ImpExpToolkit.ExportSettings_FileName; }
        }

        public string GetImportConfigFileName
        {
            get { return ImpExpToolkit.ImportSettings_FileName; }
        }

        public ApplicationMode DetermineApplicationMode()
        {
            try
            {
                string mode = (string)new AppSettingsReader().GetValue("EvmeVan.Db.Services.Configuration.GlobalConfigurationService.ApplicationMode", typeof(string));
                return (ApplicationMode)Enum.Parse(typeof(ApplicationMode), mode);
            }
            catch (Exception)
            {
                return ApplicationMode.Normal;
            }
        }

        /// <summary>
        /// Provides the global configuration, loaded from the settings file (the defaults if there is none).
        /// </summary>
        public GlobalConfiguration GlobalConfiguration
        {
            get
            {
                if (_globalConfiguration == null)
                {
                    _globalConfiguration = File.Exists(GlobalConfigurationFilePath)
                        ? XmlToolkit.DeserializeObjectFromFile<GlobalConfiguration>(GlobalConfigurationFilePath)
                        : new GlobalConfiguration();
                }
                return _globalConfiguration;
            }
        }

        public void GlobalConfigurationSave()
        {
            Directory.CreateDirectory(SettingsFolderPath1);
            XmlToolkit.SerializeObjectToFile(GlobalConfiguration, GlobalConfigurationFilePath);
        }

        public string LoggingFolderPath
        {
            get { return Path.Combine(ImpExpToolkit.GetCommonDataFolderPath_(), "Logs"); }
        }

        public string SettingsFolderPath1
        {
            get { return Path.Combine(ImpExpToolkit.GetCommonDataFolderPath_(), ImpExpToolkit.SettingsFolderName); }
        }

        public string QueryTemplateFileExtensionFilter
        {
            get { return "*.xml"; }
        }

        public IWindowsServiceManager WindowsServiceManager
        {
            get
            {
                if (_windowsServiceManager == null)
                {
                    _windowsServiceManager = new WindowsServiceManager();
                    _windowsServiceManager.Initialize(WindowsServiceName);
                }
                return _windowsServiceManager;
            }
        }

        private string GlobalConfigurationFilePath
        {
            get { return Path.Combine(SettingsFolderPath1, GlobalConfigurationFileName); }
        }
    }
}
