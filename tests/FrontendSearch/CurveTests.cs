using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using EvmeVan.Db.Frontend.UI.Controls.Result;
using EvmeVan.Db.Services.Configuration;
using Xunit;

namespace EvmeVan.Tests.FrontendSearch
{
    /// <summary>
    /// "Show curve" from the result grid's context menu.
    /// </summary>
    public class CurveTests
    {
        /// <summary>
        /// The curve and tolerance files of the selected result are read from the database and written to the template
        /// folder for the press control's curve viewer; that native viewer isn't here, and showing fails without harm.
        /// </summary>
        [Fact]
        public void ShowCurveWritesTheCurveAndToleranceFilesOfTheSelectedResult()
        {
            string folder = new GlobalConfigurationService().DefaultQueryTemplateFolderPath;
            SearchUi.Run(ui =>
            {
                Form container = SearchUi.OpenNewSearch(ui);
                SearchUi.SetTimeRange(container, DateTime.Now.AddDays(-1), DateTime.Now.AddHours(1));
                GridProcessResult grid = SearchUi.Search(ui, container);
                UltraGridRow row = grid.Rows.GetFilteredInNonGroupByRows().Single(r => "PART-3".Equals(r.Cells["colIdent1"].Value));
                foreach (UltraGridRow selected in grid.Selected.Rows.Cast<UltraGridRow>().ToList())
                {
                    selected.Selected = false;
                }
                row.Selected = true;
                Application.DoEvents();

                var rightClick = new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0);
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { rightClick });
                Assert.NotNull(grid.ContextMenu);
                // The first click fails to load the viewer; the next ones write the files before the viewer is called.
                grid.ContextMenu.MenuItems[0].PerformClick();
                grid.ContextMenu.MenuItems[0].PerformClick();
                Assert.Equal("curve of result 3", File.ReadAllText(Path.Combine(folder, "0001_Curve3.crv")));
                Assert.Equal("tolerance of result 3", File.ReadAllText(Path.Combine(folder, "0001_Tolerance3.tol")));
            });
        }
    }
}
