using System;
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
                SearchUi.SetTimeRange(container, DateTime.Now, DateTime.Now.AddDays(-1));
                Assert.Equal(AdminUi.Text("M_TimeRangeControl_EndDateBeforeStartDate"), ui.LastMessageSince(messages));
                SearchUi.SetTimeRange(container, DateTime.Now.AddDays(-1), DateTime.Now.AddHours(1));
                var criteria = SearchUi.Find<TabPageSearchCriteriaControllerTimeQuality>(container);
                AdminUi.Field<UltraOptionSet>(criteria, "_radioControllerChoice").CheckedIndex = 0;
                foreach (UltraGridRow row in AdminUi.Field<UltraGrid>(criteria, "_gridController").Rows)
                {
                    row.Cells["colCheckbox"].Value = "PRESS01".Equals(row.Cells["itemName"].Value);
                }
                AdminUi.Field<UltraCheckEditor>(criteria, "_checkEditorQualityNotOk").Checked = false;
                SearchUi.ShowCriteriaTab(container, 1);

                Assert.Equal(new[] { "Alpha" }, SearchUi.Column(SearchUi.Grid(container, "ProjectGrid"), "itemName"));
                Assert.Equal(new[] { "DataSetA" }, SearchUi.Column(SearchUi.Grid(container, "DatasetGrid"), "itemName"));
                Assert.Equal(new[] { "Depth", "Speed" }, SearchUi.Column(SearchUi.Grid(container, "ParameterFromToGrid"), "itemName").OrderBy(x => x));
                Assert.Equal(new[] { "Mode" }, SearchUi.Column(SearchUi.Grid(container, "ParameterChoiceGrid"), "itemName"));
                Assert.Equal(new[] { "Temperature" }, SearchUi.Column(SearchUi.Grid(container, "ObserverGrid"), "itemName"));

                GridProcessResult grid = SearchUi.Search(ui, container);
                Assert.Equal(new[] { "PART-1", "PART-2", "PART-3" }, SearchUi.Column(grid, "colIdent1").OrderBy(x => x));
                Assert.Equal(new[] { "PRESS01" }, SearchUi.Column(grid, "colController").Distinct());
            });
        }

        /// <summary>
        /// The result page: the maximum rows cut the list and say so; the press control / axis tree groups the results and
        /// choosing a press control in it filters the grid; the detail tabs follow the selected row.
        /// </summary>
        [Fact]
        public void ResultPageGroupsResultsAndShowsTheDetailsOfTheSelectedRow()
        {
            SearchUi.Run(ui =>
            {
                Form container = SearchUi.OpenNewSearch(ui);
                SearchUi.SetTimeRange(container, DateTime.Now.AddDays(-1), DateTime.Now.AddHours(1));
                var criteria = SearchUi.Find<TabPageSearchCriteriaControllerTimeQuality>(container);
                AdminUi.Field<UltraNumericEditor>(criteria, "_numericEditorResultAmount").Value = 2;

                GridProcessResult grid = SearchUi.Search(ui, container);
                Assert.Equal(new[] { "PRESS01", "PRESS01", "PRESS02" }, SearchUi.Column(grid, "colController").OrderBy(x => x));
                Control resultPage = AdminUi.Find<Control>(container).First(control => control.GetType().Name == "ProcessResultQueryResultPage");
                var reduced = AdminUi.Field<Infragistics.Win.Misc.UltraLabel>(resultPage, "_labelSizeBeforeDecrease");
                Assert.True(reduced.Visible, "the reduced-result text is shown");
                Assert.Equal(string.Format(SearchUi.PagesText("StrProcessResultListReducedTotal"), 5, 3), reduced.Text);

                var tree = SearchUi.Find<TreeControllerAxisProcessResult>(container);
                UltraTreeNode press02 = SearchUi.Nodes(tree.Nodes).Single(node => node.Text.StartsWith("PRESS02"));
                press02.Selected = true;
                Application.DoEvents();
                Assert.Equal(new[] { "PRESS02" }, SearchUi.Column(grid, "colController"));

                grid.Rows.GetFilteredInNonGroupByRows().First().Selected = true;
                Application.DoEvents();
                Assert.Equal(new[] { "Pressure" }, SearchUi.Column(SearchUi.Grid(container, "GridObserverResult"), "name"));
                Assert.NotEmpty(SearchUi.Grid(container, "GridToleranceResult").Rows.GetFilteredInNonGroupByRows());
            });
        }
    }
}
