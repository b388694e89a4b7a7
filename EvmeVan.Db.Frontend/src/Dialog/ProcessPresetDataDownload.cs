/*
 * Lets the operator pick a product preset XML file, see its product name and description, and
 * choose a press controller from the configured list. On OK it saves the choice and asks a Windows
 * service to move the preset data. The constructor builds the controls, sets the settings file
 * location in static fields, fills the controller combo from the press-control configuration and
 * loads the saved settings. The open button fills the path, name, description and controller
 * fields from the chosen file. OK validates those fields, checks that the controller is connected,
 * writes the settings back and, after a yes/no prompt, sends the service command.
 */
using System;

using System.IO;
using System.Windows.Forms;
using System.Globalization;

using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;

using System.Data;

using EvmeVan.Db.Services.Configuration;
using EvmeVan.Db.DataAccess;
using EvmeVan.Db.Services;
using EvmeVan.Db.QueryTemplateModel;
using EvmeVan.Utilities;
using EvmeVan.EntityModel.ProcessResult;

namespace EvmeVan.Db.Frontend.UI.Dialog
{
	/// <summary>
	/// ProcessPresetDataDownload implements a dialog box that enables the user to 
	/// transfer process preset data from the main computer to a controller
	/// </summary>
	public class ProcessPresetDataDownload : System.Windows.Forms.Form
	{
		#region Fields

		/// <summary>
		/// Shared by all instances and reassigned by every constructor; together they locate the
		/// settings file that is read at construction and written on OK.
		/// </summary>
		static string TemplatePath;
		static string TemplateName;

		private Infragistics.Win.Misc.UltraPanel ultraPanel1;
		private Infragistics.Win.Misc.UltraButton _buttonCancel;
		private Infragistics.Win.Misc.UltraButton _buttonOK;

		/// <summary>
		/// Settings loaded at construction. Its SrcDestPath seeds the file dialog, and
		/// SaveImportConfiguration overwrites HostName, ProductName and SrcDestPath before writing
		/// it out.
		/// </summary>
		private ProductDataExportConfiguration ImportConfigurationCurrent;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _textEditorImportPath;
		private Infragistics.Win.Misc.UltraButton _buttonOpenFolder;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _EditProductName;
		private Infragistics.Win.Misc.UltraLabel _labelImportDirectory;
		private Infragistics.Win.Misc.UltraLabel _labelProductName;
		private Infragistics.Win.Misc.UltraLabel _labelController;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor _comboControllerName;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor _EditDescription;
		private Infragistics.Win.Misc.UltraLabel _labelDescription;

		private System.ComponentModel.IContainer components;
		#endregion // Fields

		#region Construction and Destruction

		/// <summary>
		/// Initializes a new ProcessPresetDataDownload instance
		/// </summary>
		public ProcessPresetDataDownload(IGlobalConfigurationService globalConfigurationService,
			IPressControlConfigurationService pressControlConfigurationService,
			IDatabaseConfigurationService databaseConfigurationService)
		{
			// The services are stored before InitializeComponent and the loaders below, because
			// ReadControllerConfiguration and the settings path both read them.
			GlobalConfigurationService = globalConfigurationService;
			PressControlConfigurationService = pressControlConfigurationService;
			DatabaseConfigurationService = databaseConfigurationService;

			InitializeComponent();

			// Label texts are set after InitializeComponent, which creates the controls and gives
			// them their designer texts.
			_labelImportDirectory.Text = "Importverzeichnis";
			_labelProductName.Text = "Produktname";

			_labelDescription.Text = "Produktbeschreibung";

			_labelController.Text = "Steuerungsname";

			ImportConfigurationCurrent = new ProductDataExportConfiguration();

			this.Text = "Produktdaten-Download";
			_buttonOK.Text = Db.Frontend.Resources.ButtonOK;
			_buttonCancel.Text = Db.Frontend.Resources.ButtonCancel;

			// TemplatePath and TemplateName must be set before LoadImportConfiguration, which
			// combines them into the settings file path.
			TemplatePath = Path.Combine(GlobalConfigurationService.DataAcquisitionAuxiliaryStorageFolderPath, GlobalConfigurationService.SettingsSubFolderName);
			TemplateName = "ProcessPresetSettings.xml";

			ReadControllerConfiguration();
			LoadImportConfiguration();
		}

