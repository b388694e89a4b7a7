/*
 * Wraps the database and global configuration services for the settings dialog. It turns host,
 * port and password text into a DatabaseServerInfo, checks archive and productive servers, creates
 * the productive database, lists archive databases and formats the productive database size. The
 * static methods need no services. The instance methods obtain a server or installation access
 * object from the database configuration service per call instead of storing one. The check
 * methods report problems through modal error boxes, while IsInvalidDatabaseSilent checks without
 * any dialog.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Forms;
using EvmeVan.Db.DataAccess;
using EvmeVan.Db.Frontend.Properties;
using EvmeVan.Db.Services;
using EvmeVan.Db.Services.Configuration;
using log4net;

namespace EvmeVan.Db.Frontend.UI.Dialog
{
    /// <summary>
    /// Stellt Zugriff auf Datenbankkonfigurationsdaten zur Verfügung
    /// </summary>
    internal class DatabaseSettingsHelper
    {
        /// <summary>
        /// Der Logger
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(typeof(DatabaseSettingsHelper));

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="databaseConfigurationService">IDatenbankKonfigurationsService Schnittstelle</param>
        /// <param name="globalConfigurationService">GlobalKonfigurationsService Schnittstelle</param>
        internal DatabaseSettingsHelper(IDatabaseConfigurationService databaseConfigurationService, IGlobalConfigurationService globalConfigurationService)
        {
            // Both services are required; a null argument stops construction at once, so later
            // calls can use the properties without null checks.
            if (databaseConfigurationService == null)
            {
                throw new System.ArgumentNullException("databaseConfigurationService");
            }
            if (globalConfigurationService == null)
            {
                throw new System.ArgumentNullException("globalConfigurationService");
            }

            DatabaseConfigurationService = databaseConfigurationService;
            GlobalConfigurationService = globalConfigurationService;
        }

        /// <summary>
        /// Der Datenbankinformationsschnittstelle
        /// </summary>
        internal IDatabaseConfigurationService DatabaseConfigurationService { get; private set; }

        /// <summary>
        /// Gibt den Datenbankzugriffsschnittstellen
        /// </summary>
        internal IGlobalConfigurationService GlobalConfigurationService { get; private set; }
        /// <summary>
        /// ermittelt die Globale Konfiguration
        /// </summary>
        internal GlobalConfiguration GlobalConfiguration
        {
            // Reads the configuration from the service on every access instead of caching it.
            get { return GlobalConfigurationService.GlobalConfiguration; }
        }

        /// <summary>
        /// baut die Datenbankserver Informationen
        /// </summary>
        /// <param name="host">Der Host</param>
        /// <param name="port">Der Port</param>
        /// <param name="password">Das Datenbankpasswort</param>
        /// <returns>die Datenbankserver Informationen</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Input already validated")]
        internal static DatabaseServerInfo BuildDatabaseServerInfo(
            string host,
            string port,
            string password)
        {

            // Stays 0 when parsing fails, so a null, non-numeric or out-of-range port text yields
            // port 0 instead of an exception. For example, "abc" and "99999999999" both give 0,
            // while "1234" gives 1234.
            int portValue = 0;

            try
            {
                portValue = int.Parse(port, CultureInfo.InvariantCulture);
            }
            catch (System.ArgumentNullException)
            {
            }
            catch (System.FormatException)
            {
            }
            catch (System.OverflowException)
            {
            }

            // Only a null password selects the two-argument constructor; an empty string still
            // goes to the three-argument one.
            if (password != null)
            {
                return new DatabaseServerInfo(host, portValue, password);
            }
            return new DatabaseServerInfo(host, portValue);
        }

        /// <summary>
        /// Überprüft des Felder im Allgemeinen.
        /// </summary>
        /// <param name="errorMessageParent">Der Dialogbesitzer.</param>
        /// <param name="host">Der Host</param>
        /// <param name="port">Der Port</param>
        /// <param name="password">Das Datenbankpasswort</param>
        /// <returns>DatenbankServerInformation oder null wenn genau ein Fehler erkannt wurde</returns>
        internal static DatabaseServerInfo CheckConnectionParameter(IWin32Window errorMessageParent, string host, string port, string password)
        {
            // Errors are appended, each ending in a newline, so a missing host and a missing port
            // are reported together in one message box.
            string errorMessage = string.Empty;

            if (string.IsNullOrEmpty(host))
            {
                errorMessage += Resources.E_DatabaseSettingNoHost;
                errorMessage += Environment.NewLine;
            }

            if (string.IsNullOrEmpty(port))
            {
                errorMessage += Resources.E_DatabaseSettingNoPort;
                errorMessage += Environment.NewLine;
            }

            // Any collected error, one or two, shows the box and returns null instead of a server
            // info.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                ModalMessageBox.ShowErrorMessage(errorMessageParent, errorMessage, Resources.DatabaseSettingButtonCheckConnection);
                return null;
            }
            // Only presence is checked above; the port text is not checked for being numeric, so a
            // non-numeric port reaches BuildDatabaseServerInfo and becomes 0.
            return BuildDatabaseServerInfo(host, port, password);
        }

        /// <summary>
        /// ruft das Archivserver aus.
        /// </summary>
        /// <param name="errorMessageParent">Fenster-Handler für Fehler-Warnung</param>
        /// <param name="databaseServerInfo">Datenbankserver</param>
        /// <returns>true wenn error nicht vorhanden sind, sonst wird false zurückgegeben</returns>
        internal bool CheckArchiveDatabaseServer(IWin32Window errorMessageParent, DatabaseServerInfo databaseServerInfo)
        {
            IDatabaseServerInformation databaseServerInformation = DatabaseConfigurationService.RequestDatabaseServerAccess();

            // Only the server itself is checked here; no database on it is examined.
            DatabaseAccessResult result = databaseServerInformation.IsValidDatabaseServer(databaseServerInfo);

            if (result.Failed)
            {
                // The failure details from the access result are inserted into the resource
                // message template.
                var errorMessage = string.Format(CultureInfo.InvariantCulture,
                                                 Resources.E_DatabaseSettingNoValidDatabaseServer, result.ErrorDetails);
                ModalMessageBox.ShowErrorMessage(errorMessageParent, errorMessage, Resources.DatabaseSettingButtonCheckConnection);
                return false;
            }
            return true;

        }

        /// <summary>
        /// Der produktive Datenbankserver wird geprüft. Siehe auch Resources.DatabaseSettingButtonCheckConnection.
        /// </summary>
        /// <param name="errorMessageParent">Fenster-Handler für Fehler-Warnung</param>
        /// <param name="databaseServerInfo">Datenbankserver</param>
        /// <param name="productiveDatabaseMustExist">Gibt an ob die preoduktive Datenbank vorhanden sein muss, oder nicht</param>
        /// <returns>true wenn error nicht vorhanden sind, sonst wird false zurückgegeben</returns>
        internal bool CheckProductiveDatabaseServer(IWin32Window errorMessageParent, DatabaseServerInfo databaseServerInfo,
                                                    bool productiveDatabaseMustExist)
        {
            IDatabaseServerInformation databaseServerInformation = DatabaseConfigurationService.RequestDatabaseServerAccess();

            // The server check comes first; if it fails, the method returns before looking for the
            // productive database.
            DatabaseAccessResult result = databaseServerInformation.IsValidDatabaseServer(databaseServerInfo);

            if (result.Failed)
            {
                var errorMessage = string.Format(CultureInfo.InvariantCulture, Resources.E_DatabaseSettingNoValidDatabaseServer, result.ErrorDetails);
                ModalMessageBox.ShowErrorMessage(errorMessageParent, errorMessage, Resources.DatabaseSettingButtonCheckConnection);
                return false;
            }

            // From here, at most one further error box is shown: either for an invalid existing
            // database or for a missing one.
            bool valid = true;

            // An existing productive database must also pass validation; the message for that
            // failure refers to an unsupported version.
            if (databaseServerInformation.ProductiveDatabaseExists(databaseServerInfo))
            {
                ProductiveDatabaseInfo databaseInfo = new ProductiveDatabaseInfo(databaseServerInfo);

                if (databaseServerInformation.IsValidDatabase(databaseInfo).Failed)
                {
                    ModalMessageBox.ShowErrorMessage(errorMessageParent, Resources.E_DatabaseHasUnsupportedVersion, Resources.DatabaseSettingButtonCheckConnection);
                    valid = false;
                }
            }
            else
            {
                // A missing productive database is only an error when the caller requires it;
                // otherwise the server check alone decides the result.
                if (productiveDatabaseMustExist)
                {
                    ModalMessageBox.ShowErrorMessage(errorMessageParent, Resources.E_DatabaseSettingNoProductionDatabase, Resources.DatabaseSettingButtonCheckConnection);
                    valid = false;
                }
            }

            return valid;
        }

        /// <summary>
        /// Erstell die produktive Datenbank
        /// </summary>
        internal void CreateProductiveDatabase()
        {
            var productiveDatabaseInfo = GlobalConfigurationService.GlobalConfiguration.ProductiveDatabaseInfo;

            // Without a valid description nothing is installed and only an info message is logged;
            // no exception or return value distinguishes the two cases.
            if (productiveDatabaseInfo.IsValid)
            {
                IDatabaseInstallation databaseInstallation = DatabaseConfigurationService.RequestDatabaseInstallationAccess(productiveDatabaseInfo);
                databaseInstallation.InstallProductiveDatabase();
                Logger.Info("Productive database created.");
            }
            else
            {
                Logger.Info("No database description available. Current productive database not created.");
            }
        }

        /// <summary>
        /// Prüft die Datenbank
        /// </summary>
        /// <param name="databaseInfo">Datenbank</param>
        /// <returns>Gibt an ob die Datenbank invalid oder valid ist</returns>
        internal bool IsInvalidDatabaseSilent(DatabaseInfo databaseInfo)
        {
            IDatabaseServerInformation databaseServerInformation = DatabaseConfigurationService.RequestDatabaseServerAccess();
            // Returns true when validation failed, the inverse of an IsValid check, and shows no
            // message box.
            return databaseServerInformation.IsValidDatabase(databaseInfo).Failed;
        }

        /// <summary>
        /// Lädt die Archivdatenbanknamen.
        /// </summary>
        /// <param name="databaseServerInfo">Datenbankserver</param>
        /// <returns>DatabaseName Objekt</returns>
        internal string[] ReadArchiveDatabaseName(DatabaseServerInfo databaseServerInfo)
        {
            IDatabaseServerInformation databaseServerInformation = DatabaseConfigurationService.RequestDatabaseServerAccess();
            // A null access object yields an empty array rather than null.
            if (databaseServerInformation != null)
            {
                return databaseServerInformation.GetArchiveDatabaseNames(databaseServerInfo);
            }
            return new string[0];
        }

        /// <summary>
        /// Führt die Berechnung für das Datenbank Größe durch
        /// </summary>
        /// <param name="databaseServerInfo">Datenbankserver</param>
        /// <returns>Den String für das Datenbank Größe</returns>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "GB")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "MB")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "KB")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "TB")]
        internal string GetProductiveDatabaseSize(DatabaseServerInfo databaseServerInfo)
        {
            // Remains null when the size service returns -1, so the caller gets null instead of a
            // text.
            string databaseSize = null;

            IDatabaseServerInformation databaseServerInformation = DatabaseConfigurationService.RequestDatabaseServerAccess();
            long databaseSizeValue = databaseServerInformation.GetDatabaseSize(databaseServerInfo);

            if (databaseSizeValue != -1)
            {
                // The thresholds are binary units: 1048576 is 1024 squared, 1073741824 is 1024
                // cubed and 1099511627776 is 1024 to the fourth power. Each one is the lower bound
                // of the next unit.
                if (databaseSizeValue < 1048576)
                {
                    // Sizes below one megabyte, including values under 1024 bytes, are shown in KB
                    // with one decimal; for example, 512 bytes gives 0.5 KB.
                    databaseSize = string.Format(CultureInfo.CurrentCulture, "{0:F1} KB", databaseSizeValue / 1024.0);
                }
                else if (databaseSizeValue < 1073741824)
                {
                    // Example: 1572864 bytes / 1024 / 1024 = 1.5, shown as 1.5 MB. The current
                    // culture decides the decimal separator.
                    databaseSize = string.Format(CultureInfo.CurrentCulture, "{0:F1} MB", databaseSizeValue / 1024.0 / 1024.0);
                }
                else if (databaseSizeValue < 1099511627776)
                {
                    // GB and TB use two decimals instead of one.
                    databaseSize = string.Format(CultureInfo.CurrentCulture, "{0:F2} GB", databaseSizeValue / 1024.0 / 1024.0 / 1024.0);
                }
                else
                {
                    databaseSize = string.Format(CultureInfo.CurrentCulture, "{0:F2} TB", databaseSizeValue / 1024.0 / 1024.0 / 1024.0 / 1024.0);
                }
            }

            return databaseSize;
        }


    }
}
