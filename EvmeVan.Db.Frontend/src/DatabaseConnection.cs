using EvmeVan.Db.Services;
using EvmeVan.Db.Services.Configuration;

namespace EvmeVan.Db.Frontend.UI
{
    /// <summary>
    /// The database connection of the frontend: the database configuration service and the
    /// database(s) that the global configuration chooses for the frontend.
    /// </summary>
    public class DatabaseConnection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseConnection"/> class.
        /// </summary>
        /// <param name="databaseConfigurationService">The database configuration service.</param>
        /// <param name="globalConfiguration">The global configuration holding the database choice.</param>
        public DatabaseConnection(IDatabaseConfigurationService databaseConfigurationService, GlobalConfiguration globalConfiguration)
        {
            DatabaseConfigurationService = databaseConfigurationService;
            Update(globalConfiguration);
        }

        /// <summary>
        /// Gets the database configuration service.
        /// </summary>
        public IDatabaseConfigurationService DatabaseConfigurationService { get; private set; }

        /// <summary>
        /// Gets the database(s) the frontend queries.
        /// </summary>
        public CombinedDatabaseInfo ActiveDatabase { get; private set; }

        /// <summary>
        /// Takes the database choice of the global configuration, e.g. after the database settings changed.
        /// </summary>
        /// <param name="globalConfiguration">The global configuration.</param>
        public void Update(GlobalConfiguration globalConfiguration)
        {
            FrontendDatabaseMode mode = globalConfiguration.FrontendDatabaseMode;
            ProductiveDatabaseInfo productive = mode == FrontendDatabaseMode.FrontEndUsesArchives ? null : globalConfiguration.ProductiveDatabaseInfo;
            ArchiveDatabaseInfo archive = mode == FrontendDatabaseMode.FrontEndUsesProductiveDatabase ? null : globalConfiguration.ArchiveDatabaseInfo;
            ActiveDatabase = new CombinedDatabaseInfo(productive, archive);
        }
    }
}
