using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;

using EvmeVan.Db.Services;

namespace EvmeVan.Db.Services.Configuration
{
    /// <summary>
    /// The common warehouse configuration of the service and the frontend, saved in a settings file.
    /// </summary>
    [DataContract]
    public class GlobalConfiguration
    {
        /// <summary>
        /// Creates the default configuration: the productive database on the local database server.
        /// </summary>
        public GlobalConfiguration()
        {
            ProductiveDatabaseInfo = new ProductiveDatabaseInfo(new DatabaseServerInfo("127.0.0.1", 5432));
            ArchiveDatabaseInfo = ArchiveDatabaseInfo.CreateEmptyInfo();
            ServiceDatabaseSizeCycle = 300;
            ServiceStopText = string.Empty;
            FrontendDatabaseMode = FrontendDatabaseMode.FrontEndUsesProductiveDatabase;
            ServiceStopKey = -1;
            ArchivingSizeKey = -1;
            ArchivingTimespanKey = -1;
        }

        /// <summary>
        /// Gets the database info of the productive database.
        /// </summary>
        [DataMember]
        public ProductiveDatabaseInfo ProductiveDatabaseInfo { get; private set; }

        /// <summary>
        /// Gets the database info of the archives the frontend uses.
        /// </summary>
        [DataMember]
        public ArchiveDatabaseInfo ArchiveDatabaseInfo { get; private set; }

        /// <summary>
        /// Gets the database mode of the frontend.
        /// </summary>
        [DataMember]
        public FrontendDatabaseMode FrontendDatabaseMode { get; private set; }

        /// <summary>
        /// Gets or sets the cycle of the service's database size check in seconds.
        /// </summary>
        [DataMember]
        public int ServiceDatabaseSizeCycle { get; set; }

        /// <summary>
        /// Gets or sets the text that tells when the service stops the data acquisition.
        /// </summary>
        [DataMember]
        public string ServiceStopText { get; set; }

        /// <summary>
        /// Gets or sets the folder of the last result export.
        /// </summary>
        [DataMember]
        public string ExportResultPath { get; set; }

        /// <summary>
        /// Gets or sets the folder of the last used query template.
        /// </summary>
        [DataMember]
        public string QueryTemplatePath { get; set; }

        /// <summary>
        /// Gets or sets the culture name of the frontend's user interface.
        /// </summary>
        [DataMember]
        public string CurrentCultureForFrontend { get; set; }

        /// <summary>
        /// Changes the database info of the archives.
        /// </summary>
        public void ChangeDatabaseInfoForArchives(ArchiveDatabaseInfo archiveDatabaseInfo)
        {
            ArchiveDatabaseInfo = archiveDatabaseInfo;
        }

        /// <summary>
        /// Changes the database info of the productive database.
        /// </summary>
        public void ChangeDatabaseInfoForProductiveDatabase(ProductiveDatabaseInfo productiveDatabaseInfo)
        {
            ProductiveDatabaseInfo = productiveDatabaseInfo;
        }

        /// <summary>
        /// Changes the database mode of the frontend.
        /// </summary>
        public void ChangeFrontendDatabaseMode(FrontendDatabaseMode frontendDatabaseMode)
        {
            FrontendDatabaseMode = frontendDatabaseMode;
        }

        /// <summary>
        /// Gets or sets the key of the database size at which the service stops the data acquisition (-1: never).
        /// </summary>
        [DataMember]
        public int ServiceStopKey { get; set; }

        /// <summary>
        /// Gets or sets the key of the database size from which archiving is due (-1: no size limit).
        /// </summary>
        [DataMember]
        public int ArchivingSizeKey { get; set; }

        /// <summary>
        /// Gets or sets the key of the age of the data from which archiving is due (-1: no age limit).
        /// </summary>
        [DataMember]
        public int ArchivingTimespanKey { get; set; }

        /// <summary>
        /// Gets the database sizes (MB) at which the service may stop the data acquisition.
        /// </summary>
        public IList<GlobalConfigurationEntry> GetServiceStopValues()
        {
            return GetArchivingSizeValues();
        }

        /// <summary>
        /// Gets the database sizes (MB) from which archiving may be due.
        /// </summary>
        public IList<GlobalConfigurationEntry> GetArchivingSizeValues()
        {
            return new[] { 1, 2, 5, 10, 20, 50 }
                .Select((gigabytes, key) => new GlobalConfigurationEntry(key, gigabytes * 1024, gigabytes.ToString(CultureInfo.InvariantCulture) + " GB"))
                .ToList();
        }

        /// <summary>
        /// Gets the ages of the data (days) from which archiving may be due; the text is the number of months.
        /// </summary>
        public IList<GlobalConfigurationEntry> GetArchivingTimespanValues()
        {
            return new[] { 1, 3, 6, 12, 24 }
                .Select((months, key) => new GlobalConfigurationEntry(key, months * 30, months.ToString(CultureInfo.InvariantCulture)))
                .ToList();
        }
    }
}
