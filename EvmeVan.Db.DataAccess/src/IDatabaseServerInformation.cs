/*
 * Answers questions about a database server: whether it needs archiving against a maximum size,
 * with the current size returned through the out parameter. It also gives archive names, age,
 * size, validity results and whether the productive database exists.
 */
using EvmeVan.Db.Services;

namespace EvmeVan.Db.DataAccess
{
    public interface IDatabaseServerInformation
    {
        bool DatabaseNeedsArchiving(DatabaseServerInfo databaseServerInfo, long maxSize, out long currentSize);
        string[] GetArchiveDatabaseNames(DatabaseServerInfo databaseServerInfo);
        int GetDatabaseAge(DatabaseServerInfo databaseServerInfo);
        long GetDatabaseSize(DatabaseServerInfo databaseServerInfo);
        DatabaseAccessResult IsValidDatabase(DatabaseInfo databaseInfo);
        DatabaseAccessResult IsValidDatabaseServer(DatabaseServerInfo databaseServerInfo);
        bool ProductiveDatabaseExists(DatabaseServerInfo databaseServerInfo);
    }
}
