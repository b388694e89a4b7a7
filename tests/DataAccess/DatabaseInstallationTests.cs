/*
 * Checks that installing creates the prcuser role, the prcdb_template database and the prcdb
 * clone, that the role can write to the clone, and that clearing empties controller while the
 * about row stays. A wrong super user password must make installation throw and leave no database
 * named prcdb at all.
 */
using EvmeVan.Db.DataAccess;
using EvmeVan.Db.Services;
using Xunit;

namespace EvmeVan.Tests.DataAccess
{
    public class DatabaseInstallationTests
    {
        [Fact]
        public void InstallsTheProductiveDatabaseAndClearsIt()
        {
            PgTestServer.DropDatabases();
            IDatabaseInstallation installation = new DatabaseInstallation(PgTestServer.ProductiveDatabaseInfo);

            installation.InstallProductiveDatabase();

            Assert.Equal(1L, PgTestServer.Scalar("postgres", "SELECT count(*) FROM pg_roles WHERE rolname = 'prcuser'"));
            Assert.Equal("2.0", PgTestServer.Scalar("prcdb_template", "SELECT version FROM about"));
            Assert.Equal("PRCDB", PgTestServer.Scalar("prcdb", "SELECT application FROM about"));
            // the productive role reaches the cloned schema
            string asProductiveRole = PgTestServer.ConnectionString("prcdb", user: "prcuser", password: "prcuser");
            PgTestServer.ScalarOn(asProductiveRole, "INSERT INTO controller (name) VALUES ('press1')");
            PgTestServer.ScalarOn(asProductiveRole, "INSERT INTO system_event (controller_id, event) SELECT controller_id, 'E' FROM controller");

            installation.ClearDatabase();

            Assert.Equal(0L, PgTestServer.Scalar("prcdb", "SELECT count(*) FROM controller"));
            Assert.Equal(1L, PgTestServer.Scalar("prcdb", "SELECT count(*) FROM about"));
        }

        [Fact]
        public void WrongSuperUserPasswordFailsTheInstallation()
        {
            PgTestServer.DropDatabases();
            var wrong = new ProductiveDatabaseInfo(new DatabaseServerInfo(PgTestServer.Host, PgTestServer.Port, "wrong"));

            Assert.Throws<DataAccessException>(() => new DatabaseInstallation(wrong).InstallProductiveDatabase());
            // LIKE 'prcdb%' also matches the template, so not even a partial install may remain.
            Assert.Equal(0L, PgTestServer.Scalar("postgres", "SELECT count(*) FROM pg_database WHERE datname LIKE 'prcdb%'"));
        }
    }
}
