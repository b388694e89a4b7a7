/*
 * A wizard page that collects export settings for a process result query through one hosted tab
 * page and then starts the export on the owning wizard. The public constructor first runs the
 * designer setup through the private constructor, then checks and stores the two services,
 * declares the visible toolbar and wizard buttons, builds the tab page from those services and
 * applies docking. The read-only properties and CanNext read the live values of that single tab
 * page. DoAction reads an application setting to decide whether the wizard reruns the query before
 * exporting or exports the result it already holds.
 */
#region Using

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabControl;
using EvmeVan.Db.Frontend.Help;
using EvmeVan.Db.Frontend.UI.ToolBar;
using EvmeVan.Db.Frontend.UI.Wizard.Base;
using Infragistics.Win.Misc;
using EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages;
using log4net;
using EvmeVan.Db.Services.Configuration;
using System.Configuration;
using EvmeVan.Db.Frontend.UI.Controls;
using EvmeVan.Db.Services.DataExport;

#endregion

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages
{
    /// <summary>
    ///     This define the wizard page for result data exporting
    /// </summary>
    [ToolboxItem(false)]
    internal class ProcessResultExportDefinitionPage : WizardPageContentProcessBase
    {
        #region Private component fields

        /// <summary>
        ///     The tab control
        /// </summary>
        private WizardTabControl _tabControl;

        /// <summary>
        ///     The TabSharedPage
        /// </summary>
        private UltraTabSharedControlsPage _tabSharedControlsPage;

        /// <summary>
        ///     The required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Passed to the tab page in InitTabPages; the page itself only checks it for null and
        /// stores it.
        /// </summary>
        private readonly IDataExportService _dataExportService;
        /// <summary>
        /// The only tab page this page creates; all export properties and the checks in CanNext
        /// read from it, so it must exist before any of them is used.
        /// </summary>
        private TabPageProcessExportDefinition _tabPageProcessExportDefinition;

        /// <summary>
        ///     The panel hosting the tab control
        /// </summary>
        private UltraPanel _panelTabControl;

        private readonly IGlobalConfigurationService _globalConfigurationService;

        #endregion Private component fields

        /// <summary>
        /// Creates the shared logger once for all instances, before any constructor runs.
        /// </summary>
        static ProcessResultExportDefinitionPage()
        {
            Logger = LogManager.GetLogger(typeof (ProcessResultExportDefinitionPage));
        }

        /// <summary>
        ///     Creates a instance of the ProcessResultExportDefinitionPage class.
        /// </summary>
        public ProcessResultExportDefinitionPage(WizardSheetHost ownerSheet,
                                                 IGlobalConfigurationService globalConfigurationService,
                                                 IDataExportService dataExportService) : this()
        {
            // Sheet is assigned before the null checks, so it is already set on the instance if
            // one of them throws.
            Sheet = ownerSheet;
            if (globalConfigurationService == null)
            {
                throw new ArgumentNullException("globalConfigurationService");
            }
            if (dataExportService == null)
            {
                throw new ArgumentNullException("dataExportService");
            }

            _globalConfigurationService = globalConfigurationService;
            _dataExportService = dataExportService;

            // The services must be stored before InitTabPages, because the tab page is built from
            // them; the tab control it is added to already exists from the chained designer
            // constructor.
            InitToolBarIconList();
            InitWizardButtonList();
            InitTabPages();
            InitControl();
        }

        #region Implementation of IWizardPageBase

        /// <summary>
        /// Both branches test the same ExportFile value; ExportType only chooses which message is
        /// shown, a file name message for type 0 and a directory message for any other type.
        /// </summary>
        public override bool CanNext()
        {
            if (_tabPageProcessExportDefinition.ExportType == 0)
            {
                if (String.IsNullOrEmpty(_tabPageProcessExportDefinition.ExportFile))
                {
                    ModalMessageBox.ShowInfoMessage(this, Resources.E_NoExportFileNameGiven, Resources.AppName);
                    // Returning false shows the message modally and keeps the wizard on this page.
                    return false;
                }
            }
            else
            {
                if (String.IsNullOrEmpty(_tabPageProcessExportDefinition.ExportFile))
                {
                    ModalMessageBox.ShowInfoMessage(this, Resources.E_NoExportDirectoryGiven, Resources.AppName);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        ///     Performs any action required when the user clicks the Next button. Should be overridden if the derived page
        ///     class requires any action on the Next button, and should not be called by the derived page class.
        /// </summary>
        public override void DoAction()
        {
            // When the sheet is not a ProcessResultQueryWizard the method does nothing at all.
            ProcessResultQueryWizard wizard = Sheet as ProcessResultQueryWizard;

            if (wizard != null)
            {
                // Defaults to exporting only, which is kept whenever the setting below cannot be
                // read.
                bool exportDataReread = false;

                var appSettingsReader =
                    new AppSettingsReader();
                try
                {
                    // AppSettingsReader throws InvalidOperationException when the key is absent
                    // from appSettings; only that exception is caught, so any other exception
                    // reaches the caller.
                    exportDataReread = (bool) appSettingsReader.GetValue("EvmeVan.Db.Frontend.UI.Wizard.Pages.ExportDataReRead", typeof (bool));
                }
                catch (InvalidOperationException)
                {
                }

                if (exportDataReread)
                {
                    Logger.Info("Start the query and than the export");
                    // Runs the query again and then exports its result, so the export reflects
                    // current data rather than the earlier result.
                    wizard.StartQueryAndExportResult();
                }
                else
                {
                    Logger.Info("Start only the export");
                    // Exports the result already held in WizardData, with no extra export flags.
                    wizard.StartExportResult(WizardData.ProcessResultQueryResult,
                                             ProcessResultQueryWizard.ExportFlags.None);
                }
            }
        }

        #endregion Implementation of IWizardPageBase

        #region Properties

        /// <summary>
        /// Each property below is a direct pass-through to the tab page and returns whatever the
        /// user has currently entered there.
        /// </summary>
        public string ExportFile
        {
            get
            {
                return _tabPageProcessExportDefinition.ExportFile;
            }
        }

        public int ExportIncrementMode
        {
            get
            {
                return _tabPageProcessExportDefinition.ExportIncrementMode;
            }
        }

        public int ExportModeSubdirectory
        {
            get
            {
                return _tabPageProcessExportDefinition.ExportModeSubdirectory;
            }
        }

        /// <summary>
        /// Exposed under a shorter name than the tab page's ExportDecimalSeparator.
        /// </summary>
        public int ExportDecSeparator
        {
            get
            {
                return _tabPageProcessExportDefinition.ExportDecimalSeparator;
            }
        }

        public int ExportNumberMeasurements
        {
            get
            {
                return _tabPageProcessExportDefinition.ExportNumberMeasurements;
            }
        }

        public int ExportType
        {
            get
            {
                return _tabPageProcessExportDefinition.ExportType;
            }
        }

        #endregion Properties

        /// <summary>
        /// Fills the query definition data into this wizard page.
        /// </summary>
        /// <param name="processResultQueryDefinitionData"></param>
        /// <seealso cref="ProcessResultQueryWizardData"/>
        public override void FillData(ProcessResultQueryWizardData processResultQueryDefinitionData)
        {
            // The base call runs first; the tabs are then given WizardData rather than the
            // argument, so they receive whatever the base call leaves there.
            base.FillData(processResultQueryDefinitionData);
            foreach (var tab in _tabControl.Tabs)
            {
                // Tabs that are not WizardTabPageHost instances, or whose content is not a
                // WizardTabPageProcessQueryBase, are skipped without error.
                var tabPageHost = tab as WizardTabPageHost;
                if (tabPageHost != null)
                {
                    var pageContent =
                        tabPageHost.PageContent as WizardTabPageProcessQueryBase;
                    if (pageContent != null)
                    {
                        pageContent.FillData(WizardData);
                    }
                }
            }
        }

        /// <summary>
        ///     The Logger for this class
        /// </summary>
        private static ILog Logger { get; set; }

        #region .ctors

        /// <summary>
        /// Used by the designer and chained by the public constructor, so the tab control and panel
        /// exist before any Init method runs.
        /// </summary>
        private ProcessResultExportDefinitionPage()
        {
            InitializeComponent();
        }

        private void InitControl()
        {
            HelpKey = OnlineHelpKey.ResultExport;

            Text = Resources.StrExport;

            // Page, panel and tab control are all set to fill, so the tab page grows with the
            // wizard sheet instead of keeping its designer size of 540 by 340.
            Dock = DockStyle.Fill;
            _panelTabControl.Dock = DockStyle.Fill;
            _panelTabControl.AutoScroll = true;
            _panelTabControl.AutoSize = true;
            _tabControl.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Initializes the <see cref="TabPageProcessExportDefinition"/> for exporting query results.
        /// </summary>
        private void InitTabPages()
        {
            // The tab page is built from the stored services, so this must run after they are
            // assigned in the constructor.
            _tabPageProcessExportDefinition =
                new TabPageProcessExportDefinition(_globalConfigurationService,
                                                   _dataExportService);
            // Data changes on the tab page are routed to OnTabPageDataChanged on this page.
            _tabPageProcessExportDefinition.TabPageDataChanged +=
                OnTabPageDataChanged;
            _tabControl.AddUserControlAsTabPage(_tabPageProcessExportDefinition);
            // Tabs[0] exists only because the tab page was added on the line above; selecting it
            // before the add would fail.
            _tabControl.SelectedTab = _tabControl.Tabs[0];
        }

        /// <summary>
        /// Declares which ToolBar Button should be visible.
        /// </summary>
        /// <remarks>
        /// The first button declared, is the default.
        /// </remarks>
        private void InitToolBarIconList()
        {
            AddToolBarIconToVisible(ToolBarKey.Backward);
            AddToolBarIconToVisible(ToolBarKey.Forward);
            AddToolBarIconToVisible(ToolBarKey.Help);
            AddToolBarIconToVisible(ToolBarKey.Save);
            AddToolBarIconToVisible(ToolBarKey.SaveAs);
        }

        /// <summary>
        /// Declares which WizardButtons button should be visible.
        /// </summary>
        /// <remarks>
        /// The first button declared, is the default.
        /// </remarks>
        private void InitWizardButtonList()
        {
            // Export replaces a plain forward button, so the Next action on this page is the
            // export started by DoAction.
            AddWizardButtonToVisible(WizardButtonKey.Backward);
            AddWizardButtonToVisible(WizardButtonKey.Export);
            AddWizardButtonToVisible(WizardButtonKey.Close);
        }

        #endregion

        #region Implementation of IDisposable

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.UserControl"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the tab control created in InitializeComponent, so disposing it also
            // disposes that control.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._tabControl = new WizardTabControl(this.components);
            this._tabSharedControlsPage = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this._panelTabControl = new Infragistics.Win.Misc.UltraPanel();
            ((System.ComponentModel.ISupportInitialize)(this._tabControl)).BeginInit();
            this._tabControl.SuspendLayout();
            this._panelTabControl.ClientArea.SuspendLayout();
            this._panelTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tabControl
            // 
            this._tabControl.AllowTabClosing = false;
            this._tabControl.Controls.Add(this._tabSharedControlsPage);
            this._tabControl.InterRowSpacing = new Infragistics.Win.DefaultableInteger(5);
            this._tabControl.InterTabSpacing = new Infragistics.Win.DefaultableInteger(3);
            this._tabControl.Location = new System.Drawing.Point(1, 1);
            this._tabControl.Margin = new System.Windows.Forms.Padding(1);
            this._tabControl.MultiRowSelectionStyle = Infragistics.Win.UltraWinTabs.MultiRowSelectionStyle.JustDraggedTab;
            this._tabControl.Name = "_tabControl";
            this._tabControl.SharedControlsPage = this._tabSharedControlsPage;
            this._tabControl.Size = new System.Drawing.Size(540, 340);
            this._tabControl.TabIndex = 0;
            this._tabControl.TabPageMargins.Bottom = 2;
            this._tabControl.TabPageMargins.Left = 2;
            this._tabControl.TabPageMargins.Right = 2;
            this._tabControl.TabPageMargins.Top = 2;
            // 
            // _tabSharedControlsPage
            // 
            this._tabSharedControlsPage.Location = new System.Drawing.Point(3, 22);
            this._tabSharedControlsPage.Name = "_tabSharedControlsPage";
            this._tabSharedControlsPage.Size = new System.Drawing.Size(532, 313);
            // 
            // _panelTabControl.ClientArea
            // 
            this._panelTabControl.ClientArea.Controls.Add(this._tabControl);
            this._panelTabControl.Location = new System.Drawing.Point(1, 1);
            this._panelTabControl.Margin = new System.Windows.Forms.Padding(1);
            this._panelTabControl.Name = "_panelTabControl";
            this._panelTabControl.Size = new System.Drawing.Size(540, 340);
            this._panelTabControl.TabIndex = 1;
            // 
            // ProcessResultExportDefinitionPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this._panelTabControl);
            this.Name = "ProcessResultExportDefinitionPage";
            this.Size = new System.Drawing.Size(545, 345);
            ((System.ComponentModel.ISupportInitialize)(this._tabControl)).EndInit();
            this._tabControl.ResumeLayout(false);
            this._panelTabControl.ClientArea.ResumeLayout(false);
            this._panelTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
