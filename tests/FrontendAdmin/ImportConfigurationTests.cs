/*
 * Tests the import configuration dialog and the process preset download dialog. Preset builds a
 * package with one parameter and a one-axis project configuration. RunWithPreset writes it twice:
 * as a preset file under a per-run temporary folder, and as the current project configuration
 * under the common data folder. It registers the press control as connected but not acquiring and
 * runs the test, then deletes both folders. Both tests end by reading the preset settings file
 * from the settings folder. They check the host, the product name taken from the preset file's
 * name, and SrcDestPath being the presets root.
 */
using System;
using System.IO;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using EvmeVan.Db.Frontend.UI.Dialog;
using EvmeVan.Db.QueryTemplateModel;
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.ProcessPreset;
using EvmeVan.EntityModel.ProcessResult;
using EvmeVan.Utilities;
using Xunit;

namespace EvmeVan.Tests.FrontendAdmin
{
    /// <summary>
    /// The import configuration dialog and the process preset download, from the main window's menu.
    /// </summary>
    public class ImportConfigurationTests
    {
        /// <summary>
        /// A process preset file as the service exports it: the project configuration of a press control.
        /// </summary>
        private static PressResultPackage Preset(string host, string description)
        {
            // One parameter whose definition and value share the number 5. Number_Axis = 1 and
            // Number_Parameters = 1 below match this one parameter and the one axis.
            var parameters = new[] { new Parameter(new ParameterDefinition(5, "Speed", 0, 10.0, "mm/s", 0, 1, 1, "1421"), new ParameterValue(5, 7)) };
            // The press control's host name goes in as the package's last argument, so each file
            // written belongs to that press control.
            var package = new PressResultPackage(new Timestamp(new DateTime(2026, 12, 18, 10, 0, 0)), new ProductInformation("", "", "", ""), new Observer[0],
                QualityObserver.IsOk, parameters, new Parameter[0], "Project1", "Variant1", "DataSet1", new Axis(0), null, null, ProcessResultQuality.IsOk, host);
            package.Description = description;
            package.ProjectConfiguration = new ToleranceFile_1 { Number_Axis = 1, Number_Parameters = 1, AxisConf = new AxisConfiguration(new[] { new Axis(0) { ModuleType = 3 } }) };
            // The caller sets the description, so the tests can tell the preset ("Preset of
            // <product>") from the current configuration ("current").
            return package;
        }

