using EvmeVan.Db.Common;
using EvmeVan.Db.DataAccess;

namespace EvmeVan.Db.Services.Configuration
{
    /// <summary>
    /// Interface definition of the database configuration service.
    /// </summary>
    public interface IDatabaseConfigurationService
    {
        /// <summary>
        /// Determines the validity of a database.
        /// </summary>
        /// <param name="databaseInfo">The specific database info.</param>
        /// <returns>An instance of type <see cref="DatabaseAccessResult"/> to determine the result of the validity check.</returns>
        DatabaseAccessResult IsValidDatabase(DatabaseInfo databaseInfo);

        /// <summary>
        /// Determines whether or not the two databases may be combined.
        /// </summary>
        /// <param name="combinedDatabaseInfo">The combined database info.</param>
        /// <returns>An instance of type <see cref="DatabaseAccessResult"/> to determine the result of the check.</returns>
        DatabaseAccessResult IsValidDatabaseCombination(CombinedDatabaseInfo combinedDatabaseInfo);

        /// <summary>
        /// Determines whether or not the server can be pinged.
        /// </summary>
        /// <param name="databaseServerInfo">The database server info.</param>
        /// <returns>True if the server exists and can be pinged; otherwise false.</returns>
        bool PingDatabase(DatabaseServerInfo databaseServerInfo);

        /// <summary>
        /// Determines whether or not the database server may be accessed.
        /// </summary>
        /// <param name="databaseServerInfo">The database server info.</param>
        /// <returns>An instance of type <see cref="DatabaseAccessResult"/> to determine the result of the check.</returns>
        DatabaseAccessResult IsValidDatabaseServer(DatabaseServerInfo databaseServerInfo);

        /// <summary>
        /// Requests database administration access.
        /// </summary>
        /// <returns>An instance of type <see cref="IDatabaseAdministration"/> or null if administrator rights are missing.</returns>
        IDatabaseAdministration RequestAdministrationAccessToDatabase();

        /// <summary>
        /// Requests archiving access to the specified database.
        /// </summary>
        /// <param name="productiveDatabaseInfo">The database info pointed to the database to archive.</param>
        /// <returns>An instance of type <see cref="IDatabaseArchive"/> or null if archiving is missing.</returns>
        IDatabaseArchive RequestArchivingAccessToDatabase(ProductiveDatabaseInfo productiveDatabaseInfo);

        /// <summary>
        /// Requests database installation access.
        /// </summary>
        /// <param name="productiveDatabaseInfo">The database info pointed to the database to install.</param>
        /// <returns>An instance of type <see cref="IDatabaseInstallation"/> or null if installation access is missing.</returns>
        IDatabaseInstallation RequestDatabaseInstallationAccess(ProductiveDatabaseInfo productiveDatabaseInfo);

        /// <summary>
        /// Requests database server access.
        /// </summary>
        /// <returns>An instance of ype <see cref="IDatabaseServerInformation"/> or null if database server is missing.</returns>
        IDatabaseServerInformation RequestDatabaseServerAccess();

        /// <summary>
        /// Requests query access to the combination of the two specified databases.
        /// </summary>
        /// <param name="combinedDatabaseInfo">The combined database info pointed to the productive database and the database to archive.</param>
        /// <returns>An instance of type <see cref="IDataQuery"/> or null if database combination is invalid.</returns>
        IDataQuery RequestQueryAccessToDatabase(CombinedDatabaseInfo combinedDatabaseInfo);

        /// <summary>
        /// Requests storage access to the print quality database.
        /// </summary>
        /// <returns>An instance of type <see cref="IDataStorage"/> or null if database server is missing.</returns>
        IDataStorage RequestStorageAccessToDatabase();
    }
}
