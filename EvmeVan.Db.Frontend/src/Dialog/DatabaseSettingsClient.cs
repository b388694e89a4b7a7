/*
 * Edits the frontend's database choice through working copies: the constructor clones the
 * production server info without its password, clones the archive info and copies the mode from
 * the global configuration. It then fills the controls, and only after that computes the two
 * need-check flags. Typing in a host or port editor sets a section's flag unless the input matches
 * the last accepted server info. A successful connection test clears the flag and stores the
 * tested server info, and for archives it also reloads the archive list. OK validates and saves
 * only the sections the mode uses, and closing asks before discarding differences.
 */
using System;
using System.Windows.Forms;
using log4net;

using Infragistics.Win;
using Infragistics.Win.Misc;
using EvmeVan.Db.Frontend.Help;
using EvmeVan.Db.Frontend.UI.Controls;
using EvmeVan.Db.Services;
using EvmeVan.Db.Services.Configuration;

using EvmeVan.Db.Frontend.Properties;


namespace EvmeVan.Db.Frontend.UI.Dialog
{
    public class DatabaseSettingsClient : Form
    {
        /// <summary>
        /// True while the archive host and port in the editors have not passed a connection test;
        /// OK refuses to save while it is set and the mode uses archives.
        /// </summary>
        private bool _archiveDatabaseServerNeedsCheck;
        private ArchivesGrid _gridArchives;
        /// <summary>
        /// Working copy of the archive configuration; edits and reloaded archive lists go here and
        /// reach the global configuration only through OnClickOk.
        /// </summary>
        private readonly ArchiveDatabaseInfo _archiveInfo;
        /// <summary>
        /// Kept in step with the two checkboxes by OnValueChangedDatabaseUsageFrontend; it decides
        /// which sections are validated, written and compared on close.
        /// </summary>
        private FrontendDatabaseMode _frontendDatabaseMode;
        private readonly DatabaseSettingsHelper _helper;
        private static readonly ILog Logger = LogManager.GetLogger(typeof (DatabaseSettingsClient));
        /// <summary>
        /// Same rule as the archive flag, applied to the production host and port.
        /// </summary>
        private bool _productiveDatabaseServerNeedsCheck;
        /// <summary>
        /// Working copy of the production settings, built from the server info returned by
        /// CloneWithoutPassword rather than from the stored object itself.
        /// </summary>
        private readonly ProductiveDatabaseInfo _productiveInfo;

        public DatabaseSettingsClient(IDatabaseConfigurationService databaseConfigurationService, IGlobalConfigurationService globalConfigurationService)
        {
            _helper = new DatabaseSettingsHelper(databaseConfigurationService, globalConfigurationService);

            var serverInfo = _helper.GlobalConfiguration.ProductiveDatabaseInfo.ServerInfo.CloneWithoutPassword();
            _productiveInfo = new ProductiveDatabaseInfo(serverInfo);
            _archiveInfo = _helper.GlobalConfiguration.ArchiveDatabaseInfo.Clone();
            // The mode must be set before InitializeContent, whose switch reads it to set the
            // checkboxes.
            _frontendDatabaseMode = _helper.GlobalConfiguration.FrontendDatabaseMode;

            InitializeComponent();
            InitializeComponentText();
            InitializeContent();

            // Computed after InitializeContent on purpose: filling the editors raises their
            // ValueChanged handlers, and these assignments overwrite whatever flags those calls
            // left, so the result depends only on IsInvalidDatabaseSilent.
            _productiveDatabaseServerNeedsCheck = _helper.IsInvalidDatabaseSilent(_productiveInfo);
            _archiveDatabaseServerNeedsCheck = _helper.IsInvalidDatabaseSilent(_archiveInfo);
        }

