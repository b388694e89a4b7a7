/*
 * Checks what the server information service reports before and after installation: server
 * validity, database existence, size, age and archive names. The first test measures an empty
 * server, then installs, backdates the creation time and adds one database built from the template
 * and one unrelated database. The second test checks that a wrong password and a closed port are
 * reported as failures.
 */
using EvmeVan.Db.DataAccess;
using EvmeVan.Db.Services;
using Xunit;

namespace EvmeVan.Tests.DataAccess
{
    public class DatabaseServerInformationTests
    {
        private readonly IDatabaseServerInformation _information = new DatabaseServerInformation();

        [Fact]
        public void ReportsServerDatabaseSizeAgeAndArchives()
        {
            PgTestServer.DropDatabases();
            DatabaseServerInfo server = PgTestServer.ServerInfo;
            Assert.True(PgDatabaseAdapterUtil.PingDatabase(server));
            Assert.True(_information.IsValidDatabaseServer(server).Succeeded);
            // without a password the refused authentication still shows a running server
            Assert.True(_information.IsValidDatabaseServer(server.CloneWithoutPassword()).Succeeded);
            // a missing productive database
            Assert.False(_information.ProductiveDatabaseExists(server));
            Assert.True(_information.IsValidDatabase(PgTestServer.ProductiveDatabaseInfo).Failed);
            // -1 is the size reported while no productive database exists.
            Assert.Equal(-1L, _information.GetDatabaseSize(server));

            new DatabaseInstallation(PgTestServer.ProductiveDatabaseInfo).InstallProductiveDatabase();
            // Backdating by 3 days and 1 hour must give an age of 3.
            PgTestServer.Scalar("prcdb", "UPDATE about SET created = now() - interval '3 days 1 hour'");
            // Of these two, only archive_1 is expected among the archive names.
            PgTestServer.Scalar("postgres", "CREATE DATABASE archive_1 TEMPLATE prcdb_template");
            PgTestServer.Scalar("postgres", "CREATE DATABASE other");

            Assert.True(_information.ProductiveDatabaseExists(server));
            Assert.True(_information.IsValidDatabase(PgTestServer.ProductiveDatabaseInfo).Succeeded);
            long size = _information.GetDatabaseSize(server);
            Assert.True(size > 1000000, size.ToString());
            long currentSize;
            // A threshold one byte below the measured size needs archiving and one byte above does
            // not, so the check compares against the current size.
            Assert.True(_information.DatabaseNeedsArchiving(server, size - 1, out currentSize));
            Assert.False(_information.DatabaseNeedsArchiving(server, size + 1, out currentSize));
            Assert.Equal(3, _information.GetDatabaseAge(server));
            Assert.Equal(new[] { "archive_1" }, _information.GetArchiveDatabaseNames(server));
        }

        [Fact]
        public void WrongPasswordOrClosedPortIsNoValidServer()
        {
            var wrongPassword = new DatabaseServerInfo(PgTestServer.Host, PgTestServer.Port, "wrong");
            DatabaseAccessResult result = _information.IsValidDatabaseServer(wrongPassword);
            Assert.True(result.Failed);
            // 28P01 is the PostgreSQL error code for a failed password authentication.
            Assert.Contains("28P01", result.ErrorDetails);
            Assert.False(PgDatabaseAdapterUtil.PingDatabase(new DatabaseServerInfo(PgTestServer.Host, 1, "x")));
        }
    }
}
