/*
 * Lets the user choose an export format and a target file or folder for a process-result query. It
 * writes those choices into
 * QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultExportProperties through
 * control event handlers. The constructor builds the controls, the tooltip and the format combo
 * from the export service. FillData then loads the stored properties back into the controls
 * through LoadDataToControls and decides which extra controls are visible for the loaded format.
 * Pairs of one-item option sets behave as radio groups by clearing each other and mirror the
 * choice into hidden numeric editors, whose ValueChanged handlers copy 0 or 1 into the export
 * properties. Changing the format clears the path, and the browse button picks a file or a folder
 * depending on the format and saves the chosen directory in the global configuration.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinToolTip;
using log4net;
using EvmeVan.Db.Frontend.Help;
using EvmeVan.Db.Frontend.UI.Wizard.Base;
using EvmeVan.Db.Frontend.Utility;
using EvmeVan.Db.Frontend.UI.Controls;
using EvmeVan.Db.Services.DataExport;
using EvmeVan.Db.Services.Configuration;

#endregion

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages
{
    /// <summary>
    /// A tab page for editing the export of a query result.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class TabPageProcessExportDefinition : WizardTabPageProcessQueryBase
    {
        /// <summary>
        /// Source of the export format entries (Key, Text, Extension, XsltFilePath); it is queried
        /// again for each lookup rather than cached.
        /// </summary>
        private readonly IDataExportService _dataExportService;
        /// <summary>
        /// Gives the default query template folder and the last export path; the browse handler
        /// stores the chosen directory here and saves it.
        /// </summary>
        private readonly IGlobalConfigurationService _globalConfigurationService;
        /// <summary>
        /// A single tooltip object shared by the export path editor; its text follows the chosen
        /// path or falls back to a placeholder, and Dispose releases it.
        /// </summary>
        private readonly UltraToolTipInfo _toolTipInfo = new UltraToolTipInfo(Resources.ToolTipNoExportFile, ToolTipImage.Default, null, DefaultableBoolean.Default);
        /// <summary>
        /// Created in InitToolTip inside the components container, so it is disposed together with
        /// components.
        /// </summary>
        private UltraToolTipManager _toolTipManager;

        private IContainer components;
        private UltraLabel _labelExportFormat;
        private UltraLabel _labelExportFile;
        private UltraComboEditor _comboExportFormat;
        private UltraTextEditor _textEditorExportFile;
        private UltraButton _buttonOpenFolder;
        private UltraLabel _labelExportNumberDatasets;
        private UltraGroupBox _groupBoxSubdirectory;
        /// <summary>
        /// Mode 1 and mode 0 are separate option sets with one item each; they act as one radio
        /// group only because OnRadioModeSubdirectoryValueChanged clears the other set's
        /// CheckedIndex.
        /// </summary>
        private UltraOptionSet _radioSubdirectoryMode1;
        private UltraOptionSet _radioSubdirectoryMode0;
        /// <summary>
        /// Hidden editor that mirrors the subdirectory radio pair as 0 or 1; its ValueChanged
        /// handler is what writes ModeSubdirectory into the export properties.
        /// </summary>
        private NumericEditorIntegerCustom _numEdExportModeSubdir;
        /// <summary>
        /// Accepts 1 to 20000, as set in InitializeComponent; its ValueChanged handler copies the
        /// value to NumberMeasurementsDfx.
        /// </summary>
        private NumericEditorIntegerCustom _numEdExportNrMeasurementsDFX;
        private UltraLabel _labelExportModeSubdirectory;
        private UltraCheckEditor _checkExportIncMode;
        private UltraButton ultraButton1;
        private UltraGroupBox _groupBoxDecimalSeparator;
        /// <summary>
        /// Comma and point use the same one-item-per-set pattern as the subdirectory pair, with
        /// comma checked by default.
        /// </summary>
        private UltraOptionSet _ultraOptComma;
        private UltraOptionSet _ultraOptPoint;
        /// <summary>
        /// Hidden mirror of the decimal separator pair: 0 for comma, 1 for point; its handler
        /// writes DecSeparator.
        /// </summary>
        private NumericEditorIntegerCustom _numEdExportDecSeparator;

        static TabPageProcessExportDefinition()
        {
            // Runs once for the type before the first instance is built, so every instance shares
            // this logger.
            Logger = LogManager.GetLogger(typeof(TabPageProcessExportDefinition));
        }

        /// <summary>
        /// Constructor initializing global controls.
        /// </summary>
        /// <param name="globalConfigurationService"></param>
        /// <param name="dataExportService"></param>
        /// <exception cref="ArgumentNullException">
        /// If <see cref="globalConfigurationService"/> is null.
        /// If <see cref="dataExportService"/> is null.
        /// </exception>
        public TabPageProcessExportDefinition(IGlobalConfigurationService globalConfigurationService, IDataExportService dataExportService)
        {
            // Both services are checked before InitializeComponent runs, so a null argument fails
            // before any control is created.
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

            // InitializeComponent must come first because the other Init methods use the fields it
            // creates. InitCombobox binds the combo and only then attaches the format ValueChanged
            // handler, so binding the data does not run the handler.
            InitializeComponent();
            InitControls();
            InitToolTip();
            InitCombobox();
        }

        /// <summary>
        /// Gets the export file.
        /// </summary>
        public string ExportFile
        {
            get
            {
                // The editor is read-only and its text comes from the browse dialogs or from
                // stored data, so the value is the chosen file path or folder.
                return (string)_textEditorExportFile.Value;
            }
        }

        /// <summary>
        /// Gets the export incremental mode. 
        /// 0: unchecked, 1: checked
        /// </summary>
        public int ExportIncrementMode
        {
            get
            {
                // Convert.ToInt32 on a bool gives 1 for true and 0 for false.
                return Convert.ToInt32(_checkExportIncMode.Checked);
            }
        }

        /// <summary>
        /// Gets the export mode subdirectory. 
        /// 0: Machine - Axis number - Dataset
        /// 1: Machine - Dataset - Axis number
        /// </summary>
        public int ExportModeSubdirectory
        {
            get
            {
                // Holds 0 or 1 as mirrored from the radio pair, or the raw stored value after
                // LoadDataToControls.
                return Convert.ToInt32(_numEdExportModeSubdir.Value);
            }
        }

        /// <summary>
        /// Gets the number of measurements per DFX file.
        /// </summary>
        public int ExportNumberMeasurements
        {
            get
            {
                return Convert.ToInt32(_numEdExportNrMeasurementsDFX.Value);
            }
        }

        /// <summary>
        /// 0 means comma and 1 means point, as set by OnRadioModeDecSeparatorValueChanged.
        /// </summary>
        public int ExportDecimalSeparator
        {
            get
            {
                return Convert.ToInt32(_numEdExportDecSeparator.Value);
            }
        }

        /// <summary>
        /// Gets the type of the export.
        /// FullDumpDST
        /// FullDumpQSA
        /// ExtDumpDST
        /// AllOrdersHTML
        /// ExtDumpQSA
        /// </summary>
        public int ExportType
        {
            get
            {
                // The combo's value is the int Key column bound in InitCombobox.
                return (int)_comboExportFormat.Value;
            }
        }

        /// <summary>
        /// Fills a <see cref="ProcessResultQueryWizardData"/> structure with the data currently stored in the controls.
        /// </summary>
        /// <param name="queryDefinitionData">The <see cref="ProcessResultQueryWizardData"/> structure to fill with the control data.</param>
        public override void FillData(ProcessResultQueryWizardData queryDefinitionData)
        {
            // The base call stores the data first because LoadDataToControls reads
            // QueryDefinitionData.
            base.FillData(queryDefinitionData);
            LoadDataToControls();

            // The two QSA formats show the extended controls; every other format hides them,
            // including the decimal separator group.
            if ((Convert.ToInt32(_comboExportFormat.Value) == (int)DataExportConfigurationEntry.ExportFormatType.FullDumpQSA) || (Convert.ToInt32(_comboExportFormat.Value) == (int)DataExportConfigurationEntry.ExportFormatType.ExtDumpQSA))
            {
                ShowExtendedValues();
            }
            else
            {
                HideExtendedValues();
            }

            // This runs after the extended block so it can override it: for FullDumpDST,
            // HideExtendedValues hides the decimal group and this line shows it again.
            if ((Convert.ToInt32(_comboExportFormat.Value) == (int)DataExportConfigurationEntry.ExportFormatType.FullDumpDST))
            {
                _groupBoxDecimalSeparator.Visible = true;
            }
            else
            {
                _groupBoxDecimalSeparator.Visible = false;
            }
        }

        /// <summary>
        /// Returns a value indicating if the data in this tab page has changed.
        /// </summary>
        /// <returns>True if the data in this page differs from the data originally supplied in the FillData() call.</returns>
        public override bool HasDataChanged()
        {
            // Always returns false; the message is only written when debug logging is on.
            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("No changes between original and Frontend data found.");
            }

            return false;
        }

        /// <summary>
        /// Loads the data in <see cref="WizardTabPageProcessQueryBase.QueryDefinitionData"/> into the UI controls.
        /// </summary>
        protected override void LoadDataToControls()
        {
            // export file
            SetExportFormatCombobox();

            // An empty or null stored name leaves whatever text the editor already holds.
            if (!string.IsNullOrEmpty(QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultExportProperties.ResultFileName))
            {
                _textEditorExportFile.Text = QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultExportProperties.ResultFileName;
            }

            // Mode subdirectory
            _numEdExportModeSubdir.Value = Convert.ToInt32(QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultExportProperties.ModeSubdirectory);
            // Any nonzero stored mode selects the second option; for example, a stored 2 checks
            // mode 1 while the hidden editor still holds 2.
            if (Convert.ToInt32(_numEdExportModeSubdir.Value) == 0)
            {
                _radioSubdirectoryMode0.CheckedIndex = 0;
                _radioSubdirectoryMode1.CheckedIndex = -1;
            }
            else
            {
                _radioSubdirectoryMode0.CheckedIndex = -1;
                _radioSubdirectoryMode1.CheckedIndex = 0;
            }

            // number dataset
            _numEdExportNrMeasurementsDFX.Value = Convert.ToInt32(QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultExportProperties.NumberMeasurementsDfx);

            // The label matches what the browse button offers: DST formats pick a file, while QSA
            // and HTML formats pick a directory.
            switch ((int)_comboExportFormat.Value)
            {
                case (int)DataExportConfigurationEntry.ExportFormatType.FullDumpDST:
                    _labelExportFile.Text = Resources.StrExportFile;
                    break;
                case (int)DataExportConfigurationEntry.ExportFormatType.FullDumpQSA:
                    _labelExportFile.Text = Resources.StrExportDirectory;
                    break;
                case (int)DataExportConfigurationEntry.ExportFormatType.AllOrdersHTML:
                    _labelExportFile.Text = Resources.StrExportDirectory;
                    break;
                case (int)DataExportConfigurationEntry.ExportFormatType.ExtDumpDST:
                    _labelExportFile.Text = Resources.StrExportFile;
                    break;
                case (int)DataExportConfigurationEntry.ExportFormatType.ExtDumpQSA:
                    _labelExportFile.Text = Resources.StrExportDirectory;
                    break;
            }

            // increment mode
            _checkExportIncMode.Checked = Convert.ToBoolean(QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultExportProperties.ModeIncrement);

            // Decimal Separator
            _numEdExportDecSeparator.Value = Convert.ToInt32(QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultExportProperties.DecSeparator);
            // A stored 0 selects comma; any other value selects point.
            if (Convert.ToInt32(_numEdExportDecSeparator.Value) == 0)
            {
                _ultraOptComma.CheckedIndex = 0;
                _ultraOptPoint.CheckedIndex = -1;
            }
            else
            {
                _ultraOptComma.CheckedIndex = -1;
                _ultraOptPoint.CheckedIndex = 0;
            }
        }

        #region Control Events
        /// <summary>
        /// Static logger shared by all instances, assigned in the static constructor.
        /// </summary>
        private static ILog Logger { get; set; }

        /// <summary>
        /// Hides the QSA-only controls and also the decimal separator group; callers show that
        /// group again for FullDumpDST.
        /// </summary>
        private void HideExtendedValues()
        {
            _labelExportNumberDatasets.Visible = false;
            _numEdExportNrMeasurementsDFX.Visible = false;
            _groupBoxSubdirectory.Visible = false;
            _checkExportIncMode.Visible = false;
            _groupBoxDecimalSeparator.Visible = false;
        }

        /// <summary>
        /// Builds a two-column table (int Key, string Text) from the service entries and binds the
        /// combo to it. If the service returns no entries, the combo ends up empty.
        /// </summary>
        private void InitCombobox()
        {
            #region Create data table/set

            DataTable dataTable = new DataTable("ExportFormat");

            dataTable.Locale = CultureInfo.InvariantCulture;
            dataTable.Columns.Add("Key", typeof(int));
            dataTable.Columns.Add("Text", typeof(string));

            DataExportConfigurationEntry[] dataEntries = _dataExportService.GetExportFormat();

            foreach (DataExportConfigurationEntry dataEntry in dataEntries)
            {
                dataTable.Rows.Add(new object[] { dataEntry.Key, dataEntry.Text });
            }

            DataSet dataSetExportFormat = new DataSet("ExportFormat");

            dataSetExportFormat.Locale = CultureInfo.InvariantCulture;
            dataSetExportFormat.Tables.Add(dataTable);

            // The data member "ExportFormat" is the table name given when the DataTable was
            // created, so the binding finds that table inside the data set.
            _comboExportFormat.SetDataBinding(dataSetExportFormat, "ExportFormat");
            _comboExportFormat.ValueMember = "Key";
            _comboExportFormat.DisplayMember = "Text";
            _comboExportFormat.Visible = true;

            #endregion

            // ValueChanged
            _comboExportFormat.ValueChanged += OnDropDownExportFormatValueChanged;
        }

        /// <summary>
        /// Sets captions from resources and attaches the handlers that keep the export properties
        /// in step with the controls.
        /// </summary>
        private void InitControls()
        {
            // Help.
            this.HelpKey = OnlineHelpKey.ResultExport;

            Text = Resources.StrTabTitleExportProperties;

            Dock = DockStyle.Fill;
            AutoScroll = true;
            _labelExportFormat.Text = Resources.StrExportFormat;
            _textEditorExportFile.TextChanged += OnTextEditorExportFileTextChanged;

            _labelExportNumberDatasets.Text = Resources.StrExpQS_STAT_Nr_Measurements_DFX;
            _labelExportModeSubdirectory.Text = Resources.StrExpQS_STAT_Structure_Subdir;

            // Mode subdirectory
            _groupBoxSubdirectory.Text = Resources.StrExpQS_STAT_Structure_Subdir;
            // Each subdirectory option set was given exactly one item in InitializeComponent, so
            // Items[0] is the only radio choice in each set.
            if (_radioSubdirectoryMode0.Items[0] != null)
            {
                _radioSubdirectoryMode0.Items[0].DisplayText = Resources.StrExpQS_STAT_Machine_Axis_DS;
            }
            if (_radioSubdirectoryMode1.Items[0] != null)
            {
                _radioSubdirectoryMode1.Items[0].DisplayText = Resources.StrExpQS_STAT_Machine_DS_Axis;
            }
            // Both sets share one handler, which tells them apart by sender.
            _radioSubdirectoryMode0.ValueChanged += OnRadioModeSubdirectoryValueChanged;
            _radioSubdirectoryMode1.ValueChanged += OnRadioModeSubdirectoryValueChanged;

            _checkExportIncMode.Text = Resources.StrExpQS_STAT_IncMode;
            _checkExportIncMode.CheckedChanged += OnCheckEditorCheckedValueChanged;

            // Decimal Separator
            _ultraOptComma.CheckedIndex = 0;
            // Comma is checked here before any data is loaded; LoadDataToControls later sets the
            // pair from the stored DecSeparator.
            _groupBoxDecimalSeparator.Text = Resources.Export_GroupB_DecSeparator;
            _ultraOptComma.Items[0].DisplayText = Resources.Export_DecSep_Comma;
            _ultraOptPoint.Items[0].DisplayText = Resources.Export_DecSep_Point;

            _ultraOptComma.ValueChanged += OnRadioModeDecSeparatorValueChanged;
            _ultraOptPoint.ValueChanged += OnRadioModeDecSeparatorValueChanged;
        }

        private void InitToolTip()
        {
            // Passing components makes the manager a member of the container that Dispose
            // releases.
            _toolTipManager = new UltraToolTipManager(components);
            _toolTipManager.SetUltraToolTip(_textEditorExportFile, _toolTipInfo);
            // Sets this page as the control that hosts the tooltips.
            _toolTipManager.ContainingControl = this;
        }

        /// <summary>
        /// Opens a save dialog for the DST formats and a folder browser for the QSA and HTML
        /// formats, puts the result in the path editor and saves its directory as ExportResultPath.
        /// </summary>
        private void OnButtonOpenFolderClick(object sender, EventArgs e)
        {   
            string defaultExportName = string.Empty;
            string extension = string.Empty;

            // The entry is found from the stored ExportFormat, not the combo value, and supplies
            // the default file name and extension; both stay empty when no entry matches.
            DataExportConfigurationEntry exportEntry = SelectedDataExportConfigurationEntry();
            if (exportEntry != null)
            {
                defaultExportName = exportEntry.Text;
                extension = exportEntry.Extension;
            }

            // Starts in the last export path when one is set, otherwise in the default query
            // template folder.
            string initialDirectory = _globalConfigurationService.DefaultQueryTemplateFolderPath;
            if (!String.IsNullOrEmpty(_globalConfigurationService.GlobalConfiguration.ExportResultPath))
            {
                initialDirectory = _globalConfigurationService.GlobalConfiguration.ExportResultPath;
            }

            // FullDumpDST and ExtDumpDST share the file dialog branch, FullDumpQSA and ExtDumpQSA
            // share a folder branch, and AllOrdersHTML has its own folder branch; any other value
            // does nothing.
            switch ((int)_comboExportFormat.Value)
            {
                case (int)DataExportConfigurationEntry.ExportFormatType.FullDumpDST:
                case (int)DataExportConfigurationEntry.ExportFormatType.ExtDumpDST:
                    #region FullDump/ExtendedDump DST File Dialog

                    using (
                        SaveFileDialog saveFileDialogPrinter = DialogHelper.CreateOpenFileDialogExportFile(defaultExportName, extension, initialDirectory)
                        )
                    {
                        DialogResult result = saveFileDialogPrinter.ShowDialog();

                        if (result.Equals(DialogResult.OK))
                        {
                            string DirName = Path.GetDirectoryName(saveFileDialogPrinter.FileName);
                            // FileName from a save dialog is a full path, and Path.Combine returns
                            // its second argument when that argument is rooted, so dataExportPath
                            // ends up equal to the chosen file name.
                            string dataExportPath = DirName != null
                                                        ? Path.Combine(
                                                            DirName, saveFileDialogPrinter.FileName)
                                                        : saveFileDialogPrinter.FileName;

                            // Setting Text raises TextChanged, whose handler copies the path into
                            // ResultFileName.
                            _textEditorExportFile.Text = dataExportPath;

                            _toolTipInfo.ToolTipText = dataExportPath;

                            // save configuration
                            _globalConfigurationService.GlobalConfiguration.ExportResultPath = Path.GetDirectoryName(dataExportPath);
                            // Only the file's directory was stored as ExportResultPath just above;
                            // saving it makes the next browse start in that folder.
                            _globalConfigurationService.GlobalConfigurationSave();
                        }
                    }

                    #endregion
                    break;

                case (int)DataExportConfigurationEntry.ExportFormatType.FullDumpQSA:
                case (int)DataExportConfigurationEntry.ExportFormatType.ExtDumpQSA:
                    #region FullDump/ExtendedDump DSX Folder Browser Dialog

                    // Not wrapped in using; it is disposed explicitly after the dialog returns.
                    FolderBrowserDialog folderBrowserDialogPrinter = new FolderBrowserDialog();

                    folderBrowserDialogPrinter.Description = Resources.StrExpQS_STAT_Select_Exp_Dir;
                    folderBrowserDialogPrinter.SelectedPath = initialDirectory;
                     
                    DialogResult resultFolderDlgPrinter = folderBrowserDialogPrinter.ShowDialog(this);
                    if (resultFolderDlgPrinter == DialogResult.OK)
                    {
                        string folder = string.Empty;

                        folder = folderBrowserDialogPrinter.SelectedPath;
                        string dataExportPath = folder;
                        // display in textbox
                        _textEditorExportFile.Text = dataExportPath;
                        _toolTipInfo.ToolTipText = dataExportPath;
                        // save configuration
                        _globalConfigurationService.GlobalConfiguration.ExportResultPath = dataExportPath;
                        // For folder exports the selected folder itself becomes ExportResultPath.
                        _globalConfigurationService.GlobalConfigurationSave();
                    }
                    folderBrowserDialogPrinter.Dispose();
                    #endregion
                    break;
                // Uses the same folder-picking steps as the QSA branch, with its own dialog
                // instance.
                case (int)DataExportConfigurationEntry.ExportFormatType.AllOrdersHTML:
                    #region AllOrders HTML Folder Browser Dialog

                    FolderBrowserDialog folderBrowserDialogPrinter2 = new FolderBrowserDialog();
                    folderBrowserDialogPrinter2.Description = Resources.StrExpQS_STAT_Select_Exp_Dir;
                    folderBrowserDialogPrinter2.SelectedPath = initialDirectory;
                     
                    DialogResult resultFolderDlgPrinter2 = folderBrowserDialogPrinter2.ShowDialog(this);
                    if (resultFolderDlgPrinter2 == DialogResult.OK)
                    {
                        string folder = string.Empty;
                        folder = folderBrowserDialogPrinter2.SelectedPath;
                        string dataExportPath = folder;

                        _textEditorExportFile.Text = dataExportPath;
                        _toolTipInfo.ToolTipText = dataExportPath;

                        // save configuration
                        _globalConfigurationService.GlobalConfiguration.ExportResultPath = dataExportPath;
                        _globalConfigurationService.GlobalConfigurationSave();
                    }
                    folderBrowserDialogPrinter2.Dispose();

                    #endregion
                    break;
            }
        }

        /// <summary>
        /// Writes 1 for Checked and 0 for Unchecked; an indeterminate state leaves ModeIncrement
        /// unchanged.
        /// </summary>
        private void OnCheckEditorCheckedValueChanged(object sender, EventArgs e)
        {
            UltraCheckEditor ultraCheckEditor = sender as UltraCheckEditor;

            if (ultraCheckEditor != null)
            {
                if (ultraCheckEditor == _checkExportIncMode)
                {
                    switch (ultraCheckEditor.CheckState)
                    {
                        case CheckState.Checked:
                            QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultExportProperties.ModeIncrement = 1;
                            break;
                        case CheckState.Unchecked:
                            QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultExportProperties.ModeIncrement = 0;
                            break;
                    }
                }
                
            }
        }

        /// <summary>
        /// Looks up the selected key among the service entries and stores its Key, Text and
        /// XsltFilePath as ExportFormat, TargetApplication and XsltProcessFile. A negative key, or
        /// one with no matching entry, stores -1 and two empty strings. Then it updates visibility
        /// and the path label, and clears the path.
        /// </summary>
        private void OnDropDownExportFormatValueChanged(object sender, EventArgs e)
        {
            UltraComboEditor ultraComboEditor = sender as UltraComboEditor;

            if (ultraComboEditor != null)
            {
                int exportFormat = -1;
                string targetApplication = string.Empty;
                string xsltProcessFile = string.Empty;
                int selectedItemKey = (int)ultraComboEditor.Value;
                if (selectedItemKey >= 0)
                {
                    DataExportConfigurationEntry[] dataEntries = _dataExportService.GetExportFormat();

                    foreach (DataExportConfigurationEntry dataEntry in dataEntries)
                    {
                        // For example, selecting key 3 copies the entry whose Key is 3; the loop
                        // stops at the first match.
                        if (dataEntry.Key == selectedItemKey)
                        {
                            exportFormat = dataEntry.Key;
                            targetApplication = dataEntry.Text;
                            xsltProcessFile = dataEntry.XsltFilePath;
                            break;
                        }
                    }
                }

                QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultExportProperties.ExportFormat = exportFormat;
                QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultExportProperties.TargetApplication = targetApplication;
                QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultExportProperties.XsltProcessFile = xsltProcessFile;

                // Same visibility rule as FillData, based on the newly selected key.
                if ((selectedItemKey == (int)DataExportConfigurationEntry.ExportFormatType.FullDumpQSA) || (selectedItemKey == (int)DataExportConfigurationEntry.ExportFormatType.ExtDumpQSA))
                {
                    ShowExtendedValues();
                }
                else
                {
                    HideExtendedValues();
                }

                // Repeats the label choice from LoadDataToControls for the new format.
                switch ((int)_comboExportFormat.Value)
                {
                    case (int)DataExportConfigurationEntry.ExportFormatType.FullDumpDST:
                        _labelExportFile.Text = Resources.StrExportFile;
                        break;
                    case (int)DataExportConfigurationEntry.ExportFormatType.FullDumpQSA:
                        _labelExportFile.Text = Resources.StrExportDirectory;
                        break;
                    case (int)DataExportConfigurationEntry.ExportFormatType.AllOrdersHTML:
                        _labelExportFile.Text = Resources.StrExportDirectory;
                        break;
                    case (int)DataExportConfigurationEntry.ExportFormatType.ExtDumpDST:
                        _labelExportFile.Text = Resources.StrExportFile;
                        break;
                    case (int)DataExportConfigurationEntry.ExportFormatType.ExtDumpQSA:
                        _labelExportFile.Text = Resources.StrExportDirectory;
                        break;
                }

                // Applied after the extended block, so FullDumpDST shows the decimal group even
                // though HideExtendedValues just hid it.
                if ((selectedItemKey == (int)DataExportConfigurationEntry.ExportFormatType.FullDumpDST))
                {
                    _groupBoxDecimalSeparator.Visible = true;
                }
                else
                {
                    _groupBoxDecimalSeparator.Visible = false;
                }

                ////// File-Name bei jedem Wechsel der Export-Art löschen
                _textEditorExportFile.Text = "";
                // The text was cleared just above; if it held a path, TextChanged emptied
                // ResultFileName and set the placeholder tooltip, which is then reset to empty
                // here. ExportResultPath is cleared only in memory, so the next browse in this
                // session starts in the default folder.
                _toolTipInfo.ToolTipText = "";
                _globalConfigurationService.GlobalConfiguration.ExportResultPath = "";
            }
        }

        /// <summary>
        /// Selecting one option writes 0 or 1 into the hidden editor and clears the other set. The
        /// &gt;= 0 checks mean a set that has just been cleared changes nothing. Example: checking
        /// mode 1 sets the editor to 1, whose handler stores ModeSubdirectory = 1, and then sets
        /// mode 0's CheckedIndex to -1.
        /// </summary>
        private void OnRadioModeSubdirectoryValueChanged(object sender, EventArgs e)
        {
            UltraOptionSet ultraOptionSet = sender as UltraOptionSet;

            if (ultraOptionSet != null)
            {
                if (ultraOptionSet == _radioSubdirectoryMode0)
                {
                    if (_radioSubdirectoryMode0.CheckedIndex >= 0)
                    {
                        _numEdExportModeSubdir.Value = 0;
                        if (_radioSubdirectoryMode1 != null)
                        {
                            _radioSubdirectoryMode1.CheckedIndex = -1;
                        }
                    }
                }
                else if (ultraOptionSet == _radioSubdirectoryMode1)
                {
                    if (_radioSubdirectoryMode1.CheckedIndex >= 0)
                    {
                        _numEdExportModeSubdir.Value = 1;
                        if (_radioSubdirectoryMode0 != null)
                        {
                            _radioSubdirectoryMode0.CheckedIndex = -1;
                        }
                    }
                }
            }

            OnControlContentChanged(sender, e);
        }

        /// <summary>
        /// Same pairing pattern as the subdirectory handler: comma gives 0, point gives 1. Any
        /// sender other than the comma set takes the point branch, and only these two sets are
        /// wired to this handler.
        /// </summary>
        private void OnRadioModeDecSeparatorValueChanged(object sender, EventArgs e)
        {
            UltraOptionSet ultraOptionSet = sender as UltraOptionSet;

            if (ultraOptionSet != null)
            {
                if (ultraOptionSet == _ultraOptComma)
                {
                    if (_ultraOptComma.CheckedIndex >= 0)
                    {
                        _numEdExportDecSeparator.Value = 0;
                        if (_ultraOptPoint != null)
                        {
                            _ultraOptPoint.CheckedIndex = -1;
                        }
                    }
                }
                else
                {
                    if (_ultraOptPoint.CheckedIndex >= 0)
                    {
                        _numEdExportDecSeparator.Value = 1;
                        if (_ultraOptComma != null)
                        {
                            _ultraOptComma.CheckedIndex = -1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the text into ResultFileName. The tooltip shows the path, or when the text is
        /// empty a placeholder that names a file for DST formats and a directory for the others.
        /// </summary>
        private void OnTextEditorExportFileTextChanged(object sender, EventArgs e)
        {
            UltraTextEditor ultraTextEditor = sender as UltraTextEditor;

            if (ultraTextEditor != null)
            {
                QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultExportProperties.ResultFileName = ultraTextEditor.Text;
                _toolTipInfo.ToolTipText = ultraTextEditor.Text;

                if (String.IsNullOrEmpty(_toolTipInfo.ToolTipText))
                {
                    if ((int)_comboExportFormat.Value == (int)DataExportConfigurationEntry.ExportFormatType.FullDumpDST || (int)_comboExportFormat.Value == (int)DataExportConfigurationEntry.ExportFormatType.ExtDumpDST)
                    {
                        _toolTipInfo.ToolTipText = Resources.ToolTipNoExportFile;
                    }
                    else
                    {
                        _toolTipInfo.ToolTipText = Resources.ToolTipNoExportDirectory;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the service entry whose Key equals the stored ExportFormat, or null when the
        /// stored value is negative or has no matching entry.
        /// </summary>
        private DataExportConfigurationEntry SelectedDataExportConfigurationEntry()
        {
            if (QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultExportProperties.ExportFormat >= 0)
            {
                DataExportConfigurationEntry[] dataEntries = _dataExportService.GetExportFormat();

                foreach (DataExportConfigurationEntry dataEntry in dataEntries)
                {
                    if (dataEntry.Key == QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultExportProperties.ExportFormat)
                    {
                        return dataEntry;
                    }
                }
            }

            return null;
        }

        private void SetExportFormatCombobox(int exportFormat)
        {
            // A negative format falls back to FullDumpDST.
            _comboExportFormat.Value = exportFormat >= 0 ? exportFormat : (int)DataExportConfigurationEntry.ExportFormatType.FullDumpDST;
        }

        /// <summary>
        /// With no stored format, FullDumpDST is chosen only when the service has at least one
        /// entry; otherwise the combo is left as it is.
        /// </summary>
        private void SetExportFormatCombobox()
        {
            if (QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultExportProperties.ExportFormat < 0)
            {
                if (_dataExportService.GetExportFormat() != null && _dataExportService.GetExportFormat().Length > 0)
                {
                    SetExportFormatCombobox((int)DataExportConfigurationEntry.ExportFormatType.FullDumpDST);
                }
            }
            else
            {
                SetExportFormatCombobox(QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultExportProperties.ExportFormat);
            }
        }

        /// <summary>
        /// Shows the QSA-only controls; the decimal separator group stays hidden for these formats.
        /// </summary>
        private void ShowExtendedValues()
        {
            _labelExportNumberDatasets.Visible = true;
            _numEdExportNrMeasurementsDFX.Visible = true;
            _groupBoxSubdirectory.Visible = true;
            _checkExportIncMode.Visible = true;
            _groupBoxDecimalSeparator.Visible = false;
        }

        /// <summary>
        /// The three numeric editors only hold values mirrored from the radio pairs, so they are
        /// hidden when the page loads.
        /// </summary>
        private void TabPageProcessExportDefinition_Load(object sender, EventArgs e)
        {
            _labelExportModeSubdirectory.Visible = false;
            _numEdExportModeSubdir.Visible = false;
            _numEdExportDecSeparator.Visible = false;
        }
        #endregion

        /// <summary>
        /// Copies the measurement count into NumberMeasurementsDfx each time the editor's value
        /// changes.
        /// </summary>
        private void _numEdExportNrMeasurementsDFX_ValueChanged(object sender, EventArgs e)
        {
        QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultExportProperties.NumberMeasurementsDfx = Convert.ToInt32(_numEdExportNrMeasurementsDFX.Value);
        }


        private void _textEdExportNumberDatasets_ValueChanged(object sender, EventArgs e)
        {
            UltraTextEditor ultraTextEditor = sender as UltraTextEditor;

            if (ultraTextEditor != null)
            {
                if (!String.IsNullOrEmpty(ultraTextEditor.Text))
                {
                    // number dataset
                    QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultExportProperties.NumberMeasurementsDfx = Convert.ToInt32(ultraTextEditor.Text);
                }
            }
        }

        /// <summary>
        /// Stores the mirrored 0 or 1 subdirectory mode; the invariant culture keeps the conversion
        /// independent of the user's locale.
        /// </summary>
        private void NumericEditorModeSubdirValueChanged(object sender, EventArgs e)
        {
            QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultExportProperties.ModeSubdirectory = Convert.ToInt32(_numEdExportModeSubdir.Value, CultureInfo.InvariantCulture);
        }

        private void ultraButton1_Click(object sender, EventArgs e)
        {

        }

        private void ultraOptionSet3_ValueChanged(object sender, EventArgs e)
        {

        }

        private void _radioSubdirectoryMode0_ValueChanged(object sender, EventArgs e)
        {

        }

        private void ultraOptionSet2_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Stores the mirrored decimal separator choice, 0 for comma and 1 for point, as
        /// DecSeparator.
        /// </summary>
        private void _numEdExportDecSeparator_ValueChanged(object sender, EventArgs e)
        {
            QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultExportProperties.DecSeparator = Convert.ToInt32(_numEdExportDecSeparator.Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The shared tooltip info is disposed on both dispose paths; components, which owns the
        /// tooltip manager, is disposed only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_toolTipInfo != null)
            {
                _toolTipInfo.Dispose();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Creates and places the controls and wires the browse button, the numeric editors and the
        /// Load handler; the remaining handlers are attached in InitControls and InitCombobox.
        /// </summary>
        private void InitializeComponent()
        {
            ValueListItem valueListItem1 = new ValueListItem();
            ValueListItem valueListItem2 = new ValueListItem();
            ValueListItem valueListItem3 = new ValueListItem();
            ValueListItem valueListItem4 = new ValueListItem();
            this.components = new Container();
            this._labelExportFormat = new UltraLabel();
            this._labelExportFile = new UltraLabel();
            this._comboExportFormat = new UltraComboEditor();
            this._textEditorExportFile = new UltraTextEditor();
            this._buttonOpenFolder = new UltraButton();
            this._labelExportNumberDatasets = new UltraLabel();
            this._groupBoxSubdirectory = new UltraGroupBox();
            this._radioSubdirectoryMode1 = new UltraOptionSet();
            this._radioSubdirectoryMode0 = new UltraOptionSet();
            this._groupBoxDecimalSeparator = new UltraGroupBox();
            this._ultraOptComma = new UltraOptionSet();
            this._ultraOptPoint = new UltraOptionSet();
            this._numEdExportModeSubdir = new NumericEditorIntegerCustom();
            this._numEdExportNrMeasurementsDFX = new NumericEditorIntegerCustom();
            this._labelExportModeSubdirectory = new UltraLabel();
            this._checkExportIncMode = new UltraCheckEditor();
            this.ultraButton1 = new UltraButton();
            this._numEdExportDecSeparator = new NumericEditorIntegerCustom();
            ((ISupportInitialize)(this._comboExportFormat)).BeginInit();
            ((ISupportInitialize)(this._textEditorExportFile)).BeginInit();
            ((ISupportInitialize)(this._groupBoxSubdirectory)).BeginInit();
            this._groupBoxSubdirectory.SuspendLayout();
            ((ISupportInitialize)(this._radioSubdirectoryMode1)).BeginInit();
            ((ISupportInitialize)(this._radioSubdirectoryMode0)).BeginInit();
            ((ISupportInitialize)(this._groupBoxDecimalSeparator)).BeginInit();
            this._groupBoxDecimalSeparator.SuspendLayout();
            ((ISupportInitialize)(this._ultraOptComma)).BeginInit();
            ((ISupportInitialize)(this._ultraOptPoint)).BeginInit();
            ((ISupportInitialize)(this._numEdExportModeSubdir)).BeginInit();
            ((ISupportInitialize)(this._numEdExportNrMeasurementsDFX)).BeginInit();
            ((ISupportInitialize)(this._checkExportIncMode)).BeginInit();
            ((ISupportInitialize)(this._numEdExportDecSeparator)).BeginInit();
            this.SuspendLayout();
            // 
            // _labelExportFormat
            // 
            this._labelExportFormat.Location = new Point(37, 41);
            this._labelExportFormat.Name = "_labelExportFormat";
            this._labelExportFormat.Size = new Size(190, 23);
            this._labelExportFormat.TabIndex = 0;
            this._labelExportFormat.Text = "Export Format";
            // 
            // _labelExportFile
            // 
            this._labelExportFile.Location = new Point(37, 69);
            this._labelExportFile.Name = "_labelExportFile";
            this._labelExportFile.Size = new Size(190, 23);
            this._labelExportFile.TabIndex = 2;
            this._labelExportFile.Text = "Export File";
            // 
            // _comboExportFormat
            // 
            this._comboExportFormat.DropDownStyle = DropDownStyle.DropDownList;
            this._comboExportFormat.Location = new Point(201, 37);
            this._comboExportFormat.Name = "_comboExportFormat";
            this._comboExportFormat.Size = new Size(211, 21);
            this._comboExportFormat.TabIndex = 1;
            // 
            // _textEditorExportFile
            // 
            this._textEditorExportFile.Location = new Point(201, 65);
            this._textEditorExportFile.Name = "_textEditorExportFile";
            this._textEditorExportFile.ReadOnly = true;
            this._textEditorExportFile.Size = new Size(211, 21);
            this._textEditorExportFile.TabIndex = 3;
            // 
            // _buttonOpenFolder
            // 
            this._buttonOpenFolder.Location = new Point(428, 64);
            this._buttonOpenFolder.Name = "_buttonOpenFolder";
            this._buttonOpenFolder.Size = new Size(75, 23);
            this._buttonOpenFolder.TabIndex = 4;
            this._buttonOpenFolder.Text = "...";
            this._buttonOpenFolder.Click += new EventHandler(this.OnButtonOpenFolderClick);
            // 
            // _labelExportNumberDatasets
            // 
            this._labelExportNumberDatasets.Location = new Point(34, 251);
            this._labelExportNumberDatasets.Name = "_labelExportNumberDatasets";
            this._labelExportNumberDatasets.Size = new Size(210, 23);
            this._labelExportNumberDatasets.TabIndex = 6;
            this._labelExportNumberDatasets.Text = "Number of measuremnents per DFX file";
            // 
            // _groupBoxSubdirectory
            // 
            this._groupBoxSubdirectory.Controls.Add(this._radioSubdirectoryMode1);
            this._groupBoxSubdirectory.Controls.Add(this._radioSubdirectoryMode0);
            this._groupBoxSubdirectory.Location = new Point(34, 117);
            this._groupBoxSubdirectory.Name = "_groupBoxSubdirectory";
            this._groupBoxSubdirectory.Size = new Size(469, 110);
            this._groupBoxSubdirectory.TabIndex = 7;
            this._groupBoxSubdirectory.Text = "Structure subdirectory";
            // 
            // _radioSubdirectoryMode1
            // 
            this._radioSubdirectoryMode1.BorderStyle = UIElementBorderStyle.None;
            valueListItem1.DataValue = false;
            valueListItem1.DisplayText = "Machine - Dataset - Axis number";
            this._radioSubdirectoryMode1.Items.AddRange(new ValueListItem[] { valueListItem1 });
            this._radioSubdirectoryMode1.Location = new Point(12, 65);
            this._radioSubdirectoryMode1.Name = "_radioSubdirectoryMode1";
            this._radioSubdirectoryMode1.Size = new Size(280, 25);
            this._radioSubdirectoryMode1.TabIndex = 1;
            // 
            // _radioSubdirectoryMode0
            // 
            this._radioSubdirectoryMode0.BorderStyle = UIElementBorderStyle.None;
            valueListItem2.DataValue = false;
            valueListItem2.DisplayText = "Machine - Axis number - Dataset";
            this._radioSubdirectoryMode0.Items.AddRange(new ValueListItem[] { valueListItem2 });
            this._radioSubdirectoryMode0.Location = new Point(12, 34);
            this._radioSubdirectoryMode0.Name = "_radioSubdirectoryMode0";
            this._radioSubdirectoryMode0.Size = new Size(280, 25);
            this._radioSubdirectoryMode0.TabIndex = 0;
            this._radioSubdirectoryMode0.ValueChanged += new EventHandler(this._radioSubdirectoryMode0_ValueChanged);
            // 
            // _groupBoxDecimalSeparator
            // 
            this._groupBoxDecimalSeparator.Controls.Add(this._ultraOptComma);
            this._groupBoxDecimalSeparator.Controls.Add(this._ultraOptPoint);
            this._groupBoxDecimalSeparator.Location = new Point(283, 148);
            this._groupBoxDecimalSeparator.Name = "_groupBoxDecimalSeparator";
            this._groupBoxDecimalSeparator.Size = new Size(207, 93);
            this._groupBoxDecimalSeparator.TabIndex = 13;
            this._groupBoxDecimalSeparator.Text = "Decimal Separator";
            // 
            // _ultraOptComma
            // 
            this._ultraOptComma.BorderStyle = UIElementBorderStyle.None;
            this._ultraOptComma.CheckedIndex = 0;
            valueListItem3.CheckState = CheckState.Checked;
            valueListItem3.DataValue = "Default Item";
            valueListItem3.DisplayText = "\" , \" (comma)";
            this._ultraOptComma.Items.AddRange(new ValueListItem[] { valueListItem3 });
            this._ultraOptComma.Location = new Point(23, 30);
            this._ultraOptComma.Name = "_ultraOptComma";
            this._ultraOptComma.Size = new Size(111, 21);
            this._ultraOptComma.TabIndex = 1;
            this._ultraOptComma.Text = "\" , \" (comma)";
            // 
            // _ultraOptPoint
            // 
            this._ultraOptPoint.BorderStyle = UIElementBorderStyle.None;
            valueListItem4.DataValue = "Default Item";
            valueListItem4.DisplayText = "\" . \" (point)";
            this._ultraOptPoint.Items.AddRange(new ValueListItem[] { valueListItem4 });
            this._ultraOptPoint.Location = new Point(23, 57);
            this._ultraOptPoint.Name = "_ultraOptPoint";
            this._ultraOptPoint.Size = new Size(120, 20);
            this._ultraOptPoint.TabIndex = 0;
            // 
            // _numEdExportModeSubdir
            // 
            this._numEdExportModeSubdir.IsShowMessageMinMaxRange = false;
            this._numEdExportModeSubdir.Location = new Point(261, 348);
            this._numEdExportModeSubdir.MaskClipMode = MaskMode.Raw;
            this._numEdExportModeSubdir.MaskDisplayMode = MaskMode.Raw;
            this._numEdExportModeSubdir.MaxValue = 10;
            this._numEdExportModeSubdir.MinValue = 0;
            this._numEdExportModeSubdir.Name = "_numEdExportModeSubdir";
            this._numEdExportModeSubdir.NullText = "-";
            this._numEdExportModeSubdir.PromptChar = ' ';
            this._numEdExportModeSubdir.Size = new Size(74, 21);
            this._numEdExportModeSubdir.TabIndex = 4;
            this._numEdExportModeSubdir.ValueChanged += new EventHandler(this.NumericEditorModeSubdirValueChanged);
            // 
            // _numEdExportNrMeasurementsDFX
            // 
            this._numEdExportNrMeasurementsDFX.IsShowMessageMinMaxRange = false;
            this._numEdExportNrMeasurementsDFX.Location = new Point(261, 247);
            this._numEdExportNrMeasurementsDFX.MaskClipMode = MaskMode.Raw;
            this._numEdExportNrMeasurementsDFX.MaskDisplayMode = MaskMode.Raw;
            this._numEdExportNrMeasurementsDFX.MaxValue = 20000;
            this._numEdExportNrMeasurementsDFX.MinValue = 1;
            this._numEdExportNrMeasurementsDFX.Name = "_numEdExportNrMeasurementsDFX";
            this._numEdExportNrMeasurementsDFX.NullText = "-";
            this._numEdExportNrMeasurementsDFX.PromptChar = ' ';
            this._numEdExportNrMeasurementsDFX.Size = new Size(74, 21);
            this._numEdExportNrMeasurementsDFX.TabIndex = 8;
            this._numEdExportNrMeasurementsDFX.ValueChanged += new EventHandler(this._numEdExportNrMeasurementsDFX_ValueChanged);
            // 
            // _labelExportModeSubdirectory
            // 
            this._labelExportModeSubdirectory.Location = new Point(34, 352);
            this._labelExportModeSubdirectory.Name = "_labelExportModeSubdirectory";
            this._labelExportModeSubdirectory.Size = new Size(210, 23);
            this._labelExportModeSubdirectory.TabIndex = 9;
            this._labelExportModeSubdirectory.Text = "Mode subdirectory";
            // 
            // _checkExportIncMode
            // 
            this._checkExportIncMode.Location = new Point(34, 280);
            this._checkExportIncMode.Name = "_checkExportIncMode";
            this._checkExportIncMode.Size = new Size(301, 20);
            this._checkExportIncMode.TabIndex = 10;
            this._checkExportIncMode.Text = "Increment mode";
            // 
            // ultraButton1
            // 
            this.ultraButton1.Location = new Point(428, 43);
            this.ultraButton1.Name = "ultraButton1";
            this.ultraButton1.Size = new Size(75, 23);
            this.ultraButton1.TabIndex = 4;
            this.ultraButton1.Text = "...";
            this.ultraButton1.Click += new EventHandler(this.ultraButton1_Click);
            // 
            // _numEdExportDecSeparator
            // 
            this._numEdExportDecSeparator.IsShowMessageMinMaxRange = false;
            this._numEdExportDecSeparator.Location = new Point(416, 352);
            this._numEdExportDecSeparator.MaskClipMode = MaskMode.Raw;
            this._numEdExportDecSeparator.MaskDisplayMode = MaskMode.Raw;
            this._numEdExportDecSeparator.MaxValue = 10;
            this._numEdExportDecSeparator.MinValue = 0;
            this._numEdExportDecSeparator.Name = "_numEdExportDecSeparator";
            this._numEdExportDecSeparator.NullText = "-";
            this._numEdExportDecSeparator.PromptChar = ' ';
            this._numEdExportDecSeparator.Size = new Size(74, 21);
            this._numEdExportDecSeparator.TabIndex = 14;
            this._numEdExportDecSeparator.ValueChanged += new EventHandler(this._numEdExportDecSeparator_ValueChanged);
            // 
            // TabPageProcessExportDefinition
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._groupBoxDecimalSeparator);
            this.Controls.Add(this._numEdExportDecSeparator);
            this.Controls.Add(this._checkExportIncMode);
            this.Controls.Add(this._labelExportModeSubdirectory);
            this.Controls.Add(this._numEdExportNrMeasurementsDFX);
            this.Controls.Add(this._numEdExportModeSubdir);
            this.Controls.Add(this._groupBoxSubdirectory);
            this.Controls.Add(this._labelExportNumberDatasets);
            this.Controls.Add(this._buttonOpenFolder);
            this.Controls.Add(this._textEditorExportFile);
            this.Controls.Add(this._comboExportFormat);
            this.Controls.Add(this._labelExportFile);
            this.Controls.Add(this._labelExportFormat);
            this.Name = "TabPageProcessExportDefinition";
            this.Size = new Size(612, 444);
            this.Load += new EventHandler(this.TabPageProcessExportDefinition_Load);
            ((ISupportInitialize)(this._comboExportFormat)).EndInit();
            ((ISupportInitialize)(this._textEditorExportFile)).EndInit();
            ((ISupportInitialize)(this._groupBoxSubdirectory)).EndInit();
            this._groupBoxSubdirectory.ResumeLayout(false);
            ((ISupportInitialize)(this._radioSubdirectoryMode1)).EndInit();
            ((ISupportInitialize)(this._radioSubdirectoryMode0)).EndInit();
            ((ISupportInitialize)(this._groupBoxDecimalSeparator)).EndInit();
            this._groupBoxDecimalSeparator.ResumeLayout(false);
            ((ISupportInitialize)(this._ultraOptComma)).EndInit();
            ((ISupportInitialize)(this._ultraOptPoint)).EndInit();
            ((ISupportInitialize)(this._numEdExportModeSubdir)).EndInit();
            ((ISupportInitialize)(this._numEdExportNrMeasurementsDFX)).EndInit();
            ((ISupportInitialize)(this._checkExportIncMode)).EndInit();
            ((ISupportInitialize)(this._numEdExportDecSeparator)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