        private void InitializeComponentText()
        {
            Text = Resources.DatabaseSettingTitle;
            Icon = EvmeVan.Db.Frontend.Properties.Resources.Logo161;            
            _groupFrontend.Text = Resources.DatabaseSettingFrontendTitle;
            _checkBoxUseProductiveDatabase.Text = Resources.DatabaseSettingCheckBoxProductiveDatabase; 
            _checkBoxUseArchives.Text = Resources.DatabaseSettingCheckBoxArchives;
            _buttonProductionCheckDatabase.Text = Resources.DatabaseSettingButtonCheckConnection;
            _labelProductionHost.Text = Resources.DatabaseSettingHost;
            _labelProductionPort.Text = Resources.DatabaseSettingPort;
            _buttonArchiveCheckDatabase.Text = Resources.DatabaseSettingButtonCheckConnection;
            _buttonRefreshDatabaseNames.Text = Resources.ButtonRefreshArchiveNames;
            _labelArchiveHost.Text = Resources.DatabaseSettingHost;
            _labelArchivePort.Text = Resources.DatabaseSettingPort;
            _buttonOK.Text = Resources.ButtonOK;
            _buttonCancel.Text = Resources.ButtonCancel;
        }

        private void InitializeContent()
        {
            var databaseServerInfo = _productiveInfo.ServerInfo;
            _editProductiveHost.Text = databaseServerInfo.Host;
            // A port of zero or less leaves the field empty instead of showing 0.
            _editProductivePort.Text = databaseServerInfo.Port > 0 ? string.Format(System.Globalization.CultureInfo.InvariantCulture,"{0}", databaseServerInfo.Port) : string.Empty;

            databaseServerInfo = _archiveInfo.ServerInfo;
            _editArchiveHost.Text = databaseServerInfo.Host;
            _editArchivePort.Text = databaseServerInfo.Port > 0 ? string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", databaseServerInfo.Port) : string.Empty;

            _gridArchives.FillData(_archiveInfo);

            // Checking a box that was unchecked raises OnValueChangedDatabaseUsageFrontend, which
            // recomputes the mode and the enabled controls. For ProductiveAndArchive, the first
            // assignment briefly yields Productive and the second yields ProductiveAndArchive.
            // Every case checks at least one box that starts unchecked, so the handler runs at
            // least once.
            switch(_frontendDatabaseMode)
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
                    // Any other mode value aborts the constructor.
                    throw new InvalidOperationException();
            }

            // Escape acts on _buttonCancel, and any close passes through OnFormClosing, which asks
            // before discarding changes.
            CancelButton = _buttonCancel;
            HelpRequested += OnDatabaseSettingsHelpRequested;
        }

