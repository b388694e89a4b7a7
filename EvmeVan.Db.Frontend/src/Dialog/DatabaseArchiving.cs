/*
 * Lets the operator copy the productive database into a newly created archive database on a server
 * they enter. Every edit to the archive host, port, password or name rebuilds
 * `_archiveDatabaseInfo`, and the Archive button is enabled only while that info reports itself
 * valid. A click on Archive checks, in this order, that data acquisition is stopped, that the
 * productive database and the archive server can be reached, and that the name is valid. It then
 * asks for confirmation and starts archiving with two callbacks. The finish callback may run on
 * the archiving thread, so it hops back to the UI thread before it re-enables the form and reports
 * the result.
 */
namespace EvmeVan.Db.Frontend.UI.Dialog {

    using System;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    using log4net;

    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinMaskedEdit;
    using Infragistics.Win.UltraWinToolTip;
    using EvmeVan.Db.Common;
    using EvmeVan.Db.DataAccess;
    using EvmeVan.Db.Frontend.Help;
    using EvmeVan.Db.Frontend.Properties;
    using EvmeVan.Db.Services;
    using EvmeVan.Db.Services.Configuration;
    using System.Drawing;

    /// <summary>
    /// This UI dialog archives the productive database into a new archive database.
    /// </summary>
    public class DatabaseArchiving : Form {

        #region Private member variables

        /// <summary>
        /// logger object
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(typeof(DatabaseArchiving));

        /// <summary>
        /// the tool tip manager takes over control of display of the tool tips
        /// </summary>
        private readonly UltraToolTipManager _toolTipManager = new UltraToolTipManager();

