/*
 * Starts the desktop frontend: a static constructor reads whether to show a splash screen, then
 * Main sets up logging, applies the configured UI culture and runs the splash screen and the main
 * window one after the other. The four configuration and export services are created once in Main
 * and passed to the main window.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using log4net;
using EvmeVan.Db.Frontend.UI.Dialog;
using EvmeVan.Db.Services.Configuration;
using EvmeVan.Db.Services.DataExport;

namespace EvmeVan.Db.Frontend {
    /// <summary>
    /// Main class 
    /// </summary>
    static class Program {
        static Program() {
            LoadAppSetting();
        }

        private static bool IsShowSplashScreen { get; set; }

        private static void LoadAppSetting() {
            AppSettingsReader settings = new AppSettingsReader();
            try {
                // AppSettingsReader throws if the key is missing or its value cannot be converted
                // to bool, and the catch then falls back to true, so the splash screen is shown by
                // default.
                IsShowSplashScreen = (bool)settings.GetValue("EvmeVan.Db.Frontend.Program.ShowSplashScreen", typeof(bool));
            } catch (Exception) {
                IsShowSplashScreen = true;
            }
        }

        private static ILog Logger { get; set; }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]

        static void Main() {
            GlobalConfigurationService globalConfigurationService = new GlobalConfigurationService();
            DatabaseConfigurationService databaseConfigurationService = new DatabaseConfigurationService();
            DataExportService dataExportService = new DataExportService();
            PressControlConfigurationService pressControlConfigurationService = new PressControlConfigurationService();

            // Configure Log4Net.
            globalConfigurationService.ConfigureLog4Net("EvmeVan.Fx.Frontend.log4net", "Frontend", 60);

            // The logger is assigned before SetCultureInfo runs, because that method's catch block
            // logs through it.
            Logger = LogManager.GetLogger(typeof(Program));
            Logger.Info("Frontend started.");

            SetCultureInfo(globalConfigurationService.GlobalConfiguration.CurrentCultureForFrontend);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (IsShowSplashScreen) {
                // Application.Run blocks until the splash form closes, so the main window opens
                // only afterwards.
                Application.Run(new SplashScreen());
            }

            Application.Run(new MainWindow(globalConfigurationService, databaseConfigurationService, dataExportService, pressControlConfigurationService));

            Logger.Info("Frontend finished.");
        }

        private static void SetCultureInfo(string cultureInfoString) {
            try {
                // A null or empty culture name leaves the UI culture unchanged, and an unknown
                // name throws, is logged and also changes nothing. Only the UI culture is set, so
                // number and date formatting keep the thread's current culture.
                if (!string.IsNullOrEmpty(cultureInfoString)) {
                    var newCultureInfo = new System.Globalization.CultureInfo(cultureInfoString);
                    System.Threading.Thread.CurrentThread.CurrentUICulture = newCultureInfo;
                }
            } catch (Exception ex) {
                Logger.Error(ex);
            }
        }
    }
}
