/*
 * Tests the export settings dialog with one save-and-reload round. The settings file is deleted
 * first, so the dialog opens with defaults: format 0 and the CSV panel. The test switches to
 * format 1, which shows the QDAS panel, and sets path, subdirectory, increment, count, point and
 * tolerance and curve export options. It cancels the save question once, then saves. It checks the
 * values in the XML written, then opens the dialog again to check they are shown. Note that option
 * indexes are stored as other numbers, so UI and file values differ.
 */
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using EvmeVan.Db.Frontend.UI.Dialog;
using EvmeVan.Db.QueryTemplateModel;
using EvmeVan.Utilities;
using Xunit;

namespace EvmeVan.Tests.FrontendAdmin
{
    /// <summary>
    /// The export settings dialog, from the main window's menu.
    /// </summary>
    public class ExportSettingsTests
    {
        /// <summary>
        /// Without a settings file the defaults are shown; the settings edited are saved to the export settings file
        /// (a cancelled save question leaves the dialog open) and shown again when the dialog is opened next.
        /// </summary>
        [Fact]
        public void ExportSettingsAreSavedAndShownAgain()
        {
            AdminUi.Run(ui =>
            {
                string file = Path.Combine(ui.GlobalConfigurationService.SettingsFolderPath1, ui.GlobalConfigurationService.GetExportConfigFileName);
                // The missing file is what makes the dialog fall back to defaults and report the
                // file name when it opens.
                File.Delete(file);
                string resultFolder = Path.Combine(Path.GetTempPath(), "evmevan-export-results");
                string title = AdminUi.Text("StrTabTitleExportProperties");

                ui.InMenuDialog<ExportSettings>(title, dialog =>
                {
                    // Opening without a settings file leaves a message naming Exportsettings.xml
                    // as the newest entry.
                    Assert.Contains("Exportsettings.xml", ui.Messages[ui.Messages.Count - 1]);
                    var format = AdminUi.Field<UltraComboEditor>(dialog, "_comboExportFormat");
                    Assert.Equal(0, format.Value);
                    Assert.True(AdminUi.Field<UltraPanel>(dialog, "_panelCSVProperties").Visible);

                    // Format 1 swaps the visible panels: QDAS properties shown, CSV properties
                    // hidden.
                    format.Value = 1;
                    Assert.True(AdminUi.Field<UltraPanel>(dialog, "_panelQDASProperties").Visible);
                    Assert.False(AdminUi.Field<UltraPanel>(dialog, "_panelCSVProperties").Visible);
                    AdminUi.Field<UltraTextEditor>(dialog, "_textEditorExportPath").Text = resultFolder;
                    AdminUi.Field<UltraOptionSet>(dialog, "_radioSubdirectoryMode1").CheckedIndex = 0;
                    AdminUi.Field<UltraCheckEditor>(dialog, "_checkExportIncMode").Checked = true;
                    AdminUi.Field<UltraNumericEditor>(dialog, "_numEdExportNrMeasurementsDFX").Value = 25;
                    AdminUi.Field<UltraOptionSet>(dialog, "_ultraOptPoint").CheckedIndex = 0;
                    AdminUi.Field<UltraCheckEditor>(dialog, "_chk_Export_Tolerances").Checked = true;
                    AdminUi.Field<UltraCheckEditor>(dialog, "_chk_Export_CurveFile").Checked = true;

                    // The prepared "Cancel" answers the save question of the next click only, so
                    // the file is not written and the dialog stays open.
                    ui.Answer("Cancel");
                    ui.Click(AdminUi.Field<UltraButton>(dialog, "_buttonOK"));
                    Assert.True(dialog.Visible, "cancelling the save question keeps the dialog open");
                    Assert.False(File.Exists(file));
                    // The second OK has no prepared answer. It saves, and it ends with the save
                    // message as the newest entry.
                    ui.Click(AdminUi.Field<UltraButton>(dialog, "_buttonOK"));
                    Assert.Equal(AdminUi.Text("M_SaveExportSettings"), ui.Messages[ui.Messages.Count - 1]);
                });

                ExportConfiguration saved = XmlToolkit.DeserializeObjectFromFile<ExportConfiguration>(file);
                Assert.Equal(1, saved.ExportFormat);
                Assert.Equal(resultFolder, saved.ResultPath);
                // Index 0 of _radioSubdirectoryMode1 is stored as ModeSubdirectory 1, and index 0
                // of _ultraOptPoint as DecSeparator 1; ticked boxes are stored as 1.
                Assert.Equal(1, saved.ModeSubdirectory);
                Assert.Equal(1, saved.ModeIncrement);
                Assert.Equal(25, saved.NumberMeasurementsDfx);
                Assert.Equal(1, saved.DecSeparator);
                Assert.Equal(1, saved.CSVExp_Tolerances);
                Assert.Equal(1, saved.CSVExp_CurveFile);

                ui.InMenuDialog<ExportSettings>(title, dialog =>
                {
                    Assert.Equal(1, AdminUi.Field<UltraComboEditor>(dialog, "_comboExportFormat").Value);
                    Assert.Equal(resultFolder, AdminUi.Field<UltraTextEditor>(dialog, "_textEditorExportPath").Text);
                    Assert.Equal(0, AdminUi.Field<UltraOptionSet>(dialog, "_radioSubdirectoryMode1").CheckedIndex);
                    // The other subdirectory option set has no choice made (-1) once mode 1 is
                    // loaded.
                    Assert.Equal(-1, AdminUi.Field<UltraOptionSet>(dialog, "_radioSubdirectoryMode0").CheckedIndex);
                    Assert.True(AdminUi.Field<UltraCheckEditor>(dialog, "_checkExportIncMode").Checked);
                    // The numeric editor's boxed value is converted because it need not be an int.
                    Assert.Equal(25, System.Convert.ToInt32(AdminUi.Field<UltraNumericEditor>(dialog, "_numEdExportNrMeasurementsDFX").Value));
                    Assert.Equal(0, AdminUi.Field<UltraOptionSet>(dialog, "_ultraOptPoint").CheckedIndex);
                    Assert.True(AdminUi.Field<UltraCheckEditor>(dialog, "_chk_Export_Tolerances").Checked);
                    Assert.True(AdminUi.Field<UltraCheckEditor>(dialog, "_chk_Export_CurveFile").Checked);
                    // The parameter export box was never ticked, so it comes back unchecked.
                    Assert.False(AdminUi.Field<UltraCheckEditor>(dialog, "_chk_Export_Parameters").Checked);
                    ui.Click(AdminUi.Field<UltraButton>(dialog, "_buttonCancel"));
                });
            });
        }
    }
}