		IGlobalConfigurationService GlobalConfigurationService
		{
			get;
			set;
		}

		IPressControlConfigurationService PressControlConfigurationService
		{
			get;
			set;
		}

		IDatabaseConfigurationService DatabaseConfigurationService
		{
			get;
			set;
		}
		#endregion // Construction and Destruction

		#region Event Handlers
		private void _buttonOK_Click(object sender, System.EventArgs e)
		{
			// Holds the directory of the chosen file, as written by the open button handler, not
			// the full file name.
			string filename = _textEditorImportPath.Text;

			string message;
			if (string.IsNullOrEmpty(filename))
			{
				message = @"Es sind keine Download-Daten ausgewählt.";
				ModalMessageBox.ShowErrorMessage(this, message, Db.Frontend.Resources.ControllerAdminTitle);
				return;
			}

			if (string.IsNullOrEmpty(_comboControllerName.Text)) 
			{ 
				message = @"Es ist keine Steuerung ausgewählt.";
				ModalMessageBox.ShowErrorMessage(this, message, Db.Frontend.Resources.ControllerAdminTitle);
				return;
			}

			// The checks run in order, and each returns early with an error box and leaves the
			// dialog open: empty path, then no controller, then controller not connected.
			if (!CheckConnection(_comboControllerName.Text)) 
			{ 
				message = @"Die ausgewählte Steuerung ist nicht aktiv! " + _comboControllerName.Text;
				ModalMessageBox.ShowErrorMessage(this, message, Db.Frontend.Resources.ControllerAdminTitle);
				return;
			}

			// Settings are written before the prompt, so they are kept even if the operator
			// answers No.
			SaveImportConfiguration();

			string msg = "Download the 'process preset data' to the ZENTANOR?";
			var result = MessageBox.Show(msg, "Download process preset data", MessageBoxButtons.YesNo);
			if (result == System.Windows.Forms.DialogResult.Yes)
			{
				// User clicked yes
				TransferProductData(1);
			}

			// Set on both Yes and No, which closes a modally shown form with OK.
			DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void _buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Exit the form with canceling
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		/// <summary>
		/// Fills path, product name, description and controller from the chosen file; a cancelled
		/// dialog leaves all fields unchanged.
		/// </summary>
		private void _buttonOpenFolder_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();

			openFileDialog.InitialDirectory = ImportConfigurationCurrent.SrcDestPath;
			openFileDialog.Filter = "Product Data Files|*.xml";
			openFileDialog.Title = "Select a Product Data File";

			DialogResult result = openFileDialog.ShowDialog(this);

			if (result == System.Windows.Forms.DialogResult.OK)
			{
				// Split the selected file into path and file name
				string pathName = Path.GetDirectoryName(openFileDialog.FileName);
				string fileName = Path.GetFileName(openFileDialog.FileName);

				_textEditorImportPath.Text = pathName;

				// The product name is the text before the first dot, so Line5.v2.xml gives Line5.
				int index = fileName.IndexOf(".");
				string productName = fileName.Substring(0, index);
				_EditProductName.Text = productName;

				// ... Read the file and display it.
				PressResultPackage pResultPackage = XmlToolkit.DeserializeObjectFromFile<PressResultPackage>(openFileDialog.FileName );

				// The controller name stored in the file replaces the current combo selection.
				_EditDescription.Text = pResultPackage.Description;
				_comboControllerName.Text = pResultPackage.HostName_NT;
			}
		}

		#endregion // Event Handlers

		#region private methods

		private void ShowProductDataExportConfiguration()
		{
			
		}

