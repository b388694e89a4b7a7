/*
 * Edits the production and archive database server settings, the archive selection, the viewer's
 * database mode and three threshold keys, and commits them to the global configuration. Both
 * database infos are cloned at construction, and every edit goes into the clones or into fields,
 * never straight into the configuration. A connection test copies validated server info into a
 * clone and clears a needs-check flag. Any further edit of host, port or password sets that flag
 * again unless the text matches the stored info. OK refuses to commit while a required server is
 * untested or invalid, saves once, and notifies the Windows service after the save when the
 * productive database changed. Closing compares the working state with the configuration and asks
 * before discarding differences.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

using log4net;

using EvmeVan.Db.Common;
using EvmeVan.Db.DataAccess;
using EvmeVan.Db.Frontend.Help;
using EvmeVan.Db.Frontend.Properties;
using EvmeVan.Db.Services;
using EvmeVan.Db.Services.Configuration;
using Resources = EvmeVan.Db.Frontend.Properties.Resources;
using System.Data;

namespace EvmeVan.Db.Frontend.UI.Dialog
{
    /// <summary>
    /// Database Setting Dialog
    /// </summary>
    public class DatabaseSettings : Form
    {
        static readonly ILog Logger = LogManager.GetLogger(typeof(DatabaseSettings));

        /// <summary>
        /// Supplies the global configuration, the configuration services and the server checks;
        /// every read of stored settings goes through it.
        /// </summary>
        readonly DatabaseSettingsHelper _helper;
        /// <summary>
        /// Working copy of the production database info. Connection tests and OK change this clone,
        /// and Equals against the configuration's instance is how OK and closing detect changes.
        /// </summary>
        readonly ProductiveDatabaseInfo _productiveInfo;
        /// <summary>
        /// Working copy of the archive server and archive list. The grid shows it, and
        /// RefreshArchiveDatabaseNames rebuilds its archive list.
        /// </summary>
        readonly ArchiveDatabaseInfo _archiveInfo;
        /// <summary>
        /// True while the production server fields have not passed a connection test. OK always
        /// refuses to close while it is set.
        /// </summary>
        bool _productiveDatabaseServerNeedsCheck;
        /// <summary>
        /// Like the production flag, but OK checks it only when the mode uses archives.
        /// </summary>
        bool _archiveDatabaseServerNeedsCheck;

        /// <summary>
        /// Always recomputed from the two usage check boxes in OnValueChangedDatabaseUsageFrontend,
        /// and written to the configuration only by OK.
        /// </summary>
        FrontendDatabaseMode _frontendDatabaseMode;

        System.ComponentModel.IContainer components;
        Infragistics.Win.Misc.UltraGroupBox _groupPRCDBService;
        Infragistics.Win.Misc.UltraGroupBox _groupPRCDBFrontend;
        Infragistics.Win.UltraWinEditors.UltraTextEditor _editProductivePassword;
        Infragistics.Win.UltraWinEditors.UltraTextEditor _editProductiveHost;
        Infragistics.Win.Misc.UltraLabel _labelServicePassword;
        Infragistics.Win.Misc.UltraLabel _labelServicePort;
        Infragistics.Win.Misc.UltraLabel _labelServiceHost;
        Infragistics.Win.Misc.UltraButton _buttonServiceTest;
        Infragistics.Win.UltraWinEditors.UltraCheckEditor _checkServiceStop;
        Infragistics.Win.UltraWinEditors.UltraCheckEditor _checkArchiveTimespan;
        Infragistics.Win.UltraWinEditors.UltraCheckEditor _checkArchiveSize;
        Infragistics.Win.UltraWinEditors.UltraComboEditor _comboServiceStop;
        Infragistics.Win.UltraWinEditors.UltraComboEditor _comboTimespan;
        Infragistics.Win.UltraWinEditors.UltraComboEditor _comboSize;
        Infragistics.Win.Misc.UltraButton _buttonFrontendTest;
        Infragistics.Win.UltraWinEditors.UltraTextEditor _editArchiveHost;
        Infragistics.Win.Misc.UltraLabel _labelFrontendPort;
        Infragistics.Win.Misc.UltraLabel _labelFrontendHost;
        Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit _editProductivePort;
        Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit _editArchivePort;
        Infragistics.Win.Misc.UltraButton _buttonCancel;
        Infragistics.Win.Misc.UltraButton _buttonOK;
        Infragistics.Win.Misc.UltraButton _buttonRefreshDatabaseNames;
        EvmeVan.Db.Frontend.UI.Controls.ArchivesGrid _gridArchives;
        System.Windows.Forms.CheckBox _checkBoxUseArchives;
        System.Windows.Forms.CheckBox _checkBoxUseProductiveDatabase;

        /// <summary>
        /// Selected key of each threshold combo, or -1 when its check box is off. These are set by
        /// the combo value handlers and compared with the configuration keys on OK and on closing.
        /// </summary>
        private int ServerStop { get; set; }
        private int ArchivingSize { get; set; }
        private int ArchivingTimespan { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="databaseConfigurationService">Database configuration service</param>
        /// <param name="globalConfigurationService">Global configuration access</param>
        public DatabaseSettings(
            IDatabaseConfigurationService databaseConfigurationService, 
            IGlobalConfigurationService globalConfigurationService)
        {
            // The clones and the mode must exist before InitializeContent, because it fills the
            // controls from them.
            _helper = new DatabaseSettingsHelper(databaseConfigurationService, globalConfigurationService);
            _productiveInfo = _helper.GlobalConfiguration.ProductiveDatabaseInfo.Clone();
            _archiveInfo = _helper.GlobalConfiguration.ArchiveDatabaseInfo.Clone();
            _frontendDatabaseMode = _helper.GlobalConfiguration.FrontendDatabaseMode;

            // Creates the controls and wires their events, so every control value set by the next
            // two calls already runs the change handlers.
            InitializeComponent();
            InitializeComponentText();
            InitializeContent();

            // Assigned last, because filling the host and port editors fires the value-changed
            // handlers, which would otherwise leave their own flag values. A stored server that is
            // invalid starts out flagged, so OK demands a test first.
            _productiveDatabaseServerNeedsCheck = _helper.IsInvalidDatabaseSilent(_productiveInfo);
            _archiveDatabaseServerNeedsCheck =  _helper.IsInvalidDatabaseSilent(_archiveInfo);
        }

        /// <summary>
        /// Binds a combo to a one-table DataSet built from the entries, with one row per entry
        /// holding Key, Value and Text, and uses Key as the value. A negative selectedValue means
        /// the threshold is off: no value is set, and both the combo and its check box end up
        /// disabled or unchecked. Otherwise the combo gets the value and both are switched on.
        /// Setting Value and Checked here fires OnValueChanged* and OnCheckedChanged.
        /// </summary>
        static void InitializeCombo(
            UltraComboEditor comboBox,
            UltraCheckEditor checkBox,
            string comboBoxName, 
            IEnumerable<GlobalConfigurationEntry> globalConfigurationEntries,
            int selectedValue)
        {
            var dataTable = new DataTable(comboBoxName) { Locale = CultureInfo.InvariantCulture };
            dataTable.Columns.Add("Key", typeof(int));
            dataTable.Columns.Add("Value", typeof(int));
            dataTable.Columns.Add("Text", typeof(string));
            foreach (var kvp in globalConfigurationEntries)
            {
                dataTable.Rows.Add(kvp.Key, kvp.Value, kvp.Text);
            }

            var dataSet = new DataSet(comboBoxName) { Locale = CultureInfo.InvariantCulture };            
            dataSet.Tables.Add(dataTable);
            // The table name doubles as the data member, so the DataTable and the DataSet must
            // share comboBoxName.
            comboBox.SetDataBinding(dataSet, comboBoxName);
            comboBox.ValueMember = "Key";
            comboBox.DisplayMember = "text";

            var enabled = false;
            if (selectedValue >= 0)
            {
                enabled = true;                
                comboBox.Value = selectedValue;                
            }
            comboBox.Enabled = enabled;
            checkBox.Checked = enabled;
        }

        /// <summary>
        /// Replaces the designer's fixed texts and the form icon with resource strings. It runs
        /// after InitializeComponent, which it overrides.
        /// </summary>
        void InitializeComponentText()
        {
            Text = Resources.DatabaseSettingTitle;
            Icon = EvmeVan.Db.Frontend.Properties.Resources.Logo161;
            _groupPRCDBService.Text = Resources.DatabaseSettingServiceTitle;
            _labelServiceHost.Text = Resources.DatabaseSettingHost;
            _labelServicePassword.Text = Resources.DatabaseSettingPassword;
            _labelServicePort.Text = Resources.DatabaseSettingPort;
            _buttonServiceTest.Text = Resources.DatabaseSettingButtonCheckConnection;
            _checkServiceStop.Text = Resources.DatabaseSettingCheckStop;            
            _checkArchiveSize.Text = Resources.DatabaseSettingCheckSize;
            _checkArchiveTimespan.Text = Resources.DatabaseSettingCheckTimespan;            

            _groupPRCDBFrontend.Text = Resources.DatabaseSettingFrontendTitle;
            _checkBoxUseProductiveDatabase.Text = Resources.DatabaseSettingCheckBoxProductiveDatabase;
            _checkBoxUseArchives.Text = Resources.DatabaseSettingCheckBoxArchives;
            _labelFrontendHost.Text = Resources.DatabaseSettingHost;
            _labelFrontendPort.Text = Resources.DatabaseSettingPort;
            _buttonFrontendTest.Text = Resources.DatabaseSettingButtonCheckConnection;
            _buttonRefreshDatabaseNames.Text = Resources.ButtonRefreshArchiveNames;
            _buttonOK.Text = Resources.ButtonOK;
            _buttonCancel.Text = Resources.ButtonCancel;
        }

        /// <summary>
        /// Fill the dialog with the defined data from configuration
        /// </summary>
        void InitializeContent()
        {            
            var info = _productiveInfo.ServerInfo;
            _editProductiveHost.Text = info.Host;
            // A port of 0 or less shows as an empty field. Any other port is written with
            // invariant digits, for example 5432 becomes "5432".
            _editProductivePort.Text = (info.Port > 0) ?
                string.Format(CultureInfo.InvariantCulture, "{0}", info.Port) : string.Empty;
            _editProductivePassword.Text = info.Password;            

            // Configuration
            var globalConfiguration = _helper.GlobalConfiguration;

            // ServiceStop
            ServerStop = globalConfiguration.ServiceStopKey;
            InitializeCombo(_comboServiceStop, _checkServiceStop, "ServiceStopValues",
                globalConfiguration.GetServiceStopValues(), ServerStop);
            

            // ArchivingDatabaseSize
            ArchivingSize = globalConfiguration.ArchivingSizeKey;
            InitializeCombo(_comboSize, _checkArchiveSize, "ArchiveSize",
                globalConfiguration.GetArchivingSizeValues(), ArchivingSize);

            // ArchivingTimespan
            ArchivingTimespan = globalConfiguration.ArchivingTimespanKey;
            // Copies the timespan entries with Key and Value unchanged and only the text extended
            // by a singular or plural unit word.
            var valueList = new List<GlobalConfigurationEntry>();
            foreach (var config in globalConfiguration.GetArchivingTimespanValues())
            {
                var text = string.Format(
                    CultureInfo.InvariantCulture,
                    "{0} {1}",
                    config.Text,
                    Resources.ArchiveTimespanMonths
                );
                // Integer division decides the word. Values 0 to 59 give 0 or 1 and the singular
                // form, for example 45 / 30 = 1. Value 60 gives 2 and the plural form.
                if (config.Value / 30 <= 1)
                {
                    text = string.Format(
                        CultureInfo.InvariantCulture,
                        "{0} {1}",
                        config.Text,
                        Resources.ArchiveTimespanMonth
                    );
                }
                valueList.Add(new GlobalConfigurationEntry(config.Key, config.Value, text));
            }
            InitializeCombo(_comboTimespan, _checkArchiveTimespan, "ArchiveTimespan",
                valueList, ArchivingTimespan);


            // The mode is applied through the check boxes so that their CheckedChanged handler
            // enables or disables the archive controls. That handler also recomputes
            // _frontendDatabaseMode, ending at the same value. An unknown mode throws and aborts
            // construction.
            switch (_frontendDatabaseMode)
            {
                case FrontendDatabaseMode.FrontEndUsesProductiveDatabase:
                    _checkBoxUseProductiveDatabase.Checked = true;
                    _checkBoxUseArchives.Checked = false;
                    break;
                case FrontendDatabaseMode.FrontEndUsesArchives:
                    _checkBoxUseProductiveDatabase.Checked = false;
                    _checkBoxUseArchives.Checked = true;
                    break;
                case FrontendDatabaseMode.FrontEndUsesProductiveDatabaseAndArchives:
                    _checkBoxUseProductiveDatabase.Checked = true;
                    _checkBoxUseArchives.Checked = true;
                    break;
                default:
                    throw new InvalidOperationException();                    
            }

            // The archive server is edited without a password, matching the null password that the
            // archive test and the archive change handler use.
            info = _archiveInfo.ServerInfo;
            _editArchiveHost.Text = info.Host; 
            _editArchivePort.Text = (info.Port > 0) ?
                string.Format(CultureInfo.InvariantCulture, "{0}", info.Port) : string.Empty;

            _gridArchives.FillData(_archiveInfo);

            // Escape button: close dialog
            CancelButton = _buttonCancel;

            // Online Help
            HelpRequested += OnDatabaseSettingsHelpRequested;
        }

        /// <summary>
        /// Notify the winservice for changing database
        /// </summary>
        void NotifyWinService()
        {
            // Reads the production info from the configuration, which OK has already replaced with
            // the edited clone. A database that does not exist on that server is created first.
            var databaseServerAccess = _helper.DatabaseConfigurationService.RequestDatabaseServerAccess();
            if (!databaseServerAccess.ProductiveDatabaseExists(_helper.GlobalConfiguration.ProductiveDatabaseInfo.ServerInfo))
            {
                // Kept outside the try so the finally block can close the notice. It stays null if
                // construction fails, hence the null check.
                ModelessMessageBox query = null;
                try
                {
                    Cursor = Cursors.WaitCursor;
                    query = new ModelessMessageBox();
                    query.Show(this, Resources.M_ProductiveDatabaseCreationInProgress, Resources.DatabaseSettingTitle);
                    _helper.CreateProductiveDatabase();
                }
                catch (DataAccessException dataAccessException)
                {
                    Logger.Fatal(dataAccessException);
                    ModalMessageBox.ShowErrorMessage(this, Resources.E_ProductiveDatabaseCreationFailed, Resources.DatabaseSettingTitle);
                    return;
                }
                finally
                {
                    Cursor = Cursors.Default;
                    if (query != null) {
                        query.Close();
                    }
                }
            }

            Logger.Info("Productive database changed. Apply new database to win service.");

            var windowsServiceManager = _helper.GlobalConfigurationService.WindowsServiceManager;
            if (windowsServiceManager != null)
            {
                Logger.Info("Set the productive database and create it if not existing.");
                // Failures to reach the service are shown to the user with the exception text and
                // are not rethrown, so OK still closes the dialog.
                try
                {
                    windowsServiceManager.SendCommandToService(WinServiceCommandCode.DatabaseInfoChanged);
                }
                catch (Exception exception)
                {
                    var message = string.Format(CultureInfo.InvariantCulture, Resources.E_CannotControlWinService, exception.Message);
                    ModalMessageBox.ShowErrorMessage(this, message, Resources.DatabaseSettingTitle);
                }
            }
            else
            {
                ModalMessageBox.ShowErrorMessage(this, Resources.E_CannotAccessWinService, Resources.DatabaseSettingTitle);
            }
        }

        /// <summary>
        /// Shared CheckedChanged handler of the three threshold check boxes. It pairs the sender
        /// with its combo and stored key. Checking with no stored key selects index 0. Unchecking
        /// clears the selection, and the combo's value handler maps the negative index to -1. The
        /// combo is enabled only while its box is checked.
        /// </summary>
        void OnCheckedChanged(object sender, EventArgs e)
        {
            var s = sender as UltraCheckEditor;
            if (s != null)
            {                
                UltraComboEditor comboBox = null;
                var selectedValue = -1;
                if (s == _checkServiceStop)
                {
                    comboBox = _comboServiceStop;
                    selectedValue = ServerStop; 
                }
                else if (s == _checkArchiveSize)
                {
                    comboBox = _comboSize;
                    selectedValue = ArchivingSize;
                }
                else if (s == _checkArchiveTimespan)
                {
                    comboBox = _comboTimespan;
                    selectedValue = ArchivingTimespan;
                }

                if (comboBox != null)
                {
                    if (s.Checked && selectedValue == -1)
                    {
                        selectedValue = 0;
                    }
                    else if (!s.Checked)
                    {
                        selectedValue = -1;
                    }
                    // selectedValue is used directly as a list position here, not looked up by
                    // key.
                    comboBox.SelectedIndex = selectedValue;
                    comboBox.Enabled = s.Checked;
                }
            }
        }

        /// <summary>
        /// Handles both the archive Check Connection button and the Refresh List button. The flag
        /// is set true before the test, so a rejected parameter or a failed server check leaves OK
        /// blocked until a test succeeds.
        /// </summary>
        void OnClickConnectionTestArchive(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            var host = _editArchiveHost.Text;
            var port = _editArchivePort.Text;
            _archiveDatabaseServerNeedsCheck = true;

            // Returns null when the host and port text do not yield server info, and nothing
            // further happens.
            var info = DatabaseSettingsHelper.CheckConnectionParameter(this, host, port, null);
            if (info != null)
            {
                if (_helper.CheckArchiveDatabaseServer(this, info))
                {
                    _archiveDatabaseServerNeedsCheck = false;
                    // Only after a successful check does the clone take the new server, which
                    // later clears the flag if the fields are edited back to match it.
                    _archiveInfo.ReplaceServerInfo(info);
                    // Rebuilds the archive list from the server, so earlier selections are dropped
                    // and every archive starts unselected.
                    var count = RefreshArchiveDatabaseNames(info);
                    var messageData = (count == 0)
                        ? string.Format(CultureInfo.InvariantCulture, Resources.M_FoundNoPotentialArchiveDatabases, info.Host)
                        : string.Format(CultureInfo.InvariantCulture, Resources.M_FoundPotentialArchiveDatabases, count, info.Host);
                    ModalMessageBox.ShowInfoMessage(this, messageData, Resources.DatabaseSettingTitle);
                }
            }
            // The cursor is reset outside any finally, so an exception from the helpers would
            // leave the wait cursor set.
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Same flow as the archive test, but with the password. On success, a size text, when the
        /// helper returns one, is added to the confirmation message.
        /// </summary>
        void OnClickConnectionTestProductive(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            var host = _editProductiveHost.Text;
            var port = _editProductivePort.Text;
            var password = _editProductivePassword.Text;
            _productiveDatabaseServerNeedsCheck = true;

            var info = DatabaseSettingsHelper.CheckConnectionParameter(this, host, port, password);            
            if (info != null)
            {
                // On success the flag is cleared and the clone takes the tested server info.
                if (_helper.CheckProductiveDatabaseServer(this, info, false))
                {
                    _productiveDatabaseServerNeedsCheck = false;
                    _productiveInfo.ReplaceServerInfo(info);
                    var size = _helper.GetProductiveDatabaseSize(info);
                    string messageData;
                    if (!string.IsNullOrEmpty(size))
                    {
                        messageData = string.Format(CultureInfo.CurrentCulture,
                            Resources.DatabaseSettingConnectionCheckOKWithSize, size);
                    }
                    else
                    {
                        messageData = string.Format(CultureInfo.CurrentCulture,
                            Resources.DatabaseSettingConnectionCheckOK);
                    }
                    ModalMessageBox.ShowInfoMessage(
                        this,
                        messageData,
                        Resources.DatabaseSettingButtonCheckConnection);
                }
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Executed when accept the informations
        /// </summary>
        /// <param name="sender">Dialog</param>
        /// <param name="e">ignored</param>
        void OnClickOk(object sender, EventArgs e)
        {
            var hasBeenChange = false;
            var archiveChanged = false;
            var globalConfiguration = _helper.GlobalConfiguration;
            if (_frontendDatabaseMode == FrontendDatabaseMode.FrontEndUsesArchives ||
                _frontendDatabaseMode == FrontendDatabaseMode.FrontEndUsesProductiveDatabaseAndArchives)
            {
                // Archives only or distributed mode -- archive information needed

                // Must be solved before, otherwise accept directly without check connections
                if (_archiveDatabaseServerNeedsCheck)
                {
                    ModalMessageBox.ShowInfoMessage(
                        this,
                        Resources.M_DatabaseSettingChangesNotTestedFrontend,
                        Resources.DatabaseSettingTitle);
                    return;
                }

                // Invalid archive selection
                if (!_archiveInfo.IsValid)
                {
                    ModalMessageBox.ShowInfoMessage(
                        this,
                        Resources.E_DatabaseInvalidArchiveSelection,
                        Resources.DatabaseSettingTitle);
                    return;
                }

                // Is the selection changed?
                if (!_archiveInfo.Equals(globalConfiguration.ArchiveDatabaseInfo))
                {
                    archiveChanged = true;
                    hasBeenChange = true;
                }
            }

            // Productive Database is need always

            // Connection must have been checked
            if (_productiveDatabaseServerNeedsCheck)
            {
                ModalMessageBox.ShowInfoMessage(
                    this,
                    Resources.M_DatabaseSettingChangesNotTestedService,
                    Resources.DatabaseSettingTitle);
                return;
            }

            if (!_productiveInfo.IsValid)
            {
                ModalMessageBox.ShowInfoMessage(
                    this,
                    Resources.E_DatabaseInvalidProductiveSelection, 
                    Resources.DatabaseSettingTitle);
                return;
            }
            if (archiveChanged)
            {
                globalConfiguration.ChangeDatabaseInfoForArchives(_archiveInfo);
            }
            // Only a production database change triggers NotifyWinService. Mode and threshold
            // changes are just saved.
            var databaseChanged = false;
            if (!_productiveInfo.Equals(globalConfiguration.ProductiveDatabaseInfo))
            {
                globalConfiguration.ChangeDatabaseInfoForProductiveDatabase(_productiveInfo);
                databaseChanged = true;
                hasBeenChange = true;
            }

            if (!_frontendDatabaseMode.Equals(globalConfiguration.FrontendDatabaseMode))
            {
                globalConfiguration.ChangeFrontendDatabaseMode(_frontendDatabaseMode);
                hasBeenChange = true;
            }

            // Archive configuration
            if (globalConfiguration.ServiceStopKey != ServerStop)
            {
                globalConfiguration.ServiceStopKey = ServerStop;
                hasBeenChange = true;
            }
            if (globalConfiguration.ArchivingSizeKey != ArchivingSize)
            {
                globalConfiguration.ArchivingSizeKey = ArchivingSize;
                hasBeenChange = true;
            }
            if (globalConfiguration.ArchivingTimespanKey != ArchivingTimespan)
            {
                globalConfiguration.ArchivingTimespanKey = ArchivingTimespan;
                hasBeenChange = true;
            }
            // Save configuration changes separately
            if (hasBeenChange)
            {
                _helper.GlobalConfigurationService.GlobalConfigurationSave();
            }

            // Send notification to winservice that productive database changed
            if (databaseChanged)
            {
                NotifyWinService();
            }
            Close();
        }

        /// <summary>
        /// Opens the dialog's help topic and marks the event handled so the default help behaviour
        /// does not follow.
        /// </summary>
        private void OnDatabaseSettingsHelpRequested(object sender, HelpEventArgs e)
        {
            OnlineHelp.OpenHelp(this, OnlineHelpKey.DialogsDatabaseSetting);
            e.Handled = true;
        }

        /// <summary>
        /// Runs on every close, including the one OK starts. It gathers the same differences OK
        /// would write: mode, archive info (only in archive modes), production info and the three
        /// keys. It prompts only if one differs, and answering No cancels the close.
        /// </summary>
        void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            Logger.Debug(string.Empty);
            // Something changed
            var globalConfiguration = _helper.GlobalConfiguration;
            var hasChanged = !_frontendDatabaseMode.Equals(globalConfiguration.FrontendDatabaseMode);
            if ((_frontendDatabaseMode == FrontendDatabaseMode.FrontEndUsesArchives ||
                 _frontendDatabaseMode == FrontendDatabaseMode.FrontEndUsesProductiveDatabaseAndArchives) &&
                 !_archiveInfo.Equals(globalConfiguration.ArchiveDatabaseInfo))
            {
                hasChanged = true;
            }
            if (!_productiveInfo.Equals(globalConfiguration.ProductiveDatabaseInfo))
            {
                hasChanged = true;
            }
            if (ServerStop != globalConfiguration.ServiceStopKey ||
                ArchivingSize != globalConfiguration.ArchivingSizeKey ||
                ArchivingTimespan != globalConfiguration.ArchivingTimespanKey)
            {
                hasChanged = true;
            }

            if (!hasChanged)
            {
                return;
            }

            // Answer, cancel close
            var answer = ModalMessageBox.AskYesNoQuestion(this, 
                Resources.M_DatabaseSettingDiscardChanges, Resources.DatabaseSettingTitle, true, false);
            if (answer == DialogResult.No)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// A negative SelectedIndex means nothing is selected and gives -1, which means disabled.
        /// Otherwise the bound Key column value is stored.
        /// </summary>
        void OnValueChangedArchivingDatabaseSize(object sender, EventArgs e)
        {
            var s = sender as UltraComboEditor;
            if (s != null)
            {
                ArchivingSize = (s.SelectedIndex >= 0) ? (int)s.Value : -1;
            }
        }

        void OnValueChangedArchivingTimespan(object sender, EventArgs e)
        {
            var s = sender as UltraComboEditor;
            if (s != null)
            {
                ArchivingTimespan = (s.SelectedIndex >= 0) ? (int)s.Value : -1;
            }
        }

        /// <summary>
        /// The flag follows whether the typed host and port differ from the server info last
        /// accepted by a test. Typing a value and then restoring the original clears the flag again
        /// without a new test.
        /// </summary>
        void OnValueChangedDatabaseServerInfoArchives(object sender, EventArgs e)
        {
            var databaseServerInfo = DatabaseSettingsHelper.BuildDatabaseServerInfo(
                _editArchiveHost.Text, _editArchivePort.Text, null);
            _archiveDatabaseServerNeedsCheck = !databaseServerInfo.Equals(_archiveInfo.ServerInfo);
        }

        /// <summary>
        /// Same comparison for production, including the password, so changing only the password
        /// also requires a new test.
        /// </summary>
        void OnValueChangedDatabaseServerInfoProductive(object sender, EventArgs e)
        {
            var databaseServerInfo = DatabaseSettingsHelper.BuildDatabaseServerInfo(
                _editProductiveHost.Text, _editProductivePort.Text, _editProductivePassword.Text);
            _productiveDatabaseServerNeedsCheck = !databaseServerInfo.Equals(_productiveInfo.ServerInfo);
        }

        /// <summary>
        /// Maps the two check boxes to a mode and forbids both being off. When the last box is
        /// unchecked, the other is re-checked, and its CheckedChanged re-enters this method and
        /// sets the mode. For example, in ArchivesOnly, unchecking archives checks production and
        /// leads to ProductiveDatabaseOnly. The outer call then keeps that mode and only repeats
        /// the enabling.
        /// </summary>
        void OnValueChangedDatabaseUsageFrontend(object sender, EventArgs e)
        {
            if (_checkBoxUseProductiveDatabase.Checked)
            {
                if (_checkBoxUseArchives.Checked)
                {
                    _frontendDatabaseMode = FrontendDatabaseMode.FrontEndUsesProductiveDatabaseAndArchives;
                }
                else
                {
                    _frontendDatabaseMode = FrontendDatabaseMode.FrontEndUsesProductiveDatabase;
                }
            }
            else
            {
                if (_checkBoxUseArchives.Checked)
                {
                    _frontendDatabaseMode = FrontendDatabaseMode.FrontEndUsesArchives;
                }
                else
                {     
                    if (ReferenceEquals(sender, _checkBoxUseProductiveDatabase))
                        _checkBoxUseArchives.Checked = true;   

                    if (ReferenceEquals(sender, _checkBoxUseArchives))
                        _checkBoxUseProductiveDatabase.Checked = true;         
                }
            }

            // The archive host, port, buttons and grid are usable only in ArchivesOnly and
            // DistributedMode.
            var enable = (_frontendDatabaseMode == FrontendDatabaseMode.FrontEndUsesArchives
                || _frontendDatabaseMode == FrontendDatabaseMode.FrontEndUsesProductiveDatabaseAndArchives);
            _labelFrontendHost.Enabled = enable;
            _labelFrontendPort.Enabled = enable;
            _editArchiveHost.Enabled = enable;
            _editArchivePort.Enabled = enable;
            _buttonFrontendTest.Enabled = enable;
            _buttonRefreshDatabaseNames.Enabled = enable;
            _gridArchives.Enabled = enable;
        }

        void OnValueChangedServiceStop(object sender, EventArgs e)
        {
            var s = sender as UltraComboEditor;
            if (s != null)
            {
                ServerStop = (s.SelectedIndex >= 0) ? (int)s.Value : -1;
            }
        }

        /// <summary>
        /// Replaces the clone's archive list with one unselected entry per name read from the
        /// server, redraws the grid and returns the number of names. OnClickConnectionTestArchive
        /// uses zero to choose its "none found" message.
        /// </summary>
        int RefreshArchiveDatabaseNames(DatabaseServerInfo databaseServerInfo)
        {
            var names = _helper.ReadArchiveDatabaseName(databaseServerInfo);

            _archiveInfo.Archives.Clear();
            foreach (var name in names)
            {
                _archiveInfo.Archives.Add(new ArchiveInfo(name, false));
            }
            _gridArchives.FillData(_archiveInfo);

            return names.Length;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container along with the form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires events. Host, port and password edits go to the
        /// value-changed handlers, the threshold check boxes share OnCheckedChanged, both archive
        /// buttons share OnClickConnectionTestArchive, and the ports accept up to five digits. No
        /// handler is attached to the Cancel button's Click.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("colCheckbox");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("colArchiveName", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            this._groupPRCDBService = new Infragistics.Win.Misc.UltraGroupBox();
            this._editProductivePort = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this._comboTimespan = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this._comboSize = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this._checkArchiveTimespan = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this._checkArchiveSize = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this._comboServiceStop = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this._checkServiceStop = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this._buttonServiceTest = new Infragistics.Win.Misc.UltraButton();
            this._editProductivePassword = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this._editProductiveHost = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this._labelServicePassword = new Infragistics.Win.Misc.UltraLabel();
            this._labelServicePort = new Infragistics.Win.Misc.UltraLabel();
            this._labelServiceHost = new Infragistics.Win.Misc.UltraLabel();
            this._groupPRCDBFrontend = new Infragistics.Win.Misc.UltraGroupBox();
            this._checkBoxUseArchives = new System.Windows.Forms.CheckBox();
            this._checkBoxUseProductiveDatabase = new System.Windows.Forms.CheckBox();
            this._gridArchives = new EvmeVan.Db.Frontend.UI.Controls.ArchivesGrid();
            this._buttonRefreshDatabaseNames = new Infragistics.Win.Misc.UltraButton();
            this._editArchivePort = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this._buttonFrontendTest = new Infragistics.Win.Misc.UltraButton();
            this._editArchiveHost = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this._labelFrontendPort = new Infragistics.Win.Misc.UltraLabel();
            this._labelFrontendHost = new Infragistics.Win.Misc.UltraLabel();
            this._buttonCancel = new Infragistics.Win.Misc.UltraButton();
            this._buttonOK = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this._groupPRCDBService)).BeginInit();
            this._groupPRCDBService.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._comboTimespan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkArchiveTimespan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkArchiveSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboServiceStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkServiceStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._editProductivePassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._editProductiveHost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupPRCDBFrontend)).BeginInit();
            this._groupPRCDBFrontend.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridArchives)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._editArchiveHost)).BeginInit();
            this.SuspendLayout();
            // 
            // _groupPRCDBService
            // 
            this._groupPRCDBService.Controls.Add(this._editProductivePort);
            this._groupPRCDBService.Controls.Add(this._comboTimespan);
            this._groupPRCDBService.Controls.Add(this._comboSize);
            this._groupPRCDBService.Controls.Add(this._checkArchiveTimespan);
            this._groupPRCDBService.Controls.Add(this._checkArchiveSize);
            this._groupPRCDBService.Controls.Add(this._comboServiceStop);
            this._groupPRCDBService.Controls.Add(this._checkServiceStop);
            this._groupPRCDBService.Controls.Add(this._buttonServiceTest);
            this._groupPRCDBService.Controls.Add(this._editProductivePassword);
            this._groupPRCDBService.Controls.Add(this._editProductiveHost);
            this._groupPRCDBService.Controls.Add(this._labelServicePassword);
            this._groupPRCDBService.Controls.Add(this._labelServicePort);
            this._groupPRCDBService.Controls.Add(this._labelServiceHost);
            this._groupPRCDBService.Location = new System.Drawing.Point(12, 12);
            this._groupPRCDBService.Name = "_groupPRCDBService";
            this._groupPRCDBService.Size = new System.Drawing.Size(416, 364);
            this._groupPRCDBService.TabIndex = 0;
            this._groupPRCDBService.Text = "Production Database PRCDB Service";
            // 
            // _editProductivePort
            // 
            this._editProductivePort.DataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._editProductivePort.DisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._editProductivePort.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.UseSpecifiedMask;
            this._editProductivePort.InputMask = "nnnnn";
            this._editProductivePort.Location = new System.Drawing.Point(96, 61);
            this._editProductivePort.Name = "_editProductivePort";
            this._editProductivePort.PromptChar = ' ';
            this._editProductivePort.Size = new System.Drawing.Size(56, 20);
            this._editProductivePort.TabIndex = 2;
            this._editProductivePort.ValueChanged += new System.EventHandler(this.OnValueChangedDatabaseServerInfoProductive);
            // 
            // _comboTimespan
            // 
            this._comboTimespan.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            this._comboTimespan.AutoSuggestFilterMode = Infragistics.Win.AutoSuggestFilterMode.Contains;
            this._comboTimespan.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this._comboTimespan.Location = new System.Drawing.Point(238, 251);
            this._comboTimespan.Name = "_comboTimespan";
            this._comboTimespan.Size = new System.Drawing.Size(166, 21);
            this._comboTimespan.TabIndex = 10;
            this._comboTimespan.ValueChanged += new System.EventHandler(this.OnValueChangedArchivingTimespan);
            // 
            // _comboSize
            // 
            this._comboSize.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            this._comboSize.AutoSuggestFilterMode = Infragistics.Win.AutoSuggestFilterMode.Contains;
            this._comboSize.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this._comboSize.Location = new System.Drawing.Point(238, 192);
            this._comboSize.Name = "_comboSize";
            this._comboSize.Size = new System.Drawing.Size(166, 21);
            this._comboSize.TabIndex = 8;
            this._comboSize.ValueChanged += new System.EventHandler(this.OnValueChangedArchivingDatabaseSize);
            // 
            // _checkArchiveTimespan
            // 
            appearance1.TextVAlignAsString = "Top";
            this._checkArchiveTimespan.Appearance = appearance1;
            this._checkArchiveTimespan.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            appearance2.TextVAlignAsString = "Top";
            this._checkArchiveTimespan.CheckedAppearance = appearance2;
            this._checkArchiveTimespan.Location = new System.Drawing.Point(7, 251);
            this._checkArchiveTimespan.Name = "_checkArchiveTimespan";
            this._checkArchiveTimespan.Size = new System.Drawing.Size(215, 67);
            this._checkArchiveTimespan.TabIndex = 9;
            this._checkArchiveTimespan.Text = Resources.DatabaseSettingCheckTimespan;
            this._checkArchiveTimespan.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
            // 
            // _checkArchiveSize
            // 
            appearance3.TextVAlignAsString = "Top";
            this._checkArchiveSize.Appearance = appearance3;
            this._checkArchiveSize.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            appearance4.TextVAlignAsString = "Top";
            this._checkArchiveSize.CheckedAppearance = appearance4;
            this._checkArchiveSize.Location = new System.Drawing.Point(7, 192);
            this._checkArchiveSize.Name = "_checkArchiveSize";
            this._checkArchiveSize.Size = new System.Drawing.Size(215, 53);
            this._checkArchiveSize.TabIndex = 7;
            this._checkArchiveSize.Text = Resources.DatabaseSettingCheckSize;
            this._checkArchiveSize.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
            // 
            // _comboServiceStop
            // 
            this._comboServiceStop.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            this._comboServiceStop.AutoSuggestFilterMode = Infragistics.Win.AutoSuggestFilterMode.Contains;
            this._comboServiceStop.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this._comboServiceStop.Location = new System.Drawing.Point(238, 133);
            this._comboServiceStop.Name = "_comboServiceStop";
            this._comboServiceStop.Size = new System.Drawing.Size(166, 21);
            this._comboServiceStop.TabIndex = 6;
            this._comboServiceStop.ValueChanged += new System.EventHandler(this.OnValueChangedServiceStop);
            // 
            // _checkServiceStop
            // 
            appearance5.TextVAlignAsString = "Top";
            this._checkServiceStop.Appearance = appearance5;
            this._checkServiceStop.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            appearance6.TextVAlignAsString = "Top";
            this._checkServiceStop.CheckedAppearance = appearance6;
            this._checkServiceStop.Location = new System.Drawing.Point(7, 133);
            this._checkServiceStop.Name = "_checkServiceStop";
            this._checkServiceStop.Size = new System.Drawing.Size(215, 53);
            this._checkServiceStop.TabIndex = 5;
            this._checkServiceStop.Text = Resources.DatabaseSettingCheckStop;
            this._checkServiceStop.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
            // 
            // _buttonServiceTest
            // 
            this._buttonServiceTest.Location = new System.Drawing.Point(238, 88);
            this._buttonServiceTest.Name = "_buttonServiceTest";
            this._buttonServiceTest.Size = new System.Drawing.Size(166, 23);
            this._buttonServiceTest.TabIndex = 4;
            this._buttonServiceTest.Text = "Check Connection";
            this._buttonServiceTest.Click += new System.EventHandler(this.OnClickConnectionTestProductive);
            // 
            // _editProductivePassword
            // 
            appearance7.BorderColor = System.Drawing.Color.Red;
            appearance7.BorderColor2 = System.Drawing.Color.Red;
            this._editProductivePassword.Appearance = appearance7;
            this._editProductivePassword.Location = new System.Drawing.Point(96, 88);
            this._editProductivePassword.MaxLength = 30;
            this._editProductivePassword.Name = "_editProductivePassword";
            this._editProductivePassword.Nullable = false;
            this._editProductivePassword.PasswordChar = '*';
            this._editProductivePassword.Size = new System.Drawing.Size(126, 21);
            this._editProductivePassword.TabIndex = 3;
            this._editProductivePassword.ValueChanged += new System.EventHandler(this.OnValueChangedDatabaseServerInfoProductive);
            // 
            // _editProductiveHost
            // 
            this._editProductiveHost.Location = new System.Drawing.Point(96, 34);
            this._editProductiveHost.MaxLength = 30;
            this._editProductiveHost.Name = "_editProductiveHost";
            this._editProductiveHost.Size = new System.Drawing.Size(126, 21);
            this._editProductiveHost.TabIndex = 1;
            this._editProductiveHost.ValueChanged += new System.EventHandler(this.OnValueChangedDatabaseServerInfoProductive);
            // 
            // _labelServicePassword
            // 
            appearance8.TextVAlignAsString = "Middle";
            this._labelServicePassword.Appearance = appearance8;
            this._labelServicePassword.Location = new System.Drawing.Point(6, 90);
            this._labelServicePassword.Name = "_labelServicePassword";
            this._labelServicePassword.Size = new System.Drawing.Size(84, 21);
            this._labelServicePassword.TabIndex = 2;
            this._labelServicePassword.Text = "Password";
            // 
            // _labelServicePort
            // 
            appearance9.TextVAlignAsString = "Middle";
            this._labelServicePort.Appearance = appearance9;
            this._labelServicePort.Location = new System.Drawing.Point(7, 61);
            this._labelServicePort.Name = "_labelServicePort";
            this._labelServicePort.Size = new System.Drawing.Size(84, 21);
            this._labelServicePort.TabIndex = 1;
            this._labelServicePort.Text = "Port";
            // 
            // _labelServiceHost
            // 
            appearance10.TextVAlignAsString = "Middle";
            this._labelServiceHost.Appearance = appearance10;
            this._labelServiceHost.Location = new System.Drawing.Point(7, 32);
            this._labelServiceHost.Name = "_labelServiceHost";
            this._labelServiceHost.Size = new System.Drawing.Size(84, 21);
            this._labelServiceHost.TabIndex = 0;
            this._labelServiceHost.Text = "Host";
            // 
            // _groupPRCDBFrontend
            // 
            this._groupPRCDBFrontend.Controls.Add(this._checkBoxUseArchives);
            this._groupPRCDBFrontend.Controls.Add(this._checkBoxUseProductiveDatabase);
            this._groupPRCDBFrontend.Controls.Add(this._gridArchives);
            this._groupPRCDBFrontend.Controls.Add(this._buttonRefreshDatabaseNames);
            this._groupPRCDBFrontend.Controls.Add(this._editArchivePort);
            this._groupPRCDBFrontend.Controls.Add(this._buttonFrontendTest);
            this._groupPRCDBFrontend.Controls.Add(this._editArchiveHost);
            this._groupPRCDBFrontend.Controls.Add(this._labelFrontendPort);
            this._groupPRCDBFrontend.Controls.Add(this._labelFrontendHost);
            this._groupPRCDBFrontend.Location = new System.Drawing.Point(434, 12);
            this._groupPRCDBFrontend.Name = "_groupPRCDBFrontend";
            this._groupPRCDBFrontend.Size = new System.Drawing.Size(435, 364);
            this._groupPRCDBFrontend.TabIndex = 1;
            this._groupPRCDBFrontend.Text = "Active Database PRCDB Frontend";
            // 
            // _checkBoxUseArchives
            // 
            this._checkBoxUseArchives.AutoSize = true;
            this._checkBoxUseArchives.Location = new System.Drawing.Point(27, 55);
            this._checkBoxUseArchives.Name = "_checkBoxUseArchives";
            this._checkBoxUseArchives.Size = new System.Drawing.Size(88, 17);
            this._checkBoxUseArchives.TabIndex = 12;
            this._checkBoxUseArchives.Text = "Use archives";
            this._checkBoxUseArchives.UseVisualStyleBackColor = true;
            this._checkBoxUseArchives.CheckedChanged += new System.EventHandler(this.OnValueChangedDatabaseUsageFrontend);
            // 
            // _checkBoxUseProductiveDatabase
            // 
            this._checkBoxUseProductiveDatabase.AutoSize = true;
            this._checkBoxUseProductiveDatabase.Location = new System.Drawing.Point(27, 32);
            this._checkBoxUseProductiveDatabase.Name = "_checkBoxUseProductiveDatabase";
            this._checkBoxUseProductiveDatabase.Size = new System.Drawing.Size(145, 17);
            this._checkBoxUseProductiveDatabase.TabIndex = 11;
            this._checkBoxUseProductiveDatabase.Text = "Use productive database";
            this._checkBoxUseProductiveDatabase.UseVisualStyleBackColor = true;
            this._checkBoxUseProductiveDatabase.CheckedChanged += new System.EventHandler(this.OnValueChangedDatabaseUsageFrontend);
            // 
            // _gridArchives
            // 
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this._gridArchives.DisplayLayout.Appearance = appearance11;
            this._gridArchives.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            ultraGridColumn1.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
            ultraGridColumn1.Header.Caption = "";
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Tag = Infragistics.Win.UltraWinGrid.SortIndicator.None;
            ultraGridColumn2.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridColumn2.Header.Caption = "Archive database name";
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Tag = Infragistics.Win.UltraWinGrid.SortIndicator.Ascending;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2});
            this._gridArchives.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this._gridArchives.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this._gridArchives.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance12.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance12.BorderColor = System.Drawing.SystemColors.Window;
            this._gridArchives.DisplayLayout.GroupByBox.Appearance = appearance12;
            appearance13.ForeColor = System.Drawing.SystemColors.GrayText;
            this._gridArchives.DisplayLayout.GroupByBox.BandLabelAppearance = appearance13;
            this._gridArchives.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this._gridArchives.DisplayLayout.GroupByBox.Hidden = true;
            appearance14.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance14.BackColor2 = System.Drawing.SystemColors.Control;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance14.ForeColor = System.Drawing.SystemColors.GrayText;
            this._gridArchives.DisplayLayout.GroupByBox.PromptAppearance = appearance14;
            this._gridArchives.DisplayLayout.MaxColScrollRegions = 1;
            this._gridArchives.DisplayLayout.MaxRowScrollRegions = 1;
            appearance15.BackColor = System.Drawing.SystemColors.Window;
            appearance15.ForeColor = System.Drawing.SystemColors.ControlText;
            this._gridArchives.DisplayLayout.Override.ActiveCellAppearance = appearance15;
            appearance16.BackColor = System.Drawing.SystemColors.Highlight;
            appearance16.ForeColor = System.Drawing.SystemColors.HighlightText;
            this._gridArchives.DisplayLayout.Override.ActiveRowAppearance = appearance16;
            this._gridArchives.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this._gridArchives.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this._gridArchives.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            this._gridArchives.DisplayLayout.Override.CardAreaAppearance = appearance17;
            appearance18.BorderColor = System.Drawing.Color.Silver;
            appearance18.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this._gridArchives.DisplayLayout.Override.CellAppearance = appearance18;
            this._gridArchives.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this._gridArchives.DisplayLayout.Override.CellPadding = 0;
            appearance19.BackColor = System.Drawing.SystemColors.Control;
            appearance19.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance19.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance19.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance19.BorderColor = System.Drawing.SystemColors.Window;
            this._gridArchives.DisplayLayout.Override.GroupByRowAppearance = appearance19;
            appearance20.TextHAlignAsString = "Left";
            this._gridArchives.DisplayLayout.Override.HeaderAppearance = appearance20;
            this._gridArchives.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this._gridArchives.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance21.BackColor = System.Drawing.SystemColors.Window;
            appearance21.BorderColor = System.Drawing.Color.Silver;
            this._gridArchives.DisplayLayout.Override.RowAppearance = appearance21;
            this._gridArchives.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance22.BackColor = System.Drawing.SystemColors.ControlLight;
            this._gridArchives.DisplayLayout.Override.TemplateAddRowAppearance = appearance22;
            this._gridArchives.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this._gridArchives.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this._gridArchives.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this._gridArchives.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this._gridArchives.Location = new System.Drawing.Point(27, 165);
            this._gridArchives.Name = "_gridArchives";
            this._gridArchives.Size = new System.Drawing.Size(393, 188);
            this._gridArchives.TabIndex = 17;
            this._gridArchives.Text = "Grid for archives";
            // 
            // _buttonRefreshDatabaseNames
            // 
            this._buttonRefreshDatabaseNames.Location = new System.Drawing.Point(254, 136);
            this._buttonRefreshDatabaseNames.Name = "_buttonRefreshDatabaseNames";
            this._buttonRefreshDatabaseNames.Size = new System.Drawing.Size(166, 23);
            this._buttonRefreshDatabaseNames.TabIndex = 16;
            this._buttonRefreshDatabaseNames.Text = "Refresh List";
            this._buttonRefreshDatabaseNames.Click += new System.EventHandler(this.OnClickConnectionTestArchive);
            // 
            // _editArchivePort
            // 
            this._editArchivePort.DataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._editArchivePort.DisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._editArchivePort.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.UseSpecifiedMask;
            this._editArchivePort.InputMask = "nnnnn";
            this._editArchivePort.Location = new System.Drawing.Point(96, 103);
            this._editArchivePort.Name = "_editArchivePort";
            this._editArchivePort.PromptChar = ' ';
            this._editArchivePort.Size = new System.Drawing.Size(56, 20);
            this._editArchivePort.TabIndex = 14;
            this._editArchivePort.ValueChanged += new System.EventHandler(this.OnValueChangedDatabaseServerInfoArchives);
            // 
            // _buttonFrontendTest
            // 
            this._buttonFrontendTest.Location = new System.Drawing.Point(254, 103);
            this._buttonFrontendTest.Name = "_buttonFrontendTest";
            this._buttonFrontendTest.Size = new System.Drawing.Size(166, 23);
            this._buttonFrontendTest.TabIndex = 15;
            this._buttonFrontendTest.Text = "Check Connection";
            this._buttonFrontendTest.Click += new System.EventHandler(this.OnClickConnectionTestArchive);
            // 
            // _editArchiveHost
            // 
            this._editArchiveHost.Location = new System.Drawing.Point(96, 76);
            this._editArchiveHost.Name = "_editArchiveHost";
            this._editArchiveHost.Size = new System.Drawing.Size(126, 21);
            this._editArchiveHost.TabIndex = 13;
            this._editArchiveHost.ValueChanged += new System.EventHandler(this.OnValueChangedDatabaseServerInfoArchives);
            // 
            // _labelFrontendPort
            // 
            appearance23.TextVAlignAsString = "Middle";
            this._labelFrontendPort.Appearance = appearance23;
            this._labelFrontendPort.Location = new System.Drawing.Point(27, 103);
            this._labelFrontendPort.Name = "_labelFrontendPort";
            this._labelFrontendPort.Size = new System.Drawing.Size(63, 21);
            this._labelFrontendPort.TabIndex = 3;
            this._labelFrontendPort.Text = "Port";
            // 
            // _labelFrontendHost
            // 
            appearance24.TextVAlignAsString = "Middle";
            this._labelFrontendHost.Appearance = appearance24;
            this._labelFrontendHost.Location = new System.Drawing.Point(27, 76);
            this._labelFrontendHost.Name = "_labelFrontendHost";
            this._labelFrontendHost.Size = new System.Drawing.Size(63, 21);
            this._labelFrontendHost.TabIndex = 2;
            this._labelFrontendHost.Text = "Host";
            // 
            // _buttonCancel
            // 
            this._buttonCancel.Location = new System.Drawing.Point(703, 389);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(166, 23);
            this._buttonCancel.TabIndex = 19;
            this._buttonCancel.Text = "Cancel";
            // 
            // _buttonOK
            // 
            this._buttonOK.Location = new System.Drawing.Point(522, 389);
            this._buttonOK.Name = "_buttonOK";
            this._buttonOK.Size = new System.Drawing.Size(166, 23);
            this._buttonOK.TabIndex = 18;
            this._buttonOK.Text = "OK";
            this._buttonOK.Click += new System.EventHandler(this.OnClickOk);
            // 
            // DatabaseSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(876, 423);
            this.Controls.Add(this._buttonOK);
            this.Controls.Add(this._buttonCancel);
            this.Controls.Add(this._groupPRCDBFrontend);
            this.Controls.Add(this._groupPRCDBService);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DatabaseSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Database Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            ((System.ComponentModel.ISupportInitialize)(this._groupPRCDBService)).EndInit();
            this._groupPRCDBService.ResumeLayout(false);
            this._groupPRCDBService.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._comboTimespan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkArchiveTimespan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkArchiveSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboServiceStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkServiceStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._editProductivePassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._editProductiveHost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupPRCDBFrontend)).EndInit();
            this._groupPRCDBFrontend.ResumeLayout(false);
            this._groupPRCDBFrontend.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridArchives)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._editArchiveHost)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
