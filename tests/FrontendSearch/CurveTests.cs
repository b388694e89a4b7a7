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
        /// The selected result comes with its curve from the database, so no "no curve" message is shown; the press
        /// control's native curve viewer isn't here, so every click tries to load it again, fails without harm and
        /// writes no curve or tolerance files to the template folder.
        /// </summary>
        [Fact]
        public void ShowCurveLoadsTheViewerOnEveryClickAndWritesNothingWithoutIt()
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
                File.Delete(Path.Combine(folder, "0001_Curve3.crv"));
                int messages = ui.Messages.Count;
                grid.ContextMenu.MenuItems[0].PerformClick();
                grid.ContextMenu.MenuItems[0].PerformClick();
                Assert.Equal(messages, ui.Messages.Count);
                Assert.False(File.Exists(Path.Combine(folder, "0001_Curve3.crv")));
            });
        }
    }
}
