/*
 * Answers the configuration service's validity checks by building AccountDescription objects and
 * passing them to PgDatabaseAdapterUtil. A productive database is checked by opening it with the
 * version check turned on. An archive setup is checked by first testing its server and then each
 * archive in use, stopping at the first failure. The InternalsVisibleTo attributes let the
 * configuration and test assemblies use these internal types.
 */
using System;
using System.Runtime.CompilerServices;
using EvmeVan.Db.Services;

[assembly: InternalsVisibleTo("EvmeVan.Db.Services.Configuration")]
[assembly: InternalsVisibleTo("EvmeVan.Tests")]

namespace EvmeVan.Db.DataAccess
{
    /// <summary>
    /// Checks of database servers and databases for the configuration service.
    /// </summary>
    public static class DataAccessManager
    {
        /// <summary>
        /// A productive database, or every archive database in use, is valid if the productive account can open it
        /// and it holds the supported version.
        /// </summary>
        public static DatabaseAccessResult IsValidDatabase(DatabaseInfo databaseInfo)
        {
            if (databaseInfo == null)
            {
                throw new ArgumentNullException("databaseInfo");
            }
            // An invalid description fails without any connection attempt.
            if (!databaseInfo.IsValid)
            {
                return DatabaseAccessResult.Failure;
            }

            var archiveDatabaseInfo = databaseInfo as ArchiveDatabaseInfo;
            // Any DatabaseInfo that is not an ArchiveDatabaseInfo is checked as the productive
            // database on its server.
            if (archiveDatabaseInfo == null)
            {
                return IsValidVersion(AccountDescription.CreateForProductiveDatabase(databaseInfo.ServerInfo));
            }

            DatabaseAccessResult result = IsValidDatabaseServer(databaseInfo.ServerInfo);
            // result carries forward: once a check fails, the remaining archives are skipped, and
            // archives that are not in use are never opened. If no archive is in use, the server
            // check alone decides.
            foreach (ArchiveInfo archive in archiveDatabaseInfo.Archives)
            {
                if (result.Succeeded && archive.InUse)
                {
                    result = IsValidVersion(AccountDescription.CreateForArchiveDatabase(databaseInfo.ServerInfo, archive.DatabaseName));
                }
            }
            return result;
        }

        public static DatabaseAccessResult IsValidDatabaseServer(DatabaseServerInfo databaseServerInfo)
        {
            return PgDatabaseAdapterUtil.IsValidDatabaseServer(databaseServerInfo);
        }

        private static DatabaseAccessResult IsValidVersion(AccountDescription account)
        {
            // Set on a fresh description, so the check also reads the version in about.
            account.CheckDatabaseVersion = true;
            return PgDatabaseAdapterUtil.IsValidDatabase(account);
        }
    }
}
