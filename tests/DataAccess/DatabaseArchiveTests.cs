/*
 * Archives the productive database into a new database, first on the same server and then on a
 * second throwaway cluster by way of a dump folder. Archive wraps the asynchronous StartArchiving:
 * it blocks until the completion callback fires and returns the error passed to it, which is null
 * on success. The checks show that archiving moves the rows out of prcdb, marks the copy as
 * archived, refuses a name that already exists and keeps the productive database.
 */
using System.IO;
using System.Threading;
using EvmeVan.Db.DataAccess;
using EvmeVan.Db.Services;
using Xunit;

namespace EvmeVan.Tests.DataAccess
{
    public class DatabaseArchiveTests
    {
        [Fact]
        public void ArchivesLocallyAndToARemoteServer()
        {
            PgTestServer.DropDatabases();
            new DatabaseInstallation(PgTestServer.ProductiveDatabaseInfo).InstallProductiveDatabase();
            PgTestServer.Scalar("prcdb", "INSERT INTO controller (name) VALUES ('press1')");
            IDatabaseArchive archive = new DatabaseArchive(PgTestServer.ProductiveDatabaseInfo);
            var information = new DatabaseServerInformation();

            Assert.Null(Archive(archive, PgTestServer.ServerInfo, "archive_local", null));

            Assert.Equal(0L, PgTestServer.Scalar("prcdb", "SELECT count(*) FROM controller"));
            Assert.Equal(1L, PgTestServer.Scalar("archive_local", "SELECT count(*) FROM controller"));
            // The about row of the archive must have its archived column set.
            Assert.Equal(true, PgTestServer.Scalar("archive_local", "SELECT archived IS NOT NULL FROM about"));
            Assert.Equal(new[] { "archive_local" }, information.GetArchiveDatabaseNames(PgTestServer.ServerInfo));
            // an archive name that exists
            DataAccessException exists = Archive(archive, PgTestServer.ServerInfo, "archive_local", null);
            Assert.Contains("archive_local", exists.Message);
            Assert.True(information.ProductiveDatabaseExists(PgTestServer.ServerInfo));

            // The second cluster listens one port above the main one and uses the same super user
            // password.
            int remotePort = PgTestServer.Port + 1;
            string cluster = PgTestServer.StartCluster(remotePort);
            string dumpPath = Path.Combine(Path.GetTempPath(), "evmevan-dump");
            try
            {
                Directory.CreateDirectory(dumpPath);
                // press2 is inserted after the first archive emptied controller, so the remote
                // archive holds press2 alone.
                PgTestServer.Scalar("prcdb", "INSERT INTO controller (name) VALUES ('press2')");
                var remote = new DatabaseServerInfo(PgTestServer.Host, remotePort, PgTestServer.Password);

                Assert.Null(Archive(archive, remote, "archive_remote", dumpPath));

                // Each server lists only its own archive.
                Assert.Equal(new[] { "archive_local" }, information.GetArchiveDatabaseNames(PgTestServer.ServerInfo));
                Assert.Equal(new[] { "archive_remote" }, information.GetArchiveDatabaseNames(remote));
                Assert.Equal("press2", PgTestServer.ScalarOn(PgTestServer.ConnectionString("archive_remote", remotePort),
                    "SELECT name FROM controller"));
            }
            finally
            {
                PgTestServer.StopCluster(cluster);
                // The cluster is stopped before the dump folder is removed, so cleanup runs even
                // when an assertion failed.
                Directory.Delete(dumpPath, true);
            }
        }

        private static DataAccessException Archive(IDatabaseArchive archive, DatabaseServerInfo server, string name, string dumpPath)
        {
            var finished = new ManualResetEvent(false);
            DataAccessException error = null;
            archive.StartArchiving(server, name, dumpPath, null, e =>
            {
                error = e;
                finished.Set();
            });
            // Two minutes at most for the callback; a timeout fails the test instead of returning.
            Assert.True(finished.WaitOne(120000));
            return error;
        }
    }
}