		/// <summary>
		/// Builds a one-column table with one row per configured press control, whatever its
		/// connection state, and binds the combo to it; an absent configuration leaves the list
		/// empty.
		/// </summary>
		private void ReadControllerConfiguration()
		{
			DataTable localizationTable = new DataTable("ControllerName");
			localizationTable.Locale = System.Globalization.CultureInfo.InvariantCulture;
			localizationTable.Columns.Add("Text", typeof(string));

			IDatabaseAdministration dbABAdmin = DatabaseConfigurationService.RequestAdministrationAccessToDatabase();

			// The service is initialised with database administration access and terminated once
			// the entries are read, the same bracket that CheckConnection uses.
			PressControlConfigurationService.Initialize(dbABAdmin);
			PressControlConfiguration pressControlConfiguration = PressControlConfigurationService.CurrentPressControlConfiguration;
			if (pressControlConfiguration != null)
			{
				foreach (var entry in pressControlConfiguration.Entries)
				{
					ConnectionStateStatusEntry statusInfo = PressControlConfigurationService.GetStatusInfoForPressControl(entry.PressControl) as ConnectionStateStatusEntry;

					if (statusInfo != null)
					{
						var isConnected = statusInfo.IsConnected;
					}
					localizationTable.Rows.Add(new Object[] { entry.PressControl });
				}
			}

			PressControlConfigurationService.Terminate();

			DataSet ds = new DataSet("ControllerName");
			ds.Locale = System.Globalization.CultureInfo.InvariantCulture;
			ds.Tables.Add(localizationTable);
			// The member name must match the table name given above, since the combo binds to that
			// table inside the data set.
			_comboControllerName.SetDataBinding(ds, "ControllerName");

			// refresh
			_comboControllerName.DisplayMember = "Text";
			_comboControllerName.Visible = true;
		}

		/// <summary>
		/// Loads the configuration.
		/// </summary>
		private void LoadImportConfiguration()
		{
			string templatePath = Path.Combine(TemplatePath, TemplateName);
			// A missing file brings up a notice and an empty default, which is only written to
			// disk when SaveImportConfiguration runs from the OK handler.
			if (File.Exists(templatePath))
			{
				// Read the stored configuration
				ImportConfigurationCurrent = DataMigrationToolkit.DeserializeObjectFromFile<ProductDataExportConfiguration>(templatePath);
			}
			else
			{
				MessageBox.Show("Datei <ProcessPresetSettings.xml> ist nicht vorhanden, default wird angelegt!");

				// Create a new configuration
				ImportConfigurationCurrent = new ProductDataExportConfiguration();
			}

		}

		/// <summary>
		/// Saves the configuration.
		/// </summary>
		private void SaveImportConfiguration()
		{
			string templatePath = Path.Combine(TemplatePath, TemplateName);

			// The current controller and product name become part of the stored settings.
			ImportConfigurationCurrent.HostName = _comboControllerName.Text;
			ImportConfigurationCurrent.ProductName = _EditProductName.Text;

			// Cut the last part of the path
			int index = _textEditorImportPath.Text.LastIndexOf(Path.DirectorySeparatorChar);
			// Keeps the text up to the last directory separator, so C:\Data\Presets stores C:\Data as
			// SrcDestPath, the folder the file dialog opens next time.
			string pathName = _textEditorImportPath.Text.Substring(0, index);
			ImportConfigurationCurrent.SrcDestPath = pathName;

			// Save the configuration
			XmlToolkit.SerializeObjectToFile(ImportConfigurationCurrent, templatePath);
		}

		/// <summary>
		/// Transfers the process preset data between the main computer and the controller
		/// <param name="direction">0 is controller -> hmi, 1 is hmi -> controller</param>
		/// </summary>
		private void TransferProductData(int direction)
		{
			// Check if the Windows service can control the services
			if (GlobalConfigurationService != null)
			{
				// Get the service manager configuration
				IWindowsServiceManager windowsServiceManager = GlobalConfigurationService.WindowsServiceManager;
				// A missing service manager shows an error box, while a null global configuration
				// service sends nothing and shows nothing.
				if (windowsServiceManager != null)
				{
					// Send the command to the Windows service
					try
					{
						// Choose the correct command
						if (direction == 0)
						{
							// Direction 0 sends DownloadProcessPresetData; any other value,
							// including the 1 passed by the OK handler, sends
							// UploadProcessPresetData.
							windowsServiceManager.SendCommandToService(Common.WinServiceCommandCode.DownloadProcessPresetData);
						}
						else
						{
							windowsServiceManager.SendCommandToService(Common.WinServiceCommandCode.UploadProcessPresetData);
						}
					}
					catch (Exception exception)
					{
						// Show an error message
						string message = String.Format(CultureInfo.InvariantCulture, Resources.E_CannotControlWinService, exception.Message);
						// Failures while sending the command are caught and reported with the
						// exception message, so the OK handler still goes on to close the dialog.
						ModalMessageBox.ShowErrorMessage(this, message, Resources.ControllerAdminTitle);
					}

				}
				else
				{
					// Show an error message
					ModalMessageBox.ShowErrorMessage(this, Resources.E_CannotAccessWinService, Resources.ControllerAdminTitle);
				}
			}
		}

