/*
 * Drives the database archiving dialog through the admin UI harness. The productive data sits on
 * the usual test server, and the archive goes to a second PostgreSQL cluster that the test starts
 * on the next port. One dialog session runs four archivings in turn: one refused while a press
 * control is marked as acquiring, one refused for a name prefixed with "1-", one that succeeds,
 * and a dump made to fail. After each click the test reads the harness's message list. The inner
 * finally drops the failing name, and the outer one stops the second cluster even when the UI run
 * throws.
 */
using System;
using System.IO;
using System.Resources;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;
using EvmeVan.Db.DataAccess;
using EvmeVan.Db.Frontend.UI.Dialog;
using EvmeVan.Tests.DataAccess;
using Xunit;

namespace EvmeVan.Tests.FrontendAdmin
{
    /// <summary>
    /// The database archiving dialog, from the main window's menu.
    /// </summary>
    public class DatabaseArchivingTests
    {
        /// <summary>
        /// Archiving is refused while a press control acquires data and with an invalid archive name; then, on a fresh
        /// installation without a dump folder, the productive database is copied into a new archive database on a second
        /// server, with progress, and the dialog reports success. A dump that fails shows its cause.
        /// </summary>
        [Fact]
        public void ArchivingCopiesTheProductiveDatabaseOnceAcquisitionIsStopped()
        {
            // Each name takes the first 8 of the 32 hex digits of a new GUID's "N" form, so each
            // run uses database names that no earlier run created on either server.
            string archive = "archive_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string failing = "archive_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The archive server listens one port above the productive test server. StartCluster
            // returns a handle that only StopCluster in the outer finally uses.
            int remotePort = TestDatabase.Port + 1;
            string cluster = PgTestServer.StartCluster(remotePort);
            try
            {
                AdminUi.Run(ui =>
                {
                    TestDatabase.CreateEmptyProductiveDatabase();
                    string host = TestDatabase.NewHostName();
                    // True marks the press control as acquiring data, which is what makes the
                    // dialog show its acquisition warning and refuse the first archiving.
                    TestDatabase.RegisterPressControl(host, true);
                    // This one system event is the only row in the fresh productive database, so
                    // the final count of 1 on the archive proves the table was copied.
                    TestDatabase.AddSystemEvent(host, "RegisterController", null, DateTime.Now.AddHours(-1));
                    string dumps = ui.GlobalConfigurationService.DatabaseDumpPath;
                    // Removing the dump folder recursively mimics a fresh installation, so the
                    // successful run shows that archiving works without it.
                    Directory.Delete(dumps, true);
                    try
                    {
                        ui.InMenuDialog<DatabaseArchiving>(AdminUi.PropertyText("DatabaseArchiveTitel"), dialog =>
                        {
                            string acquisitionRuns = AdminUi.PropertyText("E_DatabaseArchiveDataAcquistion");
                            // The acquisition warning comes up on its own when the dialog opens,
                            // so the test waits for it instead of reading the message list at
                            // once.
                            ui.WaitUntil(() => ui.Messages.Contains(acquisitionRuns), "the warning that data acquisition runs");
                            Assert.Equal(TestDatabase.Port.ToString(), AdminUi.Field<UltraMaskedEdit>(dialog, "_editServicePort").Text);
                            var archiveButton = AdminUi.Field<UltraButton>(dialog, "_buttonArchiveDatabase");
                            Assert.False(archiveButton.Enabled);
                            var password = AdminUi.Field<UltraTextEditor>(dialog, "_editArchivePassword");
                            var name = AdminUi.Field<UltraTextEditor>(dialog, "_editArchiveDatabaseName");
                            // Host, port and password for the archive server are wrapped in an
                            // action so the failing run can enter the same connection values
                            // again.
                            Action enter = () =>
                            {
                                AdminUi.Field<UltraTextEditor>(dialog, "_editArchiveHost").Text = TestDatabase.Host;
                                AdminUi.Field<UltraMaskedEdit>(dialog, "_editArchivePort").Text = remotePort.ToString();
                                password.Text = TestDatabase.Password;
                            };
                            enter();
                            name.Text = "1-" + archive;

                            // Messages only grows, so its count before a click lets
                            // LastMessageSince pick out what that click added.
                            int messages = ui.Messages.Count;
                            ui.Click(archiveButton);
                            Assert.Equal(acquisitionRuns, ui.LastMessageSince(messages));

                            // With acquisition switched off, the invalid name is the only reason
                            // left for the next refusal.
                            TestDatabase.RegisterPressControl(host, false);
                            messages = ui.Messages.Count;
                            ui.Click(archiveButton);
                            Assert.StartsWith(AdminUi.PropertyText("E_DatabaseArchiveArchiveDatabaseNameInvalid"), ui.LastMessageSince(messages));
                            // The refused name must not have led to a database on the productive
                            // server.
                            Assert.False(TestDatabase.DatabaseExists("1-" + archive));

                            name.Text = archive;
                            messages = ui.Messages.Count;
                            ui.Click(archiveButton);
                            // The first new message, at index messages, is the notice that
                            // archiving starts. The wait below needs a second message and the
                            // dialog enabled again, because the dialog is disabled while archiving
                            // runs.
                            Assert.Equal(AdminUi.PropertyText("M_DatabaseArchiveExecuteArchive"), ui.Messages[messages]);
                            ui.WaitUntil(() => ui.Messages.Count > messages + 1 && dialog.Enabled, "the end of the archiving");
                            Assert.Equal(AdminUi.PropertyText("M_DatabaseArchiveSuccess"), ui.LastMessageSince(messages + 1));
                            // A successful archiving clears the name field.
                            Assert.Equal(string.Empty, name.Text);

                            // pg_dump can't write its file where a folder of that name stands
                            string dumpFile = Path.Combine(dumps, failing + ".dmp");
                            Directory.CreateDirectory(dumpFile);
                            enter();
                            name.Text = failing;
                            messages = ui.Messages.Count;
                            ui.Click(archiveButton);
                            ui.WaitUntil(() => ui.Messages.Count > messages + 1 && dialog.Enabled, "the end of the failing archiving");
                            string failure = ui.LastMessageSince(messages + 1);
                            // The dump error text comes from the data access assembly's resources,
                            // not from the dialog's texts. Formatting it with the failing name and
                            // an empty cause keeps only the fixed prefix for StartsWith, while
                            // Contains checks that the blocked path appears in the cause.
                            string dumpError = new ResourceManager("EvmeVan.Db.DataAccess.Resources", typeof(DatabaseArchive).Assembly).GetString("E_DumpDatabase");
                            Assert.StartsWith(string.Format(dumpError, failing, string.Empty), failure);
                            Assert.Contains(dumpFile, failure);
                            ui.Click(AdminUi.Field<UltraButton>(dialog, "_buttonClose"));
                        });
                        // The archive must exist only on the second server, not on the productive
                        // one. Its copy of system_event is counted there.
                        Assert.False(TestDatabase.DatabaseExists(archive));
                        Assert.Equal(1L, PgTestServer.ScalarOn(PgTestServer.ConnectionString(archive, remotePort), "SELECT COUNT(*) FROM system_event"));
                    }
                    finally
                    {
                        // The failing name is dropped whether or not the failed dump left a
                        // database under it.
                        TestDatabase.DropDatabase(failing);
                    }
                });
            }
            finally
            {
                // The second cluster is stopped even if the UI run or an assertion throws.
                PgTestServer.StopCluster(cluster);
            }
        }
    }
}
