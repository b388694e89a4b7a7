using System;
using System.ComponentModel;
using System.Windows.Forms;
using log4net;
using EvmeVan.Db.Common;
using EvmeVan.Db.DataAccess;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Db.Frontend.UI.Wizard.Base;
using EvmeVan.Db.Frontend.UI.Wizard.Pages;
using EvmeVan.Utilities;

namespace EvmeVan.Db.Frontend.UI.Wizard
{
    /// <summary>
    /// The System Event Query Wizard.
    /// </summary>
    [ToolboxItem(false)]
    internal class SystemEventQueryWizard : WizardSheetHost
    {
        #region Fields

        /// <summary>
        /// Progress query page.
        /// </summary>
        private WizardPageProgressBar _pageProgressQuery;

        /// <summary>
        /// System Event query definition page.
        /// </summary>
        private SystemEventQueryDefinitionPage _systemEventQueryDefinitionPage;

        /// <summary>
        /// System Event query result page.
        /// </summary>
        private SystemEventQueryResultPage _systemEventQueryResultPage;

        /// <summary>
        /// SystemEventQueryWizardData instance to bind all pages.
        /// </summary>
        private SystemEventQueryWizardData _systemEventQueryWizardData = new SystemEventQueryWizardData();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        #endregion

        #region Ctor

        /// <summary>
        /// Initializes the <see cref="SystemEventQueryWizard"/> class.
        /// </summary>
        static SystemEventQueryWizard()
        {
            Logger = LogManager.GetLogger(typeof(SystemEventQueryWizard));
        }

        /// <summary>
        /// Creates a new instance of <see cref="SystemEventQueryWizard"/>.
        /// </summary>
        private SystemEventQueryWizard()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
        }