		/// <summary>
		/// Returns true when at least one configured press control has a host name equal to
		/// hostName, compared case-sensitively, and its status entry reports it connected; a
		/// missing configuration or status entry counts as not connected.
		/// </summary>
		private bool CheckConnection(string hostName)
		{
			bool ret = false;
			IDatabaseAdministration dbABAdmin = DatabaseConfigurationService.RequestAdministrationAccessToDatabase();

			PressControlConfigurationService.Initialize(dbABAdmin);
			PressControlConfiguration pressControlConfiguration = PressControlConfigurationService.CurrentPressControlConfiguration;
			if (pressControlConfiguration != null)
			{
				foreach (var entry in pressControlConfiguration.Entries)
				{
					if (entry.PressControl.HostName.Equals(hostName)) 
					{
						ConnectionStateStatusEntry statusInfo = PressControlConfigurationService.GetStatusInfoForPressControl(entry.PressControl) as ConnectionStateStatusEntry;
						bool isConnected = false;
						if (statusInfo != null)
						{
							isConnected = statusInfo.IsConnected;
							if (isConnected) ret = true;
						}
					}
				}
			}

			// Pairs with the Initialize above and runs only after every entry has been checked.
			PressControlConfigurationService.Terminate();

			return ret;
		}
		#endregion // private methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer-created components are released only on explicit disposal, not from the
			// finalizer path.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
			this._buttonCancel = new Infragistics.Win.Misc.UltraButton();
			this._buttonOK = new Infragistics.Win.Misc.UltraButton();
			this._textEditorImportPath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this._buttonOpenFolder = new Infragistics.Win.Misc.UltraButton();
			this._EditProductName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this._labelImportDirectory = new Infragistics.Win.Misc.UltraLabel();
			this._labelProductName = new Infragistics.Win.Misc.UltraLabel();
			this._labelController = new Infragistics.Win.Misc.UltraLabel();
			this._comboControllerName = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this._EditDescription = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this._labelDescription = new Infragistics.Win.Misc.UltraLabel();
			this.ultraPanel1.ClientArea.SuspendLayout();
			this.ultraPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._textEditorImportPath)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._EditProductName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._comboControllerName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._EditDescription)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraPanel1
			// 
			this.ultraPanel1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.ultraPanel1.AutoSize = true;
			// 
			// ultraPanel1.ClientArea
			// 
			this.ultraPanel1.ClientArea.Controls.Add(this._buttonCancel);
			this.ultraPanel1.ClientArea.Controls.Add(this._buttonOK);
			this.ultraPanel1.Location = new System.Drawing.Point(0, 500);
			this.ultraPanel1.Name = "ultraPanel1";
			this.ultraPanel1.Size = new System.Drawing.Size(459, 49);
			this.ultraPanel1.TabIndex = 7;
			// 
			// _buttonCancel
			// 
			this._buttonCancel.Location = new System.Drawing.Point(371, 15);
			this._buttonCancel.Name = "_buttonCancel";
			this._buttonCancel.Size = new System.Drawing.Size(75, 23);
			this._buttonCancel.TabIndex = 1;
			this._buttonCancel.Text = "Cancel";
			this._buttonCancel.Click += new System.EventHandler(this._buttonCancel_Click);
			// 
			// _buttonOK
			// 
			this._buttonOK.Location = new System.Drawing.Point(290, 15);
			this._buttonOK.Name = "_buttonOK";
			this._buttonOK.Size = new System.Drawing.Size(75, 23);
			this._buttonOK.TabIndex = 0;
			this._buttonOK.Text = "OK";
			this._buttonOK.Click += new System.EventHandler(this._buttonOK_Click);
			// 
			// _textEditorImportPath
			// 
			this._textEditorImportPath.Enabled = false;
			this._textEditorImportPath.Location = new System.Drawing.Point(29, 56);
			this._textEditorImportPath.Name = "_textEditorImportPath";
			this._textEditorImportPath.Size = new System.Drawing.Size(318, 21);
			this._textEditorImportPath.TabIndex = 9;
			// 
			// _buttonOpenFolder
			// 
			this._buttonOpenFolder.Location = new System.Drawing.Point(371, 55);
			this._buttonOpenFolder.Name = "_buttonOpenFolder";
			this._buttonOpenFolder.Size = new System.Drawing.Size(75, 23);
			this._buttonOpenFolder.TabIndex = 14;
			this._buttonOpenFolder.Text = "...";
			this._buttonOpenFolder.Click += new System.EventHandler(this._buttonOpenFolder_Click);
			// 
			// _EditProductName
			// 
			this._EditProductName.Enabled = false;
			this._EditProductName.Location = new System.Drawing.Point(29, 121);
			this._EditProductName.Name = "_EditProductName";
			this._EditProductName.Size = new System.Drawing.Size(318, 21);
			this._EditProductName.TabIndex = 15;
			// 
			// _labelImportDirectory
			// 
			this._labelImportDirectory.Location = new System.Drawing.Point(29, 37);
			this._labelImportDirectory.Name = "_labelImportDirectory";
			this._labelImportDirectory.Size = new System.Drawing.Size(318, 22);
			this._labelImportDirectory.TabIndex = 16;
			this._labelImportDirectory.Text = "Source directory";
			// 
			// _labelProductName
			// 
			this._labelProductName.Location = new System.Drawing.Point(29, 102);
			this._labelProductName.Name = "_labelProductName";
			this._labelProductName.Size = new System.Drawing.Size(318, 22);
			this._labelProductName.TabIndex = 17;
			this._labelProductName.Text = "Product name";
			// 
			// _labelController
			// 
			this._labelController.Location = new System.Drawing.Point(29, 341);
			this._labelController.Name = "_labelController";
			this._labelController.Size = new System.Drawing.Size(318, 22);
			this._labelController.TabIndex = 19;
			this._labelController.Text = "Controller / Host name";
			// 
			// _comboControllerName
			// 
			this._comboControllerName.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this._comboControllerName.Location = new System.Drawing.Point(29, 359);
			this._comboControllerName.Name = "_comboControllerName";
			this._comboControllerName.Size = new System.Drawing.Size(318, 21);
			this._comboControllerName.TabIndex = 26;
			// 
			// _EditDescription
			// 
			this._EditDescription.Enabled = false;
			this._EditDescription.Location = new System.Drawing.Point(29, 209);
			this._EditDescription.Multiline = true;
			this._EditDescription.Name = "_EditDescription";
			this._EditDescription.Size = new System.Drawing.Size(318, 104);
			this._EditDescription.TabIndex = 27;
			// 
			// _labelDescription
			// 
			this._labelDescription.Location = new System.Drawing.Point(29, 190);
			this._labelDescription.Name = "_labelDescription";
			this._labelDescription.Size = new System.Drawing.Size(318, 22);
			this._labelDescription.TabIndex = 28;
			this._labelDescription.Text = "Description";
			// 
			// ProcessPresetDataDownload
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(473, 550);
			this.Controls.Add(this._EditDescription);
			this.Controls.Add(this._comboControllerName);
			this.Controls.Add(this._EditProductName);
			this.Controls.Add(this._textEditorImportPath);
			this.Controls.Add(this._labelController);
			this.Controls.Add(this._labelProductName);
			this.Controls.Add(this._labelImportDirectory);
			this.Controls.Add(this._buttonOpenFolder);
			this.Controls.Add(this.ultraPanel1);
			this.Controls.Add(this._labelDescription);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProcessPresetDataDownload";
			this.ShowInTaskbar = false;
			this.Text = "&Import Settings";
			this.ultraPanel1.ClientArea.ResumeLayout(false);
			this.ultraPanel1.ResumeLayout(false);
			this.ultraPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._textEditorImportPath)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._EditProductName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._comboControllerName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._EditDescription)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
