using  EvmeVan.Db.Common;

namespace EvmeVan.Db.Services.Configuration
{
    /// <summary>
    /// Interface definition of the global configuration service.
    /// </summary>
    public interface IGlobalConfigurationService
    {
        /// <summary>
        /// Configures Log4Net with the current logging folder path and the selected configuration file name.
        /// </summary>
        /// <param name="log4NetConfigFileName">The Log4Net configuration file name.</param>
        /// <param name="logFileNamePrefix">The  prefix for the log file name.</param>
        void ConfigureLog4Net(string log4NetConfigFileName, string logFileNamePrefix);

         /// <summary>
       /// Configures Log4Net with the current logging folder path and the selected configuration file name.
       /// </summary>
       /// <param name="log4NetConfigFileName">The Log4Net configuration file name.</param>
       /// <param name="logFileNamePrefix">The  prefix for the log file name.</param>
       /// <param name="ageLimitForOldFilesInDays">An age limit in days for log files.</param>
        void ConfigureLog4Net(string log4NetConfigFileName, string logFileNamePrefix, int ageLimitForOldFilesInDays);

        /// <summary>
        /// Provides the data acquisition auxiliary storage folder path.
        /// </summary>
        string DataAcquisitionAuxiliaryStorageFolderPath { get; }

        /// <summary>
        /// Provides the database description folder path.
        /// </summary>
        string DatabaseDescriptionFolderPath { get; }

        /// <summary>
        /// Provides the database dump path.
        /// </summary>
        string DatabaseDumpPath { get; }

        /// <summary>
        /// Provides the default path to the query templates.
        /// </summary>
        string DefaultQueryTemplateFolderPath { get; }

        /// <summary>
        /// Provides the name of the settings sub folder of the product. 
        /// </summary>
        string SettingsSubFolderName { get; }

        /// <summary>
        /// Gets the file name for the export settings.
        /// </summary>
        string GetExportConfigFileName { get; }

                /// <summary>
        /// Gets the file name for the import settings.
        /// </summary>
        string GetImportConfigFileName { get; }

        /// <summary>
        /// Determines the current application mode.
        /// </summary>
        ApplicationMode DetermineApplicationMode();

        /// <summary>
        /// Provides the common warehouse configuration for the application.
        /// </summary>
        GlobalConfiguration GlobalConfiguration { get; }

        /// <summary>
        /// Saves the global configuration to a settings file.
        /// </summary>
        void GlobalConfigurationSave();

        /// <summary>
        /// Provides the path to the logging folder.
        /// </summary>
        string LoggingFolderPath { get; }

        /// <summary>
        /// Provides the first alternate folder path pointed to a location to retrieve settings.
        /// </summary>
        string SettingsFolderPath1 { get; }

        /// <summary>
        /// Provides the OS file name pattern for query template descriptions.
        /// </summary>
        string QueryTemplateFileExtensionFilter { get; }

        /// <summary>
        /// Provides access to the Windows Service administration.
        /// </summary>
        IWindowsServiceManager WindowsServiceManager { get; }
   }
}
