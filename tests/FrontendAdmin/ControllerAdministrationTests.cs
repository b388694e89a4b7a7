using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using EvmeVan.Db.Frontend.UI.Dialog;
using EvmeVan.Db.Services;
using EvmeVan.Db.Services.Configuration;
using Xunit;

namespace EvmeVan.Tests.FrontendAdmin
{
    /// <summary>
    /// The controller administration, from the main window's menu, and its read-only variant.
    /// </summary>
    public class ControllerAdministrationTests
    {
        private const string Loopback = "127.0.0.1";

        /// <summary>
        /// The registered press controls are listed with their connection status; a press control that doesn't answer
        /// can't be added, one that does is added with data acquisition and auto import enabled, another is removed; OK
        /// saves it. The read-only variant shows the list without the add and remove controls.
        /// </summary>
        [Fact]
        public void PressControlsAreAddedEnabledAndRemoved()
        {
            AdminUi.Run(ui =>
            {
                TestDatabase.CreateEmptyProductiveDatabase();
                string connected = TestDatabase.NewHostName(), removed = TestDatabase.NewHostName();
                TestDatabase.RegisterPressControl(connected, false);
                TestDatabase.RegisterPressControl(removed, false);
                TestDatabase.StoreConnectionState(connected, true);
                string title = AdminUi.Text("ControllerAdminTitle");

                ui.InMenuDialog<ControllerAdministration>(title, dialog =>
                {
                    UltraGrid grid = AdminUi.Field<UltraGrid>(dialog, "_gridController");
                    Assert.True((bool)Row(grid, connected).Cells["Flag"].Value);
                    Assert.False((bool)Row(grid, removed).Cells["Flag"].Value);

                    var name = AdminUi.Field<UltraTextEditor>(dialog, "_editControllerName");
                    var add = AdminUi.Field<UltraButton>(dialog, "_buttonAddController");
                    name.Text = "no-such-press.invalid";
                    int messages = ui.Messages.Count;
                    ui.Click(AdminUi.Field<UltraButton>(dialog, "_buttonCheckConnection"));
                    Assert.Contains("no-such-press.invalid", ui.LastMessageSince(messages));
                    Assert.False(add.Enabled);

                    name.Text = Loopback;
                    ui.Click(AdminUi.Field<UltraButton>(dialog, "_buttonCheckConnection"));
                    ui.Click(add);
                    UltraGridRow added = Row(grid, Loopback);
                    added.Cells["AquisitionStatus"].Value = true;
                    added.Cells["ConnectFlags"].Value = true;

                    name.Text = removed;
                    ui.Click(AdminUi.Field<UltraButton>(dialog, "_buttonRemoveController"));
                    ui.Click(AdminUi.Field<UltraButton>(dialog, "_buttonOK"));
                });

                PressControlConfiguration saved = TestDatabase.LoadPressControlConfiguration();
                PressControlConfigurationEntry entry = saved.GetEntry(Loopback);
                Assert.True(entry.IsRegistered && entry.IsDataAcquisitionEnabled && entry.IsPressCycleStartEnabled);
                Assert.False(saved.EntryExists(removed));
                Assert.True(saved.GetEntry(connected).IsRegistered);

                ui.InDialog<ControllerAdministration>(() => ui.OpenClientDialog(() => new ControllerAdministration(ui.GlobalConfigurationService,
                    new DatabaseConfigurationService(), new PressControlConfigurationService(), true)), dialog =>
                {
                    Assert.Equal(AdminUi.Text("ControllerAdminTitleClient"), dialog.Text);
                    Assert.False(AdminUi.Field<UltraGroupBox>(dialog, "_groupAddRemoveController").Visible);
                    UltraGrid grid = AdminUi.Field<UltraGrid>(dialog, "_gridController");
                    Assert.True((bool)Row(grid, connected).Cells["Flag"].Value);
                    Assert.True((bool)Row(grid, Loopback).Cells["AquisitionStatus"].Value);
                    ui.Click(AdminUi.Field<UltraButton>(dialog, "_buttonCancelClose"));
                });
            });
        }

        private static UltraGridRow Row(UltraGrid grid, string controller)
        {
            return grid.Rows.Cast<UltraGridRow>().Single(row => controller.Equals(row.Cells["ControllerName"].Value));
        }
    }
}
