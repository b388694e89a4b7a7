using System;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;
using EvmeVan.Db.Frontend.UI.Dialog;
using Xunit;

namespace EvmeVan.Tests.FrontendAdmin
{
    /// <summary>
    /// The database archiving dialog, from the main window's menu.
    /// </summary>
    public class DatabaseArchivingTests
    {
        /// <summary>
        /// Archiving is refused while a press control acquires data and with an invalid archive name; then the productive
        /// database is copied into a new archive database, with progress, and the dialog reports success.
        /// </summary>
        [Fact]
        public void ArchivingCopiesTheProductiveDatabaseOnceAcquisitionIsStopped()
        {
            string archive = "archive_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            AdminUi.Run(ui =>
            {
                TestDatabase.CreateEmptyProductiveDatabase();
                string host = TestDatabase.NewHostName();
                TestDatabase.RegisterPressControl(host, true);
                TestDatabase.AddSystemEvent(host, "RegisterController", null, DateTime.Now.AddHours(-1));
                try
                {
                    ui.InMenuDialog<DatabaseArchiving>(AdminUi.PropertyText("DatabaseArchiveTitel"), dialog =>
                    {
                        string acquisitionRuns = AdminUi.PropertyText("E_DatabaseArchiveDataAcquistion");
                        ui.WaitUntil(() => ui.Messages.Contains(acquisitionRuns), "the warning that data acquisition runs");
                        Assert.Equal(TestDatabase.Port.ToString(), AdminUi.Field<UltraMaskedEdit>(dialog, "_editServicePort").Text);
                        var archiveButton = AdminUi.Field<UltraButton>(dialog, "_buttonArchiveDatabase");
                        Assert.False(archiveButton.Enabled);
                        AdminUi.Field<UltraTextEditor>(dialog, "_editArchiveHost").Text = TestDatabase.Host;
                        AdminUi.Field<UltraMaskedEdit>(dialog, "_editArchivePort").Text = TestDatabase.Port.ToString();
                        AdminUi.Field<UltraTextEditor>(dialog, "_editArchivePassword").Text = TestDatabase.Password;
                        var name = AdminUi.Field<UltraTextEditor>(dialog, "_editArchiveDatabaseName");
                        name.Text = "1-" + archive;

                        int messages = ui.Messages.Count;
                        ui.Click(archiveButton);
                        Assert.Equal(acquisitionRuns, ui.LastMessageSince(messages));

                        TestDatabase.RegisterPressControl(host, false);
                        messages = ui.Messages.Count;
                        ui.Click(archiveButton);
                        Assert.StartsWith(AdminUi.PropertyText("E_DatabaseArchiveArchiveDatabaseNameInvalid"), ui.LastMessageSince(messages));
                        Assert.False(TestDatabase.DatabaseExists("1-" + archive));

                        name.Text = archive;
                        messages = ui.Messages.Count;
                        ui.Click(archiveButton);
                        Assert.Equal(AdminUi.PropertyText("M_DatabaseArchiveExecuteArchive"), ui.Messages[messages]);
                        ui.WaitUntil(() => ui.Messages.Count > messages + 1 && dialog.Enabled, "the end of the archiving");
                        Assert.Equal(AdminUi.PropertyText("M_DatabaseArchiveSuccess"), ui.LastMessageSince(messages + 1));
                        Assert.Equal(string.Empty, name.Text);
                        ui.Click(AdminUi.Field<UltraButton>(dialog, "_buttonClose"));
                    });
                    Assert.True(TestDatabase.DatabaseExists(archive));
                    Assert.Equal(1L, TestDatabase.Count(archive, "SELECT COUNT(*) FROM system_event"));
                }
                finally
                {
                    TestDatabase.DropDatabase(archive);
                }
            });
        }
    }
}