        /// <summary>
        /// Creates a new instance of <see cref="SystemEventQueryWizard"/> with the 
        /// system's database connection information.
        /// </summary>
        /// <param name="localDatabaseConnectionInformation">The local database connection information.</param>
        public SystemEventQueryWizard(DatabaseConnection localDatabaseConnectionInformation)
            : this()
        {
            if (localDatabaseConnectionInformation == null)
            {
                throw new ArgumentNullException("localDatabaseConnectionInformation");
            }

            LocalDatabaseConnection = localDatabaseConnectionInformation;

            //Set the query and criteria parameter from the database database
            LoadData();
            //Init and fill data into the controls of the using pages
            InitControl();
            //If need any special initializations
            InitializePages();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the logger.
        /// </summary>
        private static ILog Logger { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Fills the data into the pages.
        /// </summary>
        /// <param name="systemEventQueryWizardData">The system event query wizard data.</param>
        public void FillData(SystemEventQueryWizardData systemEventQueryWizardData)
        {
            _systemEventQueryWizardData = systemEventQueryWizardData;
            foreach (IWizardPage page in WizardPages)
            {
                if (page is WizardPageContentSystemBase)
                {
                    ((WizardPageContentSystemBase)page).FillData(_systemEventQueryWizardData);
                }
            }
        }

        /// <summary>
        /// Loads data into <see cref="_systemEventQueryWizardData"/>.
        /// </summary>
        /// <exception cref="DatabaseConnectionException">
        /// Thrown if any database connection initialization problems occurred.
        /// </exception>
        public void LoadData()
        {
            //Set the query and criteria parameter from the database database
            IDataQuery dataQuery = LocalDatabaseConnection.DatabaseConfigurationService.RequestQueryAccessToDatabase(
                 LocalDatabaseConnection.ActiveDatabase);

            SystemEventQueryDefinition systemEventQueryDefinition = dataQuery.CreateNewSystemEventQuery();
            PresetDateTimeRange(systemEventQueryDefinition.SearchCriteriaDateTime);

            _systemEventQueryWizardData.FillDataDefinition(systemEventQueryDefinition);
        }

        /// <summary>
        /// Executes the query for result.
        /// </summary>
        /// <exception cref="DatabaseConnectionException">
        /// Thrown if any database connection initialization problems occurred.
        /// </exception>
        /// <exception cref="QueryExecuteException">
        /// Thrown if any query initialization problems occurred.
        /// </exception>
        public void StartQueryForResult()
        {
            //Set the query and criteria parameter from the database database
            IDataQuery dataQuery = LocalDatabaseConnection.DatabaseConfigurationService.RequestQueryAccessToDatabase(
                LocalDatabaseConnection.ActiveDatabase);

            // Set up the delegate to be invoked on query progress changed:
            ProgressMessageNotification systemEventQueryProgress = OnQueryProgress;

            // Set up the delegate to be invoked asynchronously when the
            // query has completed.
            SystemEventQueryExecutionFinished systemEventQueryProcessFinished = OnSystemEventQueryFinished;

            // Start the query; OnSystemEventQueryFinished will get called when the query has finished.
            dataQuery.StartQueryExecution(_systemEventQueryWizardData.SystemEventQueryTemplateCurrent.SystemEventQueryDefinition, systemEventQueryProgress, systemEventQueryProcessFinished);
        }

        #endregion

        /// <summary>
        /// Resets the data class.
        /// </summary>
        protected override void ResetDataClass()
        {
            _systemEventQueryWizardData.Reset();
        }

        /// <summary>
        /// Initializations to the Form control.
        /// </summary>
        private void InitControl()
        {
            Dock = DockStyle.Fill;
            AutoScroll = true;
        }

        /// <summary>
        /// Initializes the pages.
        /// </summary>
        private void InitializePages()
        {
            //Init the first page of the wizard.
            _systemEventQueryDefinitionPage = new SystemEventQueryDefinitionPage(this);
            _systemEventQueryDefinitionPage.WizardPageDataChanged += OnWizardPageDataChanged;
            AddPage(_systemEventQueryDefinitionPage);
            // Before all controls got their parents and the page will be disposed.
            components.Add(_systemEventQueryDefinitionPage);

            
            //Init the second page
            _pageProgressQuery = new WizardPageProgressBar(this, Resources.StrSearchInProgress)
                                     {
                                         ActionDelegate =
                                             _systemEventQueryDefinitionPage.DoAction
                                     };
            _pageProgressQuery.AddToolBarIconToVisible(_systemEventQueryDefinitionPage.GetToolBarIconKeys());
            AddPage(_pageProgressQuery);
            // Before all controls got their parents and the page will be disposed.
            components.Add(_pageProgressQuery);
            
            //Init the third page of the wizard
            _systemEventQueryResultPage = new SystemEventQueryResultPage(this);
            AddPage(_systemEventQueryResultPage);
            // Before all controls got their parents and the page will be disposed.
            components.Add(_systemEventQueryResultPage);

            //Fill all the data to all pages of the wizard
            FillData(_systemEventQueryWizardData);
        }

        /// <summary>
        /// Called when [query progress].
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <param name="percent">The percent.</param>
        /// <param name="show">if set to <c>true</c> [show].</param>
        private void OnQueryProgress(string title, string message, int percent, bool show)
        {
            try
            {
                // If called from a different thread, we must use the Invoke method
                // to marshal the call to the proper thread.
                if (InvokeRequired)
                {
                    BeginInvoke(new ProgressMessageNotification(OnQueryProgress), title, message, percent, show);
                    return;
                }

                _pageProgressQuery.OnQueryProgressChanged(this, new QueryProgressEventArgs(percent));
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
        }

        /// <summary>
        /// Called when [system event query finished].
        /// </summary>
        /// <param name="systemEventQueryResult">The system event query result.</param>
        /// <param name="dataAccessException">The data access exception.</param>
        private void OnSystemEventQueryFinished(SystemEventQueryResult systemEventQueryResult, DataAccessException dataAccessException)
        {
            // Like the custom progress message, we need to handle this on another thread
            // Use the Invoke or BeginInvoke to marshal the call to the correct thread.
            if (InvokeRequired)
            {
                BeginInvoke(new SystemEventQueryExecutionFinished(OnSystemEventQueryFinished), systemEventQueryResult, dataAccessException);
                return;
            }

            try
            {
                // do we have an exception, too?
                if (dataAccessException != null)
                {
                    ModalMessageBox.ShowErrorMessage(this, dataAccessException.Message, Resources.AppName);
                }

                // do we have a complete result?
                if (systemEventQueryResult != null)
                {
                    _systemEventQueryWizardData.SystemEventQueryResult = systemEventQueryResult;
                    _systemEventQueryResultPage.FillData(_systemEventQueryWizardData);
                }

                // close the progress bar
                OnQueryProgress(string.Empty, string.Empty, 100, false);

                // finally close the wizard (which really means proceeding to the next page)
                Forward();
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            if(_systemEventQueryWizardData != null)
            {
                _systemEventQueryWizardData = null;
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();

            SuspendLayout();

            
            // system event query wizard
            
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Name = "SystemEventQueryWizard";
            Size = new System.Drawing.Size(661, 435);

            ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
