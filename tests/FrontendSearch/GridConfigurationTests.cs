/*
 * Runs a search, then opens the grid configuration dialog twice through the shared configure
 * helper, checking the effects on the result grid and on a saved template. The helper opens the
 * dialog, checks that its column list follows the grid's display order, selects the colAxis row,
 * runs the given script and presses OK. The first script hides colAxis, moves projectName down one
 * place and sorts colTime ascending; the template saved after it is read back as XML. The second
 * script shows colAxis again and ticks toleranceOffset's box. Buttons are focused before each
 * click.
 */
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
        /// The dialog lists the columns in the grid's order, also after Down and OK; hiding a column (chosen by its row
        /// selector) and sorting another ascending in it change the result grid on OK and stay in the saved template;
        /// showing it again, and ticking a hidden column's box, bring them back. Show and Hide follow the active row's box.
        /// The buttons are clicked as the mouse does, taking the focus.
        /// </summary>
        [Fact]
        public void HiddenColumnAndSortApplyToTheGridAndStayInTheTemplate()
        {
            // The template goes to a GUID-named file in the temp folder and is deleted after the
            // run.
            string path = Path.Combine(Path.GetTempPath(), "hcolumns-template-" + Guid.NewGuid().ToString("N") + ".xml");
            SearchUi.Run(ui =>
            {
                Form container = SearchUi.OpenNewSearch(ui);
                GridProcessResult grid = SearchUi.Search(ui, container);
                UltraGridBand band = grid.DisplayLayout.Bands[0];
                var view = (DataGridView)grid;
                // The order lists column names by DisplayIndex, the order on screen, which changes
                // when a column is moved even though the collection's order may not.
                Func<string[]> order = () => view.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).Select(c => c.Name).ToArray();
                string[] before = order();
                // Each dialog row is identified by the Id cell of its UltraDataRow list object,
                // and returned in row order.
                Func<UltraGrid, string[]> listed = columns => columns.Rows.Select(row => (string)((UltraDataRow)row.ListObject).GetCellValue("Id")).ToArray();
                Func<UltraGrid, string, UltraGridRow> row = (columns, id) => columns.Rows.Single(r => (string)((UltraDataRow)r.ListObject).GetCellValue("Id") == id);
                Action<Form, string> press = (dialog, name) =>
                {
                    Button button = AdminUi.Find<Button>(dialog).Single(b => b.Name == name);
                    button.Focus();
                    ui.Click(button);
                };
                Action<Action<GridSortCriteria, UltraGrid>> configure = script => ui.InDialog<GridSortCriteria>(() => ui.Click(SearchUi.Button(container, "_buttonConfigGrid")), dialog =>
                {
                    var columns = AdminUi.Field<UltraGrid>(AdminUi.Field<Control>(dialog, "_columnVisibiltyConfigurationControl"), "_gridColumns");
                    // Where keeps the grid's order but drops columns the dialog doesn't list; with
                    // grid [a, b, c] and dialog [a, c], the expectation is [a, c], and a dialog
                    // showing [c, a] fails.
                    Assert.Equal(order().Where(listed(columns).Contains), listed(columns));
                    // colAxis becomes the active row before every script, so Hide and Show in the
                    // scripts act on it.
                    SearchUi.ClickCell(columns, row(columns, "colAxis"));
                    script(dialog, columns);
                    press(dialog, "_buttonOk");
                });
                // A baseline: colAxis is visible before the first configuration.
                Assert.False(band.Columns["colAxis"].Hidden);

                configure((dialog, columns) =>
                {
                    press(dialog, "_buttonHide");
                    // The Visible cell holds a boxed bool, so it is compared with false as an
                    // object.
                    Assert.Equal(false, row(columns, "colAxis").Cells["Visible"].Value);
                    Assert.True(AdminUi.Find<Button>(dialog).Single(b => b.Name == "_buttonShow").Enabled, "Show is enabled for the hidden column");
                    columns.ActiveRow = row(columns, "projectName");
                    // projectName is made the active row, then moved one place down; the resulting
                    // order is checked after OK.
                    press(dialog, "_buttonDown");

                    var sort = AdminUi.Field<DataGridView>(AdminUi.Field<Control>(dialog, "_sortColumnsControl"), "_gridColumns");
                    // Setting colTime's Sort cell in the sort grid is what the OK applies as the
                    // ascending sort.
                    sort.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Id"].Value == "colTime").Cells["Sort"].Value =
                        Db.QueryTemplateModel.SortOrderType.Ascending;
                });
                Assert.True(band.Columns["colAxis"].Hidden);
                int project = Array.IndexOf(before, "projectName");
                Assert.Equal("colUserName", before[project + 1]);
                // With before = [x, projectName, colUserName, y], project is 1 and the expected
                // order is [x, colUserName, projectName, y]; the previous line makes sure
                // colUserName was the neighbour swapped.
                Assert.Equal(before.Take(project).Concat(new[] { "colUserName", "projectName" }).Concat(before.Skip(project + 2)), order());
                Assert.Equal(SortIndicator.Ascending, band.Columns["colTime"].SortIndicator);
                DateTime[] times = grid.Rows.GetFilteredInNonGroupByRows().Select(r => (DateTime)r.Cells["colTime"].Value).ToArray();
                Assert.Equal(times.OrderBy(time => time), times);
                // Without this check, rows all sharing one time (or a single row) would pass the
                // ascending check without proving a sort.
                Assert.NotEqual(times.OrderByDescending(time => time), times);

                SearchUi.InFileDialog(path, "Save", () => ui.Click(SearchUi.Button(container, "_buttonIconSaveAs")));
                XDocument saved = XDocument.Load(path);
                // The namespace is taken from the root, so the element lookups match whatever
                // namespace the template file uses.
                XNamespace ns = saved.Root.Name.Namespace;
                Assert.Equal("false", (string)saved.Descendants(ns + "GridColumVisible").Single(c => (string)c.Element(ns + "ColumnName") == "colAxis").Element(ns + "Visible"));
                // Single requires exactly one sort entry in the template, the one for colTime.
                XElement sorted = saved.Descendants(ns + "GridColumnSortOrder").Single();
                Assert.Equal("colTime", (string)sorted.Element(ns + "ColumnName"));
                Assert.Equal("Ascending", (string)sorted.Element(ns + "SortOrderType"));

                configure((dialog, columns) =>
                {
                    // colAxis is again the active row from the helper, so Show brings it back.
                    press(dialog, "_buttonShow");
                    // Clicking toleranceOffset's Visible cell ticks a column that was hidden until
                    // now.
                    SearchUi.ClickCell(columns, row(columns, "toleranceOffset"), "Visible");
                    Assert.Equal(true, row(columns, "toleranceOffset").Cells["Visible"].Value);
                    Assert.False(AdminUi.Find<Button>(dialog).Single(b => b.Name == "_buttonShow").Enabled, "Show is disabled for the ticked column");
                });
                Assert.False(band.Columns["colAxis"].Hidden);
                Assert.False(band.Columns["toleranceOffset"].Hidden);
            });
            // The template file is removed once the UI session has ended.
            File.Delete(path);
        }
    }
}
