/*
 * Shows an export configuration read from an XML file in a settings folder, lets the user edit it,
 * and writes it back to the same file. The constructor builds the controls, attaches their
 * handlers, fills the format combo from the export service, picks a panel for the current format,
 * then loads the file and copies its values into the controls. Two radio choices (subdirectory
 * structure and decimal separator) are kept as 0 or 1 in hidden numeric editors, and the increment
 * checkbox is kept as 0 or 1 in _ModeIncrement. SaveTemplate reads those holders and the
 * checkboxes back into the same ExportConfiguration object and serializes it. Choosing a folder
 * also writes the path into the global configuration at once.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using log4net;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

using EvmeVan.Db.Frontend;
using EvmeVan.Db.Frontend.Help;
using EvmeVan.Db.Frontend.UI.Controls;
using EvmeVan.Db.Services.Configuration;
using EvmeVan.Db.Services.DataExport;
using EvmeVan.Db.QueryTemplateModel;
using EvmeVan.Utilities;

namespace EvmeVan.Db.Frontend.UI.Dialog
{
    /// <summary>
    /// Form built around one ExportConfiguration object. After the dialog closes, the caller can
    /// read ExportType. Both the Yes and the No answer to the OK question return DialogResult.OK,
    /// so the result alone does not tell whether the settings file was written.
    /// </summary>
    public class ExportSettings : Form
    {
        /// <summary>
        /// One logger shared by all instances; used when a settings file is loaded and when the
        /// settings folder is created.
        /// </summary>
        static readonly ILog Logger = LogManager.GetLogger(typeof (ExportSettings));

        /// <summary>
        /// Static, so every dialog instance shares the folder and file name; each constructor sets
        /// them again from the global configuration before they are used.
        /// </summary>
        private static string TemplatePath;
        /// <summary>
        /// The settings file name from GetExportConfigFileName. It is joined to TemplatePath with
        /// Path.Combine in the constructor and in SaveTemplate, and with a literal backslash in
        /// ultraButton2_Click.
        /// </summary>
        private static string TemplateName;
        
        /// <summary>
        /// Used only in InitComboBox, to get the list of export formats for the combo.
        /// </summary>
        private readonly IDataExportService _dataExportService;
        /// <summary>
        /// Supplies the settings folder and file name in the constructor. It also receives the
        /// chosen export folder in _buttonOpenFolder_Click, where it is saved at once.
        /// </summary>
        private readonly IGlobalConfigurationService _globalConfigurationService;

        /// <summary>
        /// 1 while the increment checkbox is checked, 0 while it is unchecked; it is only changed
        /// by OnCheckEditorCheckedValueChanged and is read by SaveTemplate.
        /// </summary>
        private int _ModeIncrement;
        /// <summary>
        /// The configuration shown in the dialog; LoadTemplate replaces it, and SaveTemplate writes
        /// the control values into it and serializes it.
        /// </summary>
        private ExportConfiguration ProcessResultQueryTemplateCurrent;

        private IContainer components;
        private UltraPanel ultraPanel1;
        private UltraButton _buttonCancel;
        private UltraButton _buttonOK;
        private UltraTextEditor _textEditorExportPath;
        private UltraLabel _labelExportFile;
        private UltraLabel _labelExportFormat;
        private UltraComboEditor _comboExportFormat;
        private UltraButton ultraButton1;
        private UltraButton _buttonOpenFolder;
        private UltraButton ultraButton2;
		/// <summary>
		/// Holds the decimal separator group, the export content group and ultraPanel2 with the
		/// further-result group. It is visible only while the format key is 0.
		/// </summary>
		private Infragistics.Win.Misc.UltraPanel _panelCSVProperties;
        /// <summary>
        /// Holds the subdirectory group, the measurements-per-file editor and the increment
        /// checkbox. It is visible only while the format key is 1.
        /// </summary>
        private Infragistics.Win.Misc.UltraPanel _panelQDASProperties;
        /// <summary>
        /// Hidden editor holding the subdirectory structure choice: 0 for the first option set, 1
        /// for the second.
        /// </summary>
        private NumericEditorIntegerCustom _numEdExportModeSubdir;
        /// <summary>
        /// Its CheckState is copied into _ModeIncrement by OnCheckEditorCheckedValueChanged.
        /// SaveTemplate reads that field, not this control.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor _checkExportIncMode;
        /// <summary>
        /// A visible editor whose value SaveTemplate converts with Convert.ToInt32. A null value
        /// becomes 0 there.
        /// </summary>
        private NumericEditorIntegerCustom _numEdExportNrMeasurementsDFX;
        private UltraLabel _labelExportNumberDatasets;
		private Infragistics.Win.Misc.UltraGroupBox _groupBoxSubdirectory;
		/// <summary>
		/// This set and _radioSubdirectoryMode0 each hold one item. Selecting either one clears the
		/// other through OnRadioModeSubdirectoryValueChanged.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraOptionSet _radioSubdirectoryMode1;
		private Infragistics.Win.UltraWinEditors.UltraOptionSet _radioSubdirectoryMode0;
		private Infragistics.Win.Misc.UltraGroupBox _groupBoxDecimalSeparator;
		/// <summary>
		/// This set and _ultraOptPoint each hold one item and act as one pair through
		/// OnRadioModeDecSeparatorValueChanged. The designer starts this one checked.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraOptionSet _ultraOptComma;
		private Infragistics.Win.UltraWinEditors.UltraOptionSet _ultraOptPoint;
        private Infragistics.Win.Misc.UltraGroupBox _groupBoxExportContent;
        /// <summary>
        /// Each content checkbox below is saved by SaveTemplate as an int flag: 1 when checked, 0
        /// when not.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor _chk_Export_CurveFile;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor _chk_Export_Parameters;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor _chk_Export_Observers;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor _chk_Export_Tolerances;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor _chk_Export_PressResult;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor _chk_Export_TolFile;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor _chk_Export_CurveFile_CSV;
        /// <summary>
        /// Hidden editor holding the decimal separator choice: 0 for comma, 1 for point.
        /// </summary>
        private NumericEditorIntegerCustom _numEdExportDecSeparator;
        /// <summary>
        /// Sits inside the CSV panel at x 480, to the right of the export content group. It holds
        /// the further-result group.
        /// </summary>
        private Infragistics.Win.Misc.UltraPanel ultraPanel2;
        private Infragistics.Win.Misc.UltraGroupBox _groupBoxExp_FR_Content;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor _chk_Export_FR_Observers;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor _chk_Export_FurtherResult;

        /// <summary>
        /// Unboxing needs Value to be a boxed int. When nothing is selected, Value is null and the
        /// cast throws NullReferenceException. The constructor avoids this by using Convert.ToInt32
        /// instead.
        /// </summary>
        public int ExportType
        {
            // Unboxes the combo's value, which is the int Key column of the selected row bound in
            // InitComboBox.
            get { return (int) _comboExportFormat.Value; }
        }


        #region Constructor

        /// <summary>
        /// Throws ArgumentNullException for either null service, but only after InitializeComponent
        /// has built the controls. The settings file is read inside the constructor, so a
        /// missing-file message box appears before the form is shown.
        /// </summary>
        public ExportSettings(IGlobalConfigurationService globalConfigurationService, IDataExportService dataExportService)
        {
            // Creates every control field. InitControls, InitComboBox and LoadTemplate all
            // dereference these fields, so this call must come first.
            InitializeComponent();
            // Gives the dialog a configuration object before the file is read, so the object is
            // never null while the controls are set up.
            this.ProcessResultQueryTemplateCurrent = new ExportConfiguration();
            if (globalConfigurationService == null) throw new ArgumentNullException("globalConfigurationService");
            if (dataExportService == null) throw new ArgumentNullException("dataExportService");

            _globalConfigurationService = globalConfigurationService;
            _dataExportService = dataExportService;
            
            // Must run before LoadTemplate, because it attaches the checkbox and radio handlers;
            // without them, loading the file would set the controls but leave _ModeIncrement at 0.
            InitControls();

            // Builds the folder from two configuration values. For example, "D:\Data" and
            // "Settings" give "D:\Data\Settings". The folder is created only later, in
            // SaveTemplate.
            TemplatePath = Path.Combine(_globalConfigurationService.DataAcquisitionAuxiliaryStorageFolderPath, _globalConfigurationService.SettingsSubFolderName);
            TemplateName = _globalConfigurationService.GetExportConfigFileName;

            // Format der Exportdatei :
            InitComboBox();
            // Convert.ToInt32 turns a null value into 0, so when the combo has no selection the
            // CSV panel is the one shown.
            int ind = Convert.ToInt32(_comboExportFormat.Value);
            // Key 1 selects the statistics panel. The same key test is repeated in
            // OnDropDownExportFormatValueChanged, and the two must stay in step.
            if (ind == 1)
            {
                this._panelQDASProperties.Visible = true;
                // The designer places this panel at x 585, beside the CSV panel; this moves it
                // onto the CSV panel's position (28, 133), so only one of the two panels is
                // visible in that spot.
                this._panelQDASProperties.Location = new Point(28, 133);
            }
            else
            {
                this._panelQDASProperties.Visible = false;
            }

            // Key 0 selects the CSV panel. With any key other than 0 or 1, both panels stay
            // hidden.
            if (ind == 0)
            {
                this._panelCSVProperties.Visible = true;
            }
            else
            {
                this._panelCSVProperties.Visible = false;
            }

            // The same path that SaveTemplate writes to, so a save followed by a new dialog reads
            // back what was saved.
            string localPath = Path.Combine(TemplatePath, TemplateName);
            // Loading sets the combo value, which raises OnDropDownExportFormatValueChanged and
            // applies the panel visibility again for the loaded format.
            LoadTemplate(localPath);
        }
        #endregion

        private void ultraCheckEditor3_CheckedChanged(object sender, EventArgs e)
        {
        }
        
        // Auswahl -> "OK"
        private void _buttonOK_Click(object sender, EventArgs e)
        {
            // The format string has no placeholders, so this returns the resource text unchanged.
            string message = string.Format(CultureInfo.InvariantCulture, Resources.M_SaveExportSettings);
            // Yes saves and closes, and No closes without saving; any other answer leaves
            // DialogResult unset, so the dialog stays open.
            DialogResult ret = ModalMessageBox.AskYesNoQuestion(this, message, Resources.AppName, true, true);
            // Saving happens before DialogResult is set, so the file is written while the form is
            // still open.
            if (ret.Equals(DialogResult.Yes))
            {
                SaveTemplate();
            }
            if (ret.Equals(DialogResult.Yes) || ret.Equals(DialogResult.No))
            {
                // Setting DialogResult on a modal form closes it and returns this value to the
                // caller.
                DialogResult = DialogResult.OK;
            }
        }

       // Auswahl -> "Abbruch"
        private void _buttonCancel_Click(object sender, EventArgs e)
        {
            // Writes nothing to the settings file. A folder already picked with the browse button
            // stays in the global configuration, because it was saved there when it was picked.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Replaces the designer texts with resource strings. It attaches the handlers for the
        /// increment checkbox, both option-set pairs and F1 help. The combo's handler is attached
        /// separately in InitComboBox.
        /// </summary>
        private void InitControls()
        {

            // Dialogtitel:
            this.Text = Resources.StrTabTitleExportProperties;

            // Buttons:
            this._buttonOK.Text = Resources.ButtonOK;
            this._buttonCancel.Text = Resources.ButtonCancel;

			// Fills the parent container and scrolls when the container is smaller than the
			// controls.
			this.Dock = DockStyle.Fill;
			this.AutoScroll = true;
			
			// Zeilen-Texte
            this._labelExportFormat.Text = Resources.StrExportFormat;
            // The label next to the path text editor, which is filled from ResultPath and saved
            // back into it.
            this._labelExportFile.Text = Resources.StrExportDirectory;
            this._labelExportNumberDatasets.Text = Resources.StrExpQS_STAT_Nr_Measurements_DFX;

            // Gruppenüberschriften (GroupBox)
            this._groupBoxSubdirectory.Text = Resources.StrExpQS_STAT_Structure_Subdir;
            // The designer gives each of these option sets exactly one item; the two sets together
            // act as one radio group, handled in OnRadioModeSubdirectoryValueChanged.
            if (this._radioSubdirectoryMode0.Items[0] != null) this._radioSubdirectoryMode0.Items[0].DisplayText = Resources.StrExpQS_STAT_Machine_Axis_DS;
            if (this._radioSubdirectoryMode1.Items[0] != null) this._radioSubdirectoryMode1.Items[0].DisplayText = Resources.StrExpQS_STAT_Machine_DS_Axis;
            // Both sets share one handler, which tells them apart by comparing the sender with
            // each field.
            _radioSubdirectoryMode0.ValueChanged += new EventHandler(OnRadioModeSubdirectoryValueChanged);
            _radioSubdirectoryMode1.ValueChanged += new EventHandler(OnRadioModeSubdirectoryValueChanged);

            this._checkExportIncMode.Text = Resources.StrExpQS_STAT_IncMode;
            // Attached before LoadTemplate sets Checked, so loading a 1 reaches _ModeIncrement.
            _checkExportIncMode.CheckedChanged += new EventHandler(OnCheckEditorCheckedValueChanged);

            // Decimal Separator:
            this._groupBoxDecimalSeparator.Text = Resources.Export_GroupB_DecSeparator;
            // Unlike the subdirectory items above, these are indexed without a null check. They
            // rely on the designer giving each set exactly one item.
            this._ultraOptComma.Items[0].DisplayText = Resources.Export_DecSep_Comma;
            this._ultraOptPoint.Items[0].DisplayText = Resources.Export_DecSep_Point;
            // As with the subdirectory pair, one handler serves both sets and branches on the
            // sender.
            this._ultraOptComma.ValueChanged += new EventHandler(OnRadioModeDecSeparatorValueChanged);
            this._ultraOptPoint.ValueChanged += new EventHandler(OnRadioModeDecSeparatorValueChanged);
			
			// Export Content:
			this._groupBoxExportContent.Text = Resources.Str_GroupB_ExpContent;
			// The checkbox texts come from resources here. The designer texts ("Press result",
			// "Curve file (*.crv)" and so on) are replaced.
			this._chk_Export_PressResult.Text = Resources.Str_ExpCont_ProcessResult;
			this._chk_Export_Tolerances.Text = Resources.Str_ExpCont_Tolerances;
			this._chk_Export_Observers.Text = Resources.Str_ExpCont_Observers;
			this._chk_Export_Parameters.Text = Resources.Str_ExpCont_Parameters;
            this._chk_Export_CurveFile.Text = Resources.Str_ExpCont_CurveFile;
            this._chk_Export_TolFile.Text = Resources.Str_ExpCont_TolFile;
            this._chk_Export_CurveFile_CSV.Text = Resources.Str_ExpCont_CurveFile_CSV;

            this._groupBoxExp_FR_Content.Text = Resources.Str_GroupB_ExpContent_FurtherResult;
            // The further-result group reuses the process-result and observers strings, so its two
            // boxes read like the first and third boxes of the main group.
            this._chk_Export_FurtherResult.Text = Resources.Str_ExpCont_ProcessResult;
            this._chk_Export_FR_Observers.Text = Resources.Str_ExpCont_Observers;
            
            // Opens the help page when F1 is pressed in the dialog.
            this.HelpRequested += this.OnExportSettingsHelpRequested;
        }

        /// <summary>
        /// Builds an in-memory table of Key and Text from the export service, binds the combo to
        /// it, and then hooks up the format handler.
        /// </summary>
        private void InitComboBox()
        {
            // Table and data set both use the name "ExportFormat"; the data member passed to
            // SetDataBinding refers to the table by that name.
            DataTable tableExport = new DataTable("ExportFormat");
            // Invariant locale keeps the table's sorting and comparison independent of the user's
            // culture.
            tableExport.Locale = CultureInfo.InvariantCulture;
            tableExport.Columns.Add("Key", typeof(int));
            tableExport.Columns.Add("Text", typeof(string));
            // With an empty array the combo has no rows and Value stays null, so the constructor
            // falls back to key 0. A null array makes the foreach throw NullReferenceException.
            DataExportConfigurationEntry[] entries = _dataExportService.GetExportFormat();
            foreach (DataExportConfigurationEntry entry in entries)
            {
                // One row per entry, in the order the service returns them. The table has no
                // primary key, so duplicate keys are added as separate rows.
                tableExport.Rows.Add(
                    new object[]
					{
						entry.Key,
						entry.Text
					});
            }
            DataSet dataSet = new DataSet("ExportFormat");
            dataSet.Locale = CultureInfo.InvariantCulture;
            dataSet.Tables.Add(tableExport);
            
            // Binds by data set plus table name; the string must match the table name given above.
            this._comboExportFormat.SetDataBinding(dataSet, "ExportFormat");
            // With Key as the value member, _comboExportFormat.Value returns the int key of the
            // format, not its text.
            this._comboExportFormat.ValueMember = "Key";
            // The combo shows each entry's Text while its Value stays the int key.
            this._comboExportFormat.DisplayMember = "Text";
            this._comboExportFormat.Visible = true;
            // Attached after binding, so the binding itself does not run the panel switch; the
            // constructor does that once by hand.
            this._comboExportFormat.ValueChanged += new EventHandler(OnDropDownExportFormatValueChanged);
        }

        /// <summary>
        /// Keeps _ModeIncrement in step with the increment checkbox. It ignores any other sender,
        /// although only that checkbox is wired to it.
        /// </summary>
        private void OnCheckEditorCheckedValueChanged(object sender, EventArgs e)
        {
            UltraCheckEditor uCheck = sender as UltraCheckEditor;
            // Compares references, so only the one designer-created checkbox is accepted.
            if (uCheck != null && (uCheck == this._checkExportIncMode))
            {
                // An indeterminate state falls through to default and leaves _ModeIncrement
                // unchanged.
                switch (uCheck.CheckState)
                {
                    case CheckState.Checked:
                        this._ModeIncrement = 1;
                        break;
                    case CheckState.Unchecked:
                        _ModeIncrement = 0;
                        break;
                    default:
                        break;
                }
            }
        }

       

        private void ExportSettings_Shown(object sender, EventArgs e)
        {
        }
       
        /// <summary>
        /// Runs whenever the combo value changes, both from a user choice and from
        /// ShowExpConfiguration during loading. A null sender or a null Value makes the cast throw.
        /// </summary>
        private void OnDropDownExportFormatValueChanged(object sender, EventArgs e)
        {
            UltraComboEditor combo = sender as UltraComboEditor;
            // Key 0 shows the CSV panel and key 1 the statistics panel; any other key hides both.
            int indExport = (int)combo.Value;
            if (indExport == 0)
            {
                this._panelCSVProperties.Visible = true;
            }
            else
            {
                this._panelCSVProperties.Visible = false;
            }

            if (indExport == 1)
            {
                this._panelQDASProperties.Visible = true;
                // Same position the constructor uses. The move is repeated here because the
                // designer position is x 585.
                this._panelQDASProperties.Location = new Point(28, 133);
            }
            else
            {
                this._panelQDASProperties.Visible = false;
            }
        }

        /// <summary>
        /// The hidden "Save as" button writes to the same file as OK. It does not ask first and
        /// does not close the dialog.
        /// </summary>
        private void ultraButton1_Click(object sender, EventArgs e)
        {
            SaveTemplate();
        }

        /// <summary>
        /// Copies every control value into the current configuration object and overwrites the
        /// whole file. For example, with point selected and the second subdirectory option chosen,
        /// the hidden editors hold 1 and 1, so DecSeparator and ModeSubdirectory are both saved as
        /// 1.
        /// </summary>
        private void SaveTemplate()
        {
            // Creates the settings folder first, so serializing into a folder that does not exist
            // yet works.
            CheckSettingFolderPath(TemplatePath);
            string localPath = Path.Combine(TemplatePath, TemplateName);

            // Eigenschften der Expertparameter des Speicherauftrages:
            ProcessResultQueryTemplateCurrent.ExportFormat = this.ExportType;
            // Takes whatever is in the text box, so a typed path is saved here even though only
            // the browse button writes to the global configuration.
            ProcessResultQueryTemplateCurrent.ResultPath = _textEditorExportPath.Text;
            // Reads the hidden editor rather than the option sets, because the radio handlers keep
            // that editor at 0 or 1.
            ProcessResultQueryTemplateCurrent.ModeSubdirectory = Convert.ToInt32(this._numEdExportModeSubdir.Value, CultureInfo.InvariantCulture);
            // Without a format provider this uses the current culture, which makes no difference
            // when the value is already an int.
            ProcessResultQueryTemplateCurrent.NumberMeasurementsDfx = Convert.ToInt32(this._numEdExportNrMeasurementsDFX.Value);
            ProcessResultQueryTemplateCurrent.ModeIncrement = this._ModeIncrement;

            // Convert.ToInt32 on a bool gives 1 for checked and 0 for unchecked, which is how
            // every content flag is stored.
            ProcessResultQueryTemplateCurrent.CSVExp_PressResult = Convert.ToInt32(this._chk_Export_PressResult.Checked, 
                                                                                    CultureInfo.InvariantCulture);
            ProcessResultQueryTemplateCurrent.CSVExp_Tolerances = Convert.ToInt32(this._chk_Export_Tolerances.Checked,
                                                                                    CultureInfo.InvariantCulture);
            ProcessResultQueryTemplateCurrent.CSVExp_Observers = Convert.ToInt32(this._chk_Export_Observers.Checked,
                                                                                CultureInfo.InvariantCulture);
            ProcessResultQueryTemplateCurrent.CSVExp_Parameters = Convert.ToInt32(this._chk_Export_Parameters.Checked,
                                                                                CultureInfo.InvariantCulture);
            ProcessResultQueryTemplateCurrent.CSVExp_CurveFile = Convert.ToInt32(this._chk_Export_CurveFile.Checked,
                                                                                CultureInfo.InvariantCulture);
            ProcessResultQueryTemplateCurrent.CSVExp_CurveFileCSV = Convert.ToInt32(this._chk_Export_CurveFile_CSV.Checked,
                                                                                CultureInfo.InvariantCulture);
            ProcessResultQueryTemplateCurrent.CSVExp_TolFile = Convert.ToInt32(this._chk_Export_TolFile.Checked,
                                                                                CultureInfo.InvariantCulture);
            // Read from the hidden editor that the radio handler sets: 0 for comma, 1 for point.
            ProcessResultQueryTemplateCurrent.DecSeparator = Convert.ToInt32(this._numEdExportDecSeparator.Value,
                                                                                CultureInfo.InvariantCulture);

            // The further-result pair is saved with the same 0 or 1 encoding, although it sits in
            // its own group box.
            ProcessResultQueryTemplateCurrent.CSVExp_FurtherResult = Convert.ToInt32(this._chk_Export_FurtherResult.Checked,
                                                                                CultureInfo.InvariantCulture);
            ProcessResultQueryTemplateCurrent.CSVExp_FurtherResult_Observers = Convert.ToInt32(this._chk_Export_FR_Observers.Checked,
                                                                                CultureInfo.InvariantCulture);

            // Writes the same object that LoadTemplate produced, so any properties the dialog
            // never touches keep their loaded values.
            XmlToolkit.SerializeObjectToFile(this.ProcessResultQueryTemplateCurrent, localPath);
        }

        /// <summary>
        /// Replaces ProcessResultQueryTemplateCurrent and then pushes its values into the controls.
        /// Any edits not yet saved are lost.
        /// </summary>
        private void LoadTemplate(string fileName)
        {
            // Checking IsInfoEnabled first skips building the message string when info logging is
            // off.
            if(Logger.IsInfoEnabled)
            {
                Logger.Info(string.Format(CultureInfo.CurrentCulture, "Load Template File {0}.", fileName));
            }
            // The file is read with DataMigrationToolkit but written with XmlToolkit in
            // SaveTemplate.
            if (File.Exists(fileName))
            {
                // The deserialized object becomes the one SaveTemplate later fills and writes
                // back.
                this.ProcessResultQueryTemplateCurrent = DataMigrationToolkit.DeserializeObjectFromFile<ExportConfiguration>(fileName);
            }
            else
            {
                // A missing file only creates a default object in memory; nothing is written until
                // the settings are saved.
                MessageBox.Show("Datei <Exportsettings.xml> ist nicht vorhanden, default wird angelegt!");
                this.ProcessResultQueryTemplateCurrent = new ExportConfiguration();
            }

            // Runs for both the loaded and the default object, so the controls always reflect the
            // current configuration.
            ShowExpConfiguration(this.ProcessResultQueryTemplateCurrent);
       
        }

        /// <summary>
        /// Sets each control from the configuration. Each hidden editor is set before its option
        /// sets, and selecting an option raises the radio handler, which writes 0 or 1 back into
        /// that editor.
        /// </summary>
        private void ShowExpConfiguration(ExportConfiguration exportConfiguration)
        {
            // Raises OnDropDownExportFormatValueChanged, which switches the visible panel to match
            // the loaded format.
            _comboExportFormat.Value = exportConfiguration.ExportFormat;
            _textEditorExportPath.Text = exportConfiguration.ResultPath;
            // Stored as given first; the radio handler may then rewrite it to 0 or 1.
            _numEdExportModeSubdir.Value = Convert.ToInt32(exportConfiguration.ModeSubdirectory);
            // Any value other than 0 selects the second option set; for example, a stored 2 shows
            // as the second option.
            if (Convert.ToInt32(this._numEdExportModeSubdir.Value) == 0)
            {
                _radioSubdirectoryMode0.CheckedIndex = 0;
                _radioSubdirectoryMode1.CheckedIndex = -1;
            }
            else
            {
                // For example, a stored 2 selects the second set here. Its handler then sets the
                // hidden editor to 1, so the next save writes 1.
                _radioSubdirectoryMode0.CheckedIndex = -1;
                _radioSubdirectoryMode1.CheckedIndex = 0;
            }
            // The designer limits this editor to 1..20000.
            _numEdExportNrMeasurementsDFX.Value = Convert.ToInt32(exportConfiguration.NumberMeasurementsDfx);
            // Setting Checked raises CheckedChanged, whose handler copies the loaded value into
            // _ModeIncrement; if the value is already false, no event fires and _ModeIncrement
            // keeps its 0.
            _checkExportIncMode.Checked = Convert.ToBoolean(exportConfiguration.ModeIncrement);
            // Convert.ToBoolean on an int gives true for any non-zero value, so a stored 2 shows
            // as checked and is saved back as 1.
            _chk_Export_PressResult.Checked = Convert.ToBoolean(exportConfiguration.CSVExp_PressResult);
            _chk_Export_Tolerances.Checked = Convert.ToBoolean(exportConfiguration.CSVExp_Tolerances);
            _chk_Export_Observers.Checked = Convert.ToBoolean(exportConfiguration.CSVExp_Observers);
            _chk_Export_Parameters.Checked = Convert.ToBoolean(exportConfiguration.CSVExp_Parameters);
            _chk_Export_CurveFile.Checked = Convert.ToBoolean(exportConfiguration.CSVExp_CurveFile);
            _chk_Export_CurveFile_CSV.Checked = Convert.ToBoolean(exportConfiguration.CSVExp_CurveFileCSV);
            _chk_Export_TolFile.Checked = Convert.ToBoolean(exportConfiguration.CSVExp_TolFile);
            // Stored as given first; selecting a separator below may rewrite it to 0 or 1.
            _numEdExportDecSeparator.Value = Convert.ToInt32(exportConfiguration.DecSeparator);
            // 0 selects comma; any other stored value selects point.
            if (Convert.ToInt32(this._numEdExportDecSeparator.Value) == 0)
            {
                // The designer already checks comma at index 0. If the index does not change, no
                // ValueChanged is raised, and the editor keeps the 0 written above.
                _ultraOptComma.CheckedIndex = 0;
                _ultraOptPoint.CheckedIndex = -1;
            }
            else
            {
                // For example, a stored 5 selects point, and the handler then sets the hidden
                // editor to 1.
                _ultraOptComma.CheckedIndex = -1;
                _ultraOptPoint.CheckedIndex = 0;
            }
            this._chk_Export_FurtherResult.Checked = Convert.ToBoolean(exportConfiguration.CSVExp_FurtherResult);
            this._chk_Export_FR_Observers.Checked = Convert.ToBoolean(exportConfiguration.CSVExp_FurtherResult_Observers);
        }

        /// <summary>
        /// Lets the user pick the export folder and writes it into the text box.
        /// </summary>
        private void _buttonOpenFolder_Click(object sender, EventArgs e)
        {
            // Lade die Einstellungen:
            string giveMePath = ProcessResultQueryTemplateCurrent.ResultPath;
            // Starts from the loaded configuration's ResultPath, not the text box, and falls back
            // to the C drive root when it is empty. A second browse therefore starts from the
            // loaded path, not from the one just picked.
            if (string.IsNullOrEmpty(giveMePath))
            {
                giveMePath = @"C:\";
            }
            
            // The using block disposes the folder dialog after it closes.
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.Description = Resources.StrExpQS_STAT_Select_Exp_Dir;

                fbd.SelectedPath = giveMePath;
                // Passing this form as owner keeps the folder dialog modal to the settings dialog.
                DialogResult result = fbd.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    this._textEditorExportPath.Text = fbd.SelectedPath;
                    // Stores the folder in the global configuration and saves it at once, whether or
                    // not this dialog is later confirmed or cancelled.
                    _globalConfigurationService.GlobalConfiguration.ExportResultPath = fbd.SelectedPath;
                    _globalConfigurationService.GlobalConfigurationSave();
                }
            }
        }

        private void ultraButton2_Click(object sender, EventArgs e)
        {
            // Reloads the file and overwrites any unsaved edits in the controls; the button is
            // hidden in the designer.
            string localPath = TemplatePath + "\\" + TemplateName;
            LoadTemplate(localPath);
        }

		/// <summary>
		/// Keeps the comma and point sets mutually exclusive and stores the choice, 0 or 1, in the
		/// hidden editor that SaveTemplate reads.
		/// </summary>
		private void OnRadioModeDecSeparatorValueChanged(object sender, EventArgs e)
		{
			UltraOptionSet uOpt = sender as UltraOptionSet;
			if (uOpt != null)
			{
				if (uOpt == this._ultraOptComma)
				{
                    // Clearing the other option set raises its ValueChanged with CheckedIndex -1;
                    // this check ignores that call, so the two handlers do not keep setting each
                    // other.
                    if (this._ultraOptComma.CheckedIndex >= 0)
					{
						this._numEdExportDecSeparator.Value = 0;
                        // Clearing the point set raises this handler again with the point set as
                        // sender. The CheckedIndex check below then ignores that call.
                        if (this._ultraOptPoint != null)
						{
							this._ultraOptPoint.CheckedIndex = -1;
						}
					}
				}
				else
				{
                    // Every sender other than the comma set lands here; only the point set is
                    // wired to this handler.
                    if (this._ultraOptPoint.CheckedIndex >= 0)
					{
                        // Point is stored as 1, matching the test in ShowExpConfiguration, where
                        // any value other than 0 means point.
                        this._numEdExportDecSeparator.Value = 1;
                        if (this._ultraOptComma != null)
						{
							this._ultraOptComma.CheckedIndex = -1;
						}
					}
				}
			}
		}

        /// <summary>
        /// Unlike the decimal handler, this one uses else if, so a sender that is neither
        /// subdirectory set changes nothing.
        /// </summary>
        private void OnRadioModeSubdirectoryValueChanged(object sender, EventArgs e)
        {
            UltraOptionSet uOpt = sender as UltraOptionSet;
            if (uOpt != null)
            {
                if (uOpt == this._radioSubdirectoryMode0)
                {
                    // Same pairing as the decimal separator: choosing one option clears the other,
                    // and the cleared call is ignored because its CheckedIndex is -1.
                    if (this._radioSubdirectoryMode0.CheckedIndex >= 0)
                    {
                        // The first set, Machine - Axis number - Dataset in the designer text, is
                        // stored as 0.
                        this._numEdExportModeSubdir.Value = 0;
                        if (this._radioSubdirectoryMode1 != null)
                        {
                            this._radioSubdirectoryMode1.CheckedIndex = -1;
                        }
                    }
                }
                else if (uOpt == this._radioSubdirectoryMode1)
                {
                    if (this._radioSubdirectoryMode1.CheckedIndex >= 0)
                    {
                        // The second set, Machine - Dataset - Axis number in the designer text, is
                        // stored as 1.
                        this._numEdExportModeSubdir.Value = 1;
                        if (this._radioSubdirectoryMode0 != null)
                        {
                            this._radioSubdirectoryMode0.CheckedIndex = -1;
                        }
                    }
                }
            }
        }

        private void _chk_Export_CurveFile_CSV_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Makes sure the settings folder exists before SaveTemplate writes into it. If the folder
        /// is already there, nothing happens and nothing is logged.
        /// </summary>
        private void CheckSettingFolderPath(string path)
        {
            string localPath = path;
            DirectoryInfo dir = new DirectoryInfo(localPath);
            if (!dir.Exists)
            {
                // Logged without checking IsInfoEnabled; log4net drops the message when info is
                // off.
                Logger.Info("Create the <Settings> folder subdirectory");
                // Creates any missing parent folders as well, so a deep settings path works even
                // if none of it exists yet.
                dir.Create();
            }
        }

        /// <summary>
        /// Attached in InitControls, so F1 anywhere in the dialog opens the export settings help
        /// page.
        /// </summary>
        private void OnExportSettingsHelpRequested(object sender, HelpEventArgs e)
		{
			OnlineHelp.OpenHelp(this, OnlineHelpKey.DialogsExportSettings);
			// Marks the request handled, so no parent control opens help as well.
			e.Handled = true;
		}

        #region Disposing / Dispose(bool disposing)
        /// <summary>
        /// Standard form disposal: the component container is released only when called with
        /// disposing true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, then lets the form dispose its
            // controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Designer generated code
        /// <summary>
        /// Builds and places every control; the texts set here are replaced by resource strings in
        /// InitControls. The decimal separator and subdirectory editors are hidden and limited to
        /// 0..10, the measurements-per-file editor allows 1 to 20000, comma is checked at start,
        /// all content checkboxes except the further-result pair start checked, and the statistics
        /// panel starts at x 585 until the format switch moves it.
        /// </summary>
        private void InitializeComponent()
        {
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
            this.ultraButton2 = new Infragistics.Win.Misc.UltraButton();
            this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
            this._buttonCancel = new Infragistics.Win.Misc.UltraButton();
            this._buttonOK = new Infragistics.Win.Misc.UltraButton();
            this._textEditorExportPath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this._labelExportFile = new Infragistics.Win.Misc.UltraLabel();
            this._labelExportFormat = new Infragistics.Win.Misc.UltraLabel();
            this._comboExportFormat = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this._buttonOpenFolder = new Infragistics.Win.Misc.UltraButton();
            this._panelCSVProperties = new Infragistics.Win.Misc.UltraPanel();
            this.ultraPanel2 = new Infragistics.Win.Misc.UltraPanel();
            this._groupBoxExp_FR_Content = new Infragistics.Win.Misc.UltraGroupBox();
            this._chk_Export_FR_Observers = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this._chk_Export_FurtherResult = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this._groupBoxDecimalSeparator = new Infragistics.Win.Misc.UltraGroupBox();
            this._ultraOptComma = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this._ultraOptPoint = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this._groupBoxExportContent = new Infragistics.Win.Misc.UltraGroupBox();
            this._chk_Export_CurveFile_CSV = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this._chk_Export_TolFile = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this._chk_Export_CurveFile = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this._chk_Export_Parameters = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this._chk_Export_Observers = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this._chk_Export_Tolerances = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this._chk_Export_PressResult = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this._panelQDASProperties = new Infragistics.Win.Misc.UltraPanel();
            this._checkExportIncMode = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this._labelExportNumberDatasets = new Infragistics.Win.Misc.UltraLabel();
            this._groupBoxSubdirectory = new Infragistics.Win.Misc.UltraGroupBox();
            this._radioSubdirectoryMode1 = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this._radioSubdirectoryMode0 = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this._numEdExportDecSeparator = new EvmeVan.Db.Frontend.UI.Controls.NumericEditorIntegerCustom();
            this._numEdExportModeSubdir = new EvmeVan.Db.Frontend.UI.Controls.NumericEditorIntegerCustom();
            this._numEdExportNrMeasurementsDFX = new EvmeVan.Db.Frontend.UI.Controls.NumericEditorIntegerCustom();
            this.ultraPanel1.ClientArea.SuspendLayout();
            this.ultraPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textEditorExportPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboExportFormat)).BeginInit();
            this._panelCSVProperties.ClientArea.SuspendLayout();
            this._panelCSVProperties.SuspendLayout();
            this.ultraPanel2.ClientArea.SuspendLayout();
            this.ultraPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxExp_FR_Content)).BeginInit();
            this._groupBoxExp_FR_Content.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._chk_Export_FR_Observers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._chk_Export_FurtherResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxDecimalSeparator)).BeginInit();
            this._groupBoxDecimalSeparator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._ultraOptComma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ultraOptPoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxExportContent)).BeginInit();
            this._groupBoxExportContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._chk_Export_CurveFile_CSV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._chk_Export_TolFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._chk_Export_CurveFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._chk_Export_Parameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._chk_Export_Observers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._chk_Export_Tolerances)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._chk_Export_PressResult)).BeginInit();
            this._panelQDASProperties.ClientArea.SuspendLayout();
            this._panelQDASProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._checkExportIncMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxSubdirectory)).BeginInit();
            this._groupBoxSubdirectory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._radioSubdirectoryMode1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioSubdirectoryMode0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numEdExportDecSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numEdExportModeSubdir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numEdExportNrMeasurementsDFX)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraPanel1
            // 
            this.ultraPanel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ultraPanel1.AutoSize = true;
            // 
            // ultraPanel1.ClientArea
            // 
            this.ultraPanel1.ClientArea.Controls.Add(this.ultraButton2);
            this.ultraPanel1.ClientArea.Controls.Add(this.ultraButton1);
            this.ultraPanel1.ClientArea.Controls.Add(this._buttonCancel);
            this.ultraPanel1.ClientArea.Controls.Add(this._buttonOK);
            this.ultraPanel1.Location = new System.Drawing.Point(42, 500);
            this.ultraPanel1.Name = "ultraPanel1";
            this.ultraPanel1.Size = new System.Drawing.Size(695, 49);
            this.ultraPanel1.TabIndex = 6;
            // 
            // ultraButton2
            // 
            this.ultraButton2.Location = new System.Drawing.Point(27, 13);
            this.ultraButton2.Name = "ultraButton2";
            this.ultraButton2.Size = new System.Drawing.Size(75, 23);
            this.ultraButton2.TabIndex = 3;
            this.ultraButton2.Text = "Load Confi.";
            this.ultraButton2.Visible = false;
            this.ultraButton2.Click += new System.EventHandler(this.ultraButton2_Click);
            // 
            // ultraButton1
            // 
            this.ultraButton1.Location = new System.Drawing.Point(122, 12);
            this.ultraButton1.Name = "ultraButton1";
            this.ultraButton1.Size = new System.Drawing.Size(75, 23);
            this.ultraButton1.TabIndex = 2;
            this.ultraButton1.Text = "Save as";
            this.ultraButton1.Visible = false;
            this.ultraButton1.Click += new System.EventHandler(this.ultraButton1_Click);
            // 
            // _buttonCancel
            // 
            this._buttonCancel.Location = new System.Drawing.Point(596, 12);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(75, 23);
            this._buttonCancel.TabIndex = 1;
            this._buttonCancel.Text = "Cancel";
            this._buttonCancel.Click += new System.EventHandler(this._buttonCancel_Click);
            // 
            // _buttonOK
            // 
            this._buttonOK.Location = new System.Drawing.Point(505, 12);
            this._buttonOK.Name = "_buttonOK";
            this._buttonOK.Size = new System.Drawing.Size(75, 23);
            this._buttonOK.TabIndex = 0;
            this._buttonOK.Text = "OK";
            this._buttonOK.Click += new System.EventHandler(this._buttonOK_Click);
            // 
            // _textEditorExportPath
            // 
            this._textEditorExportPath.Location = new System.Drawing.Point(237, 77);
            this._textEditorExportPath.Name = "_textEditorExportPath";
            this._textEditorExportPath.Size = new System.Drawing.Size(318, 21);
            this._textEditorExportPath.TabIndex = 8;
            // 
            // _labelExportFile
            // 
            this._labelExportFile.Location = new System.Drawing.Point(28, 76);
            this._labelExportFile.Name = "_labelExportFile";
            this._labelExportFile.Size = new System.Drawing.Size(130, 22);
            this._labelExportFile.TabIndex = 10;
            this._labelExportFile.Text = "Export file / directory";
            // 
            // _labelExportFormat
            // 
            this._labelExportFormat.Location = new System.Drawing.Point(28, 37);
            this._labelExportFormat.Name = "_labelExportFormat";
            this._labelExportFormat.Size = new System.Drawing.Size(80, 22);
            this._labelExportFormat.TabIndex = 11;
            this._labelExportFormat.Text = "Export format";
            // 
            // _comboExportFormat
            // 
            this._comboExportFormat.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this._comboExportFormat.Location = new System.Drawing.Point(237, 33);
            this._comboExportFormat.Name = "_comboExportFormat";
            this._comboExportFormat.Size = new System.Drawing.Size(318, 21);
            this._comboExportFormat.TabIndex = 12;
            // 
            // _buttonOpenFolder
            // 
            this._buttonOpenFolder.Location = new System.Drawing.Point(570, 77);
            this._buttonOpenFolder.Name = "_buttonOpenFolder";
            this._buttonOpenFolder.Size = new System.Drawing.Size(75, 23);
            this._buttonOpenFolder.TabIndex = 13;
            this._buttonOpenFolder.Text = "...";
            this._buttonOpenFolder.Click += new System.EventHandler(this._buttonOpenFolder_Click);
            // 
            // _panelCSVProperties
            // 
            this._panelCSVProperties.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            // 
            // _panelCSVProperties.ClientArea
            // 
            this._panelCSVProperties.ClientArea.Controls.Add(this.ultraPanel2);
            this._panelCSVProperties.ClientArea.Controls.Add(this._groupBoxDecimalSeparator);
            this._panelCSVProperties.ClientArea.Controls.Add(this._groupBoxExportContent);
            this._panelCSVProperties.Location = new System.Drawing.Point(28, 133);
            this._panelCSVProperties.Name = "_panelCSVProperties";
            this._panelCSVProperties.Size = new System.Drawing.Size(702, 346);
            this._panelCSVProperties.TabIndex = 22;
            // 
            // ultraPanel2
            // 
            this.ultraPanel2.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            // 
            // ultraPanel2.ClientArea
            // 
            this.ultraPanel2.ClientArea.Controls.Add(this._groupBoxExp_FR_Content);
            this.ultraPanel2.Location = new System.Drawing.Point(480, 0);
            this.ultraPanel2.Name = "ultraPanel2";
            this.ultraPanel2.Size = new System.Drawing.Size(223, 242);
            this.ultraPanel2.TabIndex = 24;
            // 
            // _groupBoxExp_FR_Content
            // 
            this._groupBoxExp_FR_Content.Controls.Add(this._chk_Export_FR_Observers);
            this._groupBoxExp_FR_Content.Controls.Add(this._chk_Export_FurtherResult);
            this._groupBoxExp_FR_Content.Location = new System.Drawing.Point(3, 18);
            this._groupBoxExp_FR_Content.Name = "_groupBoxExp_FR_Content";
            this._groupBoxExp_FR_Content.Size = new System.Drawing.Size(204, 213);
            this._groupBoxExp_FR_Content.TabIndex = 21;
            this._groupBoxExp_FR_Content.Text = "Export details \'Further result\'";
            // 
            // _chk_Export_FR_Observers
            // 
            this._chk_Export_FR_Observers.Location = new System.Drawing.Point(24, 61);
            this._chk_Export_FR_Observers.Name = "_chk_Export_FR_Observers";
            this._chk_Export_FR_Observers.Size = new System.Drawing.Size(171, 26);
            this._chk_Export_FR_Observers.TabIndex = 8;
            this._chk_Export_FR_Observers.Text = "Observers";
            // 
            // _chk_Export_FurtherResult
            // 
            this._chk_Export_FurtherResult.Location = new System.Drawing.Point(24, 29);
            this._chk_Export_FurtherResult.Name = "_chk_Export_FurtherResult";
            this._chk_Export_FurtherResult.Size = new System.Drawing.Size(171, 26);
            this._chk_Export_FurtherResult.TabIndex = 6;
            this._chk_Export_FurtherResult.Text = "FurtherResult";
            // 
            // _groupBoxDecimalSeparator
            // 
            this._groupBoxDecimalSeparator.Controls.Add(this._numEdExportDecSeparator);
            this._groupBoxDecimalSeparator.Controls.Add(this._ultraOptComma);
            this._groupBoxDecimalSeparator.Controls.Add(this._ultraOptPoint);
            this._groupBoxDecimalSeparator.Location = new System.Drawing.Point(3, 237);
            this._groupBoxDecimalSeparator.Name = "_groupBoxDecimalSeparator";
            this._groupBoxDecimalSeparator.Size = new System.Drawing.Size(684, 93);
            this._groupBoxDecimalSeparator.TabIndex = 22;
            this._groupBoxDecimalSeparator.Text = "Decimal Separator";
            // 
            // _ultraOptComma
            // 
            this._ultraOptComma.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this._ultraOptComma.CheckedIndex = 0;
            valueListItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            valueListItem1.DataValue = "Default Item";
            valueListItem1.DisplayText = "\" , \" (comma)";
            this._ultraOptComma.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1});
            this._ultraOptComma.Location = new System.Drawing.Point(23, 30);
            this._ultraOptComma.Name = "_ultraOptComma";
            this._ultraOptComma.Size = new System.Drawing.Size(111, 21);
            this._ultraOptComma.TabIndex = 1;
            this._ultraOptComma.Text = "\" , \" (comma)";
            // 
            // _ultraOptPoint
            // 
            this._ultraOptPoint.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem2.DataValue = "Default Item";
            valueListItem2.DisplayText = "\" . \" (point)";
            this._ultraOptPoint.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem2});
            this._ultraOptPoint.Location = new System.Drawing.Point(23, 57);
            this._ultraOptPoint.Name = "_ultraOptPoint";
            this._ultraOptPoint.Size = new System.Drawing.Size(120, 20);
            this._ultraOptPoint.TabIndex = 0;
            // 
            // _groupBoxExportContent
            // 
            this._groupBoxExportContent.Controls.Add(this._chk_Export_CurveFile_CSV);
            this._groupBoxExportContent.Controls.Add(this._chk_Export_TolFile);
            this._groupBoxExportContent.Controls.Add(this._chk_Export_CurveFile);
            this._groupBoxExportContent.Controls.Add(this._chk_Export_Parameters);
            this._groupBoxExportContent.Controls.Add(this._chk_Export_Observers);
            this._groupBoxExportContent.Controls.Add(this._chk_Export_Tolerances);
            this._groupBoxExportContent.Controls.Add(this._chk_Export_PressResult);
            this._groupBoxExportContent.Location = new System.Drawing.Point(3, 18);
            this._groupBoxExportContent.Name = "_groupBoxExportContent";
            this._groupBoxExportContent.Size = new System.Drawing.Size(434, 213);
            this._groupBoxExportContent.TabIndex = 21;
            this._groupBoxExportContent.Text = "&Export details";
            // 
            // _chk_Export_CurveFile_CSV
            // 
            this._chk_Export_CurveFile_CSV.Checked = true;
            this._chk_Export_CurveFile_CSV.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chk_Export_CurveFile_CSV.Location = new System.Drawing.Point(24, 157);
            this._chk_Export_CurveFile_CSV.Name = "_chk_Export_CurveFile_CSV";
            this._chk_Export_CurveFile_CSV.Size = new System.Drawing.Size(171, 26);
            this._chk_Export_CurveFile_CSV.TabIndex = 12;
            this._chk_Export_CurveFile_CSV.Text = "Curve file (*.csv)";
            this._chk_Export_CurveFile_CSV.CheckedChanged += new System.EventHandler(this._chk_Export_CurveFile_CSV_CheckedChanged);
            // 
            // _chk_Export_TolFile
            // 
            this._chk_Export_TolFile.Checked = true;
            this._chk_Export_TolFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chk_Export_TolFile.Location = new System.Drawing.Point(266, 61);
            this._chk_Export_TolFile.Name = "_chk_Export_TolFile";
            this._chk_Export_TolFile.Size = new System.Drawing.Size(162, 26);
            this._chk_Export_TolFile.TabIndex = 11;
            this._chk_Export_TolFile.Text = "Tolerance file (*.tol)";
            // 
            // _chk_Export_CurveFile
            // 
            this._chk_Export_CurveFile.Checked = true;
            this._chk_Export_CurveFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chk_Export_CurveFile.Location = new System.Drawing.Point(266, 29);
            this._chk_Export_CurveFile.Name = "_chk_Export_CurveFile";
            this._chk_Export_CurveFile.Size = new System.Drawing.Size(162, 26);
            this._chk_Export_CurveFile.TabIndex = 10;
            this._chk_Export_CurveFile.Text = "Curve file (*.crv)";
            // 
            // _chk_Export_Parameters
            // 
            this._chk_Export_Parameters.Checked = true;
            this._chk_Export_Parameters.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chk_Export_Parameters.Location = new System.Drawing.Point(24, 125);
            this._chk_Export_Parameters.Name = "_chk_Export_Parameters";
            this._chk_Export_Parameters.Size = new System.Drawing.Size(171, 26);
            this._chk_Export_Parameters.TabIndex = 9;
            this._chk_Export_Parameters.Text = "Parameters";
            // 
            // _chk_Export_Observers
            // 
            this._chk_Export_Observers.Checked = true;
            this._chk_Export_Observers.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chk_Export_Observers.Location = new System.Drawing.Point(24, 93);
            this._chk_Export_Observers.Name = "_chk_Export_Observers";
            this._chk_Export_Observers.Size = new System.Drawing.Size(171, 26);
            this._chk_Export_Observers.TabIndex = 8;
            this._chk_Export_Observers.Text = "Observers";
            // 
            // _chk_Export_Tolerances
            // 
            this._chk_Export_Tolerances.Checked = true;
            this._chk_Export_Tolerances.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chk_Export_Tolerances.Location = new System.Drawing.Point(24, 61);
            this._chk_Export_Tolerances.Name = "_chk_Export_Tolerances";
            this._chk_Export_Tolerances.Size = new System.Drawing.Size(171, 26);
            this._chk_Export_Tolerances.TabIndex = 7;
            this._chk_Export_Tolerances.Text = "Tolerances";
            // 
            // _chk_Export_PressResult
            // 
            this._chk_Export_PressResult.Checked = true;
            this._chk_Export_PressResult.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chk_Export_PressResult.Location = new System.Drawing.Point(24, 29);
            this._chk_Export_PressResult.Name = "_chk_Export_PressResult";
            this._chk_Export_PressResult.Size = new System.Drawing.Size(171, 26);
            this._chk_Export_PressResult.TabIndex = 6;
            this._chk_Export_PressResult.Text = "Press result";
            // 
            // _panelQDASProperties
            // 
            this._panelQDASProperties.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            // 
            // _panelQDASProperties.ClientArea
            // 
            this._panelQDASProperties.ClientArea.Controls.Add(this._numEdExportModeSubdir);
            this._panelQDASProperties.ClientArea.Controls.Add(this._checkExportIncMode);
            this._panelQDASProperties.ClientArea.Controls.Add(this._numEdExportNrMeasurementsDFX);
            this._panelQDASProperties.ClientArea.Controls.Add(this._labelExportNumberDatasets);
            this._panelQDASProperties.ClientArea.Controls.Add(this._groupBoxSubdirectory);
            this._panelQDASProperties.Location = new System.Drawing.Point(585, 133);
            this._panelQDASProperties.Name = "_panelQDASProperties";
            this._panelQDASProperties.Size = new System.Drawing.Size(460, 231);
            this._panelQDASProperties.TabIndex = 23;
            // 
            // _checkExportIncMode
            // 
            this._checkExportIncMode.Location = new System.Drawing.Point(2, 172);
            this._checkExportIncMode.Name = "_checkExportIncMode";
            this._checkExportIncMode.Size = new System.Drawing.Size(301, 20);
            this._checkExportIncMode.TabIndex = 25;
            this._checkExportIncMode.Text = "Increment mode";
            // 
            // _labelExportNumberDatasets
            // 
            this._labelExportNumberDatasets.Location = new System.Drawing.Point(2, 143);
            this._labelExportNumberDatasets.Name = "_labelExportNumberDatasets";
            this._labelExportNumberDatasets.Size = new System.Drawing.Size(210, 23);
            this._labelExportNumberDatasets.TabIndex = 23;
            this._labelExportNumberDatasets.Text = "Number of measuremnents per DFX file";
            // 
            // _groupBoxSubdirectory
            // 
            this._groupBoxSubdirectory.Controls.Add(this._radioSubdirectoryMode1);
            this._groupBoxSubdirectory.Controls.Add(this._radioSubdirectoryMode0);
            this._groupBoxSubdirectory.Location = new System.Drawing.Point(2, 18);
            this._groupBoxSubdirectory.Name = "_groupBoxSubdirectory";
            this._groupBoxSubdirectory.Size = new System.Drawing.Size(367, 100);
            this._groupBoxSubdirectory.TabIndex = 22;
            this._groupBoxSubdirectory.Text = "Structure subdirectory";
            // 
            // _radioSubdirectoryMode1
            // 
            this._radioSubdirectoryMode1.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem3.DataValue = false;
            valueListItem3.DisplayText = "Machine - Dataset - Axis number";
            this._radioSubdirectoryMode1.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem3});
            this._radioSubdirectoryMode1.Location = new System.Drawing.Point(21, 60);
            this._radioSubdirectoryMode1.Name = "_radioSubdirectoryMode1";
            this._radioSubdirectoryMode1.Size = new System.Drawing.Size(280, 25);
            this._radioSubdirectoryMode1.TabIndex = 3;
            // 
            // _radioSubdirectoryMode0
            // 
            this._radioSubdirectoryMode0.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem4.DataValue = false;
            valueListItem4.DisplayText = "Machine - Axis number - Dataset";
            this._radioSubdirectoryMode0.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem4});
            this._radioSubdirectoryMode0.Location = new System.Drawing.Point(21, 29);
            this._radioSubdirectoryMode0.Name = "_radioSubdirectoryMode0";
            this._radioSubdirectoryMode0.Size = new System.Drawing.Size(280, 25);
            this._radioSubdirectoryMode0.TabIndex = 2;
            // 
            // _numEdExportDecSeparator
            // 
            this._numEdExportDecSeparator.IsShowMessageMinMaxRange = false;
            this._numEdExportDecSeparator.Location = new System.Drawing.Point(435, 26);
            this._numEdExportDecSeparator.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._numEdExportDecSeparator.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._numEdExportDecSeparator.MaxValue = 10;
            this._numEdExportDecSeparator.MinValue = 0;
            this._numEdExportDecSeparator.Name = "_numEdExportDecSeparator";
            this._numEdExportDecSeparator.NullText = "-";
            this._numEdExportDecSeparator.PromptChar = ' ';
            this._numEdExportDecSeparator.Size = new System.Drawing.Size(74, 21);
            this._numEdExportDecSeparator.TabIndex = 24;
            this._numEdExportDecSeparator.Visible = false;
            // 
            // _numEdExportModeSubdir
            // 
            this._numEdExportModeSubdir.IsShowMessageMinMaxRange = false;
            this._numEdExportModeSubdir.Location = new System.Drawing.Point(375, 28);
            this._numEdExportModeSubdir.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._numEdExportModeSubdir.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._numEdExportModeSubdir.MaxValue = 10;
            this._numEdExportModeSubdir.MinValue = 0;
            this._numEdExportModeSubdir.Name = "_numEdExportModeSubdir";
            this._numEdExportModeSubdir.NullText = "-";
            this._numEdExportModeSubdir.PromptChar = ' ';
            this._numEdExportModeSubdir.Size = new System.Drawing.Size(40, 21);
            this._numEdExportModeSubdir.TabIndex = 26;
            this._numEdExportModeSubdir.Visible = false;
            // 
            // _numEdExportNrMeasurementsDFX
            // 
            this._numEdExportNrMeasurementsDFX.IsShowMessageMinMaxRange = false;
            this._numEdExportNrMeasurementsDFX.Location = new System.Drawing.Point(229, 139);
            this._numEdExportNrMeasurementsDFX.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._numEdExportNrMeasurementsDFX.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this._numEdExportNrMeasurementsDFX.MaxValue = 20000;
            this._numEdExportNrMeasurementsDFX.MinValue = 1;
            this._numEdExportNrMeasurementsDFX.Name = "_numEdExportNrMeasurementsDFX";
            this._numEdExportNrMeasurementsDFX.NullText = "-";
            this._numEdExportNrMeasurementsDFX.PromptChar = ' ';
            this._numEdExportNrMeasurementsDFX.Size = new System.Drawing.Size(74, 21);
            this._numEdExportNrMeasurementsDFX.TabIndex = 24;
            // 
            // ExportSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(745, 550);
            this.Controls.Add(this._panelCSVProperties);
            this.Controls.Add(this._buttonOpenFolder);
            this.Controls.Add(this._comboExportFormat);
            this.Controls.Add(this._labelExportFormat);
            this.Controls.Add(this._labelExportFile);
            this.Controls.Add(this._textEditorExportPath);
            this.Controls.Add(this.ultraPanel1);
            this.Controls.Add(this._panelQDASProperties);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportSettings";
            this.ShowInTaskbar = false;
            this.Text = "&Export settings";
            this.Shown += new System.EventHandler(this.ExportSettings_Shown);
            this.ultraPanel1.ClientArea.ResumeLayout(false);
            this.ultraPanel1.ResumeLayout(false);
            this.ultraPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textEditorExportPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboExportFormat)).EndInit();
            this._panelCSVProperties.ClientArea.ResumeLayout(false);
            this._panelCSVProperties.ResumeLayout(false);
            this.ultraPanel2.ClientArea.ResumeLayout(false);
            this.ultraPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxExp_FR_Content)).EndInit();
            this._groupBoxExp_FR_Content.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._chk_Export_FR_Observers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._chk_Export_FurtherResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxDecimalSeparator)).EndInit();
            this._groupBoxDecimalSeparator.ResumeLayout(false);
            this._groupBoxDecimalSeparator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._ultraOptComma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ultraOptPoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxExportContent)).EndInit();
            this._groupBoxExportContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._chk_Export_CurveFile_CSV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._chk_Export_TolFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._chk_Export_CurveFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._chk_Export_Parameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._chk_Export_Observers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._chk_Export_Tolerances)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._chk_Export_PressResult)).EndInit();
            this._panelQDASProperties.ClientArea.ResumeLayout(false);
            this._panelQDASProperties.ClientArea.PerformLayout();
            this._panelQDASProperties.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._checkExportIncMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupBoxSubdirectory)).EndInit();
            this._groupBoxSubdirectory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._radioSubdirectoryMode1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioSubdirectoryMode0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numEdExportDecSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numEdExportModeSubdir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numEdExportNrMeasurementsDFX)).EndInit();
            this.ResumeLayout(false);
			this.PerformLayout();
        }
        #endregion
    }
}
