/*
 * Serves the database side of the configuration. The check methods pass straight through to
 * DataAccessManager or PgDatabaseAdapterUtil. Each Request method builds a new data access object,
 * so callers never share an instance through this service. Only the combination check adds logic
 * of its own.
 */
using EvmeVan.Db.Common;
using EvmeVan.Db.DataAccess;

namespace EvmeVan.Db.Services.Configuration
{
    /// <summary>
    /// Implements the <see cref="IDatabaseConfigurationService"/> interface: hands out the data access classes that do
    /// each kind of database work and runs their checks.
    /// </summary>
    public class DatabaseConfigurationService : IDatabaseConfigurationService
    {
        public DatabaseAccessResult IsValidDatabase(DatabaseInfo databaseInfo)
        {
            return DataAccessManager.IsValidDatabase(databaseInfo);
        }

        /// <summary>
        /// Checks the productive database if there is one, else the archive. The archive is also
        /// checked only when both exist and the productive check succeeded, so the first failure is
        /// returned. Example: if the productive check fails, that result comes back and the archive
        /// is never tried.
        /// </summary>
        public DatabaseAccessResult IsValidDatabaseCombination(CombinedDatabaseInfo combinedDatabaseInfo)
        {
            DatabaseAccessResult result = combinedDatabaseInfo.HasProductiveDatabaseInfo
                ? IsValidDatabase(combinedDatabaseInfo.ProductiveDatabaseInfo)
                : IsValidDatabase(combinedDatabaseInfo.ArchiveDatabaseInfo);
            if (result.Succeeded && combinedDatabaseInfo.HasProductiveDatabaseInfo && combinedDatabaseInfo.HasArchiveDatabaseInfo)
            {
                result = IsValidDatabase(combinedDatabaseInfo.ArchiveDatabaseInfo);
            }
            return result;
        }

        public bool PingDatabase(DatabaseServerInfo databaseServerInfo)
        {
            return PgDatabaseAdapterUtil.PingDatabase(databaseServerInfo);
        }

        public DatabaseAccessResult IsValidDatabaseServer(DatabaseServerInfo databaseServerInfo)
        {
            return DataAccessManager.IsValidDatabaseServer(databaseServerInfo);
        }

        /// <summary>
        /// Every call gives the caller a fresh object, with no state kept here between calls.
        /// </summary>
        public IDatabaseAdministration RequestAdministrationAccessToDatabase()
        {
            return new DatabaseAdministration();
        }

        /// <summary>
        /// The productive database info is handed to the new archive object without any validity
        /// check here.
        /// </summary>
        public IDatabaseArchive RequestArchivingAccessToDatabase(ProductiveDatabaseInfo productiveDatabaseInfo)
        {
            return new DatabaseArchive(productiveDatabaseInfo);
        }

        public IDatabaseInstallation RequestDatabaseInstallationAccess(ProductiveDatabaseInfo productiveDatabaseInfo)
        {
            return new DatabaseInstallation(productiveDatabaseInfo);
        }

        public IDatabaseServerInformation RequestDatabaseServerAccess()
        {
            return new DatabaseServerInformation();
        }

        public IDataQuery RequestQueryAccessToDatabase(CombinedDatabaseInfo combinedDatabaseInfo)
        {
            return new DataQuery(combinedDatabaseInfo);
        }

        public IDataStorage RequestStorageAccessToDatabase()
        {
            return new DataStorage();
        }
    }
}
