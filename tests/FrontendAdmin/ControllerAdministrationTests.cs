using System.Linq;
using System.Reflection;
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
        /// can't be added, one that does is added with data acquisition and auto import enabled, another is removed, the
        /// acquisition of two registered ones is switched on by its check box and by a click on its row; OK saves it. In the
        /// application mode Client the menu opens the read-only variant, the list without the add and remove controls.
        /// </summary>
        [Fact]
        public void PressControlsAreAddedEnabledAndRemoved()
        {
            string connected = TestDatabase.NewHostName(), removed = TestDatabase.NewHostName(), clicked = TestDatabase.NewHostName();
            AdminUi.Run(ui =>
            {
                TestDatabase.CreateEmptyProductiveDatabase();
                TestDatabase.RegisterPressControl(connected, false);
                TestDatabase.RegisterPressControl(removed, false);
                TestDatabase.RegisterPressControl(clicked, false);
                TestDatabase.StoreConnectionState(connected, true);

                ui.InMenuDialog<ControllerAdministration>(AdminUi.Text("ControllerAdminTitle"), dialog =>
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
                    added.Cells["AcquisitionStatus"].Value = true;
                    added.Cells["ConnectFlags"].Value = true;

                    name.Text = removed;
                    ui.Click(AdminUi.Field<UltraButton>(dialog, "_buttonRemoveController"));

                    ClickCell(grid, clicked, "ControllerName");
                    Assert.True((bool)Row(grid, clicked).Cells["AcquisitionStatus"].Value);
                    ClickCell(grid, connected, "AcquisitionStatus");
                    // a click on OK takes the focus from the grid, which commits the check box's edit
                    var ok = AdminUi.Field<UltraButton>(dialog, "_buttonOK");
                    ok.Focus();
                    ui.Click(ok);
                });

                PressControlConfiguration saved = TestDatabase.LoadPressControlConfiguration();
                PressControlConfigurationEntry entry = saved.GetEntry(Loopback);
                Assert.True(entry.IsRegistered && entry.IsDataAcquisitionEnabled && entry.IsPressCycleStartEnabled);
                Assert.False(saved.EntryExists(removed));
                Assert.True(saved.GetEntry(connected).IsRegistered);
                Assert.True(saved.GetEntry(connected).IsDataAcquisitionEnabled, "the check box switched acquisition on");
                Assert.True(saved.GetEntry(clicked).IsDataAcquisitionEnabled, "the row click switched acquisition on");
            });

            // the press controls are kept in the settings folder, which each run puts back as it was
            AdminUi.Run(ui =>
            {
                TestDatabase.RegisterPressControl(connected, true);
                TestDatabase.StoreConnectionState(connected, true);
                ui.InMenuDialog<ControllerAdministration>(AdminUi.Text("ControllerAdminTitleClient"), dialog =>
                {
                    Assert.Equal(AdminUi.Text("ControllerAdminTitleClient"), dialog.Text);
                    Assert.False(AdminUi.Field<UltraGroupBox>(dialog, "_groupAddRemoveController").Visible);
                    UltraGrid grid = AdminUi.Field<UltraGrid>(dialog, "_gridController");
                    Assert.True((bool)Row(grid, connected).Cells["Flag"].Value);
                    Assert.True((bool)Row(grid, connected).Cells["AcquisitionStatus"].Value);
                    ui.Click(AdminUi.Field<UltraButton>(dialog, "_buttonCancelClose"));
                });
            }, ApplicationMode.Client);
        }

        /// <summary>Clicks the cell of the controller's row in the given column with the mouse.</summary>
        private static void ClickCell(UltraGrid grid, string controller, string columnKey)
        {
            DataGridView view = grid;
            int column = view.Columns.Cast<DataGridViewColumn>().Single(c => (c.Tag as UltraGridColumn)?.Key == columnKey).Index;
            int nameColumn = view.Columns.Cast<DataGridViewColumn>().Single(c => (c.Tag as UltraGridColumn)?.Key == "ControllerName").Index;
            int row = Enumerable.Range(0, view.RowCount).Single(r => controller.Equals(view[nameColumn, r].Value));
            System.Drawing.Rectangle bounds = view.GetCellDisplayRectangle(column, row, false);
            var click = new MouseEventArgs(MouseButtons.Left, 1, bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2, 0);
            foreach (string handler in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
            {
                typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { click });
                Application.DoEvents();
            }
        }

        private static UltraGridRow Row(UltraGrid grid, string controller)
        {
            return grid.Rows.Cast<UltraGridRow>().Single(row => controller.Equals(row.Cells["ControllerName"].Value));
        }
    }
}
