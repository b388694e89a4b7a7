using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using EvmeVan.Db.Frontend.UI.Controls.Result;
using EvmeVan.Db.Frontend.UI.Dialog;
using EvmeVan.Tests.FrontendAdmin;
using Xunit;

namespace EvmeVan.Tests.FrontendSearch
{
    /// <summary>
    /// The result grid's column and sort configuration ("Configure list").
    /// </summary>
    public class GridConfigurationTests
    {
        /// <summary>
        /// The dialog lists the columns in their position order; hiding a column and sorting another ascending in it change
        /// the result grid on OK and keep its column order, and the saved template keeps both.
        /// </summary>
        [Fact]
        public void HiddenColumnAndSortApplyToTheGridAndStayInTheTemplate()
        {
            string path = Path.Combine(Path.GetTempPath(), "hcolumns-template-" + Guid.NewGuid().ToString("N") + ".xml");
            SearchUi.Run(ui =>
            {
                Form container = SearchUi.OpenNewSearch(ui);
                GridProcessResult grid = SearchUi.Search(ui, container);
                UltraGridBand band = grid.DisplayLayout.Bands[0];
                Func<string[]> order = () => band.Columns.Cast<UltraGridColumn>().Where(c => !c.Hidden && c.Key != "colAxis")
                                                 .OrderBy(c => c.Header.VisiblePosition).Select(c => c.Key).ToArray();
                string[] before = order();
                Assert.False(band.Columns["colAxis"].Hidden);
                ui.InDialog<GridSortCriteria>(() => ui.Click(SearchUi.Button(container, "_buttonConfigGrid")), dialog =>
                {
                    var columns = AdminUi.Field<UltraGrid>(AdminUi.Field<Control>(dialog, "_columnVisibiltyConfigurationControl"), "_gridColumns");
                    string[] listed = columns.Rows.Select(row => (string)((UltraDataRow)row.ListObject).GetCellValue("Id")).ToArray();
                    Assert.Equal(band.Columns.Cast<UltraGridColumn>().OrderBy(c => c.Header.VisiblePosition).Select(c => c.Key).Where(listed.Contains), listed);
                    UltraGridRow axis = columns.Rows.Single(row => (string)((UltraDataRow)row.ListObject).GetCellValue("Id") == "colAxis");
                    columns.Selected.Rows.Clear();
                    columns.Selected.Rows.Add(axis);
                    columns.ActiveRow = axis;
                    ui.Click(AdminUi.Find<Button>(dialog).Single(button => button.Name == "_buttonHide"));

                    var sort = AdminUi.Field<DataGridView>(AdminUi.Field<Control>(dialog, "_sortColumnsControl"), "_gridColumns");
                    sort.Rows.Cast<DataGridViewRow>().Single(row => (string)row.Cells["Id"].Value == "colTime").Cells["Sort"].Value =
                        Db.QueryTemplateModel.SortOrderType.Ascending;
                    ui.Click(AdminUi.Find<Button>(dialog).Single(button => button.Name == "_buttonOk"));
                });
                Assert.True(band.Columns["colAxis"].Hidden);
                Assert.Equal(before, order());
                Assert.Equal(SortIndicator.Ascending, band.Columns["colTime"].SortIndicator);
                DateTime[] times = grid.Rows.GetFilteredInNonGroupByRows().Select(row => (DateTime)row.Cells["colTime"].Value).ToArray();
                Assert.Equal(times.OrderBy(time => time), times);
                Assert.NotEqual(times.OrderByDescending(time => time), times);

                SearchUi.InFileDialog(path, "Save", () => ui.Click(SearchUi.Button(container, "_buttonIconSaveAs")));
                XDocument saved = XDocument.Load(path);
                XNamespace ns = saved.Root.Name.Namespace;
                Assert.Equal("false", (string)saved.Descendants(ns + "GridColumVisible").Single(c => (string)c.Element(ns + "ColumnName") == "colAxis").Element(ns + "Visible"));
                XElement sorted = saved.Descendants(ns + "GridColumnSortOrder").Single();
                Assert.Equal("colTime", (string)sorted.Element(ns + "ColumnName"));
                Assert.Equal("Ascending", (string)sorted.Element(ns + "SortOrderType"));
            });
            File.Delete(path);
        }
    }
}