        /// <summary>
        /// the information on the Archive database
        /// </summary>
        private ArchiveDatabaseInfo _archiveDatabaseInfo;

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseArchiving"/> class.
        /// </summary>
        /// <param name="globalConfigurationService">the global configuration service</param>
        /// <param name="databaseConfigurationService">the database configuration service used by the dialog</param>
        public DatabaseArchiving(IGlobalConfigurationService globalConfigurationService, IDatabaseConfigurationService databaseConfigurationService) {
            // The services must be assigned before `InitializeContent`, which reads the productive
            // database info from `GlobalConfigurationService`.
            this.GlobalConfigurationService = globalConfigurationService;
            this.DatabaseConfigurationService = databaseConfigurationService;

            // The designer has to create the controls first. `InitializeComponentText` then
            // replaces the designer's fixed English texts with resource texts, and
            // `InitializeContent` fills in values and resets the progress bar.
            this.InitializeComponent();
            this.InitializeComponentText();
            this.InitializeContent();

            // setup tool tips
            var archiveDatabaseNameUltraToolTipInfo = new UltraToolTipInfo {
                ToolTipText = Resources.ToolTipArchiveDatabaseName
            };
            // The tooltip shows the same resource text that `CheckConditions` appends to the
            // invalid-name error, so the operator sees the naming rule both before and after a
            // failed attempt.
            this._toolTipManager.SetUltraToolTip(this._editArchiveDatabaseName, archiveDatabaseNameUltraToolTipInfo);
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Determines whether the data for the archive database database can be read
        /// </summary>
        /// <returns><c>true</c> if the database can be derived. Otherwise <c>false</c></returns>
        private bool CheckArchiveDatabaseName() {
            // `_archiveDatabaseInfo` is non-null here because the Archive button starts disabled
            // and only `OnValueChanged` enables it, after assigning this field.
            var name = this._archiveDatabaseInfo.ArchiveName;
            if (!string.IsNullOrEmpty(name)) {
                // The first character must be an ASCII letter or underscore, and the rest may be
                // letters, digits or underscores. For example, "Arch_01" and "_x" match, while
                // "01Arch", "my-db" and "a b" fail.
                var regexp = new Regex(@"^([a-z]|[A-Z]|[_]{1})([a-zA-Z0-9_]*)$");
                Match match = regexp.Match(name);
                return match.Success;
            }
            // A null or empty name is rejected without running the regex.
            return false;
        }

        /// <summary>
        /// Handles checking all preconditions.
        /// </summary>
        /// <returns><c>true</c>, if all conditions are met. Otherwise <c>false</c>.</returns>
        private bool CheckConditions() {
            // check stopped data acquisition
            if (!this.DataAcquisitionStopped()) {
                // present message that data acquisition must be stopped
                ModalMessageBox.ShowErrorMessage(this, Resources.E_DatabaseArchiveDataAcquistion, Resources.DatabaseArchiveTitel);
                // The checks stop at the first failure, so the operator gets exactly one error
                // message per click. The later checks, which contact servers, are not attempted
                // while acquisition is running.
                return false;
            }

            // check database connection
            if (!this.CheckDatabaseConnection(this.GlobalConfigurationService.GlobalConfiguration.ProductiveDatabaseInfo)) {
                // present message that database connection configured is invalid
                ModalMessageBox.ShowErrorMessage(this, Resources.E_DatabaseArchiveProductiveDatabaseInvalid, Resources.DatabaseArchiveTitel);
                // The productive database is checked through the global configuration, the same
                // info later passed to `RequestArchivingAccessToDatabase`.
                return false;
            }
            
            // check database server
            if (!this.CheckDatabaseServer(this._archiveDatabaseInfo)) {
                // present message that database server configured is invalid
                ModalMessageBox.ShowErrorMessage(this, Resources.E_DatabaseArchiveArchiveDatabaseServerInvalid, Resources.DatabaseArchiveTitel);
                // Only the archive server is checked here. The archive database itself is still to
                // be created, so its name is checked separately as text.
                return false;
            }
            
            // check persistent database name
            if (!this.CheckArchiveDatabaseName()) {
                // present message that database name configured is invalid
                var message = string.Format(CultureInfo.InvariantCulture, "{0}\n{1}", Resources.E_DatabaseArchiveArchiveDatabaseNameInvalid, Resources.ToolTipArchiveDatabaseName);
                // The message puts the error text on the first line and the naming rule from the
                // tooltip on the second.
                ModalMessageBox.ShowErrorMessage(this, message, Resources.DatabaseArchiveTitel);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Determines whether the configuration of the <paramref name="databaseInfo"/> database and the user credentails is valid.
        /// </summary>
        /// <param name="databaseInfo">the configuration data of the current database</param>
        /// <returns><c>true</c> if the configuration is valid and the connection to the database can be established. Otherwise <c>false</c></returns>
        private bool CheckDatabaseConnection(DatabaseInfo databaseInfo) {
            // Any detail in the service's result is dropped, and only `Succeeded` decides the
            // outcome.
            var result = this.DatabaseConfigurationService.IsValidDatabase(databaseInfo);
            return result.Succeeded;
        }

        /// <summary>
        /// Verifies whether a connection to the database server can be established with the configuration data of the <paramref name="archiveDatabaseInfo"/>.
        /// </summary>
        /// <param name="archiveDatabaseInfo">the <see cref="ArchiveDatabaseInfo"/> of the connection to be checked</param>
        /// <returns><c>true</c> if a valid connection to the database server can be established. Otherwise <c>false</c></returns>
        private bool CheckDatabaseServer(ArchiveDatabaseInfo archiveDatabaseInfo) {
            // A fresh server-access object is requested from the configuration service for each
            // check.
            var databaseServer = this.DatabaseConfigurationService.RequestDatabaseServerAccess();
            // The server check receives what `CloneWithoutPassword` returns rather than
            // `ServerInfo` itself. `StartArchiving` later gets `ServerInfo` unchanged.
            DatabaseServerInfo checkInfo = archiveDatabaseInfo.ServerInfo.CloneWithoutPassword();
            var result = databaseServer.IsValidDatabaseServer(checkInfo);
            return result.Succeeded;
        }

        /// <summary>
        /// Determines whether the data acquisition is stopped for all available forms.
        /// </summary>
        /// <returns><c>true</c> if all forms configured to not do data acquisition</returns>
        private bool DataAcquisitionStopped() {
            // This is called both when the form is shown, as a warning, and on each Archive click,
            // as a blocking error.
            var databaseAdministration = this.DatabaseConfigurationService.RequestAdministrationAccessToDatabase();

            // currently we are optimistic that no data acquisition is activitated
            bool result = true;
            // When no administration access is returned, no entries are inspected and the method
            // reports acquisition as stopped.
            if (databaseAdministration != null) {
                try {
                    PressControlConfiguration pressControlConfiguration = databaseAdministration.LoadCurrentPressControlConfiguration();
                    foreach (var entry in pressControlConfiguration.Entries) {
                        if (entry.IsDataAcquisitionEnabled) {
                            // One entry with acquisition enabled is enough to return false, so the
                            // loop breaks at the first one found.
                            result = false;
                            break;
                        }
                    }
                } catch (DataAccessException ex) {
                    // The load failure is shown to the operator here, and the method returns
                    // `result` as it stands at that point.
                    ModalMessageBox.ShowErrorMessage(this, ex.Message, Resources.DatabaseArchiveTitel);
                }
            }
            return result;
        }

        /// <summary>
        /// The database configuration service used by the dialog.
        /// </summary>
        private IDatabaseConfigurationService DatabaseConfigurationService {
            // Set once by the constructor and read by every check and by `OnClickArchive`.
            get; set;
        }

        /// <summary>
        /// The global configuration service.
        /// </summary>
        private IGlobalConfigurationService GlobalConfigurationService {
            // Set once by the constructor. Supplies the productive database info and the dump path
            // passed to `StartArchiving`.
            get; set;
        }

        /// <summary>
        /// Initializes texts to the user interface components and the default properties
        /// </summary>
        private void InitializeComponentText() {
            // These resource texts override the `Text` values assigned in `InitializeComponent`,
            // which is why this runs after it.
            this.Text = Resources.DatabaseArchiveTitel;
            this.Icon = Properties.Resources.Logo161;
            this._groupPRCDBService.Text = Resources.DatabaseArchiveProductiveDatabase;
            this._labelServiceHost.Text = Resources.DatabaseArchiveHost;
            this._labelServicePort.Text = Resources.DatabaseArchivePort;

            this._groupArchiveDatabase.Text = Resources.DatabaseArchiveArchiveDatabase;
            this._labelArchiveHost.Text = Resources.DatabaseArchiveHost;
            this._labelArchivePort.Text = Resources.DatabaseArchivePort;
            this._labelArchivePassword.Text = Resources.DatabaseArchivePassword;
            this._labelArchiveDatabaseName.Text = Resources.DatabaseArchiveArchiveDatabaseNamePrompt;
            this._buttonArchiveDatabase.Text = Resources.DatabaseArchiveButtonArchive;
            // The button starts disabled and is enabled only by `OnValueChanged` once the entered
            // archive info is valid.
            this._buttonArchiveDatabase.Enabled = false;

            this._buttonClose.Text = Resources.ButtonClose;
        }

        /// <summary>
        /// Initializes the content of the user interface.
        /// </summary>
        private void InitializeContent() {
            // initialize Productive Database for PRCDB-Service
            var serviceServerInfo = this.GlobalConfigurationService.GlobalConfiguration.ProductiveDatabaseInfo.ServerInfo;
            // The productive server is shown read-only. It comes from the global configuration and
            // is not edited in this dialog.
            this._editServiceHost.Enabled = false;
            this._editServiceHost.Text = serviceServerInfo.Host;
            this._editServicePort.Enabled = false;
            // The port is formatted with the invariant culture so it never picks up group
            // separators from the operator's locale.
            this._editServicePort.Text = string.Format(CultureInfo.InvariantCulture, "{0}", serviceServerInfo.Port);

            // cancel button
            this.CancelButton = this._buttonClose;

            // initialize help request
            this.HelpRequested += this.OnDatabaseArchivingHelpRequested;
            
            // The designer sets the bar to `Marquee`. Switching to `Continuous` with speed 0 and
            // `Maximum` 0 shows an empty, still bar until `StartProgress` runs.
            this._progressBar.Style = ProgressBarStyle.Continuous;
            this._progressBar.MarqueeAnimationSpeed = 0;
            this._progressBar.Value = 0;
            this._progressBar.Maximum = 0;
            this._progressBar.Refresh();

        }

        /// <summary>
        /// Notification that the archiving has finished.
        /// </summary>
        /// <param name="dataAccessException">information of an occured exception or <c>null</c></param>
        /// <remarks>
        /// This notification method is active because it has been declared as a delegate. It will be called on the thread which executes the
        /// archiving. Thus if you want to modify properties in the forms of the application you need at first to get the forms thread since
        /// this notification method runs in the threads context of the notification thread. 
        /// </remarks>
        private void OnArchivingFinished(DataAccessException dataAccessException) {
            // Exceptions thrown while showing the result are caught at the bottom and reported as
            // an execution error, not left to escape on the UI thread.
            try {
                // Check: Running on the forms thread?
                if (this.InvokeRequired) {
                    // `BeginInvoke` queues this same method with the same argument on the form's
                    // thread and does not wait, so the archiving thread can finish. The `return`
                    // makes the body run only once, on the UI thread.
                    this.BeginInvoke(new ArchivingFinished(this.OnArchivingFinished), new object[] { dataAccessException });
                    // Code after this point touches controls, so it must run only in the
                    // marshalled call.
                    return;
                }

                // Stop all progress UI reporting
                this.StopProgress();

                // Check if there was a problem
                if (dataAccessException == null) {
                    // Report Success
                    ModalMessageBox.ShowInfoMessage(this, Resources.M_DatabaseArchiveSuccess, Resources.DatabaseArchiveTitel);

                    // reset form editors
                    this._editArchiveHost.Text = string.Empty;
                    // After a success the archive fields are cleared, so the next archive has to
                    // be entered from scratch.
                    this._editArchivePort.Text = string.Empty;
                    // The password field is cleared along with the other archive fields.
                    this._editArchivePassword.Text = string.Empty;
                    this._editArchiveDatabaseName.Text = string.Empty;
                } else {
                    // Report problem occurred
                    ModalMessageBox.ShowErrorMessage(this, dataAccessException.Message, Resources.DatabaseArchiveTitel);
                }

                // lock form to initial state
                this._buttonClose.Enabled = true;
                // The form stays disabled from the Archive click until this point, so the operator
                // cannot start a second archive or close the dialog while one runs.
                this.Cursor = Cursors.Default;
                this.Enabled = true;
            } catch (Exception ex) {
                // The exception message fills the `{0}` placeholder of the execution-error
                // resource text.
                var message = string.Format(CultureInfo.InvariantCulture, Resources.E_DatabaseArchiveExecution, ex.Message);
                ModalMessageBox.ShowErrorMessage(this, message, Resources.DatabaseArchiveTitel);
            }
        }

        /// <summary>
        /// Notification of a status message and progress percentage 
        /// during the creation of a database dump.
        /// </summary>
        /// <param name="title">the title of message</param>
        /// <param name="message">the status message to show</param>
        /// <param name="percent">percent complete</param>
        /// <param name="show">flag that demands showing</param>
        private void OnArchivingProgress(string title, string message, int percent, bool show) {
            // Progress values are not shown in any control. The bar runs as a marquee between
            // `StartProgress` and `StopProgress`.
            try {
                if (this.InvokeRequired) {
                    // All four arguments are packed in declaration order, because `BeginInvoke`
                    // passes them to the delegate by position.
                    this.BeginInvoke(new ProgressMessageNotification(this.OnArchivingProgress), new object[] { title, message, percent, show });
                    return;
                }
            } catch (Exception ex) {
                // A failure here is logged at debug level only and never shown, so progress
                // notifications cannot interrupt the operator.
                DatabaseArchiving.Logger.Debug("OnArchivingProgress: ", ex);
            }
        }

        /// <summary>
        /// Event handler for click on <c>Archive</c> button
        /// </summary>
        /// <param name="sender">source of event</param>
        /// <param name="e">parameters for event</param>
        private void OnClickArchive(object sender, EventArgs e) {
            // update user interface
            this._buttonClose.Enabled = false;
            // The form is disabled before any check runs. The checks contact servers and show
            // modal messages, and a second click must not start another run meanwhile.
            this.Cursor = Cursors.WaitCursor;
            this.Enabled = false;

            // check all the conditions
            if (!this.CheckConditions()) {
                // lock form to initial state
                this._buttonClose.Enabled = true;
                this.Cursor = Cursors.Default;
                this.Enabled = true;
                // Every path that does not hand control to `OnArchivingFinished` restores the
                // close button, the cursor and the form's enabled state itself.
                return;
            }

            // demand confirmation
            var confirmationResult = ModalMessageBox.AskYesNoQuestion(this, Resources.M_DatabaseArchiveExecuteArchive, Resources.DatabaseArchiveTitel, true, false);

            // check confirmation
            if (confirmationResult == DialogResult.Yes) {
                // start the progress
                this.StartProgress();

                // prepare operation
                try {
                    // Archiving access is requested for the productive database, the source of the
                    // copy.
                    IDatabaseArchive databaseArchive = this.DatabaseConfigurationService.RequestArchivingAccessToDatabase(this.GlobalConfigurationService.GlobalConfiguration.ProductiveDatabaseInfo);
                    // The two callbacks are passed as delegates. The form stays disabled after
                    // this returns and is re-enabled only by `OnArchivingFinished`.
                    databaseArchive.StartArchiving(this._archiveDatabaseInfo.ServerInfo, this._archiveDatabaseInfo.ArchiveName, this.GlobalConfigurationService.DatabaseDumpPath, this.OnArchivingProgress, this.OnArchivingFinished);
                } catch (Exception ex) {
                    // lock form to initial state
                    this._buttonClose.Enabled = true;
                    this.Cursor = Cursors.Default;
                    this.Enabled = true;
                    // If archiving could not be started, no finish notification will come, so the
                    // progress bar is stopped here.
                    this.StopProgress();

                    // Uses the same execution-error format as the finish handler's own failure
                    // path.
                    var message = string.Format(CultureInfo.InvariantCulture, Resources.E_DatabaseArchiveExecution, ex.Message);
                    ModalMessageBox.ShowErrorMessage(this, message, Resources.DatabaseArchiveTitel);
                }
            } else {
                // lock form to initial state
                this._buttonClose.Enabled = true;
                // Answering No leaves the entered values in place and only restores the form.
                this.Cursor = Cursors.Default;
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Event handler for click on <c>Close</c> button
        /// </summary>
        /// <param name="sender">source of event</param>
        /// <param name="e">parameters for event</param>
        private void OnClickClose(object sender, EventArgs e) {
            // Also reached through Escape, since `InitializeContent` makes `_buttonClose` the
            // form's `CancelButton`.
            this.Close();
        }

        /// <summary>
        /// Event handler for help request.
        /// </summary>
        /// <param name="sender">source of event</param>
        /// <param name="e">parameters for event</param>
        private void OnDatabaseArchivingHelpRequested(object sender, HelpEventArgs e) {
            // Reached through F1 and through the title-bar help button, which
            // `InitializeComponent` turns on with `HelpButton`.
            OnlineHelp.OpenHelp(this, OnlineHelpKey.DialogsDatabaseArchive);
            // Marking the request handled stops it from being passed on to parent controls.
            e.Handled = true;
        }

        /// <summary>
        /// Event handler for shown event for the form.
        /// </summary>
        /// <param name="sender">source of event</param>
        /// <param name="e">parameters for event</param>
        private void OnShownForm(object sender, EventArgs e) {
            // check and alert stopped data acquisition
            this.StopProgress();
            // When the form appears, a running acquisition is only reported as information.
            // Blocking happens later, in `CheckConditions`.
            if (!this.DataAcquisitionStopped()) {
                // The error resource is shown as an info message here, so the operator is warned
                // without being told the dialog failed.
                ModalMessageBox.ShowInfoMessage(this, Resources.E_DatabaseArchiveDataAcquistion, Resources.DatabaseArchiveTitel);
            }
        }

        /// <summary>
        /// Event handler for value changed for input field in the archive database server group.
        /// </summary>
        /// <param name="sender">source of event</param>
        /// <param name="e">parameters for event</param>
        private void OnValueChanged(object sender, EventArgs e) {

            // Zero is the fallback port whenever the text cannot be parsed. For example, an empty
            // field or "abc" gives a `FormatException`, so port 0 is passed on and `IsValid`
            // judges the result.
            int port = 0;
            try {
                // The input mask "nnnnn" limits entry to five digits, so "99999" parses to 99999.
                // The overflow branch only guards text that bypasses the mask.
                port = int.Parse(this._editArchivePort.Text, CultureInfo.InvariantCulture);
            } catch (ArgumentNullException) {
                // there is no string to interpret in value
                // OK abort processing - port is already initialized to 0
            } catch (FormatException) {
                // there is no port number to be interpreted in value
                // OK abort processing - port is already initialized to 0
            } catch (OverflowException) {
                // port number is greater than integer maximum value
                // OK abort processing - port is already initialized to 0
            }
            // Handles edits to the host, port, password and name fields. All four are read on
            // every change, so the info always matches the current field contents.
            var databaseServerInfo = new DatabaseServerInfo(this._editArchiveHost.Text, port, this._editArchivePassword.Text);
            // A new instance replaces the previous one, so nothing from earlier edits is carried
            // over.
            this._archiveDatabaseInfo = new ArchiveDatabaseInfo(databaseServerInfo, this._editArchiveDatabaseName.Text);
            // `IsValid` alone gates the button. The stricter name pattern and the server
            // reachability are checked only when Archive is clicked.
            if (this._archiveDatabaseInfo.IsValid) {
                this._buttonArchiveDatabase.Enabled = true;
            } else {
                this._buttonArchiveDatabase.Enabled = false;
            }
        }

        /// <summary>
        /// Starts the progress indicator,
        /// </summary>
        private void StartProgress() {
            // The marquee shows activity without a percentage, because `OnArchivingProgress` never
            // sets `Value`.
            this._progressBar.Style = ProgressBarStyle.Marquee;
            // This is the delay in milliseconds between marquee animation steps.
            this._progressBar.MarqueeAnimationSpeed = 70;
            // `Maximum` is raised back from the 0 set by `StopProgress`.
            this._progressBar.Maximum = 100;
        }

        /// <summary>
        /// Ends the progress indicator.
        /// </summary>
        private void StopProgress() {
            // Called from `InitializeContent`'s twin settings, from the finish handler, from the
            // start-failure path and when the form is shown, so the bar always ends empty and
            // still.
            this._progressBar.Style = ProgressBarStyle.Continuous;
            this._progressBar.MarqueeAnimationSpeed = 0;
            // `Maximum` is set to 0 before `Value`. `Value` is then set to 0, which stays within
            // the new range.
            this._progressBar.Maximum = 0;
            this._progressBar.Value = 0;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The productive-service group holds only read-only display controls. The archive group
        /// holds the four inputs wired to `OnValueChanged`, the Archive button and the progress
        /// bar.
        /// </summary>
        private UltraGroupBox _groupPRCDBService;
        private UltraMaskedEdit _editServicePort;
        private UltraTextEditor _editServiceHost;
        private UltraLabel _labelServicePort;
        private UltraLabel _labelServiceHost;
        private UltraGroupBox _groupArchiveDatabase;
        private UltraButton _buttonClose;
        private UltraButton _buttonArchiveDatabase;
        private UltraTextEditor _editArchiveDatabaseName;
        private UltraLabel _labelArchiveDatabaseName;
        private UltraMaskedEdit _editArchivePort;
        private UltraTextEditor _editArchivePassword;
        private UltraTextEditor _editArchiveHost;
        private UltraLabel _labelArchivePassword;
        private UltraLabel _labelArchivePort;
        private UltraLabel _labelArchiveHost;
        private ProgressBar _progressBar;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Only managed components are released when `disposing` is true. `_toolTipManager` is
            // not added to `components`, so it is not disposed here.
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            this._groupPRCDBService = new UltraGroupBox();
            this._editServicePort = new UltraMaskedEdit();
            this._editServiceHost = new UltraTextEditor();
            this._labelServicePort = new UltraLabel();
            this._labelServiceHost = new UltraLabel();
            this._groupArchiveDatabase = new UltraGroupBox();
            this._progressBar = new ProgressBar();
            this._buttonArchiveDatabase = new UltraButton();
            this._editArchiveDatabaseName = new UltraTextEditor();
            this._labelArchiveDatabaseName = new UltraLabel();
            this._editArchivePort = new UltraMaskedEdit();
            this._editArchivePassword = new UltraTextEditor();
            this._editArchiveHost = new UltraTextEditor();
            this._labelArchivePassword = new UltraLabel();
            this._labelArchivePort = new UltraLabel();
            this._labelArchiveHost = new UltraLabel();
            this._buttonClose = new UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this._groupPRCDBService)).BeginInit();
            this._groupPRCDBService.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._editServiceHost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupArchiveDatabase)).BeginInit();
            this._groupArchiveDatabase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._editArchiveDatabaseName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._editArchivePassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._editArchiveHost)).BeginInit();
            this.SuspendLayout();
            // 
            // _groupPRCDBService
            // 
            this._groupPRCDBService.Controls.Add(this._editServicePort);
            this._groupPRCDBService.Controls.Add(this._editServiceHost);
            this._groupPRCDBService.Controls.Add(this._labelServicePort);
            this._groupPRCDBService.Controls.Add(this._labelServiceHost);
            this._groupPRCDBService.Location = new Point(12, 12);
            this._groupPRCDBService.Name = "_groupPRCDBService";
            this._groupPRCDBService.Size = new Size(379, 104);
            this._groupPRCDBService.TabIndex = 1;
            this._groupPRCDBService.Text = "Productive Database for PRCDB-Service";
            // 
            // _editServicePort
            // 
            this._editServicePort.EditAs = EditAsType.Integer;
            this._editServicePort.Enabled = false;
            this._editServicePort.InputMask = "nnnnn";
            this._editServicePort.Location = new Point(96, 61);
            this._editServicePort.Name = "_editServicePort";
            this._editServicePort.Size = new Size(64, 20);
            this._editServicePort.TabIndex = 2;
            // 
            // _editServiceHost
            // 
            this._editServiceHost.Enabled = false;
            this._editServiceHost.Location = new Point(96, 34);
            this._editServiceHost.MaxLength = 30;
            this._editServiceHost.Name = "_editServiceHost";
            this._editServiceHost.Size = new Size(151, 21);
            this._editServiceHost.TabIndex = 1;
            // 
            // _labelServicePort
            // 
            appearance1.TextVAlignAsString = "Middle";
            this._labelServicePort.Appearance = appearance1;
            this._labelServicePort.Location = new Point(7, 61);
            this._labelServicePort.Name = "_labelServicePort";
            this._labelServicePort.Size = new Size(84, 21);
            this._labelServicePort.TabIndex = 1;
            this._labelServicePort.Text = "Port";
            // 
            // _labelServiceHost
            // 
            appearance2.TextVAlignAsString = "Middle";
            this._labelServiceHost.Appearance = appearance2;
            this._labelServiceHost.Location = new Point(7, 32);
            this._labelServiceHost.Name = "_labelServiceHost";
            this._labelServiceHost.Size = new Size(84, 21);
            this._labelServiceHost.TabIndex = 0;
            this._labelServiceHost.Text = "Host";
            // 
            // _groupArchiveDatabase
            // 
            this._groupArchiveDatabase.Controls.Add(this._progressBar);
            this._groupArchiveDatabase.Controls.Add(this._buttonArchiveDatabase);
            this._groupArchiveDatabase.Controls.Add(this._editArchiveDatabaseName);
            this._groupArchiveDatabase.Controls.Add(this._labelArchiveDatabaseName);
            this._groupArchiveDatabase.Controls.Add(this._editArchivePort);
            this._groupArchiveDatabase.Controls.Add(this._editArchivePassword);
            this._groupArchiveDatabase.Controls.Add(this._editArchiveHost);
            this._groupArchiveDatabase.Controls.Add(this._labelArchivePassword);
            this._groupArchiveDatabase.Controls.Add(this._labelArchivePort);
            this._groupArchiveDatabase.Controls.Add(this._labelArchiveHost);
            this._groupArchiveDatabase.Location = new Point(12, 122);
            this._groupArchiveDatabase.Name = "_groupArchiveDatabase";
            this._groupArchiveDatabase.Size = new Size(379, 223);
            this._groupArchiveDatabase.TabIndex = 2;
            this._groupArchiveDatabase.Text = "Archive Database to Create";
            // 
            // _progressBar
            // 
            this._progressBar.Location = new Point(7, 194);
            this._progressBar.Name = "_progressBar";
            this._progressBar.Size = new Size(366, 23);
            this._progressBar.Style = ProgressBarStyle.Marquee;
            this._progressBar.TabIndex = 10;
            // 
            // _buttonArchiveDatabase
            // 
            this._buttonArchiveDatabase.Location = new Point(253, 148);
            this._buttonArchiveDatabase.Name = "_buttonArchiveDatabase";
            this._buttonArchiveDatabase.Size = new Size(120, 23);
            this._buttonArchiveDatabase.TabIndex = 8;
            this._buttonArchiveDatabase.Text = "Archive";
            this._buttonArchiveDatabase.Click += new EventHandler(this.OnClickArchive);
            // 
            // _editArchiveDatabaseName
            // 
            this._editArchiveDatabaseName.Location = new Point(7, 148);
            this._editArchiveDatabaseName.Name = "_editArchiveDatabaseName";
            this._editArchiveDatabaseName.Size = new Size(240, 21);
            this._editArchiveDatabaseName.TabIndex = 7;
            this._editArchiveDatabaseName.ValueChanged += new EventHandler(this.OnValueChanged);
            // 
            // _labelArchiveDatabaseName
            // 
            this._labelArchiveDatabaseName.Location = new Point(6, 117);
            this._labelArchiveDatabaseName.Name = "_labelArchiveDatabaseName";
            this._labelArchiveDatabaseName.Size = new Size(227, 25);
            this._labelArchiveDatabaseName.TabIndex = 4;
            this._labelArchiveDatabaseName.Text = "Name for the archive database to be created";
            // 
            // _editArchivePort
            // 
            this._editArchivePort.EditAs = EditAsType.Integer;
            this._editArchivePort.InputMask = "nnnnn";
            this._editArchivePort.Location = new Point(96, 61);
            this._editArchivePort.Name = "_editArchivePort";
            this._editArchivePort.Size = new Size(64, 20);
            this._editArchivePort.TabIndex = 5;
            this._editArchivePort.ValueChanged += new EventHandler(this.OnValueChanged);
            // 
            // _editArchivePassword
            // 
            this._editArchivePassword.Location = new Point(96, 88);
            this._editArchivePassword.MaxLength = 30;
            this._editArchivePassword.Name = "_editArchivePassword";
            this._editArchivePassword.PasswordChar = '*';
            this._editArchivePassword.Size = new Size(151, 21);
            this._editArchivePassword.TabIndex = 6;
            this._editArchivePassword.ValueChanged += new EventHandler(this.OnValueChanged);
            // 
            // _editArchiveHost
            // 
            this._editArchiveHost.Location = new Point(96, 34);
            this._editArchiveHost.MaxLength = 30;
            this._editArchiveHost.Name = "_editArchiveHost";
            this._editArchiveHost.Size = new Size(151, 21);
            this._editArchiveHost.TabIndex = 4;
            this._editArchiveHost.ValueChanged += new EventHandler(this.OnValueChanged);
            // 
            // _labelArchivePassword
            // 
            appearance3.TextVAlignAsString = "Middle";
            this._labelArchivePassword.Appearance = appearance3;
            this._labelArchivePassword.Location = new Point(6, 90);
            this._labelArchivePassword.Name = "_labelArchivePassword";
            this._labelArchivePassword.Size = new Size(84, 21);
            this._labelArchivePassword.TabIndex = 2;
            this._labelArchivePassword.Text = "Password";
            // 
            // _labelArchivePort
            // 
            appearance4.TextVAlignAsString = "Middle";
            this._labelArchivePort.Appearance = appearance4;
            this._labelArchivePort.Location = new Point(7, 61);
            this._labelArchivePort.Name = "_labelArchivePort";
            this._labelArchivePort.Size = new Size(84, 21);
            this._labelArchivePort.TabIndex = 1;
            this._labelArchivePort.Text = "Port";
            // 
            // _labelArchiveHost
            // 
            appearance5.TextVAlignAsString = "Middle";
            this._labelArchiveHost.Appearance = appearance5;
            this._labelArchiveHost.Location = new Point(7, 32);
            this._labelArchiveHost.Name = "_labelArchiveHost";
            this._labelArchiveHost.Size = new Size(84, 21);
            this._labelArchiveHost.TabIndex = 0;
            this._labelArchiveHost.Text = "Host";
            // 
            // _buttonClose
            // 
            this._buttonClose.Location = new Point(265, 351);
            this._buttonClose.Name = "_buttonClose";
            this._buttonClose.Size = new Size(120, 23);
            this._buttonClose.TabIndex = 9;
            this._buttonClose.Text = "Close";
            this._buttonClose.Click += new EventHandler(this.OnClickClose);
            // 
            // DatabaseArchiving
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(404, 385);
            this.Controls.Add(this._buttonClose);
            this.Controls.Add(this._groupArchiveDatabase);
            this.Controls.Add(this._groupPRCDBService);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DatabaseArchiving";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Archive Database";
            this.Shown += new EventHandler(this.OnShownForm);
            ((System.ComponentModel.ISupportInitialize)(this._groupPRCDBService)).EndInit();
            this._groupPRCDBService.ResumeLayout(false);
            this._groupPRCDBService.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._editServiceHost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupArchiveDatabase)).EndInit();
            this._groupArchiveDatabase.ResumeLayout(false);
            this._groupArchiveDatabase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._editArchiveDatabaseName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._editArchivePassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._editArchiveHost)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
