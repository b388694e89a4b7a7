using System;
using System.Threading;
using EvmeVan.Db.Common;
using EvmeVan.Db.DataAccess;
using EvmeVan.Db.Services;
using EvmeVan.Db.Services.Configuration;
using EvmeVan.EntityModel;
using EvmeVan.Tests.DataAccess;
using Npgsql;

namespace EvmeVan.Tests.FrontendAdmin
{
    /// <summary>
    /// The tests' database server (127.0.0.1:$EVMEVAN_TEST_PGPORT, superuser password $EVMEVAN_TEST_PGPASSWORD) and the
    /// productive database on it, prepared through the program's own data access as the service would fill it.
    /// </summary>
    internal static class TestDatabase
    {
        public const string Host = PgTestServer.Host;

        /// <summary>The productive database's name (the data access names it).</summary>
        public const string ProductiveDatabaseName = "prcdb";

        public static int Port => PgTestServer.Port;

        public static string Password => PgTestServer.Password;

        public static DatabaseServerInfo ServerInfo => PgTestServer.ServerInfo;

        /// <summary>A press control host name no other test uses.</summary>
        public static string NewHostName() => "MMT" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();

        /// <summary>Points the saved global configuration at the productive database of the tests' server.</summary>
        public static void PointGlobalConfigurationAtServer(GlobalConfigurationService service)
        {
            service.GlobalConfiguration.ChangeDatabaseInfoForProductiveDatabase(new ProductiveDatabaseInfo(ServerInfo));
            service.GlobalConfiguration.ChangeFrontendDatabaseMode(FrontendDatabaseMode.FrontEndUsesProductiveDatabase);
            service.GlobalConfigurationSave();
        }

        /// <summary>Installs a new, empty productive database (dropping the one there is).</summary>
        public static void CreateEmptyProductiveDatabase()
        {
            DropProductiveDatabase();
            new DatabaseConfigurationService().RequestDatabaseInstallationAccess(new ProductiveDatabaseInfo(ServerInfo)).InstallProductiveDatabase();
        }

        public static void DropProductiveDatabase()
        {
            DropDatabase(ProductiveDatabaseName);
        }

        /// <summary>Archives the productive database into a new archive database, as the archiving does; returns its name.</summary>
        public static string CreateArchive()
        {
            string name = "archive_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var finished = new ManualResetEvent(false);
            DataAccessException failure = null;
            new DatabaseConfigurationService().RequestArchivingAccessToDatabase(new ProductiveDatabaseInfo(ServerInfo))
                .StartArchiving(ServerInfo, name, new GlobalConfigurationService().DatabaseDumpPath, (title, message, percent, show) => { },
                                exception => { failure = exception; finished.Set(); });
            if (!finished.WaitOne(TimeSpan.FromMinutes(2)) || failure != null)
            {
                throw new InvalidOperationException("archiving failed", failure);
            }
            return name;
        }

        public static bool ProductiveDatabaseExists()
        {
            return DatabaseExists(ProductiveDatabaseName);
        }

        /// <summary>Registers the press control (or updates it), with data acquisition on or off, as the administration does.</summary>
        public static void RegisterPressControl(string host, bool dataAcquisition)
        {
            var service = new PressControlConfigurationService();
            service.Initialize(new DatabaseConfigurationService().RequestAdministrationAccessToDatabase());
            service.RegisterPressControl(new PressControl(host), false, false);
            if (dataAcquisition)
            {
                service.EnableDataAcquisitionForPressControl(new PressControl(host));
            }
            service.Terminate();
        }

        public static PressControlConfiguration LoadPressControlConfiguration()
        {
            return new DatabaseConfigurationService().RequestAdministrationAccessToDatabase().LoadCurrentPressControlConfiguration();
        }

        /// <summary>Stores the press control's connection state, as the service does when it connects or disconnects.</summary>
        public static void StoreConnectionState(string host, bool connected)
        {
            var pressControl = new PressControl(host);
            new DatabaseConfigurationService().RequestStorageAccessToDatabase().SelectPressControl(pressControl)
                .StoreStatusEntry(new ConnectionStateStatusEntry(pressControl, connected), new SystemTimestamp(DateTime.Now));
        }

        /// <summary>Adds a system event of the press control (and the press control, as the service stores it first).</summary>
        public static void AddSystemEvent(string host, string systemEvent, string detail, DateTime lastUpdate)
        {
            PgTestServer.Scalar(ProductiveDatabaseName, "INSERT INTO controller (name) SELECT {0} WHERE NOT EXISTS (SELECT 1 FROM controller WHERE name = {0})", host);
            PgTestServer.Scalar(ProductiveDatabaseName, "INSERT INTO system_event (controller_id, event, detail, last_update) " +
                "SELECT controller_id, {0}, {1}, {2} FROM controller WHERE name = {3}", systemEvent, (object)detail ?? DBNull.Value, lastUpdate, host);
        }

        public static bool DatabaseExists(string name)
        {
            return Convert.ToInt64(PgTestServer.Scalar("postgres", "SELECT COUNT(*) FROM pg_database WHERE datname = {0}", name)) > 0;
        }

        public static void DropDatabase(string name)
        {
            PgTestServer.Scalar("postgres", "DROP DATABASE IF EXISTS \"" + name + "\" WITH (FORCE)");
            // The program's pooled connections to the dropped database are gone.
            NpgsqlConnection.ClearAllPools();
            PgTestServer.ForgetResultParameterSets();
        }

        public static long Count(string database, string sql)
        {
            return Convert.ToInt64(PgTestServer.Scalar(database, sql));
        }
    }
}
