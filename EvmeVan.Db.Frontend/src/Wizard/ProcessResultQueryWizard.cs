/*
 * Runs the process-result wizard: build a query on the active database, run it, show the result
 * and export it. The constructor checks its three services, loads a new query definition into the
 * shared wizard data and creates six pages, and the content pages receive that same data object.
 * Queries and exports report through callbacks that may arrive off the UI thread. Each callback
 * re-posts itself with BeginInvoke, updates the matching progress page, and a finish callback
 * calls Forward to move on. The template is kept as a current copy and a saved clone, which
 * CheckChanges compares to offer saving.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using log4net;
using EvmeVan.Db.Common;
using EvmeVan.Db.DataAccess;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Db.Frontend.UI.TaskBar;
using EvmeVan.Db.Frontend.UI.Wizard.Base;
using EvmeVan.Db.Frontend.UI.Wizard.Pages;
using EvmeVan.Db.Frontend.Utility;
using EvmeVan.Db.QueryTemplateModel;
using EvmeVan.Db.Services.Configuration;
using EvmeVan.Db.Services.DataExport;
using EvmeVan.Utilities;

namespace EvmeVan.Db.Frontend.UI.Wizard
{
    [ToolboxItem(false)]
    class ProcessResultQueryWizard : WizardSheetHost
    {
        /// <summary>
        /// The progress start offsets passed to <see cref="StartExportResult"/>.
        /// </summary>
        public static class ExportFlags
        {
            /// <summary>
            /// The export runs without a query before it: its progress starts at 0.
            /// </summary>
            public const int None = 0;
        }

        #region Fields

        #region Private

        /// <summary>
        /// Export definition page. StartExportResult reads every setting it hands to the export
        /// service from this page.
        /// </summary>
        private ProcessResultExportDefinitionPage _pageExportDefinition;

        /// <summary>
        /// Receives export percentages from OnExportProgress, including the query phase of
        /// StartQueryAndExportResult.
        /// </summary>
        private WizardPageProgressBar _pageProgressExport;

        /// <summary>
        /// Receives percentages from OnQueryProgress while StartQueryForResult runs.
        /// </summary>
        private WizardPageProgressBar _pageProgressQuery;

        private ProcessResultExportResultPage _processResultExportResultPage;

        private ProcessResultQueryDefinitionPage _processResultQueryDefinitionPage;

        /// <summary>
        /// Shared wizard state: current template, saved clone and last query result. Starts as a
        /// fresh object, is replaced by FillData and set to null in Dispose.
        /// </summary>
        private ProcessResultQueryWizardData _processResultQueryWizardData = new ProcessResultQueryWizardData();

        private ProcessResultQueryResultPage _processResultQueryResultPage;

        /// <summary>
        /// Created in InitializeComponent. InitializePages adds every page to it, so disposing it
        /// frees the pages.
        /// </summary>
        private IContainer components;


        #endregion

        #region Static

        private static ILog Logger { get; set; }

        #endregion

        #endregion

        #region Constructor

        static ProcessResultQueryWizard() { Logger = LogManager.GetLogger (typeof(ProcessResultQueryWizard)); }

        //define the private constructor to avoid the default constructor        
        private ProcessResultQueryWizard () {
            // The public constructor chains here first, because InitializePages needs the
            // components container created by InitializeComponent.
            InitializeComponent ();
        }

        public ProcessResultQueryWizard (DatabaseConnection localDatabaseConnectionInformation,
                                         IGlobalConfigurationService globalConfigurationService,
                                         IDataExportService dataExportService) : this () {
            // All three services are required, and a null one throws before any of them is stored.
            if (globalConfigurationService == null)
                throw new ArgumentNullException ("globalConfigurationService");
            if (localDatabaseConnectionInformation == null)
                throw new ArgumentNullException ("localDatabaseConnectionInformation");
            if (dataExportService == null)
                throw new ArgumentNullException ("dataExportService");

            LocalDatabaseConnection = localDatabaseConnectionInformation;
            GlobalConfigurationService = globalConfigurationService;
            DataExportService = dataExportService;

            // LoadData reads LocalDatabaseConnection, so it follows the assignments. It precedes
            // InitializePages, which ends by pushing the loaded data into the pages.
            LoadData ();
            InitControl ();
            InitializePages ();
        }

        #endregion

        #region Internal

        #region Internal functions

        public override void CheckChanges () {
            // XML comparison of the edited template with the clone FillData stored as the saved
            // state.
            bool templateHasChanged =
                    !XmlToolkit.IsEqual (_processResultQueryWizardData.ProcessResultQueryTemplateCurrent,
                                         _processResultQueryWizardData.ProcessResultQueryTemplateSave);

            // A template flagged WasUpdatedToCurrentVersion also prompts, even when it equals the
            // saved clone.
            if (templateHasChanged ||
                _processResultQueryWizardData.ProcessResultQueryTemplateCurrent.WasUpdatedToCurrentVersion) {
                var msg = String.Format (CultureInfo.InvariantCulture, Resources.M_SaveChangedQueryTemplate,
                                         WizardData.FileNameTemplate);

                // Without a file name, the new-template message with the parent's Text is used
                // instead, so Parent must not be null here.
                if (String.IsNullOrEmpty (WizardData.FileNameTemplate))
                    msg = String.Format (CultureInfo.InvariantCulture, Resources.M_SaveNewQueryTemplate,
                                         Parent.Text);

                DialogResult wantToSaveData = ModalMessageBox.AskYesNoQuestion (this, msg, Resources.AppName, true, false);
                // Yes goes through SaveTemplate, which turns into the Save As dialog when there is
                // no file name. No leaves the changes unsaved.
                if (wantToSaveData.Equals (DialogResult.Yes))
                    SaveTemplate ();
            }
        }

        public void FillData (ProcessResultQueryWizardData processResultQueryWizardData)
        {
            // Replaces the shared data object. Pages that are not WizardPageContentProcessBase are
            // not refilled.
            _processResultQueryWizardData = processResultQueryWizardData;

            foreach (IWizardPage wizardPage in WizardPages) {
                WizardPageContentProcessBase wizardPageContentProccesBase = wizardPage as WizardPageContentProcessBase;
                if (wizardPageContentProccesBase != null)
                    wizardPageContentProccesBase.FillData (_processResultQueryWizardData);
            }

            // The baseline is cloned after the pages are filled, so CheckChanges sees no change
            // right after loading, including anything the pages wrote while filling.
            _processResultQueryWizardData.ProcessResultQueryTemplateSave =
                    XmlToolkit.Clone (_processResultQueryWizardData.ProcessResultQueryTemplateCurrent);
        }

        public void FormClosingEventHandler (Object sender, FormClosingEventArgs e)
        {
            // Only offers to save; the close itself is never cancelled here.
            CheckChanges ();
        }

        public bool IsNeedSubordinateQuery () {
            foreach (IWizardPage wizardPage in WizardPages) {
                var wizardPageContentProccesBase = wizardPage as WizardPageContentProcessBase;
                if (wizardPageContentProccesBase == null) continue;

                // True as soon as one content page needs a subordinate query. False when none does
                // or when there are no content pages.
                if (wizardPageContentProccesBase.IsNeedSubordinateQuery ())
                    return true;
            }
            return false;
        }

        public void LoadData ()
        {
            IDataQuery dataQuery = LocalDatabaseConnection.DatabaseConfigurationService.RequestQueryAccessToDatabase (
                    LocalDatabaseConnection.ActiveDatabase);

            ProcessResultQueryDefinition processResultQueryDefinition = dataQuery.CreateNewProcessResultQuery ();

            // A base-class helper sets up the date/time criteria of the new definition before it
            // is stored in the wizard data.
            WizardSheetHost.PresetDateTimeRange (processResultQueryDefinition.SearchCriteriaDateTime);

            _processResultQueryWizardData.FillDataDefinition (processResultQueryDefinition);
        }

        public override void SaveTemplate ()
        {
            // With no file name yet, saving becomes Save As.
            if (String.IsNullOrEmpty (WizardData.FileNameTemplate)) {
                SaveTemplateAs ();
                return;
            }

            WizardData.SaveTemplate (WizardData.FileNameTemplate);
        }

        public override void SaveTemplateAs () {
            string globalConfigurationQueryTemplatePath = GlobalConfigurationService.GlobalConfiguration.QueryTemplatePath;
            // An empty configured folder falls back to the service's default template folder.
            if (String.IsNullOrEmpty (globalConfigurationQueryTemplatePath))
                globalConfigurationQueryTemplatePath = GlobalConfigurationService.DefaultQueryTemplateFolderPath;

            using (SaveFileDialog saveFileDialog =
                    DialogHelper.CreateSaveFileDialog (globalConfigurationQueryTemplatePath)) {
                DialogResult result = saveFileDialog.ShowDialog ();

                // Cancelling the dialog changes nothing: no file, no remembered name, no
                // configuration update.
                if (result.Equals (DialogResult.OK)) {
                    string path = saveFileDialog.FileName;
                    WizardData.SaveTemplate (path);
                    // Remembering the path lets later SaveTemplate calls write to this file
                    // without a dialog, and lets CheckChanges name it.
                    WizardData.FileNameTemplate = path;
                    TaskBarItemContainerForm taskBarItemContainerForm = ParentForm as TaskBarItemContainerForm;
                    if (taskBarItemContainerForm != null)
                        taskBarItemContainerForm.SetTitle (Resources.StrProcessResults, Path.GetFileName (path));

                    // The chosen folder becomes the next start folder and is saved to the global
                    // configuration at once.
                    GlobalConfigurationService.GlobalConfiguration.QueryTemplatePath = Path.GetDirectoryName (path);
                    GlobalConfigurationService.GlobalConfigurationSave ();
                }
            }
        }

        public void StartExportResult (ProcessResultQueryResult processResultQueryResult, int progressStartOffset) {
            Logger.Info ("Start Export for Result");

            // A null result skips the export. OnExportFinished is then not reached from here, so
            // the wizard does not advance.
            if (processResultQueryResult != null) {
                // The export format is only logged. Everything passed on comes from the export
                // definition page.
                var exportFormat =
                        _processResultQueryWizardData.ProcessResultQueryTemplateCurrent.ProcessResultExportProperties.
                                ExportFormat;
                Logger.Info (String.Format (CultureInfo.CurrentCulture, "Export Format {0}", exportFormat));

                // progressStartOffset is passed through unchanged: 0 (ExportFlags.None) for a
                // direct export, 70 when the export follows StartQueryAndExportResult's query.
                DataExportService.StartExportData (processResultQueryResult, _pageExportDefinition.ExportType,
                                                   _pageExportDefinition.ExportFile,
                                                   _pageExportDefinition.ExportNumberMeasurements,
                                                   _pageExportDefinition.ExportModeSubdirectory,
                                                   _pageExportDefinition.ExportIncrementMode,
                                                   _pageExportDefinition.ExportDecSeparator,
                                                   OnExportProgress,
                                                   progressStartOffset,
                                                   OnExportFinished);
            }
        }

        public void StartQueryAndExportResult () {
            Logger.Info ("Start database Query and Export for Result");

            // The query runs on an XmlToolkit clone of the template's definition with
            // MaximumResultRows set to 0.
            var processResultQueryDefinition = XmlToolkit.Clone (_processResultQueryWizardData.ProcessResultQueryTemplateCurrent.ProcessResultQueryDefinition);
            processResultQueryDefinition.MaximumResultRows = 0;

            IDataQuery dataQuery = LocalDatabaseConnection.DatabaseConfigurationService.RequestQueryAccessToDatabase (
                    LocalDatabaseConnection.ActiveDatabase);

            // Query progress goes to OnExportProgress, so the export progress page shows it. When
            // the query ends, OnProcessExportResultQueryFinished starts the export.
            dataQuery.StartQueryExecution (processResultQueryDefinition, OnExportProgress, OnProcessExportResultQueryFinished);
        }

        public void StartQueryForResult () {
            Logger.Info ("Start Process result database query.");

            // The time range and axis search value are formatted only when debug logging is on.
            if (Logger.IsDebugEnabled) {
                ProcessResultQueryDefinition processResultQueryDefinition =
                        _processResultQueryWizardData.ProcessResultQueryTemplateCurrent.ProcessResultQueryDefinition;
                SearchCriteriaDateTime searchCriteriaDateTime = processResultQueryDefinition.SearchCriteriaDateTime;
                Logger.Debug (String.Format (CultureInfo.CurrentCulture, "Query TimeRange: Use={0}",
                                             searchCriteriaDateTime.Use));
                Logger.Debug (String.Format (CultureInfo.CurrentCulture, "Query TimeRange: from={0}   to={1}",
                                             searchCriteriaDateTime.ToTimespan ().From, searchCriteriaDateTime.ToTimespan ().To));
                Logger.Debug (String.Format (CultureInfo.CurrentCulture, "Query Axis: SearchValue={0}",
                                             processResultQueryDefinition.SearchCriteriaAxis.SearchValue));
            }

            IDataQuery dataQuery = LocalDatabaseConnection.DatabaseConfigurationService.RequestQueryAccessToDatabase (
                    LocalDatabaseConnection.ActiveDatabase);

            // Runs the template's own definition. Progress feeds the query progress page, and the
            // finish callback fills the result page.
            dataQuery.StartQueryExecution (_processResultQueryWizardData.ProcessResultQueryTemplateCurrent.ProcessResultQueryDefinition,
                                           OnQueryProgress, OnProcessResultQueryFinished);
        }

        /// <summary>
        /// The same object the content pages were filled with. SaveTemplate and CheckChanges read
        /// FileNameTemplate from it.
        /// </summary>
        public ProcessResultQueryWizardData WizardData {
            get { return _processResultQueryWizardData; }
        }

        #endregion

        #region Protected Functions

        protected override void ResetDataClass () {
            // Resets the shared object in place, so pages holding it keep the same instance.
            _processResultQueryWizardData.Reset ();
        }

        #endregion

        #endregion

        #region Private Functions

        private void InitControl () {
            // Fills the host control and scrolls when a page is larger than it.
            Dock = DockStyle.Fill;
            AutoScroll = true;
        }

        private void InitializePages () {
            // Pages are added in this order: query definition, query progress, result, export
            // definition, export progress, export result.
            _processResultQueryDefinitionPage = new ProcessResultQueryDefinitionPage (this, LocalDatabaseConnection);
            // Only the query definition page's data-changed event is handled by the wizard.
            _processResultQueryDefinitionPage.WizardPageDataChanged += OnWizardPageDataChanged;
            AddPage (_processResultQueryDefinitionPage);
            components.Add (_processResultQueryDefinitionPage);

            _pageProgressQuery = new WizardPageProgressBar (this, Resources.StrSearchInProgress);
            // Each progress page gets the preceding definition page's DoAction as its
            // ActionDelegate and shows that page's toolbar icons.
            _pageProgressQuery.ActionDelegate = _processResultQueryDefinitionPage.DoAction;
            _pageProgressQuery.AddToolBarIconToVisible (_processResultQueryDefinitionPage.GetToolBarIconKeys ());
            AddPage (_pageProgressQuery);
            components.Add (_pageProgressQuery);

            _processResultQueryResultPage = new ProcessResultQueryResultPage (this, GlobalConfigurationService);
            AddPage (_processResultQueryResultPage);
            components.Add (_processResultQueryResultPage);

            _pageExportDefinition = new ProcessResultExportDefinitionPage (this, GlobalConfigurationService, DataExportService);
            AddPage (_pageExportDefinition);
            components.Add (_pageExportDefinition);

            _pageProgressExport = new WizardPageProgressBar (this, Resources.StrExport);
            _pageProgressExport.ActionDelegate = _pageExportDefinition.DoAction;
            _pageProgressExport.AddToolBarIconToVisible (_pageExportDefinition.GetToolBarIconKeys ());
            AddPage (_pageProgressExport);
            components.Add (_pageProgressExport);

            _processResultExportResultPage = new ProcessResultExportResultPage (this);
            AddPage (_processResultExportResultPage);
            components.Add (_processResultExportResultPage);

            // Pushes the data loaded by LoadData into the content pages and takes the
            // saved-template baseline.
            FillData (_processResultQueryWizardData);
        }

        private void OnExportFinished (DataExportException dataExportException) {
            // Export callbacks can arrive on another thread. The call is re-posted on the UI
            // thread through a delegate to this same method, and this pass returns.
            if (InvokeRequired) {
                BeginInvoke (new ExportFinished (OnExportFinished), dataExportException);
                return;
            }
            try {
                // On an export error the message is shown and Forward is not called, so the wizard
                // stays on the export progress page.
                if (dataExportException != null) {
                    ModalMessageBox.ShowErrorMessage (this, dataExportException.Message, Resources.AppName);
                    return;
                }
                // The bar is set to 100 before Forward moves on.
                OnExportProgress (String.Empty, String.Empty, 100, false);
                Forward ();
            } catch (Exception e) {
                Logger.Error (e);
            }
        }

        private void OnExportProgress (string title, string message, int percent, bool show) {
            try {
                if (InvokeRequired) {
                    BeginInvoke (new ProgressMessageNotification (OnExportProgress), title, message, percent, show);
                    return;
                }
                // Only percent is used; title, message and show travel through the re-post but are
                // ignored.
                _pageProgressExport.OnQueryProgressChanged (this, new QueryProgressEventArgs (percent));
            } catch (Exception e) {
                Logger.Error (e);
            }
        }

        /// <summary>
        /// Finish callback of StartQueryAndExportResult.
        /// </summary>
        private void OnProcessExportResultQueryFinished (ProcessResultQueryResult processResultQueryResult, DataAccessException dataAccessException) {
            if (InvokeRequired) {
                BeginInvoke (new ProcessResultQueryExecutionFinished (OnProcessExportResultQueryFinished),
                             processResultQueryResult,
                             dataAccessException);
                return;
            }
            try {
                if (dataAccessException != null) {
                    ModalMessageBox.ShowErrorMessage (this, dataAccessException.Message, Resources.AppName);
                } else {
                    // Starts the export at a progress offset of 70. There is no Forward here;
                    // OnExportFinished advances once the export ends, and a null result starts
                    // nothing.
                    StartExportResult (processResultQueryResult, 70);
                }
            } catch (Exception e) {
                Logger.Error (e);
            }
        }

        /// <summary>
        /// Finish callback of StartQueryForResult.
        /// </summary>
        private void OnProcessResultQueryFinished (ProcessResultQueryResult processResultQueryResult, DataAccessException dataAccessException) {
            if (InvokeRequired) {
                BeginInvoke (new ProcessResultQueryExecutionFinished (OnProcessResultQueryFinished),
                             processResultQueryResult,
                             dataAccessException);
                return;
            }
            try {
                if (dataAccessException != null) {
                    ModalMessageBox.ShowErrorMessage (this, dataAccessException.Message, Resources.AppName);
                } else if (processResultQueryResult != null) {
                    if (Logger.IsDebugEnabled)
                        Logger.Debug (processResultQueryResult.DecreaseInfo.ToString ());

                    // The result is stored in the shared data before the result page is filled
                    // from it.
                    _processResultQueryWizardData.ProcessResultQueryResult = processResultQueryResult;
                    _processResultQueryResultPage.FillData (_processResultQueryWizardData);
                }
                // The bar reaches 100 and Forward runs on every path that does not throw, also
                // after an error message or a null result. In those cases the earlier result stays
                // in the wizard data.
                OnQueryProgress (String.Empty, String.Empty, 100, false);
                Forward ();
            } catch (Exception e) {
                Logger.Error (e);
            }
        }

        /// <summary>
        /// Same pattern as OnExportProgress, aimed at the query progress page.
        /// </summary>
        private void OnQueryProgress (string title, string message, int percent, bool show) {
            try {
                if (InvokeRequired) {
                    BeginInvoke (new ProgressMessageNotification (OnQueryProgress), title, message, percent, show);
                    return;
                }
                _pageProgressQuery.OnQueryProgressChanged (this, new QueryProgressEventArgs (percent));
            } catch (Exception e) {
                Logger.Error (e);
            }
        }

        #endregion

        #region Disposing

        protected override void Dispose (bool disposing) {
            // components holds the six pages, so they are disposed only on an explicit Dispose,
            // not from a finalizer.
            if (disposing && components != null) {
                components.Dispose ();
            }
            // The data reference is dropped on both paths; the object itself is not disposed here.
            if (_processResultQueryWizardData != null)
                _processResultQueryWizardData = null;

            base.Dispose (disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent ()
        {
            // Must exist before InitializePages, which adds every page to this container.
            this.components = new System.ComponentModel.Container ();
            this.SuspendLayout ();
            // 
            // ProcessResultQueryWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
            this.Name = "ProcessResultQueryWizard";
            // Design-time size only; InitControl docks the wizard to fill its parent at run time.
            this.Size = new System.Drawing.Size (661, 435);
            this.ResumeLayout (false);
        }

        #endregion

        #endregion
    }
}
