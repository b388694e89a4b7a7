/*
 * Tests the database settings dialogs for the server PC and for a client PC through the admin UI
 * harness. Both tests afterwards read the configuration through a new GlobalConfigurationService,
 * so the asserts see what OK wrote and not the object the dialog edited. The server test first
 * drops the productive database and saves an unreachable productive server. It then checks the
 * connection with an empty host, with a wrong password and with working values, sets service
 * thresholds and archive use, and expects OK to create the database again. The client test runs in
 * client mode and picks archives only. Each test makes one archive database and drops it in
 * finally.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinMaskedEdit;
using EvmeVan.Db.Frontend.UI.Dialog;
using EvmeVan.Db.Services;
using EvmeVan.Db.Services.Configuration;
using Xunit;

namespace EvmeVan.Tests.FrontendAdmin
{
    /// <summary>
    /// The database settings of the server PC and of a client PC, from the main window's menu.
    /// </summary>
    public class DatabaseSettingsTests
    {
        /// <summary>
        /// The productive server is checked (an empty host and a wrong password are refused), the frontend is set to use
        /// the productive database and an archive of the archive list, the service thresholds are set; OK saves it all to the
        /// global configuration and creates the missing productive database.
        /// </summary>
        [Fact]
        public void ServerSettingsAreCheckedSavedAndCreateTheProductiveDatabase()
        {
            AdminUi.Run(ui =>
            {
                TestDatabase.CreateEmptyProductiveDatabase();
                // The archive is made while the productive database still exists. It has to exist
                // so the dialog's archive grid can list it later.
                string archive = TestDatabase.CreateArchive();
                try
                {
                    TestDatabase.DropProductiveDatabase();
                    GlobalConfiguration configuration = ui.GlobalConfigurationService.GlobalConfiguration;
                    configuration.ChangeDatabaseInfoForProductiveDatabase(new ProductiveDatabaseInfo(new DatabaseServerInfo("127.0.0.1", 1, "none")));
                    ui.GlobalConfigurationService.GlobalConfigurationSave();

                    ui.InMenuDialog<DatabaseSettings>(AdminUi.Text("DatabaseSettingTitle"), dialog =>
                    {
                        var host = AdminUi.Field<UltraTextEditor>(dialog, "_editProductiveHost");
                        var password = AdminUi.Field<UltraTextEditor>(dialog, "_editProductivePassword");
                        var check = AdminUi.Field<UltraButton>(dialog, "_buttonServiceTest");
                        Assert.Equal("1", AdminUi.Field<UltraMaskedEdit>(dialog, "_editProductivePort").Text);

                        // An empty host must be refused before any connection is tried.
                        host.Text = string.Empty;
                        int messages = ui.Messages.Count;
                        ui.Click(check);
                        Assert.StartsWith(AdminUi.Text("E_DatabaseSettingNoHost"), ui.LastMessageSince(messages));
                        host.Text = TestDatabase.Host;
                        AdminUi.Field<UltraMaskedEdit>(dialog, "_editProductivePort").Text = TestDatabase.Port.ToString();
                        // Prefixing the real password makes it wrong while host and port are
                        // right, so only the login can fail.
                        password.Text = "wrong" + TestDatabase.Password;
                        messages = ui.Messages.Count;
                        ui.Click(check);
                        // Split('{')[0] keeps the text before the first format placeholder, since
                        // the rest holds the server's own error; e.g. "Server {0} not valid"
                        // becomes "Server ".
                        Assert.StartsWith(AdminUi.Text("E_DatabaseSettingNoValidDatabaseServer").Split('{')[0], ui.LastMessageSince(messages));

                        messages = ui.Messages.Count;
                        // OK after a failed check does not close the dialog. It only gives the
                        // not-tested notice, so the same dialog goes on being used.
                        ui.Click(AdminUi.Field<UltraButton>(dialog, "_buttonOK"));
                        Assert.Equal(AdminUi.Text("M_DatabaseSettingChangesNotTestedService"), ui.LastMessageSince(messages));

                        password.Text = TestDatabase.Password;
                        messages = ui.Messages.Count;
                        ui.Click(check);
                        Assert.Equal(AdminUi.Text("DatabaseSettingConnectionCheckOK"), ui.LastMessageSince(messages));

                        // These three settings are saved as ServiceStopKey 0, ArchivingSizeKey 1
                        // (the combo's index) and ArchivingTimespanKey -1, the last because the
                        // timespan option is left unchecked.
                        AdminUi.Field<UltraCheckEditor>(dialog, "_checkServiceStop").Checked = true;
                        AdminUi.Field<UltraCheckEditor>(dialog, "_checkArchiveSize").Checked = true;
                        AdminUi.Field<UltraComboEditor>(dialog, "_comboSize").SelectedIndex = 1;

                        AdminUi.Field<CheckBox>(dialog, "_checkBoxUseArchives").Checked = true;
                        AdminUi.Field<UltraTextEditor>(dialog, "_editArchiveHost").Text = TestDatabase.Host;
                        AdminUi.Field<UltraMaskedEdit>(dialog, "_editArchivePort").Text = TestDatabase.Port.ToString();
                        messages = ui.Messages.Count;
                        ui.Click(AdminUi.Field<UltraButton>(dialog, "_buttonFrontendTest"));
                        // The frontend check's message is read but not asserted; the click is what
                        // fills _gridArchives from the archive server.
                        ui.LastMessageSince(messages);
                        UltraGrid archives = AdminUi.Field<UltraGrid>(dialog, "_gridArchives");
                        // Single throws if the test archive is missing from the grid or listed
                        // twice.
                        UltraGridRow row = archives.Rows.Cast<UltraGridRow>().Single(r => archive.Equals(r.Cells["colArchiveName"].Value));
                        row.Cells["colCheckbox"].Value = true;

                        // This OK follows a passed check and closes the dialog, saving all
                        // settings and creating the productive database.
                        ui.Click(AdminUi.Field<UltraButton>(dialog, "_buttonOK"));
                    });

                    GlobalConfiguration saved = new GlobalConfigurationService().GlobalConfiguration;
                    Assert.Equal(TestDatabase.ServerInfo, saved.ProductiveDatabaseInfo.ServerInfo);
                    Assert.Equal(FrontendDatabaseMode.FrontEndUsesProductiveDatabaseAndArchives, saved.FrontendDatabaseMode);
                    // Only archives marked InUse are compared, and the only one must be the one
                    // ticked in the grid.
                    Assert.Equal(new[] { archive }, saved.ArchiveDatabaseInfo.Archives.Where(a => a.InUse).Select(a => a.DatabaseName).ToArray());
                    Assert.Equal(0, saved.ServiceStopKey);
                    Assert.Equal(1, saved.ArchivingSizeKey);
                    Assert.Equal(-1, saved.ArchivingTimespanKey);
                    // The productive database was dropped at the start, so its existence now comes
                    // from OK.
                    Assert.True(TestDatabase.ProductiveDatabaseExists(), "OK creates the missing productive database");
                }
                finally
                {
                    TestDatabase.DropDatabase(archive);
                }
            });
        }

        /// <summary>
        /// On a client PC (application mode Client) the main window's menu opens the client's settings: the archive server is
        /// checked (an empty port is refused), its archive list read, and the frontend switched to the chosen archive only; OK
        /// saves the choice to the global configuration.
        /// </summary>
        [Fact]
        public void ClientSettingsChooseTheArchivesTheFrontendUses()
        {
            // The mode passed last to Run makes the menu open DatabaseSettingsClient instead of
            // the server dialog.
            AdminUi.Run(ui =>
            {
                TestDatabase.CreateEmptyProductiveDatabase();
                string archive = TestDatabase.CreateArchive();
                try
                {
                    ui.InMenuDialog<DatabaseSettingsClient>(AdminUi.Text("DatabaseSettingTitle"), dialog =>
                    {
                        var port = AdminUi.Field<UltraMaskedEdit>(dialog, "_editArchivePort");
                        AdminUi.Field<CheckBox>(dialog, "_checkBoxUseArchives").Checked = true;
                        // Unticking the productive database disables its host field, and it leaves
                        // the archives as the frontend's only source.
                        AdminUi.Field<CheckBox>(dialog, "_checkBoxUseProductiveDatabase").Checked = false;
                        Assert.False(AdminUi.Field<UltraTextEditor>(dialog, "_editProductiveHost").Enabled);
                        AdminUi.Field<UltraTextEditor>(dialog, "_editArchiveHost").Text = TestDatabase.Host;
                        // An empty port must be refused by the archive check, even with a valid
                        // host.
                        port.Text = string.Empty;
                        int messages = ui.Messages.Count;
                        ui.Click(AdminUi.Field<UltraButton>(dialog, "_buttonArchiveCheckDatabase"));
                        Assert.StartsWith(AdminUi.Text("E_DatabaseSettingNoPort"), ui.LastMessageSince(messages));
                        port.Text = TestDatabase.Port.ToString();
                        messages = ui.Messages.Count;
                        ui.Click(AdminUi.Field<UltraButton>(dialog, "_buttonArchiveCheckDatabase"));
                        // A passed archive check names the archive server's host, and it fills the
                        // archive grid used next.
                        Assert.Contains(TestDatabase.Host, ui.LastMessageSince(messages));
                        UltraGrid archives = AdminUi.Field<UltraGrid>(dialog, "_gridArchives");
                        archives.Rows.Cast<UltraGridRow>().Single(r => archive.Equals(r.Cells["colArchiveName"].Value)).Cells["colCheckbox"].Value = true;
                        ui.Click(AdminUi.Field<UltraButton>(dialog, "_buttonOK"));
                    });

                    GlobalConfiguration saved = new GlobalConfigurationService().GlobalConfiguration;
                    // Only archives were ticked, so the mode saved is FrontEndUsesArchives.
                    Assert.Equal(FrontendDatabaseMode.FrontEndUsesArchives, saved.FrontendDatabaseMode);
                    Assert.Equal(TestDatabase.Port, saved.ArchiveDatabaseInfo.ServerInfo.Port);
                    Assert.Equal(new[] { archive }, saved.ArchiveDatabaseInfo.Archives.Where(a => a.InUse).Select(a => a.DatabaseName).ToArray());
                }
                finally
                {
                    // The archive is dropped even when the dialog or an assertion fails.
                    TestDatabase.DropDatabase(archive);
                }
            }, ApplicationMode.Client);
        }
    }
}
