using System;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages;
using EvmeVan.Tests.FrontendAdmin;
using Xunit;

namespace EvmeVan.Tests.FrontendSearch
{
    /// <summary>
    /// Search templates: save as, save on closing a changed search, open from the task bar.
    /// </summary>
    public class TemplateTests
    {
        /// <summary>
        /// A search saved as a template keeps its criteria; closing it after a change asks to save and saves into the same
        /// file; "Open search template" opens a search with the criteria of the file.
        /// </summary>
        [Fact]
        public void SavedTemplateKeepsTheCriteriaAndOpensFromTheTaskBar()
        {
            string path = Path.Combine(Path.GetTempPath(), "hsearch-template-" + Guid.NewGuid().ToString("N") + ".xml");
            SearchUi.Run(ui =>
            {
                Form container = SearchUi.OpenNewSearch(ui);
                var notOk = AdminUi.Field<UltraCheckEditor>(SearchUi.Find<TabPageSearchCriteriaControllerTimeQuality>(container), "_checkEditorQualityNotOk");
                notOk.Checked = false;
                SearchUi.InFileDialog(path, "Save", () => ui.Click(SearchUi.Button(container, "_buttonIconSaveAs")));
                Assert.True(File.Exists(path), "the template is saved; messages: " + string.Join(" | ", ui.Messages));
                Assert.Contains(Path.GetFileName(path), container.Text);
                string saved = File.ReadAllText(path);

                notOk.Checked = true;
                int messages = ui.Messages.Count;
                ui.Answer("Yes");
                container.Close();
                Application.DoEvents();
                Assert.Contains(Path.GetFileName(path), ui.LastMessageSince(messages));
                Assert.NotEqual(saved, File.ReadAllText(path));
                File.WriteAllText(path, saved);

                ui.ChooseFile(path);
                ui.ClickTaskBarItem(AdminUi.Text("TaskBarGroupProcessResult"), AdminUi.Text("StrOpenSearchTemplate"));
                ui.WaitUntil(() => ui.MainWindow.ActiveMdiChild != null && ui.MainWindow.ActiveMdiChild.Text.Contains(Path.GetFileName(path)), "the opened template");
                Form opened = ui.MainWindow.ActiveMdiChild;
                Assert.False(AdminUi.Field<UltraCheckEditor>(SearchUi.Find<TabPageSearchCriteriaControllerTimeQuality>(opened), "_checkEditorQualityNotOk").Checked);
                Assert.True(AdminUi.Field<UltraCheckEditor>(SearchUi.Find<TabPageSearchCriteriaControllerTimeQuality>(opened), "_checkEditorQualityOk").Checked);
            });
            File.Delete(path);
        }
    }
}
