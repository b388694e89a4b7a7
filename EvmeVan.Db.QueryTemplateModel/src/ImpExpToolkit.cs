/*
 * Holds shared file and folder names for import and export settings, and reads the product data
 * export configuration from the machine-wide application data folder.
 * ReadProductDataExportConfiguration_ gets its base path from GetCommonDataFolderPath_, which
 * creates the company and product subfolders on demand. It then deserializes
 * ProcessPresetSettings.xml from the Settings subfolder when that file exists.
 */
using System;
using System.IO;
using log4net;
using EvmeVan.Utilities;
namespace EvmeVan.Db.QueryTemplateModel
{
    public class ImpExpToolkit
    {
        #region Folder and files
        public static string CurrPrjConfig_SubDir = "CurrentProjectConfigurations";
        public static string CurrPrjConfig_FileName = "CurrentProjectConfiguration";
        public static string extXML = ".xml";
        public static string ExportSettings_FileName = "ExportSettings.xml";
        public static string ImportSettings_FileName = "ImportSettings.xml";
        public static string ControllerAdmin_File = "ZENTANOR_Configuration.xml";
        public const string ProductDataConfiguration_FileName = "ProcessPresetSettings.xml";
        public static string SettingsFolderName = "Settings";
        #endregion

        #region Internal fields
        private const string ProductFolderName_ = "PRCFX";
        private const string CompanyFolderName_ = "OBVOZO Technology";
        #endregion
        #region Logging
        private static readonly ILog Logger = LogManager.GetLogger(typeof(ImpExpToolkit));
        #endregion

        #region Public functions

        /// <summary>
        /// Get product data export configuration
        /// </summary>
        public static ProductDataExportConfiguration ReadProductDataExportConfiguration_() {
            // When the file is missing, the caller receives this freshly constructed default
            // configuration rather than an error.
            var data = new ProductDataExportConfiguration();
            // Only the parent folder is created, not the Settings subfolder, so File.Exists simply
            // returns false when Settings is absent.
            var settingFolder = Path.Combine(GetCommonDataFolderPath_(), SettingsFolderName);
            var fullpath = Path.Combine(settingFolder, ProductDataConfiguration_FileName);
            if (File.Exists(fullpath)) {
                Logger.Debug("Read the product data export configuration " + fullpath);
                data = XmlToolkit.DeserializeObjectFromFile<ProductDataExportConfiguration>(fullpath);
            } 
            return data;
        }

        /// <summary>
        /// Gets and create if necessary the folder for the common application data
        /// </summary>
        public static string GetCommonDataFolderPath_() {
            // CommonApplicationData is the machine-wide data folder shared by all users, for
            // example C:\ProgramData on current Windows.
            string baseDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            string obvozoDir = Path.Combine(baseDir, CompanyFolderName_);
            string fullDir = Path.Combine(obvozoDir, ProductFolderName_);
            var di = new DirectoryInfo(fullDir);
            // DirectoryInfo.Create also creates missing intermediate directories, so the company
            // and product levels both appear in one call.
            if (!di.Exists) {
                Logger.Debug("Creating common data folder " + fullDir);
                di.Create();
            }
            return fullDir;
        }
        #endregion
    }
}
