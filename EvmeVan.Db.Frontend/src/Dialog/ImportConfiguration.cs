/*
 * Lets the user view and edit the import settings: the base import folder and whether imported
 * files are deleted. The constructor builds the settings file path from the global configuration
 * service, loads the file into an ImportConfiguration object and copies its values into the
 * controls. A folder browser fills the path box. OK asks a yes/no question, and only on Yes are
 * the control values written back to the object and serialized to the same file.
 */
using System;
using System.IO;
using System.Windows.Forms;

using EvmeVan.Db.QueryTemplateModel;
using EvmeVan.Utilities;

namespace EvmeVan.Db.Frontend.UI.Dialog
{
    #region Class ImportConfiguration

    /// <summary>
    /// Dialog is used to initialize the import configuration entry
    /// </summary>
    public partial class ImportConfiguration_old : Form
    {
        #region Members

        /// <summary>
        /// Private member variable to store the global configuration services
        /// </summary>
        private Services.Configuration.IGlobalConfigurationService _globalConfigurationService { get; set; }
        
        /// <summary>
        /// These are static, so all instances share the path and file name, and each new dialog
        /// overwrites them in its constructor before any load or save reads them.
        /// </summary>
        private static string ConfigFilePath;
        private static string ConfigFileName;
        /// <summary>
        /// Holds the settings last loaded; saving copies only the two shown values into this object
        /// and writes all of it, so other fields keep their loaded values.
        /// </summary>
        private EvmeVan.Db.QueryTemplateModel.ImportConfiguration ImportConfigurationCurrent;
        #endregion

        public ImportConfiguration_old( Services.Configuration.IGlobalConfigurationService globalConfigurationService)
        {
            _globalConfigurationService = globalConfigurationService;
            // Creates the controls, so it must run before InitControls and
            // LoadImportConfiguration, which set their captions and values.
            InitializeComponent();
            // Replaces the designer's English captions with German ones.
            InitControls();
            // The folder and file name must be set before LoadImportConfiguration, which combines
            // them into the full path.
            ConfigFilePath = Path.Combine(this._globalConfigurationService.DataAcquisitionAuxiliaryStorageFolderPath, _globalConfigurationService.SettingsSubFolderName);
            ConfigFileName = _globalConfigurationService.GetImportConfigFileName;
            ImportConfigurationCurrent = new QueryTemplateModel.ImportConfiguration();
            LoadImportConfiguration();
        }

        private void InitControls()
        {
            //Buttons
            this._buttonOK.Text = Resources.ButtonOK;
            this._buttonCancel.Text = Resources.ButtonCancel;

            //Group
            this.Text = "Importeigenschaften";

            //Labels
            this._chkOnlyExport.Text = "Kein Daten-Import";
            this._labelImportDirectory.Text = "Importverzeichnis (Basis)";
            this._chkDeleteImportedFile.Text ="Lösche die importierte Datei";
        }

        

        #region EventHandler

        /// <summary>
        /// This function is executed when the button for selecting the
        /// import directory is clicked 
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void _buttonOpenFolder_Click(object sender, EventArgs e)
        {
            string InitialDirectory = this._EditImportPath.Text;
            // If the path box is empty, the browser opens at the
            // root of drive C.
            if (String.IsNullOrEmpty(InitialDirectory)) {
                InitialDirectory = "C:\\";
            }
                
            FolderBrowserDialog FolderBrowserDialog1 = new FolderBrowserDialog();
            FolderBrowserDialog1.Description = "Wähle Importverzeichnis (Basis)";
            
            FolderBrowserDialog1.SelectedPath = InitialDirectory;
            
            DialogResult result = FolderBrowserDialog1.ShowDialog(this);
            
            // On cancel the path box keeps its previous text.
            if (result == DialogResult.OK)
            {
                this._EditImportPath.Text = FolderBrowserDialog1.SelectedPath;
            }
            FolderBrowserDialog1.Dispose();

        }


        private void LoadImportConfiguration()
        {
            string fullConfigurationFileName = Path.Combine(ConfigFilePath, ConfigFileName);
            // A missing file is not treated as an error: the user is told and defaults are used,
            // and the file is written only if the user later saves.
            if (File.Exists(fullConfigurationFileName))
            {
                ImportConfigurationCurrent = DataMigrationToolkit.DeserializeObjectFromFile<QueryTemplateModel.ImportConfiguration>(fullConfigurationFileName);
            }
            else
            {
                MessageBox.Show("Datei <ImportSettings.xml> ist nicht vorhanden, default wird angelegt!");
                ImportConfigurationCurrent = new QueryTemplateModel.ImportConfiguration();
            }
            // Runs after both branches, so the controls always show either the file's values or
            // the defaults of a new object.
            this._EditImportPath.Text = ImportConfigurationCurrent.ImportDir;
            this._chkDeleteImportedFile.Checked = Convert.ToBoolean(ImportConfigurationCurrent.Imp_DeleteImportedFile);
        }

        private void SaveImportConfiguration()
        {
            string fullConfigurationFileName = Path.Combine(ConfigFilePath, ConfigFileName);
            ImportConfigurationCurrent.ImportDir = this._EditImportPath.Text;
            ImportConfigurationCurrent.Imp_DeleteImportedFile = this._chkDeleteImportedFile.Checked;
            EvmeVan.Utilities.XmlToolkit.SerializeObjectToFile<QueryTemplateModel.ImportConfiguration>(ImportConfigurationCurrent, fullConfigurationFileName);
        }

        

        private void _buttonOK_Click(object sender, EventArgs e)
        {
            string question = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                            Resources.M_SaveExportSettings);

            DialogResult dialogResult = ModalMessageBox.AskYesNoQuestion(this,
                                        question, Resources.AppName, true, true);

            if (dialogResult.Equals(DialogResult.Yes))
            {
                SaveImportConfiguration();
            }

            // Both Yes and No close the dialog with OK, No without saving; any other answer leaves
            // the dialog open.
            if (dialogResult.Equals(DialogResult.Yes) || dialogResult.Equals(DialogResult.No))
            {
                this.DialogResult = DialogResult.OK;
            }
        }
        private void _buttonCancel_Click(object sender, EventArgs e)
        {
            // Closes the dialog without touching the settings file.
            this.DialogResult = DialogResult.Cancel;
        }

        private void OnCheckEditorCheckedValueChanged(object sender, EventArgs e)
        {
        }

        #endregion

        #region Overriden Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose call, not from the
            // finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Overriden Methods

    }
    #endregion Class ImportConfiguration
}
