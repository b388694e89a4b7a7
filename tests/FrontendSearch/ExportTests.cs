/*
 * Two tests run a process-result search over the last day and export it through the wizard's
 * export definition page. The first test checks that an empty file name is refused, exports into a
 * temporary folder, then goes back to the result page to confirm that the report still counts
 * every result's parameters. The second test reaches the export through the task bar's choice
 * dialog. It points the settings' export folder at a temporary folder and picks the file in the
 * file dialog. Each test makes its own GUID-named folder and deletes it after SearchUi.Run
 * returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using EvmeVan.Tests.FrontendAdmin;
using Xunit;

namespace EvmeVan.Tests.FrontendSearch
{
    /// <summary>
    /// The export of a search result, from the result page.
    /// </summary>
    public class ExportTests
    {
        /// <summary>
        /// The export writes the found results into the chosen file; an export without a file name is refused with a
        /// message. A report made on the result page after the export still lists every result's parameters.
        /// </summary>
        [Fact]
        public void ExportWritesTheResultsAndKeepsTheirParameters()
        {
            // A GUID in the folder name keeps runs from sharing files.
            string folder = Path.Combine(Path.GetTempPath(), "hsearch-export-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            SearchUi.Run(ui =>
            {
                Form container = SearchUi.OpenNewSearch(ui);
                SearchUi.SetTimeRange(container, DateTime.Now.AddDays(-1), DateTime.Now.AddHours(1));
                SearchUi.Search(ui, container);
                // This first press leads from the result page to the export definition page, found
                // next; later presses of the same button run the export.
                ui.Click(SearchUi.Button(container, "_buttonExport"));

                Control definition = AdminUi.Find<Control>(container).First(control => control.GetType().Name == "TabPageProcessExportDefinition");
                // The first entry of the format combo is chosen.
                AdminUi.Field<UltraComboEditor>(definition, "_comboExportFormat").Value = 0;
                var target = AdminUi.Field<UltraTextEditor>(definition, "_textEditorExportFile");
                target.Value = string.Empty;
                // The message count taken here makes LastMessageSince compare only the refusal
                // raised by the next click.
                int messages = ui.Messages.Count;
                ui.Click(SearchUi.Button(container, "_buttonExport"));
                Assert.Equal(SearchUi.PagesText("E_NoExportFileNameGiven"), ui.LastMessageSince(messages));
                string path = Path.Combine(folder, "results.txt");
                target.Value = path;
                ui.Click(SearchUi.Button(container, "_buttonExport"));
                Control done = AdminUi.Find<Control>(container).First(control => control.GetType().Name == "ProcessResultExportResultPage");
                // The end of the export is recognised by its result page becoming visible, polled
                // with WaitUntil.
                ui.WaitUntil(() => done.Visible, "the end of the export");
                // PART-1 is one of the searched results, so its identifier must appear in the
                // written file.
                Assert.Contains("PART-1", File.ReadAllText(path));

                // Two Back steps lead from the export's end page back to the result page, where
                // the report is made.
                ui.Click(SearchUi.Button(container, "_buttonBack"));
                ui.Click(SearchUi.Button(container, "_buttonBack"));
                // Results 1, 2 and 3 of the day have parameter sets.
                Assert.Equal(3, Regex.Matches(SearchUi.Report(ui, container, true), "Speed").Count);
            });
            // The folder is deleted recursively, together with the exported file.
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The task bar's "Export" choice opens a new search; its export's file dialog starts in the export folder of the
        /// settings, where the export is written.
        /// </summary>
        [Fact]
        public void ExportFromTheTaskBarWritesIntoTheExportFolderOfTheSettings()
        {
            string folder = Path.Combine(Path.GetTempPath(), "hsearch-taskbar-export-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            SearchUi.Run(ui =>
            {
                ui.ClickTaskBarItem(AdminUi.Text("TaskBarGroupProcessResult"), AdminUi.Text("StrExporting"));
                Application.DoEvents();
                // The choice dialog is a separate open form rather than an MDI child, so it is
                // looked up by its type name.
                Form choice = Application.OpenForms.Cast<Form>().Single(form => form.GetType().Name == "ExportProcessResultChoice");
                ui.Click(AdminUi.Find<Button>(choice).Single(button => button.Name == "_buttonNewSearch"));
                // After New search, the search form is taken as the main window's active MDI
                // child.
                Form container = ui.MainWindow.ActiveMdiChild;
                SearchUi.SetTimeRange(container, DateTime.Now.AddDays(-1), DateTime.Now.AddHours(1));
                SearchUi.Search(ui, container);
                ui.Click(SearchUi.Button(container, "_buttonExport"));

                Control definition = AdminUi.Find<Control>(container).First(control => control.GetType().Name == "TabPageProcessExportDefinition");
                AdminUi.Field<UltraComboEditor>(definition, "_comboExportFormat").Value = 0;
                // The export path is changed on the configuration in memory before the folder
                // button opens the dialog, which the test expects to start there.
                ui.GlobalConfigurationService.GlobalConfiguration.ExportResultPath = folder;
                // The dialog is answered with a bare file name, so the file lands in the folder
                // the dialog started in; the check below reads it from the configured folder.
                SearchUi.InFileDialog("results.txt", "Save", () => ui.Click(AdminUi.Field<Button>(definition, "_buttonOpenFolder")));
                ui.Click(SearchUi.Button(container, "_buttonExport"));
                Control done = AdminUi.Find<Control>(container).First(control => control.GetType().Name == "ProcessResultExportResultPage");
                ui.WaitUntil(() => done.Visible, "the end of the export");
                Assert.Contains("PART-1", File.ReadAllText(Path.Combine(folder, "results.txt")));
            });
            Directory.Delete(folder, true);
        }
    }
}
