/*
 * Backs a two-tab modal dialog: the first tab edits the cyclic import folder and its flags, and
 * the second picks a process preset file and a controller for a one-off import. The constructor
 * fills the controller list from the press control configuration service. It then reads the preset
 * template and the import settings XML from one settings folder into in-memory objects that feed
 * the controls. On the first tab, OK asks whether to save, writes the settings and creates the
 * import folder. On the second, OK validates the input, saves the template, runs a data check and
 * may send an import command to the Windows service.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using log4net;
using EvmeVan.Utilities;
using EvmeVan.Db.Services.Configuration;
using EvmeVan.EntityModel.ProcessResult;
using EvmeVan.Db.QueryTemplateModel;
using EvmeVan.Db.DataAccess;
using EvmeVan.Db.Services;
using EvmeVan.Db.Common;
using EvmeVan.Db.Services.DataExport;
using EvmeVan.Db.Frontend.Help;


namespace EvmeVan.Db.Frontend.UI.Dialog
{
    /// <summary>
    /// Represents a dialog used to set up the cyclic import settings and to start a manual import of a process preset file.
    /// </summary>
    public class ImportConfiguration_1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static, so every instance shares these paths; each constructor call recomputes them from
        /// the global configuration service before they are read.
        /// </summary>
        private static String ConfigFilePath;
        private static String ConfigFileName;
        /// <summary>
        /// Fixed file name of the manual import template, combined with TemplatePath in both
        /// LoadImportTemplateFile and SaveImportTemplateFile.
        /// </summary>
        private static String TemplateName = @"ProcessPresetSettings.xml";
        private static String TemplatePath;
        private static readonly ILog Logger = LogManager.GetLogger(typeof(ImportConfiguration_1));

        /// <summary>
        /// In-memory cyclic import settings: LoadImportConfiguration fills the first tab from it,
        /// and SaveImportConfiguration copies the controls back into it before serializing it.
        /// </summary>
        private EvmeVan.Db.QueryTemplateModel.ImportConfiguration ImportConfigurationCurrent;
        /// <summary>
        /// In-memory manual import template; its SrcDestPath seeds the preset file dialog, and
        /// SaveImportTemplateFile writes the host, product name and path into it.
        /// </summary>
        private EvmeVan.Db.QueryTemplateModel.ProductDataExportConfiguration ProcessPresetConfigurationCurrent;
 
        /// <summary>
        /// Supplies the settings folder, the import settings file name and the Windows service
        /// manager; the constructor dereferences it without a null check.
        /// </summary>
        private IGlobalConfigurationService _globalConfigurationService
        {
            get;
            set;
        }
        private IPressControlConfigurationService PressControlConfigurationService
        { get; set; }
        private IDatabaseConfigurationService DatabaseConfigurationService
        { get; set; }
  
        /// <summary>
        ///  Initializes a new instance of the <see cref="ImportConfiguration_1"/> class.
        /// </summary>
        public ImportConfiguration_1(
          IGlobalConfigurationService globalConfigurationService,
          IPressControlConfigurationService pressControlConfigurationService, 
          IDatabaseConfigurationService databaseConfigurationService
          )
        {
            // Initialize the form and the form controls. 
            _globalConfigurationService = globalConfigurationService;
            this.PressControlConfigurationService = pressControlConfigurationService;
            this.DatabaseConfigurationService = databaseConfigurationService;

            // The controls must exist before InitControls sets their texts and before
            // ReadControllerConfiguration binds the controller combo.
            InitializeComponent();
            this.InitControls();
            ShowButtons();

            // A default template keeps the field non-null until LoadImportTemplateFile replaces
            // it.
            ProcessPresetConfigurationCurrent = new EvmeVan.Db.QueryTemplateModel.ProductDataExportConfiguration();
            // Must be set before LoadImportTemplateFile, which combines it with TemplateName; it
            // is the same folder as ConfigFilePath below.
            TemplatePath = System.IO.Path.Combine(_globalConfigurationService.DataAcquisitionAuxiliaryStorageFolderPath, _globalConfigurationService.SettingsSubFolderName);

            // Opens and closes a session on the press control service just to fill the controller
            // list; CheckConnection opens its own session later.
            ReadControllerConfiguration();
            LoadImportTemplateFile();

            // Both settings files live in this one folder; LoadImportConfiguration needs the path
            // and the name set first.
            ConfigFilePath = System.IO.Path.Combine(_globalConfigurationService.DataAcquisitionAuxiliaryStorageFolderPath, _globalConfigurationService.SettingsSubFolderName);
            ConfigFileName = _globalConfigurationService.GetImportConfigFileName;
            ImportConfigurationCurrent = new EvmeVan.Db.QueryTemplateModel.ImportConfiguration();
            LoadImportConfiguration();

        }

        /// <summary>
        /// Initializes and sets texts to all controls of the import configuration form.
        /// </summary>
        private void InitControls()
        {
            // Resource strings replace the designer's placeholder texts, including the tab
            // captions set in InitializeComponent; only the hidden export check box keeps a
            // literal text.
            _buttonOK.Text = Resources.ButtonOK;
            _buttonCancel.Text = Resources.ButtonCancel;
            this.Text = Resources.Import_DlgTitle;
            _chkOnlyExport.Text = "No import event handling";
            _labelImportDirectory.Text = Resources.Import_ImportDirectory;
            _chkDeleteImportedFile.Text = Resources.Import_DelImportedFile;
            _chkImportFileMustExist.Text = Resources.Import_ImportFileMustExist;
            this.ultraTabPageControl1.Tab.Text = Resources.Import_TabTitle_AutoImport;
            this.ultraTabPageControl2.Tab.Text = Resources.Import_TabTitle_ManualImport;
            _labelPPImportDirectory.Text = Resources.ProcessPreset_SrcDirectory;
            _labelProductName.Text = Resources.PPUpload_FileName;
            _labelDescription.Text = Resources.PPUpload_Description;
            _labelController.Text = Resources.PPUpload_HostName;

       }


        /// <summary>
        /// Method to open a folder to determine the import directory
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void _buttonOpenFolder_Click(object sender, EventArgs e)
        {
            // Starts from the stored ImportDir, not from unsaved text in the edit box, and falls
            // back to the drive root when nothing is stored.
            String strstartPath = ImportConfigurationCurrent.ImportDir;
            if (string.IsNullOrEmpty(strstartPath)) strstartPath = @"C:\"; 
            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
            dlg.Description = Resources.Import_SelectImportDir;
            dlg.SelectedPath = strstartPath;
            DialogResult result = dlg.ShowDialog(this);
            // The chosen folder only goes into the edit box; it reaches ImportConfigurationCurrent
            // and the file only when SaveImportConfiguration runs.
            if (result == DialogResult.OK)
            {
                _EditImportPath.Text = dlg.SelectedPath;
            }
            dlg.Dispose();

        }
        #region Methods to Import Configuration

        /// <summary>
        /// Load the  Import Configuration  
        /// </summary>
        /// <returns></returns>
        ///
        private void LoadImportConfiguration()
        {
            // A missing file is not an error: the defaults are kept in memory and only written
            // once the operator saves.
            String configFileName = System.IO.Path.Combine(ConfigFilePath, ConfigFileName);
            if (File.Exists(configFileName))
            {
                ImportConfigurationCurrent = EvmeVan.Utilities.DataMigrationToolkit.DeserializeObjectFromFile<EvmeVan.Db.QueryTemplateModel.ImportConfiguration>(configFileName);
            }
            else
            {
                EvmeVan.Db.Frontend.UI.Dialog.ImportConfiguration_1.Logger.Info("The file <ImportSettings.xml> doesn't exist, default will be created!");
                ImportConfigurationCurrent = new EvmeVan.Db.QueryTemplateModel.ImportConfiguration();
            }

            _EditImportPath.Text = ImportConfigurationCurrent.ImportDir;
            // Both stored flags are converted to bool for the check boxes, which the designer
            // hides or disables, so these values round-trip without the operator changing them
            // here.
            _chkDeleteImportedFile.Checked = Convert.ToBoolean(ImportConfigurationCurrent.Imp_DeleteImportedFile);
            _chkImportFileMustExist.Checked = Convert.ToBoolean(ImportConfigurationCurrent.Imp_FileMustExist);
         }


        /// <summary>
        /// Save the import configuration.
        /// </summary>
        /// <returns></returns>
        private void SaveImportConfiguration()
        {
            string configFileName = System.IO.Path.Combine(ConfigFilePath, ConfigFileName);
            // The controls are copied into the object first, so the serialized file reflects what
            // the dialog shows.
            ImportConfigurationCurrent.ImportDir = _EditImportPath.Text;
            ImportConfigurationCurrent.Imp_DeleteImportedFile = _chkDeleteImportedFile.Checked;
            ImportConfigurationCurrent.Imp_FileMustExist = _chkImportFileMustExist.Checked;
            EvmeVan.Utilities.XmlToolkit.SerializeObjectToFile(ImportConfigurationCurrent, configFileName);
            // Runs after the file is written and creates the import folder if it doesn't exist;
            // CheckFolder skips an empty path.
            CheckFolder(ImportConfigurationCurrent.ImportDir);
        }


        private void _buttonOK_Click(object sender, EventArgs e)
        {
            string message = string.Format(CultureInfo.InvariantCulture, Resources.Import_SaveImportSettings);
            // Only Yes saves; both Yes and No close the dialog with OK, while any other answer
            // leaves it open for further edits.
            DialogResult optionSaved = ModalMessageBox.AskYesNoQuestion(this, message, Resources.Import_DlgTitle, true, true);
            if (optionSaved.Equals(DialogResult.Yes))
                SaveImportConfiguration();
 
            if ((optionSaved.Equals(DialogResult.Yes)) || (optionSaved.Equals(DialogResult.No)))
                this.DialogResult = DialogResult.OK;
        }

        private void _buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion

        private void OnCheckEditorCheckedValueChanged(object sender, EventArgs e)
        {
        }

        private void _buttonOpenFolder1_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog ldlg = new System.Windows.Forms.OpenFileDialog();
            // Opens in the folder last stored in the preset template.
            ldlg.InitialDirectory = ProcessPresetConfigurationCurrent.SrcDestPath;
            ldlg.Filter = Resources.ProcessPreset_Files;
            ldlg.Title = Resources.ProcessPreset_SelectProcPresFile;

            DialogResult result = ldlg.ShowDialog(this);
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // The directory and the file name are split, so the directory shows in the path
                // box and the file name becomes the product name.
                string filePath = Path.GetDirectoryName(ldlg.FileName);
                string fileName = Path.GetFileName(ldlg.FileName);
                _textEditorImportPath.Text = filePath;

                // cut the file name extension
                int index = fileName.LastIndexOf(".");
                // Everything before the last dot is kept, so "Line1.v2.xml" becomes "Line1.v2".
                string fn = fileName.Substring(0, index);
                _EditProductName.Text = fn;

                // The chosen file is read as a PressResultPackage to prefill the description and
                // host name; the host name goes into the combo text even when it isn't a listed
                // controller, since the combo accepts typed text.
                PressResultPackage pr = EvmeVan.Utilities.XmlToolkit.DeserializeObjectFromFile<PressResultPackage>(ldlg.FileName);
                _EditDescription.Text = ((ProcessResultBase)pr).Description;
                _comboControllerName.Text = ((ProcessResultBase)pr).HostName_NT;
            }
        }

        #region Make manual Import of the Product Data

        /// <summary>
        /// Load the Data  Export Template  which is used to make  Template  Select  Product  Data 
        /// </summary>
        /// <returns></returns>
        ///
        private void LoadImportTemplateFile()
        {

           String configFileName = System.IO.Path.Combine(TemplatePath, TemplateName);
            // As with the import settings, a missing template yields an in-memory default, which
            // SaveImportTemplateFile writes later.
            if (File.Exists(configFileName))
            {
                ProcessPresetConfigurationCurrent = EvmeVan.Utilities.XmlToolkit.DeserializeObjectFromFile<EvmeVan.Db.QueryTemplateModel.ProductDataExportConfiguration>(configFileName);
            }
            else
            {
                EvmeVan.Db.Frontend.UI.Dialog.ImportConfiguration_1.Logger.Info("The file <ProcessPresetSettings.xml> doesn't exist, default will be created!");
                ProcessPresetConfigurationCurrent = new EvmeVan.Db.QueryTemplateModel.ProductDataExportConfiguration();
            }

        }

        private void SaveImportTemplateFile()
        {

          String configFileName = System.IO.Path.Combine(TemplatePath, TemplateName);
          // The combo text and the product name are taken as shown, whether the controller was
          // picked from the list or typed.
          ProcessPresetConfigurationCurrent.HostName = _comboControllerName.Text;
          ProcessPresetConfigurationCurrent.ProductName = _EditProductName.Text;


          // Keeps the part before the last directory separator of the displayed directory, so
          // "C:\Presets\Line1" is stored as "C:\Presets".
          int index = _textEditorImportPath.Text.LastIndexOf(Path.DirectorySeparatorChar);
          String temp = _textEditorImportPath.Text.Substring(0, index);
          ProcessPresetConfigurationCurrent.SrcDestPath = temp;
        
          EvmeVan.Utilities.XmlToolkit.SerializeObjectToFile ( ProcessPresetConfigurationCurrent, configFileName) ;

        }

        #endregion

        #region Controller  Name

            private void ReadControllerConfiguration()
            {
                // One string column named "Text" is enough, because the combo displays only that
                // member.
                DataTable ProdTimesTable = new DataTable("ControllerName");
                ProdTimesTable.Locale = System.Globalization.CultureInfo.InvariantCulture;
                ProdTimesTable.Columns.Add("Text", typeof(string));

                // Admin access is handed to the service so it can read the current press control
                // configuration; Terminate below ends that session once the list is built.
                IDatabaseAdministration MyDatabaseAdmin = DatabaseConfigurationService.RequestAdministrationAccessToDatabase();
                this.PressControlConfigurationService.Initialize(MyDatabaseAdmin);

                PressControlConfiguration pressControlConfiguration = this.PressControlConfigurationService.CurrentPressControlConfiguration;
                // A null configuration leaves the table empty, so the combo still binds but offers
                // no controllers.
                if (pressControlConfiguration != null)
                {
                    foreach (PressControlConfigurationEntry entry in pressControlConfiguration.Entries)
                    {
                        ConnectionStateStatusEntry info = (ConnectionStateStatusEntry)this.PressControlConfigurationService.GetStatusInfoForPressControl(entry.PressControl);
                        if (info != null)
                        {
                            bool isConnected = info.IsConnected;
                        }
                        // Every configured entry is listed whether or not its status reports a
                        // connection; CheckConnection tests connectivity separately when OK is
                        // pressed.
                        ProdTimesTable.Rows.Add(new object[] { entry.PressControl });

                    }
                }

                this.PressControlConfigurationService.Terminate();

                //bind the controller names to the combo box
                DataSet MyControlDataset = new DataSet("ControllerName");
                MyControlDataset.Locale = System.Globalization.CultureInfo.InvariantCulture;
                MyControlDataset.Tables.Add(ProdTimesTable);
 
                _comboControllerName.SetDataBinding(MyControlDataset, "ControllerName");
                _comboControllerName.DisplayMember = "Text";
                _comboControllerName.Visible = true;
            }
        #endregion
             private void _buttonOK_Manual_Click(object sender, EventArgs e)
        {
            // The checks run in this order, and each failure shows an error and returns before
            // anything is saved: preset path, controller name, then live connection.
            string message = _textEditorImportPath.Text;

            if (string.IsNullOrEmpty(message))
            {
                string strMessage = Resources.PP_ErrMsg_NoProcessPresetFile;
                ModalMessageBox.ShowErrorMessage(this, strMessage, Resources.Import_TabTitle_ManualImport);
                return;
            }

            if (string.IsNullOrEmpty(_comboControllerName.Text))
            {
                string strMessage = Resources.PP_ErrMsg_NoController;
                ModalMessageBox.ShowErrorMessage(this, strMessage, Resources.Import_TabTitle_ManualImport);
                return;
            }

            // The connection test opens a fresh service session, so it reflects the controller
            // state when OK is pressed rather than when the dialog opened.
            if (this.CheckConnection(_comboControllerName.Text) == false)
            {
                string strMessage = Resources.PP_ErrMsg_ControllerNotActive + _comboControllerName.Text;
                ModalMessageBox.ShowErrorMessage(this, strMessage, Resources.Import_TabTitle_ManualImport);
                return;
            }

            // The template is saved before the data check, so it is written even if the check
            // fails or the operator declines the transfer.
            SaveImportTemplateFile();

            string nessage = Resources.ImpCheck_Text1 + "\n\n" + Resources.ProcessPreset_SendDataToZENTANOR;
 
             //make Data  Check  first
            int returnStatus = MakeImportDataCheck();
            // Only a return of 0 from MakeImportDataCheck leads to the confirmation; on failure,
            // that method has already shown its own message.
            if (returnStatus == 0)
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show(nessage, Resources.ProcessPreset_Title, MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    TransferProductData(1);
                }

            }


            // Reached whenever the validations above pass, so the dialog closes with OK whether or
            // not an import command was sent.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Method to check the HostController name ought to discover if controller are activated
        /// </summary>
        /// <param name="hostName">hostname</param>
        /// <returns></returns>

        private bool CheckConnection(string hostName)
            {
                // Stays false when no configuration exists, when no entry matches the host name,
                // or when no matching entry has status info.
                bool returnValue = false;

                IDatabaseAdministration MyDatabaseAdmin = DatabaseConfigurationService.RequestAdministrationAccessToDatabase();
               PressControlConfigurationService.Initialize(MyDatabaseAdmin);
                PressControlConfiguration pressControlConfiguration = this.PressControlConfigurationService.CurrentPressControlConfiguration;
                if (pressControlConfiguration != null)
                {
                    bool stat = false;
                    foreach (PressControlConfigurationEntry pressControlEntry in pressControlConfiguration.Entries)
                    {
                        // Exact, case-sensitive comparison with the combo text; with entries
                        // "PRS01" and "prs01" and the text "PRS01", only the first is examined.
                        if(pressControlEntry.PressControl.HostName.Equals(hostName))
                        {
                            ConnectionStateStatusEntry info = (ConnectionStateStatusEntry)this.PressControlConfigurationService.GetStatusInfoForPressControl(pressControlEntry.PressControl);

                            stat = false;
                            if (info != null)
                            {
                                stat = info.IsConnected;
                                // Once any matching entry is connected, the result stays true;
                                // later matches cannot reset it.
                                if (stat) returnValue = true;
                            }
                        }
                    }
                }

                // Ends the session opened above so each call is balanced, matching
                // ReadControllerConfiguration.
                PressControlConfigurationService.Terminate();

                return returnValue;
            }

            /// <summary>
            /// Method to Sent  a Command to the service to make Transfer import Data or to make export manual Data
            /// </summary>
            /// <param name="direction">0 .... Export   1 ....  Import </param>
            private void TransferProductData(int direction)
            {

            // With no global service or no service manager, nothing is sent; only the second case
            // shows a message.
            if (_globalConfigurationService != null)
            {
                IWindowsServiceManager service = this._globalConfigurationService.WindowsServiceManager;
                if (service != null)
                {
                    // try to send a request for the manual transfer to the server
                    try
                    {
                        // Any direction other than 0 sends the import command; this dialog always
                        // passes 1.
                        if (direction == 0)
                            service.SendCommandToService(WinServiceCommandCode.MakemanualExport_202);
                        else
                            service.SendCommandToService(WinServiceCommandCode.MakemanualImport_203);
 
                    }
                    catch (Exception ex)
                    {
                        // Failures to reach the Windows service are shown to the operator and not
                        // rethrown, so the caller goes on to close the dialog normally.
                        string message = String.Format(CultureInfo.InvariantCulture, Resources.E_CannotControlWinService, ex.Message);
                        ModalMessageBox.ShowErrorMessage(this, message, Resources.ControllerAdminTitle);
                    }
                }
                else
                {

                    ModalMessageBox.ShowErrorMessage(this, Resources.E_CannotAccessWinService, Resources.ControllerAdminTitle);
                }
            }

            }


        private void ultraTabControl1_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            // Button visibility is set once when the dialog is built and adjusted each time the
            // operator switches tabs.
            ShowButtons();
        }

        private void ShowButtons()
        {

            // Index 0 is the cyclic tab and 1 the manual tab; any other index leaves visibility
            // unchanged.
            int iTabIndex = this.ultraTabControl1.SelectedTab.Index;
            switch(iTabIndex)
            {
                case 0:
                    // Only one OK button is visible at a time, so each tab's OK runs its own
                    // handler.
                    _buttonOK.Visible = true;
                    _buttonOK_Manual.Visible = false;

                    break;
                case 1:
                    _buttonOK.Visible = false;
                    _buttonOK_Manual.Visible = true;
                    // Moves the manual OK button from its designer position onto the spot of the
                    // cyclic OK button, so both tabs show OK in the same place.
                    _buttonOK_Manual.Location = new System.Drawing.Point(339, 39);

                    break;
            }
        }

        /// <summary>
        /// prüfen ob die Importdaten für den Export geeignet sind
        /// 
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _buttonCheck_Click(object sender, EventArgs e)
        {
            int returnCode = 0;

            // Runs the same data check as MakeImportDataCheck but only reports the result; no
            // command is sent to the service.
            ModalMessageBox.ShowInfoMessage(this, "Make import check", "Title");
            DataExportService export = new DataExportService();
            returnCode = export.StartImportDataCheck_Man(ExportImportTypes.MatchProdData);

            // Code 0 means success; any other value gives the failure message, and both messages
            // point to the frontend log for details.
            if (returnCode == 0)
            {
 
                ModalMessageBox.ShowInfoMessage(this, "Die Prüfung der Importdaten war erfolgreich!\n\nWeitere Information finden Sie in der Log-Datei des Frontends.", "Title");

           }
            else
            {
 
                ModalMessageBox.ShowInfoMessage(this, "Die Prüfung der Importdaten war nicht erfolgreich!\n\nWeitere Information finden Sie in der Log-Datei des Frontends.", "Title");

            }
        }

        /// <summary>
        /// the folloowing function to check the content of input data
        /// of process preset file in manual import
        /// 
        /// </summary>
        private int MakeImportDataCheck()
        {
            // Normalizes the result: 0 stays 0, and any non-zero code from the check is shown to
            // the operator and turned into -1.
            int returnCode = 0;

            string strTitle = Resources.ImpCheck_Title;
  
            DataExportService export = new DataExportService();
            returnCode = export.StartImportDataCheck_Man(ExportImportTypes.MatchProdData);

            if (returnCode != 0)
            {
                 ModalMessageBox.ShowInfoMessage(this, Resources.ImpCheck_Text2 + "\n\n" + Resources.ImpCheck_Text3, strTitle);
                returnCode = -1;
            }

            return returnCode;

        }

        /// <summary>
        /// Method to check if the input  folder exist and if not to establish the folder
        /// </summary>
        /// <param name="_folder"></param>

        private void CheckFolder(string _folder)
        {
            // A null or empty folder means no cyclic import directory is set, so nothing is
            // created.
            if (string.IsNullOrEmpty(_folder))
                return;

            DirectoryInfo d = new DirectoryInfo(_folder);

            // Create also builds missing parent folders, and the creation is logged; an existing
            // folder is left untouched.
            if (!d.Exists)
            {
                d.Create();
                EvmeVan.Db.Frontend.UI.Dialog.ImportConfiguration_1.Logger.Info("Folder " + _folder + " was created!");
            }
        }

        private void ImportConfiguration_1_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            OnlineHelp.OpenHelp(this, OnlineHelpKey.DialogsImportSettings);

            // Marking the event handled stops it from being passed on to parent controls after the
            // help opens.
            hlpevent.Handled = true;
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on explicit disposal; the base class handles the rest.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraPanel2 = new Infragistics.Win.Misc.UltraPanel();
            this._chkImportFileMustExist = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this._chkOnlyExport = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this._chkDeleteImportedFile = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this._EditImportPath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this._labelImportDirectory = new Infragistics.Win.Misc.UltraLabel();
            this._buttonOpenFolder = new Infragistics.Win.Misc.UltraButton();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this._EditProductName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this._textEditorImportPath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this._EditDescription = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this._comboControllerName = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this._labelController = new Infragistics.Win.Misc.UltraLabel();
            this._labelProductName = new Infragistics.Win.Misc.UltraLabel();
            this._labelPPImportDirectory = new Infragistics.Win.Misc.UltraLabel();
            this._buttonOpenFolder1 = new Infragistics.Win.Misc.UltraButton();
            this._labelDescription = new Infragistics.Win.Misc.UltraLabel();
            this.ultraPanel3 = new Infragistics.Win.Misc.UltraPanel();
            this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
            this._buttonCheck = new Infragistics.Win.Misc.UltraButton();
            this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
            this._buttonOK_Manual = new Infragistics.Win.Misc.UltraButton();
            this._buttonCancel = new Infragistics.Win.Misc.UltraButton();
            this._buttonOK = new Infragistics.Win.Misc.UltraButton();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl1.SuspendLayout();
            this.ultraPanel2.ClientArea.SuspendLayout();
            this.ultraPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._chkImportFileMustExist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._chkOnlyExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._chkDeleteImportedFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._EditImportPath)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._EditProductName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textEditorImportPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._EditDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboControllerName)).BeginInit();
            this.ultraPanel3.SuspendLayout();
            this.ultraPanel1.ClientArea.SuspendLayout();
            this.ultraPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ultraPanel2);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(489, 436);
            // 
            // ultraPanel2
            // 
            // 
            // ultraPanel2.ClientArea
            // 
            this.ultraPanel2.ClientArea.Controls.Add(this._chkImportFileMustExist);
            this.ultraPanel2.ClientArea.Controls.Add(this._chkOnlyExport);
            this.ultraPanel2.ClientArea.Controls.Add(this._chkDeleteImportedFile);
            this.ultraPanel2.ClientArea.Controls.Add(this._EditImportPath);
            this.ultraPanel2.ClientArea.Controls.Add(this._labelImportDirectory);
            this.ultraPanel2.ClientArea.Controls.Add(this._buttonOpenFolder);
            this.ultraPanel2.Location = new System.Drawing.Point(-1, 0);
            this.ultraPanel2.Name = "ultraPanel2";
            this.ultraPanel2.Size = new System.Drawing.Size(490, 438);
            this.ultraPanel2.TabIndex = 26;
            // 
            // _chkImportFileMustExist
            // 
            this._chkImportFileMustExist.Enabled = false;
            this._chkImportFileMustExist.Location = new System.Drawing.Point(19, 113);
            this._chkImportFileMustExist.Name = "_chkImportFileMustExist";
            this._chkImportFileMustExist.Size = new System.Drawing.Size(417, 21);
            this._chkImportFileMustExist.TabIndex = 31;
            this._chkImportFileMustExist.Text = "Import file must exist";
            // 
            // _chkOnlyExport
            // 
            this._chkOnlyExport.Location = new System.Drawing.Point(19, 209);
            this._chkOnlyExport.Name = "_chkOnlyExport";
            this._chkOnlyExport.Size = new System.Drawing.Size(417, 21);
            this._chkOnlyExport.TabIndex = 30;
            this._chkOnlyExport.Text = "only export";
            this._chkOnlyExport.Visible = false;
            // 
            // _chkDeleteImportedFile
            // 
            this._chkDeleteImportedFile.Location = new System.Drawing.Point(19, 175);
            this._chkDeleteImportedFile.Name = "_chkDeleteImportedFile";
            this._chkDeleteImportedFile.Size = new System.Drawing.Size(417, 16);
            this._chkDeleteImportedFile.TabIndex = 29;
            this._chkDeleteImportedFile.Text = "Clear import directory";
            this._chkDeleteImportedFile.Visible = false;
            // 
            // _EditImportPath
            // 
            this._EditImportPath.Location = new System.Drawing.Point(19, 60);
            this._EditImportPath.Name = "_EditImportPath";
            this._EditImportPath.Size = new System.Drawing.Size(318, 21);
            this._EditImportPath.TabIndex = 26;
            // 
            // _labelImportDirectory
            // 
            this._labelImportDirectory.Location = new System.Drawing.Point(19, 41);
            this._labelImportDirectory.Name = "_labelImportDirectory";
            this._labelImportDirectory.Size = new System.Drawing.Size(224, 22);
            this._labelImportDirectory.TabIndex = 28;
            this._labelImportDirectory.Text = "Import directory base";
            // 
            // _buttonOpenFolder
            // 
            this._buttonOpenFolder.Location = new System.Drawing.Point(361, 59);
            this._buttonOpenFolder.Name = "_buttonOpenFolder";
            this._buttonOpenFolder.Size = new System.Drawing.Size(75, 23);
            this._buttonOpenFolder.TabIndex = 27;
            this._buttonOpenFolder.Text = "...";
            this._buttonOpenFolder.Click += new System.EventHandler(this._buttonOpenFolder_Click);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this._EditProductName);
            this.ultraTabPageControl2.Controls.Add(this._textEditorImportPath);
            this.ultraTabPageControl2.Controls.Add(this._EditDescription);
            this.ultraTabPageControl2.Controls.Add(this._comboControllerName);
            this.ultraTabPageControl2.Controls.Add(this._labelController);
            this.ultraTabPageControl2.Controls.Add(this._labelProductName);
            this.ultraTabPageControl2.Controls.Add(this._labelPPImportDirectory);
            this.ultraTabPageControl2.Controls.Add(this._buttonOpenFolder1);
            this.ultraTabPageControl2.Controls.Add(this._labelDescription);
            this.ultraTabPageControl2.Controls.Add(this.ultraPanel3);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(489, 436);
            // 
            // _EditProductName
            // 
            this._EditProductName.Enabled = false;
            this._EditProductName.Location = new System.Drawing.Point(36, 113);
            this._EditProductName.Name = "_EditProductName";
            this._EditProductName.Size = new System.Drawing.Size(318, 21);
            this._EditProductName.TabIndex = 40;
            // 
            // _textEditorImportPath
            // 
            this._textEditorImportPath.Enabled = false;
            this._textEditorImportPath.Location = new System.Drawing.Point(36, 49);
            this._textEditorImportPath.Name = "_textEditorImportPath";
            this._textEditorImportPath.Size = new System.Drawing.Size(318, 21);
            this._textEditorImportPath.TabIndex = 38;
            // 
            // _EditDescription
            // 
            this._EditDescription.Enabled = false;
            this._EditDescription.Location = new System.Drawing.Point(36, 184);
            this._EditDescription.Multiline = true;
            this._EditDescription.Name = "_EditDescription";
            this._EditDescription.Size = new System.Drawing.Size(318, 98);
            this._EditDescription.TabIndex = 45;
            // 
            // _comboControllerName
            // 
            this._comboControllerName.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this._comboControllerName.Location = new System.Drawing.Point(36, 340);
            this._comboControllerName.Name = "_comboControllerName";
            this._comboControllerName.Size = new System.Drawing.Size(318, 21);
            this._comboControllerName.TabIndex = 44;
            // 
            // _labelController
            // 
            this._labelController.Location = new System.Drawing.Point(36, 322);
            this._labelController.Name = "_labelController";
            this._labelController.Size = new System.Drawing.Size(318, 21);
            this._labelController.TabIndex = 43;
            this._labelController.Text = "Controller / Host name";
            // 
            // _labelProductName
            // 
            this._labelProductName.Location = new System.Drawing.Point(36, 94);
            this._labelProductName.Name = "_labelProductName";
            this._labelProductName.Size = new System.Drawing.Size(318, 24);
            this._labelProductName.TabIndex = 42;
            this._labelProductName.Text = "Product name";
            // 
            // _labelPPImportDirectory
            // 
            this._labelPPImportDirectory.Location = new System.Drawing.Point(36, 30);
            this._labelPPImportDirectory.Name = "_labelPPImportDirectory";
            this._labelPPImportDirectory.Size = new System.Drawing.Size(318, 19);
            this._labelPPImportDirectory.TabIndex = 41;
            this._labelPPImportDirectory.Text = "Source directory";
            // 
            // _buttonOpenFolder1
            // 
            this._buttonOpenFolder1.Location = new System.Drawing.Point(378, 50);
            this._buttonOpenFolder1.Name = "_buttonOpenFolder1";
            this._buttonOpenFolder1.Size = new System.Drawing.Size(75, 21);
            this._buttonOpenFolder1.TabIndex = 39;
            this._buttonOpenFolder1.Text = "...";
            this._buttonOpenFolder1.Click += new System.EventHandler(this._buttonOpenFolder1_Click);
            // 
            // _labelDescription
            // 
            this._labelDescription.Location = new System.Drawing.Point(36, 164);
            this._labelDescription.Name = "_labelDescription";
            this._labelDescription.Size = new System.Drawing.Size(318, 24);
            this._labelDescription.TabIndex = 46;
            this._labelDescription.Text = "Description";
            // 
            // ultraPanel3
            // 
            this.ultraPanel3.Location = new System.Drawing.Point(-1, 0);
            this.ultraPanel3.Name = "ultraPanel3";
            this.ultraPanel3.Size = new System.Drawing.Size(490, 439);
            this.ultraPanel3.TabIndex = 47;
            // 
            // ultraPanel1
            // 
            this.ultraPanel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ultraPanel1.AutoSize = true;
            // 
            // ultraPanel1.ClientArea
            // 
            this.ultraPanel1.ClientArea.Controls.Add(this._buttonCheck);
            this.ultraPanel1.ClientArea.Controls.Add(this.ultraButton1);
            this.ultraPanel1.ClientArea.Controls.Add(this._buttonOK_Manual);
            this.ultraPanel1.ClientArea.Controls.Add(this._buttonCancel);
            this.ultraPanel1.ClientArea.Controls.Add(this._buttonOK);
            this.ultraPanel1.Location = new System.Drawing.Point(2, 493);
            this.ultraPanel1.Name = "ultraPanel1";
            this.ultraPanel1.Size = new System.Drawing.Size(515, 71);
            this.ultraPanel1.TabIndex = 20;
            // 
            // _buttonCheck
            // 
            this._buttonCheck.Location = new System.Drawing.Point(156, 10);
            this._buttonCheck.Name = "_buttonCheck";
            this._buttonCheck.Size = new System.Drawing.Size(75, 23);
            this._buttonCheck.TabIndex = 4;
            this._buttonCheck.Text = "OK";
            this._buttonCheck.Visible = false;
            this._buttonCheck.Click += new System.EventHandler(this._buttonCheck_Click);
            // 
            // ultraButton1
            // 
            this.ultraButton1.Location = new System.Drawing.Point(420, 10);
            this.ultraButton1.Name = "ultraButton1";
            this.ultraButton1.Size = new System.Drawing.Size(75, 23);
            this.ultraButton1.TabIndex = 3;
            this.ultraButton1.Text = "Cancel";
            this.ultraButton1.Visible = false;
            // 
            // _buttonOK_Manual
            // 
            this._buttonOK_Manual.Location = new System.Drawing.Point(339, 10);
            this._buttonOK_Manual.Name = "_buttonOK_Manual";
            this._buttonOK_Manual.Size = new System.Drawing.Size(75, 23);
            this._buttonOK_Manual.TabIndex = 2;
            this._buttonOK_Manual.Text = "OK";
            this._buttonOK_Manual.Click += new System.EventHandler(this._buttonOK_Manual_Click);
            // 
            // _buttonCancel
            // 
            this._buttonCancel.Location = new System.Drawing.Point(420, 39);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(75, 23);
            this._buttonCancel.TabIndex = 1;
            this._buttonCancel.Text = "Cancel";
            this._buttonCancel.Click += new System.EventHandler(this._buttonCancel_Click);
            // 
            // _buttonOK
            // 
            this._buttonOK.Location = new System.Drawing.Point(339, 39);
            this._buttonOK.Name = "_buttonOK";
            this._buttonOK.Size = new System.Drawing.Size(75, 23);
            this._buttonOK.TabIndex = 0;
            this._buttonOK.Text = "OK";
            this._buttonOK.Click += new System.EventHandler(this._buttonOK_Click);
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Location = new System.Drawing.Point(12, 25);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(493, 462);
            this.ultraTabControl1.TabIndex = 24;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Zyklischer Import";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Manueller Import";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            this.ultraTabControl1.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.ultraTabControl1_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(489, 436);
            // 
            // ImportConfiguration_1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(519, 565);
            this.Controls.Add(this.ultraTabControl1);
            this.Controls.Add(this.ultraPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportConfiguration_1";
            this.ShowInTaskbar = false;
            this.Text = "ImportConfiguration";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ImportConfiguration_1_HelpRequested);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraPanel2.ClientArea.ResumeLayout(false);
            this.ultraPanel2.ClientArea.PerformLayout();
            this.ultraPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._chkImportFileMustExist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._chkOnlyExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._chkDeleteImportedFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._EditImportPath)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._EditProductName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textEditorImportPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._EditDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboControllerName)).EndInit();
            this.ultraPanel3.ResumeLayout(false);
            this.ultraPanel1.ClientArea.ResumeLayout(false);
            this.ultraPanel1.ResumeLayout(false);
            this.ultraPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion

        private Infragistics.Win.UltraWinEditors.UltraTextEditor _EditImportPath;
        private Infragistics.Win.Misc.UltraLabel _labelImportDirectory;
        private Infragistics.Win.Misc.UltraButton _buttonOpenFolder;
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.Misc.UltraPanel ultraPanel1;
        private Infragistics.Win.Misc.UltraButton _buttonCancel;
        private Infragistics.Win.Misc.UltraButton _buttonOK;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        /// <summary>
        /// Hidden in the designer, yet its state is still loaded from and saved to the import
        /// settings.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor _chkDeleteImportedFile;

        private Infragistics.Win.UltraWinEditors.UltraTextEditor _EditProductName;
        /// <summary>
        /// Disabled, so only the preset file dialog fills it; it holds the directory of the chosen
        /// file.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraTextEditor _textEditorImportPath;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor _EditDescription;
        /// <summary>
        /// Bound to the controller list by ReadControllerConfiguration; CheckConnection compares
        /// its text against the host names.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraComboEditor _comboControllerName;
        private Infragistics.Win.Misc.UltraLabel _labelController;
        private Infragistics.Win.Misc.UltraLabel _labelProductName;
        private Infragistics.Win.Misc.UltraLabel _labelPPImportDirectory;
        private Infragistics.Win.Misc.UltraButton _buttonOpenFolder1;
        private Infragistics.Win.Misc.UltraLabel _labelDescription;
        /// <summary>
        /// Hidden and has no click handler.
        /// </summary>
        private Infragistics.Win.Misc.UltraButton ultraButton1;
        private Infragistics.Win.Misc.UltraButton _buttonOK_Manual;
        /// <summary>
        /// Hidden and never read or saved; only InitControls touches it, to set its text.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor _chkOnlyExport;
        private Infragistics.Win.Misc.UltraPanel ultraPanel2;
        private Infragistics.Win.Misc.UltraPanel ultraPanel3;
        /// <summary>
        /// Hidden; its click runs the import data check on its own.
        /// </summary>
        private Infragistics.Win.Misc.UltraButton _buttonCheck;
        /// <summary>
        /// Disabled in the designer, so the operator can't change it, but its value still
        /// round-trips through the settings file.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor _chkImportFileMustExist;


    }

}
