/*
 * Drives four entries of the admin main window's menu inside one AdminUi.Run session and checks
 * what each one shows. The service control dialog is inspected with no service present. The
 * language choice is then opened three times, so that a cancelled choice, an accepted choice and
 * the reopened dialog can each be compared with the saved global configuration. The about dialog
 * and the help entry come last. The language steps depend on their order, because the second and
 * third openings rely on the state that the earlier ones left behind.
 */
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using EvmeVan.Db.Frontend;
using EvmeVan.Db.Frontend.UI.Dialog;
using EvmeVan.Db.Services.Configuration;
using Xunit;

namespace EvmeVan.Tests.FrontendAdmin
{
    /// <summary>
    /// The service control dialog, the language choice, the about dialog and the help, from the main window's menu.
    /// </summary>
    public class ServiceLanguageAboutHelpTests
    {
        /// <summary>
        /// ServiceControl shows the service as not installed (no service control manager here) and offers neither start nor stop;
        /// a language chosen and cancelled is not kept, one chosen with OK is saved for the next start; about shows
        /// the version; help says that the help file is missing.
        /// </summary>
        [Fact]
        public void ServiceControlLanguageChoiceAboutAndHelp()
        {
            AdminUi.Run(ui =>
            {
                ui.InMenuDialog<ServiceControl>(AdminUi.Text("MenuServiceControl"), serviceControl =>
                {
                    Assert.Equal("PRCFX Service", AdminUi.Field<Label>(serviceControl, "_labelServiceName").Text);
                    Assert.Equal("Service not installed", AdminUi.Field<Label>(serviceControl, "_labelServiceState").Text);
                    // Both start and stop stay disabled, consistent with the state label above
                    // that reports no installed service.
                    Assert.False(AdminUi.Field<UltraButton>(serviceControl, "_buttonStartWinService").Enabled);
                    Assert.False(AdminUi.Field<UltraButton>(serviceControl, "_buttonStopWinService").Enabled);
                    ui.Click(AdminUi.Field<Button>(serviceControl, "_buttonRefreshServiceInfo"));
                    // After Refresh the status box is still empty, so refreshing adds no status
                    // text when the service is missing.
                    Assert.Equal(string.Empty, AdminUi.Field<RichTextBox>(serviceControl, "_textBoxStatus").Text);
                });

                // The culture's native name is the text expected in the combo, while the saved
                // configuration holds the code "fr"; the test ties the one to the other.
                string french = new CultureInfo("fr").NativeName;
                ui.InMenuDialog<LanguageChoice>(AdminUi.Text("StrConfigureLanguage"), languageChoice =>
                {
                    SelectText(AdminUi.Field<UltraComboEditor>(languageChoice, "_comboboxLanguage"), french);
                    ui.Click(AdminUi.Field<UltraButton>(languageChoice, "_buttonCancel"));
                });
                // A new GlobalConfigurationService reads the saved configuration, so this proves
                // that Cancel stored nothing.
                Assert.NotEqual("fr", new GlobalConfigurationService().GlobalConfiguration.CurrentCultureForFrontend);

                ui.InMenuDialog<LanguageChoice>(AdminUi.Text("StrConfigureLanguage"), languageChoice =>
                {
                    SelectText(AdminUi.Field<UltraComboEditor>(languageChoice, "_comboboxLanguage"), french);
                    ui.Click(AdminUi.Field<UltraButton>(languageChoice, "_buttonOk"));
                });
                Assert.Equal("fr", new GlobalConfigurationService().GlobalConfiguration.CurrentCultureForFrontend);
                // The third opening must show the saved culture already selected.
                ui.InMenuDialog<LanguageChoice>(AdminUi.Text("StrConfigureLanguage"), languageChoice =>
                    Assert.Equal(french, AdminUi.Field<UltraComboEditor>(languageChoice, "_comboboxLanguage").Text));

                // The expected title is the StrAboutTitle format filled with AppName; the dialog's
                // own Text must match it exactly.
                string aboutTitle = string.Format(CultureInfo.InvariantCulture, AdminUi.Text("StrAboutTitle"), AdminUi.Text("AppName"));
                ui.InMenuDialog<AboutDialog>(aboutTitle, about =>
                {
                    Assert.Equal(aboutTitle, about.Text);
                    // Contains rather than Equal, so the version label may hold text around the
                    // assembly version.
                    Assert.Contains(typeof(MainWindow).Assembly.GetName().Version.ToString(), AdminUi.Field<UltraLabel>(about, "_lableVersionText").Text);
                    ui.Click(AdminUi.Field<UltraButton>(about, "_buttonOk"));
                });

                // Counting messages before the click lets LastMessageSince look only at the
                // message this click raises.
                int messages = ui.Messages.Count;
                ui.ClickMenu(AdminUi.Text("MenuHelpContents"));
                Assert.Contains("EvmeVan.Db.Frontend.chm", ui.LastMessageSince(messages));
            });
        }

        /// <summary>
        /// FindStringExact returns -1 when no item matches; the assert turns that into a named
        /// failure instead of setting SelectedIndex to -1.
        /// </summary>
        private static void SelectText(ComboBox combo, string text)
        {
            int index = combo.FindStringExact(text);
            Assert.True(index >= 0, text + " is not offered");
            combo.SelectedIndex = index;
        }
    }
}