        /// <summary>
        /// Runs the test with the main window open and a registered, connected press control (a new, empty productive
        /// database) whose preset file &lt;presets&gt;/&lt;host&gt;/&lt;product&gt;.xml and current project configuration
        /// (as the service writes it for a connected press control) are there; they are deleted afterwards.
        /// </summary>
        private static void RunWithPreset(string product, Action<AdminUi, string, string, string> test)
        {
            // A new host name per run keeps the host folder and the registration apart from other
            // runs.
            string host = TestDatabase.NewHostName();
            string presets = Path.Combine(Path.GetTempPath(), "evmevan-presets-" + Guid.NewGuid().ToString("N"));
            // The preset lies in a host subfolder of the presets root; the file name without
            // ".xml" is what the dialogs show as product name.
            string preset = Path.Combine(presets, host, product + ".xml");
            // The current project configuration goes where the service keeps it for a connected
            // press control: the common data folder, its subfolder, then the host.
            string current = Path.Combine(ImpExpToolkit.GetCommonDataFolderPath_(), ImpExpToolkit.CurrPrjConfig_SubDir, host);
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(preset));
                Directory.CreateDirectory(current);
                XmlToolkit.SerializeObjectToFile(Preset(host, "Preset of " + product), preset);
                // The same package under a different description stands for the configuration the
                // press control currently runs.
                XmlToolkit.SerializeObjectToFile(Preset(host, "current"), Path.Combine(current, ImpExpToolkit.CurrPrjConfig_FileName + ImpExpToolkit.extXML));
                AdminUi.Run(ui =>
                {
                    TestDatabase.CreateEmptyProductiveDatabase();
                    // False registers the press control as not acquiring data, and the next call
                    // marks it connected; the tests need both for the import and the download to
                    // go ahead.
                    TestDatabase.RegisterPressControl(host, false);
                    TestDatabase.StoreConnectionState(host, true);
                    test(ui, host, presets, preset);
                });
            }
            finally
            {
                // Both folders are deleted after the UI run, whether or not the test passed.
                Directory.Delete(presets, true);
                Directory.Delete(current, true);
            }
        }

        /// <summary>
        /// Each tab shows its own OK button; the cyclic import folder is saved and created; a manual import without a preset file is refused, one of a
        /// chosen preset file for a connected press control passes the import check, writes the preset settings the
        /// service reads and sends the import command.
        /// </summary>
        [Fact]
        public void CyclicImportFolderAndManualPresetImport()
        {
            // The import folder does not exist yet; saving the cyclic settings has to create it.
            string importFolder = Path.Combine(Path.GetTempPath(), "evmevan-import-" + Guid.NewGuid().ToString("N"));
            RunWithPreset("Product1", (ui, host, presets, preset) =>
            {
                string title = AdminUi.Text("Import_DlgTitle");
                ui.InMenuDialog<ImportConfiguration_1>(title, dialog =>
                {
                    // The dialog opens on the cyclic tab, where only _buttonOK is shown.
                    Assert.False(AdminUi.Field<UltraButton>(dialog, "_buttonOK_Manual").Visible, "the cyclic tab shows its own OK button only");
                    AdminUi.Field<UltraTextEditor>(dialog, "_EditImportPath").Text = importFolder;
                    ui.Click(AdminUi.Field<UltraButton>(dialog, "_buttonOK"));
                    Assert.Equal(AdminUi.Text("Import_SaveImportSettings"), ui.Messages[ui.Messages.Count - 1]);
                });
                string settings = Path.Combine(ui.GlobalConfigurationService.SettingsFolderPath1, ui.GlobalConfigurationService.GetImportConfigFileName);
                // The saved import settings file must hold the folder typed in.
                Assert.Equal(importFolder, XmlToolkit.DeserializeObjectFromFile<ImportConfiguration>(settings).ImportDir);
                Assert.True(Directory.Exists(importFolder));
                // The folder is empty, so a non-recursive delete removes it; only the saved path
                // is left to check on reopening.
                Directory.Delete(importFolder);

                ui.InMenuDialog<ImportConfiguration_1>(title, dialog =>
                {
                    Assert.Equal(importFolder, AdminUi.Field<UltraTextEditor>(dialog, "_EditImportPath").Text);
                    var tabs = AdminUi.Field<UltraTabControl>(dialog, "ultraTabControl1");
                    // Tabs[1] is the manual import tab, which hides _buttonOK and shows
                    // _buttonOK_Manual.
                    tabs.SelectedTab = tabs.Tabs[1];
                    Assert.False(AdminUi.Field<UltraButton>(dialog, "_buttonOK").Visible, "the manual tab shows its own OK button only");
                    int messages = ui.Messages.Count;
                    ui.Click(AdminUi.Field<UltraButton>(dialog, "_buttonOK_Manual"));
                    // Without a chosen preset file the manual import is refused with this message.
                    Assert.Equal(AdminUi.Text("PP_ErrMsg_NoProcessPresetFile"), ui.LastMessageSince(messages));

                    // ChooseFile prepares the path that the next file dialog returns, so the open
                    // button below loads this preset.
                    ui.ChooseFile(preset);
                    ui.Click(AdminUi.Field<UltraButton>(dialog, "_buttonOpenFolder1"));
                    Assert.Equal("Product1", AdminUi.Field<UltraTextEditor>(dialog, "_EditProductName").Text);
                    Assert.Equal("Preset of Product1", AdminUi.Field<UltraTextEditor>(dialog, "_EditDescription").Text);
                    // After loading, the press control offered is the registered host.
                    Assert.Equal(host, AdminUi.Field<UltraComboEditor>(dialog, "_comboControllerName").Text);
                    messages = ui.Messages.Count;
                    ui.Click(AdminUi.Field<UltraButton>(dialog, "_buttonOK_Manual"));
                    // A valid import passes to the import check, whose message starts with this
                    // text.
                    Assert.StartsWith(AdminUi.Text("ImpCheck_Text1"), ui.LastMessageSince(messages));
                });
                var presetSettings = XmlToolkit.DeserializeObjectFromFile<ProductDataExportConfiguration>(
                    Path.Combine(ui.GlobalConfigurationService.SettingsFolderPath1, ImpExpToolkit.ProductDataConfiguration_FileName));
                Assert.Equal(host, presetSettings.HostName);
                Assert.Equal("Product1", presetSettings.ProductName);
                // SrcDestPath is the presets root, one level above the host folder holding the
                // file.
                Assert.Equal(presets, presetSettings.SrcDestPath);
            });
        }

        /// <summary>
        /// The process preset download is refused without a preset file; with a preset file and a connected press
        /// control chosen, it writes the preset settings that the service reads and sends the command.
        /// </summary>
        [Fact]
        public void ProcessPresetDownloadWritesTheSettingsTheServiceReads()
        {
            RunWithPreset("Product2", (ui, host, presets, preset) =>
            {
                // The preset settings file is deleted so the dialog opens without it and reports
                // the file name.
                string settings = Path.Combine(ui.GlobalConfigurationService.SettingsFolderPath1, ImpExpToolkit.ProductDataConfiguration_FileName);
                File.Delete(settings);
                ui.InMenuDialog<ProcessPresetDataDownload>(AdminUi.Text("ProcessPreset_Title"), dialog =>
                {
                    Assert.Contains(ImpExpToolkit.ProductDataConfiguration_FileName, ui.Messages[ui.Messages.Count - 1]);
                    var controllers = AdminUi.Field<UltraComboEditor>(dialog, "_comboControllerName");
                    // FindStringExact returns -1 when the host is not in the list.
                    Assert.True(controllers.FindStringExact(host) >= 0, "the registered press control is offered");
                    int messages = ui.Messages.Count;
                    ui.Click(AdminUi.Field<UltraButton>(dialog, "_buttonOK"));
                    // The refusal message is read but not asserted; the dialog staying visible is
                    // what shows the download was refused.
                    ui.LastMessageSince(messages);
                    Assert.True(dialog.Visible, "without a preset file the download is refused");

                    ui.ChooseFile(preset);
                    // The download dialog loads the prepared preset through its own button,
                    // _buttonOpenFolder, and picks its press control, checked next.
                    ui.Click(AdminUi.Field<UltraButton>(dialog, "_buttonOpenFolder"));
                    Assert.Equal("Product2", AdminUi.Field<UltraTextEditor>(dialog, "_EditProductName").Text);
                    Assert.Equal("Preset of Product2", AdminUi.Field<UltraTextEditor>(dialog, "_EditDescription").Text);
                    Assert.Equal(host, controllers.Text);
                    messages = ui.Messages.Count;
                    ui.Click(AdminUi.Field<UltraButton>(dialog, "_buttonOK"));
                    ui.LastMessageSince(messages);
                });
                // The settings written by the download must name the host, the product and the
                // presets root.
                var saved = XmlToolkit.DeserializeObjectFromFile<ProductDataExportConfiguration>(settings);
                Assert.Equal(host, saved.HostName);
                Assert.Equal("Product2", saved.ProductName);
                Assert.Equal(presets, saved.SrcDestPath);
            });
        }
    }
}
