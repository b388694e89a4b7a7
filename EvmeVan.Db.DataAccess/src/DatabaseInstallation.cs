/*
 * Keeps one super-user administration adapter for the productive database, created in the
 * constructor, and forwards clearing and installation to it. A null productiveDatabaseInfo fails
 * at construction rather than at the first call.
 */
using System;
using EvmeVan.Db.Services;

namespace EvmeVan.Db.DataAccess
{
    /// <summary>
    /// Installs and clears the productive database as super user.
    /// </summary>
    internal class DatabaseInstallation : IDatabaseInstallation
    {
        private readonly PgDatabaseAdministrationAdapter _databaseAdministrationAdapter;

        internal DatabaseInstallation(ProductiveDatabaseInfo productiveDatabaseInfo)
        {
            if (productiveDatabaseInfo == null)
            {
                throw new ArgumentNullException("productiveDatabaseInfo");
            }
            _databaseAdministrationAdapter = new PgDatabaseAdministrationAdapter(
                SuperUserAccountDescription.CreateForProductiveDatabase(productiveDatabaseInfo.ServerInfo));
        }

        public void ClearDatabase()
        {
            _databaseAdministrationAdapter.ClearDatabase();
        }

        public void InstallProductiveDatabase()
        {
            _databaseAdministrationAdapter.InstallProductionDatabase(null);
        }
    }
}
