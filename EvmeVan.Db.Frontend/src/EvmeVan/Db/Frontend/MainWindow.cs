/*
 * Hosts the query wizards and the settings dialogs of the database frontend. The constructor
 * stores four services, builds the controls, then creates one shared DatabaseConnection and a
 * TaskBarItemManager that fills the explorer bar, and finally builds the menu for the application
 * mode. Explorer bar clicks are dispatched on each item's HowToOpenItem: wizards open as MDI
 * children in container forms, and other items open a choice dialog or run a delegate. Menu
 * dialogs go through OpenDialog, which builds each dialog inside a try block so that failures are
 * logged and shown as a database error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinTabbedMdi;
using log4net;
using EvmeVan.Db.Frontend.Help;
using EvmeVan.Db.Frontend.UI;
using EvmeVan.Db.Frontend.UI.Dialog;
using EvmeVan.Db.Frontend.UI.TaskBar;
using EvmeVan.Db.Frontend.UI.Wizard;
using EvmeVan.Db.Frontend.UI.Wizard.Base;
using EvmeVan.Db.Frontend.Utility;
using EvmeVan.Db.Services.Configuration;
using EvmeVan.Db.Services.DataExport;

namespace EvmeVan.Db.Frontend
{
    /// <summary>
    /// The main window of the frontend: the task bar on the left opens the query wizards as tabbed
    /// MDI children, the menu opens the settings and administration dialogs.
    /// </summary>
    [ToolboxItem(false)]
    public class MainWindow : Form
    {
        /// <summary>
        /// Used only by ShowDatabaseError.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(typeof(MainWindow));

        private readonly GlobalConfigurationService _globalConfigurationService;
        private readonly DatabaseConfigurationService _databaseConfigurationService;
        private readonly DataExportService _dataExportService;
        private readonly PressControlConfigurationService _pressControlConfigurationService;
        /// <summary>
        /// Shared by the process result wizards and refreshed from the global configuration after
        /// the database settings dialog closes.
        /// </summary>
        private readonly DatabaseConnection _databaseConnection;
        private readonly TaskBarItemManager _taskBarItemManager;

        private IContainer components;
        private UltraExplorerBar _explorerBar;
        private UltraTabbedMdiManager _tabbedMdiManager;
        private MenuStrip _menuStrip;

        /// <summary>
        /// Initializes a new instance of the <see cref="MainWindow"/> class.
        /// </summary>
        public MainWindow(GlobalConfigurationService globalConfigurationService,
                          DatabaseConfigurationService databaseConfigurationService,
                          DataExportService dataExportService,
                          PressControlConfigurationService pressControlConfigurationService)
        {
            _globalConfigurationService = globalConfigurationService;
            _databaseConfigurationService = databaseConfigurationService;
            _dataExportService = dataExportService;
            _pressControlConfigurationService = pressControlConfigurationService;

            // Must run before the task bar manager and the menu are built, since it creates the
            // _explorerBar and _menuStrip they use.
            InitializeComponent();

            _databaseConnection = new DatabaseConnection(databaseConfigurationService, globalConfigurationService.GlobalConfiguration);
            _taskBarItemManager = new TaskBarItemManager(this, _explorerBar, _databaseConnection);
            _taskBarItemManager.FillItemsIntoTaskBar();

            // The mode decides which menu items exist and which variant of some dialogs is used.
            InitMenu(globalConfigurationService.DetermineApplicationMode());
        }

        /// <summary>
        /// Lets the user choose a search template and opens it in a new process result search.
        /// </summary>
        public void OpenSearchTemplate()
        {
            string path = _globalConfigurationService.GlobalConfiguration.QueryTemplatePath;
            // Falls back to the default template folder when no template path is configured or it
            // is empty.
            if (string.IsNullOrEmpty(path))
            {
                path = _globalConfigurationService.DefaultQueryTemplateFolderPath;
            }

            using (OpenFileDialog openFileDialog = DialogHelper.CreateOpenFileDialogSearchTemplate(path))
            {
                // Nothing opens when the helper returns null or the user cancels.
                if (openFileDialog != null && openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    OpenProcessResultQuery(openFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// The tabbed MDI manager is created with the components container, so Dispose releases it
        /// along with the form.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            _explorerBar = new UltraExplorerBar();
            _tabbedMdiManager = new UltraTabbedMdiManager(components);
            _menuStrip = new MenuStrip();
            SuspendLayout();

            _explorerBar.Dock = DockStyle.Left;
            _explorerBar.Name = "_explorerBar";
            _explorerBar.Width = 200;
            _explorerBar.ItemClick += OnExplorerBarItemClick;

            _menuStrip.Name = "_menuStrip";
            _menuStrip.Dock = DockStyle.Top;

            IsMdiContainer = true;
            _tabbedMdiManager.MdiParent = this;
            _tabbedMdiManager.CreationFilter = new TabbedMdiCloseButtonCreationFilter(_tabbedMdiManager);

            ClientSize = new Size(1024, 700);
            Controls.Add(_explorerBar);
            Controls.Add(_menuStrip);
            MainMenuStrip = _menuStrip;
            Icon = Properties.Resources.Logo161;
            Name = "MainWindow";
            StartPosition = FormStartPosition.CenterScreen;
            Text = Resources.AppName;
            ResumeLayout(false);
            PerformLayout();
        }

        private void InitMenu(ApplicationMode applicationMode)
        {
            // Client mode leaves out archiving, import, process preset download and service
            // control, and it uses the client variants of the database settings dialog and the
            // controller administration title.
            bool isClient = applicationMode == ApplicationMode.Client;

            ToolStripMenuItem menuFile = MenuHelper.InsertMenuItem(_menuStrip, Resources.MenuFile);
            MenuHelper.InsertMenuItem(menuFile, Resources.StrOpenSearchTemplate, Properties.Resources.OpenQueryTemplate161, (sender, e) => OpenSearchTemplate());
            MenuHelper.InsertMenuItem(menuFile, Resources.ButtonClose, (sender, e) => Close());

            ToolStripMenuItem menuExtras = MenuHelper.InsertMenuItem(_menuStrip, Resources.MenuExtras);
            // The cast on one branch gives the conditional operator a delegate type, because two
            // bare lambdas have no common type. This item goes through
            // ShowDialogAndUpdateConnection so that the shared connection picks up changed
            // settings.
            MenuHelper.InsertMenuItem(menuExtras, Resources.DatabaseSettingTitle, (sender, e) => ShowDialogAndUpdateConnection(
                isClient
                    ? () => new DatabaseSettingsClient(_databaseConfigurationService, _globalConfigurationService)
                    : (Func<Form>)(() => new DatabaseSettings(_databaseConfigurationService, _globalConfigurationService))));
            if (!isClient)
            {
                MenuHelper.InsertMenuItem(menuExtras, Properties.Resources.DatabaseArchiveTitel, (sender, e) => OpenDialog(() => new DatabaseArchiving(_globalConfigurationService, _databaseConfigurationService)));
            }
            MenuHelper.InsertMenuItem(menuExtras, isClient ? Resources.ControllerAdminTitleClient : Resources.ControllerAdminTitle, (sender, e) => OpenDialog(
                () => new ControllerAdministration(_globalConfigurationService, _databaseConfigurationService, _pressControlConfigurationService, isClient)));
            MenuHelper.InsertMenuItem(menuExtras, Resources.StrTabTitleExportProperties, (sender, e) => OpenDialog(() => new ExportSettings(_globalConfigurationService, _dataExportService)));
            if (!isClient)
            {
                MenuHelper.InsertMenuItem(menuExtras, Resources.Import_DlgTitle, (sender, e) => OpenDialog(
                    () => new ImportConfiguration_1(_globalConfigurationService, _pressControlConfigurationService, _databaseConfigurationService)));
                MenuHelper.InsertMenuItem(menuExtras, Resources.ProcessPreset_Title, (sender, e) => OpenDialog(
                    () => new ProcessPresetDataDownload(_globalConfigurationService, _pressControlConfigurationService, _databaseConfigurationService)));
                MenuHelper.InsertMenuItem(menuExtras, Resources.MenuServiceControl, (sender, e) => OpenDialog(() => new ServiceControl(_globalConfigurationService)));
            }
            MenuHelper.InsertMenuItem(menuExtras, Resources.StrConfigureLanguage, (sender, e) => ChooseLanguage());

            ToolStripMenuItem menuHelp = MenuHelper.InsertMenuItem(_menuStrip, Resources.ButtonHelp);
            MenuHelper.InsertMenuItem(menuHelp, Resources.MenuHelpContents, Properties.Resources.Help16, (sender, e) => OnlineHelp.OpenHelp(this, OnlineHelpKey.Introduction));
            // The about title is built by inserting the application name into the resource format
            // string.
            MenuHelper.InsertMenuItem(menuHelp, string.Format(CultureInfo.InvariantCulture, Resources.StrAboutTitle, Resources.AppName), (sender, e) => OpenDialog(() => new AboutDialog()));
        }

        private void ChooseLanguage()
        {
            GlobalConfiguration globalConfiguration = _globalConfigurationService.GlobalConfiguration;
            // Only German, English and French are offered. The current choice is the configured
            // culture if one is set, otherwise the current UI culture.
            var supported = new List<CultureInfo> { new CultureInfo("de"), new CultureInfo("en"), new CultureInfo("fr") };
            CultureInfo current = string.IsNullOrEmpty(globalConfiguration.CurrentCultureForFrontend)
                ? CultureInfo.CurrentUICulture
                : new CultureInfo(globalConfiguration.CurrentCultureForFrontend);

            using (var languageChoice = new LanguageChoice(current, supported))
            {
                // The culture is stored by name, for example "fr", and saved only when the user
                // confirms with OK and has picked a culture.
                if (languageChoice.ShowDialog(this) == DialogResult.OK && languageChoice.CultureInfoChoice != null)
                {
                    globalConfiguration.CurrentCultureForFrontend = languageChoice.CultureInfoChoice.Name;
                    _globalConfigurationService.GlobalConfigurationSave();
                }
            }
        }

        /// <summary>
        /// The connection update runs after the dialog closes, whatever its result, and also when
        /// OpenDialog caught an exception, since OpenDialog does not rethrow.
        /// </summary>
        private void ShowDialogAndUpdateConnection(Func<Form> createDialog)
        {
            OpenDialog(createDialog);
            _databaseConnection.Update(_globalConfigurationService.GlobalConfiguration);
        }

        /// <summary>
        /// Taking a factory instead of a form moves the dialog's constructor inside the try block,
        /// so a constructor that fails while reading the database is reported instead of escaping
        /// the menu handler. The using block disposes the modal dialog once it closes.
        /// </summary>
        private void OpenDialog(Func<Form> createDialog)
        {
            try
            {
                using (Form dialog = createDialog())
                {
                    dialog.ShowDialog(this);
                }
            }
            catch (Exception exception)
            {
                ShowDatabaseError(exception);
            }
        }

        /// <summary>
        /// Every caught error is reported with the database-not-reachable text plus the exception
        /// message, whatever its real cause.
        /// </summary>
        private void ShowDatabaseError(Exception exception)
        {
            Logger.Error(exception);
            ModalMessageBox.ShowErrorMessage(this, string.Format(CultureInfo.CurrentCulture, Resources.E_DatabaseNotReachable, exception.Message), Resources.AppName);
        }

        private void OnExplorerBarItemClick(object sender, ItemEventArgs e)
        {
            // Explorer bar items whose Tag is not a TaskBarItem are ignored.
            var taskBarItem = e.Item.Tag as TaskBarItem;
            if (taskBarItem == null)
            {
                return;
            }

            switch (taskBarItem.HowToOpenItem)
            {
                case OpenItemAs.Form:
                    OpenWizard(taskBarItem);
                    break;
                case OpenItemAs.Dialog:
                    // The choice dialog is shown without blocking and is owned by this window. It
                    // offers either a new process result search or the item's own delegate.
                    var exportChoice = new ExportProcessResultChoice
                    {
                        ActionDelegateNewSearch = () => OpenWizard(_taskBarItemManager.GetByType(typeof(ProcessResultQueryWizard))),
                        ActionDelegateOpenSearchTemplate = taskBarItem.ActionDelegate,
                        StartPosition = FormStartPosition.CenterParent
                    };
                    exportChoice.Show(this);
                    break;
                case OpenItemAs.Action:
                    // Action items with no delegate do nothing.
                    if (taskBarItem.ActionDelegate != null)
                    {
                        taskBarItem.ActionDelegate();
                    }
                    break;
            }
        }

        private void OpenWizard(TaskBarItem taskBarItem)
        {
            // Process result items open an empty search. Every other wizard item opens a system
            // event query wizard.
            if (taskBarItem.TypeOfWizardSheetControl == typeof(ProcessResultQueryWizard))
            {
                OpenProcessResultQuery(null);
                return;
            }

            SystemEventQueryWizard wizard;
            try
            {
                // Uses the connection stored on the task bar item rather than the shared
                // _databaseConnection.
                wizard = new SystemEventQueryWizard(taskBarItem.LocalDatabaseConnection);
            }
            catch (Exception exception)
            {
                ShowDatabaseError(exception);
                return;
            }
            ShowWizard(taskBarItem, wizard, Resources.TaskBarGroupSystemEvent, null);
        }

        private void OpenProcessResultQuery(string templateFileName)
        {
            TaskBarItem taskBarItem = _taskBarItemManager.GetByType(typeof(ProcessResultQueryWizard));
            ProcessResultQueryWizard wizard;
            try
            {
                wizard = new ProcessResultQueryWizard(_databaseConnection, _globalConfigurationService, _dataExportService);
                // The template is loaded and applied inside the try block, so an unreadable
                // template is reported like a database error and no window opens.
                if (templateFileName != null)
                {
                    wizard.WizardData.LoadTemplate(templateFileName);
                    wizard.FillData(wizard.WizardData);
                }
            }
            catch (Exception exception)
            {
                ShowDatabaseError(exception);
                return;
            }

            // The second title part is the bare file name, for example "a.xml" for a template at
            // "C:\t\a.xml". It stays null for a new search.
            TaskBarItemContainerForm container = ShowWizard(taskBarItem, wizard, Resources.StrProcessResults,
                templateFileName == null ? null : Path.GetFileName(templateFileName));
            // The wizard's closing handler is attached only for process result searches, after the
            // container is shown.
            container.FormClosing += wizard.FormClosingEventHandler;
        }

        private TaskBarItemContainerForm ShowWizard(TaskBarItem taskBarItem, WizardSheetHost wizard, string titleFirst, string titleSecond)
        {
            // The wizard sheet is set before the title is updated and the form is shown. The
            // container is returned so that callers can attach handlers to it.
            TaskBarItemContainerForm container = _taskBarItemManager.CreateMdiForm(this, taskBarItem, titleFirst, titleSecond);
            container.SetWizardSheet(wizard);
            container.UpdateTitle();
            container.Show();
            return container;
        }

        /// <summary>
        /// Disposes the form and its components.
        /// </summary>
        /// <param name="disposing">true to release managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Besides the tabbed MDI manager, the components container holds nothing else created
            // here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
