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
        /// Hiding a column and sorting another in the dialog changes the result grid on OK, and the saved template keeps both.
        /// </summary>
        [Fact]
        public void HiddenColumnAndSortApplyToTheGridAndStayInTheTemplate()
        {
            string path = Path.Combine(Path.GetTempPath(), "hcolumns-template-" + Guid.NewGuid().ToString("N") + ".xml");
            SearchUi.Run(ui =>
            {
                Form container = SearchUi.OpenNewSearch(ui);
                GridProcessResult grid = SearchUi.Search(ui, container);
                Assert.False(grid.DisplayLayout.Bands[0].Columns["colAxis"].Hidden);
                ui.InDialog<GridSortCriteria>(() => ui.Click(SearchUi.Button(container, "_buttonConfigGrid")), dialog =>
                {
                    var columns = AdminUi.Field<UltraGrid>(AdminUi.Field<Control>(dialog, "_columnVisibiltyConfigurationControl"), "_gridColumns");
                    UltraGridRow axis = columns.Rows.Single(row => (string)((UltraDataRow)row.ListObject).GetCellValue("Id") == "colAxis");
                    columns.Selected.Rows.Clear();
                    columns.Selected.Rows.Add(axis);
                    columns.ActiveRow = axis;
                    ui.Click(AdminUi.Find<Button>(dialog).Single(button => button.Name == "_buttonHide"));

                    var sort = AdminUi.Field<DataGridView>(AdminUi.Field<Control>(dialog, "_sortColumnsControl"), "_gridColumns");
                    sort.Rows.Cast<DataGridViewRow>().Single(row => (string)row.Cells["Id"].Value == "colIdent1").Cells["Sort"].Value =
                        Db.QueryTemplateModel.SortOrderType.Descending;
                    ui.Click(AdminUi.Find<Button>(dialog).Single(button => button.Name == "_buttonOk"));
                });
                Assert.True(grid.DisplayLayout.Bands[0].Columns["colAxis"].Hidden);
                Assert.Equal(SortIndicator.Descending, grid.DisplayLayout.Bands[0].Columns["colIdent1"].SortIndicator);
                Assert.Equal(new[] { "PART-3", "PART-2", "PART-1" }, SearchUi.Column(grid, "colIdent1").Distinct());

                SearchUi.InFileDialog(path, "Save", () => ui.Click(SearchUi.Button(container, "_buttonIconSaveAs")));
                XDocument saved = XDocument.Load(path);
                XNamespace ns = saved.Root.Name.Namespace;
                Assert.Equal("false", (string)saved.Descendants(ns + "GridColumVisible").Single(c => (string)c.Element(ns + "ColumnName") == "colAxis").Element(ns + "Visible"));
                XElement sorted = saved.Descendants(ns + "GridColumnSortOrder").Single();
                Assert.Equal("colIdent1", (string)sorted.Element(ns + "ColumnName"));
                Assert.Equal("Descending", (string)sorted.Element(ns + "SortOrderType"));
            });
            File.Delete(path);
        }
    }
}
