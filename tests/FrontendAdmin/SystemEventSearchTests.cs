/*
 * Fills an empty productive database with three press controls and five system events at chosen
 * times, then runs the system-event search from the main window's task bar. On the criteria tab,
 * every press control except one is ticked. An inverted time range is entered first to raise the
 * warning, then corrected. The controller tree and the event grid of the result are compared with
 * the events expected in the range, and selecting tree nodes checks the grid's filter. Shown reads
 * the controller names of the rows the grid currently lets through.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using EvmeVan.Db.Frontend.UI.Controls;
using EvmeVan.Db.Frontend.UI.Controls.Result;
using EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages;
using Xunit;

namespace EvmeVan.Tests.FrontendAdmin
{
    /// <summary>
    /// The system-event search, from the main window's task bar.
    /// </summary>
    public class SystemEventSearchTests
    {
        /// <summary>
        /// An end of the time range before its start is warned of; the events of the chosen press controls within the time
        /// range are found: the controller tree lists the press controls, the event grid their events, and choosing a press
        /// control in the tree filters the grid.
        /// </summary>
        [Fact]
        public void SystemEventsOfChosenPressControlsAndTimeRange()
        {
            AdminUi.Run(ui =>
            {
                // The database starts empty, so only the events added below can be found.
                TestDatabase.CreateEmptyProductiveDatabase();
                // Fresh host names keep these press controls apart from those of other tests.
                string first = TestDatabase.NewHostName(), second = TestDatabase.NewHostName(), other = TestDatabase.NewHostName();
                foreach (string host in new[] { first, second, other })
                {
                    TestDatabase.RegisterPressControl(host, false);
                }
                DateTime now = DateTime.Now;
                // Of the five events, the one ten days old falls outside the final range of one
                // day ago to one hour ahead, and the one of other is excluded by its cleared tick.
                // That leaves three: two of first and one of second.
                TestDatabase.AddSystemEvent(first, "DataAcquisition", "Started", now.AddHours(-3));
                TestDatabase.AddSystemEvent(first, "Connection", "Open", now.AddHours(-2));
                TestDatabase.AddSystemEvent(second, "RegisterController", null, now.AddHours(-1));
                TestDatabase.AddSystemEvent(first, "Connection", "Closed", now.AddDays(-10));
                TestDatabase.AddSystemEvent(other, "RegisterController", null, now.AddHours(-1));

                ui.ClickTaskBarItem(AdminUi.Text("TaskBarGroupSystemEvent"), AdminUi.Text("StrNewSearch"));
                // The search form opened by the task bar item is taken as the newest MDI child.
                Form container = ui.MainWindow.MdiChildren.Last();
                TabPageSystemQuery criteria = AdminUi.Find<TabPageSystemQuery>(container).Single();

                AdminUi.Field<UltraOptionSet>(criteria, "_radioControllerChoice").CheckedIndex = 0;
                UltraGrid controllers = AdminUi.Field<UltraGrid>(criteria, "_gridController");
                foreach (UltraGridRow row in controllers.Rows)
                {
                    // Every row is ticked except the one whose itemName is the host other.
                    row.Cells["colCheckbox"].Value = !other.Equals(row.Cells["itemName"].Value);
                }

                AdminUi.Field<UltraOptionSet>(criteria, "_radioTimeRange").CheckedIndex = 0;
                TimeRangeControl timeRange = AdminUi.Field<TimeRangeControl>(criteria, "_timeRangeControl");
                var from = AdminUi.Field<UltraDateTimeEditor>(timeRange, "_dateTimeEditorDateFrom");
                var to = AdminUi.Field<UltraDateTimeEditor>(timeRange, "_dateTimeEditorDateTo");
                // The end is set a day before the start, and focus moves between the editors after
                // each value.
                from.Value = now.AddDays(-1);
                to.Focus();
                to.Value = now.AddDays(-2);
                from.Focus();
                // WaitUntil polls for the warning, so it may appear some time after the focus
                // change.
                ui.WaitUntil(() => ui.Messages.Contains(AdminUi.Text("M_TimeRangeControl_EndDateBeforeStartDate")), "the warning that the end lies before the start");
                // The end becomes one hour ahead, which makes the range valid again.
                to.Value = now.AddHours(1);

                ui.Click(AdminUi.Find<Button>(container).Single(button => button.Name == "_buttonSearch"));
                GridSystemResult events = AdminUi.Find<GridSystemResult>(container).Single();
                // The search result is awaited until the grid has rows, rather than checked at
                // once.
                ui.WaitUntil(() => events.Rows.Count > 0, "the search result");

                TreeControllerSystemResult tree = AdminUi.Find<TreeControllerSystemResult>(container).Single();
                UltraTreeNode root = tree.Nodes[0];
                // Both sides are sorted because the tree's node order is not under test.
                Assert.Equal(new[] { first, second }.OrderBy(host => host), root.Nodes.Cast<UltraTreeNode>().Select(node => node.Text).OrderBy(host => host));
                Assert.Equal(new[] { first, first, second }.OrderBy(host => host), Shown(events).OrderBy(host => host));

                root.Nodes.Cast<UltraTreeNode>().Single(node => node.Text == second).Selected = true;
                // DoEvents lets the selection's handlers filter the grid before Shown reads it.
                Application.DoEvents();
                Assert.Equal(new[] { second }, Shown(events));
                root.Selected = true;
                Application.DoEvents();
                // Selecting the root lifts the filter, so all three events show again.
                Assert.Equal(3, Shown(events).Length);
            });
        }

        /// <summary>
        /// GetFilteredInNonGroupByRows skips filtered-out rows and group-by rows, so the array
        /// holds only the visible event rows.
        /// </summary>
        private static string[] Shown(UltraGrid grid)
        {
            return grid.Rows.GetFilteredInNonGroupByRows().Select(row => (string)row.Cells["colController"].Value).ToArray();
        }
    }
}