        /// <summary>
        /// Runs for both the archive check button and the refresh button, so refreshing the list
        /// always retests the connection first.
        /// </summary>
        private void OnClickConnectionTestArchive(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            // necessary for the case where Enter is pressed while editing a value
            var host = _editArchiveHost.Text;
            var port = _editArchivePort.Text;

            // Set before testing so that a failed or rejected test leaves the section marked as
            // untested.
            _archiveDatabaseServerNeedsCheck = true;
            // On a null result the branch below is skipped, so the flag stays set and _archiveInfo
            // keeps its previous server info.
            DatabaseServerInfo databaseServerInfo = DatabaseSettingsHelper.CheckConnectionParameter(this, host, port, null);

            if (databaseServerInfo != null && _helper.CheckArchiveDatabaseServer(this,databaseServerInfo))
            {
                _archiveDatabaseServerNeedsCheck = false;
                // Stores the tested server info so that later ValueChanged calls compare the
                // editors against it.
                _archiveInfo.ReplaceServerInfo(databaseServerInfo);
                // Replaces the archive list from the server. For example, three names found on the
                // host give the found message with count 3 and the host name, while none give the
                // no-archives message.
                var nameCount = RefreshArchiveDatabaseNames(databaseServerInfo);
                var message = nameCount == 0
                                  ? string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources.M_FoundNoPotentialArchiveDatabases, databaseServerInfo.Host)
                                  : string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources.M_FoundPotentialArchiveDatabases, nameCount, databaseServerInfo.Host);
                ModalMessageBox.ShowInfoMessage(this, message, Resources.DatabaseSettingTitle);
            }

            Cursor = Cursors.Default;
        }

        private void OnClickConnectionTestProductive(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            // necessary for the case where Enter is pressed while editing a value
            var host = _editProductiveHost.Text;
            var port = _editProductivePort.Text;

            _productiveDatabaseServerNeedsCheck = true;
            DatabaseServerInfo databaseServerInfo = DatabaseSettingsHelper.CheckConnectionParameter(this, host, port, null);

            // Same sequence as the archive test, but on success it reports the database size
            // instead of reloading a list.
            if (databaseServerInfo != null && _helper.CheckProductiveDatabaseServer(this, databaseServerInfo, true))
            {
                _productiveDatabaseServerNeedsCheck = false;
                _productiveInfo.ReplaceServerInfo(databaseServerInfo);
                var productiveDatabaseSize = _helper.GetProductiveDatabaseSize(databaseServerInfo);

                string message;
                // A null or empty size falls back to the success message without a size.
                if (!string.IsNullOrEmpty(productiveDatabaseSize))
                {
                    message = String.Format(System.Globalization.CultureInfo.CurrentCulture,
                                            Resources.DatabaseSettingConnectionCheckOKWithSize, productiveDatabaseSize);
                }
                else
                {
                    message = String.Format(System.Globalization.CultureInfo.CurrentCulture,
                                            Resources.DatabaseSettingConnectionCheckOK);
                }

                ModalMessageBox.ShowInfoMessage(this, message, Resources.DatabaseSettingButtonCheckConnection);
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Validates the archive section before the production section. Each failing check shows a
        /// message and returns with the dialog still open. Only a section used by the current mode
        /// is checked or written.
        /// </summary>
        void OnClickOk(object source, EventArgs args)
        {
            var saveNeeded = false;
            var archiveChanged = false;
            var globalConfiguration = _helper.GlobalConfiguration;

            if (_frontendDatabaseMode == FrontendDatabaseMode.FrontEndUsesArchives || _frontendDatabaseMode == FrontendDatabaseMode.FrontEndUsesProductiveDatabaseAndArchives)
            {
                if (_archiveDatabaseServerNeedsCheck)
                {
                    ModalMessageBox.ShowInfoMessage(this, Resources.M_DatabaseSettingChangesNotTestedFrontend, Resources.DatabaseSettingTitle);
                    return;
                }

                if (!_archiveInfo.IsValid)
                {
                    ModalMessageBox.ShowInfoMessage(this, Resources.E_DatabaseInvalidArchiveSelection, Resources.DatabaseSettingTitle);
                    return;
                }

                // Writes only when the working copy differs, so an unchanged section does not by
                // itself cause a save.
                if (!_archiveInfo.Equals(globalConfiguration.ArchiveDatabaseInfo))
                {
                    archiveChanged = true;
                    saveNeeded = true;
                }
            }

            if (_frontendDatabaseMode == FrontendDatabaseMode.FrontEndUsesProductiveDatabase || _frontendDatabaseMode == FrontendDatabaseMode.FrontEndUsesProductiveDatabaseAndArchives)
            {
                if (_productiveDatabaseServerNeedsCheck)
                {
                    ModalMessageBox.ShowInfoMessage(this,Resources.M_DatabaseSettingChangesNotTestedFrontend, Resources.DatabaseSettingTitle);
                    return;
                }

                if (!_productiveInfo.IsValid)
                {
                    ModalMessageBox.ShowInfoMessage(this, Resources.E_DatabaseInvalidProductiveSelection, Resources.DatabaseSettingTitle);
                    return;
                }

                if (!_productiveInfo.Equals(globalConfiguration.ProductiveDatabaseInfo))
                {
                    globalConfiguration.ChangeDatabaseInfoForProductiveDatabase(_productiveInfo);
                    saveNeeded = true;
                }
            }

            if (archiveChanged)
            {
                globalConfiguration.ChangeDatabaseInfoForArchives(_archiveInfo);
            }

            // The mode is compared on its own, so switching the mode alone still leads to a save.
            if (!_frontendDatabaseMode.Equals(globalConfiguration.FrontendDatabaseMode))
            {
                globalConfiguration.ChangeFrontendDatabaseMode(_frontendDatabaseMode);
                saveNeeded = true;
            }

            // All changes are persisted by one save call.
            if (saveNeeded)
            {
                _helper.GlobalConfigurationService.GlobalConfigurationSave();
            }

            // Close raises OnFormClosing, which compares the working copies against the global
            // configuration again.
            Close();
        }

        private void OnDatabaseSettingsHelpRequested(object sender, HelpEventArgs e)
        {
            OnlineHelp.OpenHelp(this, OnlineHelpKey.DialogsDatabaseSetting);
            // Marks the request as handled so it is not passed on further.
            e.Handled = true;
        }

        /// <summary>
        /// Prompts only when the mode, or a section the mode uses, differs from the global
        /// configuration. A section the mode does not use never counts; for example, edited archive
        /// settings with mode Productive close without a question.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            Logger.Debug(string.Empty);

            var globalConfiguration = _helper.GlobalConfiguration;

            var changesDetected = !_frontendDatabaseMode.Equals(globalConfiguration.FrontendDatabaseMode);

            if (_frontendDatabaseMode == FrontendDatabaseMode.FrontEndUsesArchives || _frontendDatabaseMode == FrontendDatabaseMode.FrontEndUsesProductiveDatabaseAndArchives)
            {
                if (!_archiveInfo.Equals(globalConfiguration.ArchiveDatabaseInfo))
                {
                    changesDetected = true;
                }
            }

            if (_frontendDatabaseMode == FrontendDatabaseMode.FrontEndUsesProductiveDatabase || _frontendDatabaseMode == FrontendDatabaseMode.FrontEndUsesProductiveDatabaseAndArchives)
            {
                if (!_productiveInfo.Equals(globalConfiguration.ProductiveDatabaseInfo))
                {
                    changesDetected = true;
                }
            }

            if (!changesDetected)
            {
                return;
            }

            var result = ModalMessageBox.AskYesNoQuestion(this, Resources.M_DatabaseSettingDiscardChanges, Resources.DatabaseSettingTitle, true, false);

            // Answering No cancels the close and keeps the dialog open; Yes closes and drops the
            // working copies.
            if (result == DialogResult.No)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Compares the editors with the last accepted archive server info, so undoing an edit
        /// clears the flag again. For example, changing port 1000 to 1001 sets it, and returning to
        /// 1000 clears it.
        /// </summary>
        private void OnValueChangedDatabaseServerInfoArchives(object sender, EventArgs e)
        {
            var databaseServerInfoFromUi = DatabaseSettingsHelper.BuildDatabaseServerInfo(_editArchiveHost.Text, _editArchivePort.Text, null);
            _archiveDatabaseServerNeedsCheck = !databaseServerInfoFromUi.Equals(_archiveInfo.ServerInfo);
        }

        /// <summary>
        /// Same comparison for the production editors and their flag.
        /// </summary>
        private void OnValueChangedDatabaseServerInfoProductive(object sender, EventArgs e)
        {
            var databaseServerInfoFromUi = DatabaseSettingsHelper.BuildDatabaseServerInfo(_editProductiveHost.Text, _editProductivePort.Text, null);
            _productiveDatabaseServerNeedsCheck = !databaseServerInfoFromUi.Equals(_productiveInfo.ServerInfo);
        }

        /// <summary>
        /// Shared by both checkboxes. When the user unchecks the last checked box, the other box is
        /// checked instead, which re-enters this handler and sets the mode; the outer call then
        /// finishes with that mode. For example, unchecking production while archives is off yields
        /// Archive. The mode is only ever assigned one of the three combined values, never a state
        /// with neither box.
        /// </summary>
        private void OnValueChangedDatabaseUsageFrontend(object sender, EventArgs e)
        {
            if (_checkBoxUseProductiveDatabase.Checked)
            {
                _frontendDatabaseMode = _checkBoxUseArchives.Checked ? FrontendDatabaseMode.FrontEndUsesProductiveDatabaseAndArchives : FrontendDatabaseMode.FrontEndUsesProductiveDatabase;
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
                    {
                        _checkBoxUseArchives.Checked = true;
                    }

                    if (ReferenceEquals(sender, _checkBoxUseArchives))
                    {
                        _checkBoxUseProductiveDatabase.Checked = true;
                    }
                }
            }

            // Controls of a section the mode does not use are disabled, including the archive grid
            // and the refresh button.
            var enableProductiveControls = _frontendDatabaseMode == FrontendDatabaseMode.FrontEndUsesProductiveDatabase || _frontendDatabaseMode == FrontendDatabaseMode.FrontEndUsesProductiveDatabaseAndArchives;
            _buttonProductionCheckDatabase.Enabled = enableProductiveControls;
            _labelProductionHost.Enabled = enableProductiveControls;
            _labelProductionPort.Enabled = enableProductiveControls;
            _editProductiveHost.Enabled = enableProductiveControls;
            _editProductivePort.Enabled = enableProductiveControls;

            var enableArchiveControls = _frontendDatabaseMode == FrontendDatabaseMode.FrontEndUsesArchives || _frontendDatabaseMode == FrontendDatabaseMode.FrontEndUsesProductiveDatabaseAndArchives;
            _buttonArchiveCheckDatabase.Enabled = enableArchiveControls;
            _buttonRefreshDatabaseNames.Enabled = enableArchiveControls;
            _labelArchiveHost.Enabled = enableArchiveControls;
            _labelArchivePort.Enabled = enableArchiveControls;
            _editArchiveHost.Enabled = enableArchiveControls;
            _editArchivePort.Enabled = enableArchiveControls;
            _gridArchives.Enabled = enableArchiveControls;            
        }

        /// <summary>
        /// Discards the current archive entries and adds one entry per name read from the server,
        /// with false as the second ArchiveInfo argument. It refills the grid and returns the
        /// number of names read, which the caller uses to choose its message.
        /// </summary>
        private int RefreshArchiveDatabaseNames(DatabaseServerInfo databaseServerInfo)
        {
            var archives = _helper.ReadArchiveDatabaseName(databaseServerInfo);

            _archiveInfo.Archives.Clear();
            foreach (var archive in archives)
            {
                _archiveInfo.Archives.Add(new ArchiveInfo(archive, false));
            }
            _gridArchives.FillData(_archiveInfo);

            return archives.Length;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private UltraGroupBox _groupFrontend;
        private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit _editProductivePort;
        private UltraButton _buttonProductionCheckDatabase;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor _editProductiveHost;
        private UltraLabel _labelProductionPort;
        private UltraLabel _labelProductionHost;
        private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit _editArchivePort;
        private UltraButton _buttonArchiveCheckDatabase;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor _editArchiveHost;
        private UltraLabel _labelArchivePort;
        private UltraLabel _labelArchiveHost;
        private CheckBox _checkBoxUseProductiveDatabase;
        private CheckBox _checkBoxUseArchives;
        private UltraButton _buttonCancel;
        private UltraButton _buttonOK;
        private UltraButton _buttonRefreshDatabaseNames;

        /// <summary>
        /// Creates and places the controls and wires the events to the handlers above. Both
        /// checkboxes share one handler, and each section's host and port editors share one
        /// ValueChanged handler. The port editors accept up to five digits as a raw string.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("colCheckbox");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("colArchiveName");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            _groupFrontend = new UltraGroupBox();
            _checkBoxUseArchives = new CheckBox();
            _checkBoxUseProductiveDatabase = new CheckBox();
            _gridArchives = new ArchivesGrid();
            _buttonRefreshDatabaseNames = new UltraButton();
            _editProductivePort = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            _buttonProductionCheckDatabase = new UltraButton();
            _editProductiveHost = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            _labelProductionPort = new UltraLabel();
            _labelProductionHost = new UltraLabel();
            _editArchivePort = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            _buttonArchiveCheckDatabase = new UltraButton();
            _editArchiveHost = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            _labelArchivePort = new UltraLabel();
            _labelArchiveHost = new UltraLabel();
            _buttonCancel = new UltraButton();
            _buttonOK = new UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this._groupFrontend)).BeginInit();
            this._groupFrontend.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridArchives)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._editProductiveHost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._editArchiveHost)).BeginInit();
            this.SuspendLayout();
            // 
            // _groupFrontend
            // 

            this._groupFrontend.Controls.Add(_checkBoxUseArchives);
            this._groupFrontend.Controls.Add(_checkBoxUseProductiveDatabase);
            this._groupFrontend.Controls.Add(_gridArchives);
            this._groupFrontend.Controls.Add(_buttonRefreshDatabaseNames);
            this._groupFrontend.Controls.Add(this._editProductivePort);
            this._groupFrontend.Controls.Add(this._buttonProductionCheckDatabase);
            this._groupFrontend.Controls.Add(this._editProductiveHost);
            this._groupFrontend.Controls.Add(this._labelProductionPort);
            this._groupFrontend.Controls.Add(this._labelProductionHost);
            this._groupFrontend.Controls.Add(this._editArchivePort);
            this._groupFrontend.Controls.Add(this._buttonArchiveCheckDatabase);
            this._groupFrontend.Controls.Add(this._editArchiveHost);
            this._groupFrontend.Controls.Add(this._labelArchivePort);
            this._groupFrontend.Controls.Add(this._labelArchiveHost);
            this._groupFrontend.Location = new System.Drawing.Point(9, 12);
            this._groupFrontend.Name = "_groupFrontend";
            this._groupFrontend.Size = new System.Drawing.Size(442, 400);
            this._groupFrontend.TabIndex = 1;
            this._groupFrontend.Text = "Active Database PRCDB Frontend";
            // 
            // _checkBoxUseArchives
            // 
            this._checkBoxUseArchives.AutoSize = true;
            this._checkBoxUseArchives.Location = new System.Drawing.Point(15, 131);
            this._checkBoxUseArchives.Name = "_checkBoxUseArchives";
            this._checkBoxUseArchives.Size = new System.Drawing.Size(88, 17);
            this._checkBoxUseArchives.TabIndex = 5;
            this._checkBoxUseArchives.Text = "Use archives";
            this._checkBoxUseArchives.UseVisualStyleBackColor = true;
            this._checkBoxUseArchives.CheckedChanged += new System.EventHandler(OnValueChangedDatabaseUsageFrontend);
            // 
            // _checkBoxUseProductiveDatabase
            // 
            this._checkBoxUseProductiveDatabase.AutoSize = true;
            this._checkBoxUseProductiveDatabase.Location = new System.Drawing.Point(15, 25);
            this._checkBoxUseProductiveDatabase.Name = "_checkBoxUseProductiveDatabase";
            this._checkBoxUseProductiveDatabase.Size = new System.Drawing.Size(145, 17);
            this._checkBoxUseProductiveDatabase.TabIndex = 1;
            this._checkBoxUseProductiveDatabase.Text = "Use productive database";
            this._checkBoxUseProductiveDatabase.UseVisualStyleBackColor = true;
            this._checkBoxUseProductiveDatabase.CheckedChanged += new System.EventHandler(OnValueChangedDatabaseUsageFrontend);
            // 
            // _gridArchives
            // 
            appearance4.BackColor = System.Drawing.SystemColors.Window;
            appearance4.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this._gridArchives.DisplayLayout.Appearance = appearance4;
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
            appearance16.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance16.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance16.BorderColor = System.Drawing.SystemColors.Window;
            this._gridArchives.DisplayLayout.GroupByBox.Appearance = appearance16;
            appearance17.ForeColor = System.Drawing.SystemColors.GrayText;
            this._gridArchives.DisplayLayout.GroupByBox.BandLabelAppearance = appearance17;
            this._gridArchives.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this._gridArchives.DisplayLayout.GroupByBox.Hidden = true;
            appearance18.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance18.BackColor2 = System.Drawing.SystemColors.Control;
            appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance18.ForeColor = System.Drawing.SystemColors.GrayText;
            this._gridArchives.DisplayLayout.GroupByBox.PromptAppearance = appearance18;
            this._gridArchives.DisplayLayout.MaxColScrollRegions = 1;
            this._gridArchives.DisplayLayout.MaxRowScrollRegions = 1;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            appearance19.ForeColor = System.Drawing.SystemColors.ControlText;
            this._gridArchives.DisplayLayout.Override.ActiveCellAppearance = appearance19;
            appearance20.BackColor = System.Drawing.SystemColors.Highlight;
            appearance20.ForeColor = System.Drawing.SystemColors.HighlightText;
            this._gridArchives.DisplayLayout.Override.ActiveRowAppearance = appearance20;
            this._gridArchives.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this._gridArchives.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this._gridArchives.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance21.BackColor = System.Drawing.SystemColors.Window;
            this._gridArchives.DisplayLayout.Override.CardAreaAppearance = appearance21;
            appearance22.BorderColor = System.Drawing.Color.Silver;
            appearance22.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this._gridArchives.DisplayLayout.Override.CellAppearance = appearance22;
            this._gridArchives.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this._gridArchives.DisplayLayout.Override.CellPadding = 0;
            appearance2.BackColor = System.Drawing.SystemColors.Control;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this._gridArchives.DisplayLayout.Override.GroupByRowAppearance = appearance2;
            appearance3.TextHAlignAsString = "Left";
            this._gridArchives.DisplayLayout.Override.HeaderAppearance = appearance3;
            this._gridArchives.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this._gridArchives.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.BorderColor = System.Drawing.Color.Silver;
            this._gridArchives.DisplayLayout.Override.RowAppearance = appearance5;
            this._gridArchives.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance6.BackColor = System.Drawing.SystemColors.ControlLight;
            this._gridArchives.DisplayLayout.Override.TemplateAddRowAppearance = appearance6;
            this._gridArchives.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this._gridArchives.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this._gridArchives.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this._gridArchives.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this._gridArchives.Location = new System.Drawing.Point(29, 240);
            this._gridArchives.Name = "_gridArchives";
            this._gridArchives.Size = new System.Drawing.Size(393, 150);
            this._gridArchives.TabIndex = 10;
            this._gridArchives.Text = "archivesGrid1";
            // 
            // _buttonRefreshDatabaseNames
            // 
            this._buttonRefreshDatabaseNames.Location = new System.Drawing.Point(256, 206);
            this._buttonRefreshDatabaseNames.Name = "_buttonRefreshDatabaseNames";
            this._buttonRefreshDatabaseNames.Size = new System.Drawing.Size(166, 23);
            this._buttonRefreshDatabaseNames.TabIndex = 9;
            this._buttonRefreshDatabaseNames.Text = "Refresh List";
            this._buttonRefreshDatabaseNames.Click += new System.EventHandler(OnClickConnectionTestArchive);
            // 
            // _editProductivePort
            // 
            this._editProductivePort.DataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._editProductivePort.DisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._editProductivePort.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.String;
            this._editProductivePort.InputMask = "nnnnn";
            this._editProductivePort.Location = new System.Drawing.Point(119, 88);
            this._editProductivePort.Name = "_editProductivePort";
            this._editProductivePort.PromptChar = ' ';
            this._editProductivePort.Size = new System.Drawing.Size(56, 20);
            this._editProductivePort.TabIndex = 4;
            this._editProductivePort.ValueChanged += new System.EventHandler(OnValueChangedDatabaseServerInfoProductive);
            // 
            // _buttonProductionCheckDatabase
            // 
            this._buttonProductionCheckDatabase.Location = new System.Drawing.Point(256, 25);
            this._buttonProductionCheckDatabase.Name = "_buttonProductionCheckDatabase";
            this._buttonProductionCheckDatabase.Size = new System.Drawing.Size(166, 23);
            this._buttonProductionCheckDatabase.TabIndex = 2;
            this._buttonProductionCheckDatabase.Text = "Check Connection";
            this._buttonProductionCheckDatabase.Click += new System.EventHandler(OnClickConnectionTestProductive);
            // 
            // _editProductiveHost
            // 
            this._editProductiveHost.Location = new System.Drawing.Point(119, 61);
            this._editProductiveHost.Name = "_editProductiveHost";
            this._editProductiveHost.Size = new System.Drawing.Size(126, 21);
            this._editProductiveHost.TabIndex = 3;
            this._editProductiveHost.ValueChanged += new System.EventHandler(OnValueChangedDatabaseServerInfoProductive);
            // 
            // _labelProductionPort
            // 
            appearance7.TextVAlignAsString = "Middle";
            this._labelProductionPort.Appearance = appearance7;
            this._labelProductionPort.Location = new System.Drawing.Point(29, 87);
            this._labelProductionPort.Name = "_labelProductionPort";
            this._labelProductionPort.Size = new System.Drawing.Size(84, 21);
            this._labelProductionPort.TabIndex = 28;
            this._labelProductionPort.Text = "Port";
            // 
            // _labelProductionHost
            // 
            appearance8.TextVAlignAsString = "Middle";
            this._labelProductionHost.Appearance = appearance8;
            this._labelProductionHost.Location = new System.Drawing.Point(29, 61);
            this._labelProductionHost.Name = "_labelProductionHost";
            this._labelProductionHost.Size = new System.Drawing.Size(84, 21);
            this._labelProductionHost.TabIndex = 27;
            this._labelProductionHost.Text = "Host";
            // 
            // _editArchivePort
            // 
            this._editArchivePort.DataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._editArchivePort.DisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._editArchivePort.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.String;
            this._editArchivePort.InputMask = "nnnnn";
            this._editArchivePort.Location = new System.Drawing.Point(119, 193);
            this._editArchivePort.Name = "_editArchivePort";
            this._editArchivePort.PromptChar = ' ';
            this._editArchivePort.Size = new System.Drawing.Size(56, 20);
            this._editArchivePort.TabIndex = 8;
            this._editArchivePort.ValueChanged += new System.EventHandler(OnValueChangedDatabaseServerInfoArchives);
            // 
            // _buttonArchiveCheckDatabase
            // 
            this._buttonArchiveCheckDatabase.Location = new System.Drawing.Point(256, 127);
            this._buttonArchiveCheckDatabase.Name = "_buttonArchiveCheckDatabase";
            this._buttonArchiveCheckDatabase.Size = new System.Drawing.Size(166, 23);
            this._buttonArchiveCheckDatabase.TabIndex = 6;
            this._buttonArchiveCheckDatabase.Text = "Check Connection";
            this._buttonArchiveCheckDatabase.Click += new System.EventHandler(OnClickConnectionTestArchive);
            // 
            // _editArchiveHost
            // 
            this._editArchiveHost.Location = new System.Drawing.Point(119, 165);
            this._editArchiveHost.Name = "_editArchiveHost";
            this._editArchiveHost.Size = new System.Drawing.Size(126, 21);
            this._editArchiveHost.TabIndex = 7;
            this._editArchiveHost.ValueChanged += new System.EventHandler(OnValueChangedDatabaseServerInfoArchives);
            // 
            // _labelArchivePort
            // 
            appearance9.TextVAlignAsString = "Middle";
            this._labelArchivePort.Appearance = appearance9;
            this._labelArchivePort.Location = new System.Drawing.Point(29, 192);
            this._labelArchivePort.Name = "_labelArchivePort";
            this._labelArchivePort.Size = new System.Drawing.Size(84, 21);
            this._labelArchivePort.TabIndex = 18;
            this._labelArchivePort.Text = "Port";
            // 
            // _labelArchiveHost
            // 
            appearance10.TextVAlignAsString = "Middle";
            this._labelArchiveHost.Appearance = appearance10;
            this._labelArchiveHost.Location = new System.Drawing.Point(29, 165);
            this._labelArchiveHost.Name = "_labelArchiveHost";
            this._labelArchiveHost.Size = new System.Drawing.Size(84, 21);
            this._labelArchiveHost.TabIndex = 17;
            this._labelArchiveHost.Text = "Host";
            // 
            // _buttonCancel
            // 
            this._buttonCancel.Location = new System.Drawing.Point(285, 423);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(166, 23);
            this._buttonCancel.TabIndex = 12;
            this._buttonCancel.Text = "Cancel";
            // 
            // _buttonOK
            // 
            this._buttonOK.Location = new System.Drawing.Point(98, 423);
            this._buttonOK.Name = "_buttonOK";
            this._buttonOK.Size = new System.Drawing.Size(166, 23);
            this._buttonOK.TabIndex = 11;
            this._buttonOK.Text = "OK";
            this._buttonOK.Click += new System.EventHandler(OnClickOk);
            // 
            // DatabaseSettingsClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(463, 460);
            this.Controls.Add(_buttonOK);
            this.Controls.Add(_buttonCancel);
            this.Controls.Add(_groupFrontend);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DatabaseSettingsClient";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Database Settings";
            this.FormClosing += OnFormClosing;
            ((System.ComponentModel.ISupportInitialize)(this._groupFrontend)).EndInit();
            this._groupFrontend.ResumeLayout(false);
            this._groupFrontend.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridArchives)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._editProductiveHost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._editArchiveHost)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code
    }
}
