/*
 * Four tests of the process-result search. Each opens a new search through SearchUi inside its own
 * SearchUi.Run session, over data that holds PART-1 to PART-3 on PRESS01 and further results on
 * PRESS02. The first test checks the criteria pages' warning, pick lists and filtered search. The
 * second limits the result count and checks the reduced-result text, the layout of the result
 * page, tree filtering, detail grids and scrolling. The third switches the grouping combo between
 * product-information and press-control orders. The fourth drives the tree's context menu by
 * raising its popup through reflection. Many steps set a selection and call Application.DoEvents
 * so the handlers have run before a grid is read.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using EvmeVan.Db.Frontend.UI.Controls;
using EvmeVan.Db.Frontend.UI.Controls.Dialog;
using EvmeVan.Db.Frontend.UI.Controls.Result;
using EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages;
using EvmeVan.Tests.FrontendAdmin;
using Xunit;

namespace EvmeVan.Tests.FrontendSearch
{
    /// <summary>
    /// The process-result search from the main window's task bar: criteria, search, result page.
    /// </summary>
    public class ProcessResultSearchTests
    {
        /// <summary>
        /// The criteria pages fill their pick lists from the database for the chosen press control and period; the search
        /// finds the results of that press control in the period with the chosen quality, one grid row each. An end date
        /// before the start date is warned about.
        /// </summary>
        [Fact]
        public void SearchFindsTheResultsOfTheCriteria()
        {
            SearchUi.Run(ui =>
            {
                Form container = SearchUi.OpenNewSearch(ui);

                int messages = ui.Messages.Count;
                // The start is now and the end a day earlier, so the warning must be the last
                // message raised since the count.
                SearchUi.SetTimeRange(container, DateTime.Now, DateTime.Now.AddDays(-1));
                Assert.Equal(AdminUi.Text("M_TimeRangeControl_EndDateBeforeStartDate"), ui.LastMessageSince(messages));
                // A valid range from one day ago to one hour ahead replaces it before the real
                // criteria are set.
                SearchUi.SetTimeRange(container, DateTime.Now.AddDays(-1), DateTime.Now.AddHours(1));
                var criteria = SearchUi.Find<TabPageSearchCriteriaControllerTimeQuality>(container);
                AdminUi.Field<UltraOptionSet>(criteria, "_radioControllerChoice").CheckedIndex = 0;
                var controllers = AdminUi.Field<UltraGrid>(criteria, "_gridController");
                foreach (UltraGridRow row in controllers.Rows)
                {
                    // Only the PRESS01 row is ticked, so every later pick list and result belongs
                    // to that press control.
                    row.Cells["colCheckbox"].Value = "PRESS01".Equals(row.Cells["itemName"].Value);
                }
                // Image cells without an image of their own show the column's image.
                foreach (DataGridViewImageColumn column in ((DataGridView)controllers).Columns.OfType<DataGridViewImageColumn>())
                {
                    // Assert.All runs over every row of each image column, so a single cell
                    // without an image fails the test.
                    Assert.All(((DataGridView)controllers).Rows.Cast<DataGridViewRow>(), row => Assert.IsAssignableFrom<Image>(row.Cells[column.Index].FormattedValue));
                }
                // The not-OK quality box is cleared before the search.
                AdminUi.Field<UltraCheckEditor>(criteria, "_checkEditorQualityNotOk").Checked = false;
                // The second criteria tab (index 1) holds the pick lists checked below, filled for
                // the chosen press control and period.
                SearchUi.ShowCriteriaTab(container, 1);

                Assert.Equal(new[] { "Alpha" }, SearchUi.Column(SearchUi.Grid(container, "ProjectGrid"), "itemName"));
                Assert.Equal(new[] { "DataSetA" }, SearchUi.Column(SearchUi.Grid(container, "DatasetGrid"), "itemName"));
                // The from/to parameter list's order is not asserted, hence the sort.
                Assert.Equal(new[] { "Depth", "Speed" }, SearchUi.Column(SearchUi.Grid(container, "ParameterFromToGrid"), "itemName").OrderBy(x => x));
                Assert.Equal(new[] { "Mode" }, SearchUi.Column(SearchUi.Grid(container, "ParameterChoiceGrid"), "itemName"));
                Assert.Equal(new[] { "Temperature" }, SearchUi.Column(SearchUi.Grid(container, "ObserverGrid"), "itemName"));

                GridProcessResult grid = SearchUi.Search(ui, container);
                // Sorting the identifiers keeps the grid's row order out of the check.
                Assert.Equal(new[] { "PART-1", "PART-2", "PART-3" }, SearchUi.Column(grid, "colIdent1").OrderBy(x => x));
                // Distinct collapses the column to one name, proving every row comes from PRESS01.
                Assert.Equal(new[] { "PRESS01" }, SearchUi.Column(grid, "colController").Distinct());
            });
        }

        /// <summary>
        /// The result page: its report button, grid and tree lie within the window; the maximum rows cut the list and say so; the press control / axis tree groups the results and
        /// choosing a press control in it filters the grid; the detail tabs follow the selected row; every column can be scrolled into view.
        /// </summary>
        [Fact]
        public void ResultPageGroupsResultsAndShowsTheDetailsOfTheSelectedRow()
        {
            SearchUi.Run(ui =>
            {
                Form container = SearchUi.OpenNewSearch(ui);
                SearchUi.SetTimeRange(container, DateTime.Now.AddDays(-1), DateTime.Now.AddHours(1));
                var criteria = SearchUi.Find<TabPageSearchCriteriaControllerTimeQuality>(container);
                // With the maximum at 2, the grid below holds two PRESS01 rows and one PRESS02
                // row.
                AdminUi.Field<UltraNumericEditor>(criteria, "_numericEditorResultAmount").Value = 2;

                GridProcessResult grid = SearchUi.Search(ui, container);
                Assert.Equal(new[] { "PRESS01", "PRESS01", "PRESS02" }, SearchUi.Column(grid, "colController").OrderBy(x => x));
                Control resultPage = AdminUi.Find<Control>(container).First(control => control.GetType().Name == "ProcessResultQueryResultPage");
                var reduced = AdminUi.Field<Infragistics.Win.Misc.UltraLabel>(resultPage, "_labelSizeBeforeDecrease");
                Assert.True(reduced.Visible, "the reduced-result text is shown");
                // The label's format receives 5 and 3: five results found, three shown.
                Assert.Equal(string.Format(SearchUi.PagesText("StrProcessResultListReducedTotal"), 5, 3), reduced.Text);

                var tree = SearchUi.Find<TreeControllerAxisProcessResult>(container);
                // The report button, the grid and the tree are each checked against all of their
                // ancestors.
                foreach (Control control in new Control[] { AdminUi.Field<Control>(resultPage, "_buttonReport"), grid, tree })
                {
                    // The control's bounds are in its parent's coordinates, so they are converted
                    // to screen coordinates for comparison with each ancestor.
                    Rectangle bounds = control.Parent.RectangleToScreen(control.Bounds);
                    // The walk stops at the first Form, so the form's own client area is not part
                    // of the check.
                    for (Control parent = control.Parent; !(parent is Form); parent = parent.Parent)
                    {
                        // A control clipped by any smaller container fails, and the message names
                        // both together with the bounds.
                        Assert.True(parent.RectangleToScreen(parent.ClientRectangle).Contains(bounds), control.Name + " " + bounds + " lies outside " + parent.Name);
                    }
                }
                // The press control node is matched by the prefix of its text.
                UltraTreeNode press02 = SearchUi.Nodes(tree.Nodes).Single(node => node.Text.StartsWith("PRESS02"));
                press02.Selected = true;
                Application.DoEvents();
                // Selecting the PRESS02 node leaves only its row in the grid.
                Assert.Equal(new[] { "PRESS02" }, SearchUi.Column(grid, "colController"));

                // With the PRESS02 filter still on, the first visible row is the PRESS02 result,
                // whose details fill the tabs.
                grid.Rows.GetFilteredInNonGroupByRows().First().Selected = true;
                Application.DoEvents();
                Assert.Equal(new[] { "Pressure" }, SearchUi.Column(SearchUi.Grid(container, "GridObserverResult"), "name"));
                UltraGrid tolerances = SearchUi.Grid(container, "GridToleranceResult");
                Assert.NotEmpty(tolerances.Rows.GetFilteredInNonGroupByRows());
                // Every visible tolerance column must be at least 40 pixels wide; the message
                // gives the header and the actual width.
                Assert.All(((DataGridView)tolerances).Columns.Cast<DataGridViewColumn>().Where(column => column.Visible),
                           column => Assert.True(column.Width >= 40, column.HeaderText + " is " + column.Width + " px wide"));

                // The scroll bars reach the last result column and the last tolerance columns ("Right [mm]", "Relevance").
                Func<UltraGrid, int, string[]> last = (view, count) => ((DataGridView)view).Columns.Cast<DataGridViewColumn>().Where(column => column.Visible)
                                                                                   .OrderByDescending(column => column.DisplayIndex).Take(count).Select(column => column.HeaderText).ToArray();
                // last takes the header texts of the visible columns with the highest
                // DisplayIndex; Except leaves those that ScrollToEnd did not reach, so an empty
                // result means all of them came into view.
                Assert.Empty(last(grid, 1).Except(SearchUi.ScrollToEnd(grid)));
                // The tolerance grid needs its last two columns reached, not just one.
                Assert.Empty(last(tolerances, 2).Except(SearchUi.ScrollToEnd(tolerances)));
            });
        }

        /// <summary>
        /// The product-information grouping, alone and in both orders with the press control / axis grouping: choosing a
        /// node of the first tree refills the second tree, and each chosen node filters the grid.
        /// </summary>
        [Fact]
        public void GroupingTreesFilterTheGridInEachOrder()
        {
            SearchUi.Run(ui =>
            {
                Form container = SearchUi.OpenNewSearch(ui);
                SearchUi.SetTimeRange(container, DateTime.Now.AddDays(-1), DateTime.Now.AddHours(1));
                GridProcessResult grid = SearchUi.Search(ui, container);
                Control resultPage = AdminUi.Find<Control>(container).First(control => control.GetType().Name == "ProcessResultQueryResultPage");
                var grouping = AdminUi.Field<UltraComboEditor>(resultPage, "_comboGroupingType");
                var pressTree = SearchUi.Find<TreeControllerAxisProcessResult>(container);
                var productTree = AdminUi.Field<UltraTree>(resultPage, "_treeProductInformation");
                // choose selects the first node, at any level SearchUi.Nodes returns, whose text
                // starts with the prefix, then lets the selection's handlers run.
                Action<UltraTree, string> choose = (tree, text) =>
                {
                    SearchUi.Nodes(tree.Nodes).First(node => node.Text.StartsWith(text)).Selected = true;
                    Application.DoEvents();
                };

                // Grouping index 2 is used for the product tree alone; choosing PART-1 leaves its
                // two rows.
                grouping.SelectedIndex = 2;
                choose(productTree, "PART-1");
                Assert.Equal(new[] { "PART-1", "PART-1" }, SearchUi.Column(grid, "colIdent1"));

                // Index 3 is used for product first, then press control: PART-1, then PRESS02,
                // leaves the one PART-1 row of PRESS02.
                grouping.SelectedIndex = 3;
                choose(productTree, "PART-1");
                choose(pressTree, "PRESS02");
                Assert.Equal(new[] { "PRESS02" }, SearchUi.Column(grid, "colController"));
                Assert.Equal(new[] { "PART-1" }, SearchUi.Column(grid, "colIdent1"));

                // Index 1 is used for press control first: choosing PRESS01 refills the product
                // tree with that press control's parts.
                grouping.SelectedIndex = 1;
                choose(pressTree, "PRESS01");
                // The prefix filter drops product-tree nodes that are not part identifiers.
                Assert.Equal(new[] { "PART-1", "PART-2", "PART-3" }, SearchUi.Nodes(productTree.Nodes).Select(node => node.Text).Where(text => text.StartsWith("PART")).OrderBy(x => x));
                choose(productTree, "PART-2");
                // PART-2 within PRESS01 leaves two rows, both of PRESS01 and both PART-2.
                Assert.Equal(new[] { "PRESS01", "PRESS01" }, SearchUi.Column(grid, "colController"));
                Assert.Equal(new[] { "PART-2" }, SearchUi.Column(grid, "colIdent1").Distinct());
            });
        }

        /// <summary>
        /// The tree's context menu on a press-control node offers to expand and collapse it and to show the (hidden)
        /// quality column; showing it makes the menu offer to hide it again, collapsing folds the node.
        /// </summary>
        [Fact]
        public void TreeContextMenuCollapsesNodesAndTogglesTheQualityColumn()
        {
            SearchUi.Run(ui =>
            {
                Form container = SearchUi.OpenNewSearch(ui);
                SearchUi.SetTimeRange(container, DateTime.Now.AddDays(-1), DateTime.Now.AddHours(1));
                SearchUi.Search(ui, container);
                var tree = SearchUi.Find<TreeControllerAxisProcessResult>(container);
                UltraTreeNode press01 = SearchUi.Nodes(tree.Nodes).Single(node => node.Text.StartsWith("PRESS01"));
                // The node is expanded first, so the collapse below has a visible effect to check.
                press01.ExpandAll();
                Application.DoEvents();
                // The cursor is placed inside PRESS01's bounds, two pixels from its left edge and
                // at half its height, and the popup is expected to act on the node there, as the
                // selection assert shows.
                Cursor.Position = tree.PointToScreen(new System.Drawing.Point(press01.Bounds.Left + 2, press01.Bounds.Top + press01.Bounds.Height / 2));
                ContextMenu menu = tree.ContextMenu;
                Func<string, MenuItem> item = name => AdminUi.Field<MenuItem>(menu, name);
                Func<string[]> popup = () =>
                {
                    // OnPopup is protected, so it is found by reflection with its EventArgs
                    // overload and invoked to raise the popup handling without showing the menu.
                    typeof(ContextMenu).GetMethod("OnPopup", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new[] { typeof(EventArgs) }, null)
                                       .Invoke(menu, new object[] { EventArgs.Empty });
                    // Only these four items are read, and only their visible ones are returned, in
                    // this fixed order.
                    return new[] { "_menuItemExpandNodeRecursive", "_menuItemCollapseNodeRecursive", "_menuItemShowQuality", "_menuItemHideQuality" }
                        .Where(name => item(name).Visible).ToArray();
                };

                // Before any change the quality column is hidden, so Show is offered and Hide is
                // not.
                Assert.Equal(new[] { "_menuItemExpandNodeRecursive", "_menuItemCollapseNodeRecursive", "_menuItemShowQuality" }, popup());
                Assert.True(press01.Selected, "the clicked node is selected");
                item("_menuItemCollapseNodeRecursive").PerformClick();
                // The recursive collapse folds the node it was opened on.
                Assert.False(press01.Expanded);
                item("_menuItemShowQuality").PerformClick();
                // After showing the column, the next popup offers Hide in place of Show.
                Assert.Equal(new[] { "_menuItemExpandNodeRecursive", "_menuItemCollapseNodeRecursive", "_menuItemHideQuality" }, popup());
            });
        }
    }
}
