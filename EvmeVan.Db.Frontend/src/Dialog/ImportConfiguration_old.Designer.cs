namespace EvmeVan.Db.Frontend.UI.Dialog
{
    partial class ImportConfiguration_old
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this._chkOnlyExport = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this._EditImportPath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this._labelImportDirectory = new Infragistics.Win.Misc.UltraLabel();
            this._buttonOpenFolder = new Infragistics.Win.Misc.UltraButton();
            this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
            this._buttonCancel = new Infragistics.Win.Misc.UltraButton();
            this._buttonOK = new Infragistics.Win.Misc.UltraButton();
            this._chkDeleteImportedFile = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            ((System.ComponentModel.ISupportInitialize)(this._chkOnlyExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._EditImportPath)).BeginInit();
            this.ultraPanel1.ClientArea.SuspendLayout();
            this.ultraPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._chkDeleteImportedFile)).BeginInit();
            this.SuspendLayout();
            // 
            // _chkOnlyExport
            // 
            this._chkOnlyExport.Location = new System.Drawing.Point(34, 72);
            this._chkOnlyExport.Name = "_chkOnlyExport";
            this._chkOnlyExport.Size = new System.Drawing.Size(417, 21);
            this._chkOnlyExport.TabIndex = 0;
            this._chkOnlyExport.Text = "only export";
            // 
            // _EditImportPath
            // 
            this._EditImportPath.Location = new System.Drawing.Point(34, 156);
            this._EditImportPath.Name = "_EditImportPath";
            this._EditImportPath.Size = new System.Drawing.Size(318, 21);
            this._EditImportPath.TabIndex = 17;
            // 
            // _labelImportDirectory
            // 
            this._labelImportDirectory.Location = new System.Drawing.Point(34, 137);
            this._labelImportDirectory.Name = "_labelImportDirectory";
            this._labelImportDirectory.Size = new System.Drawing.Size(224, 22);
            this._labelImportDirectory.TabIndex = 19;
            this._labelImportDirectory.Text = "Import directory base";
            // 
            // _buttonOpenFolder
            // 
            this._buttonOpenFolder.Location = new System.Drawing.Point(376, 155);
            this._buttonOpenFolder.Name = "_buttonOpenFolder";
            this._buttonOpenFolder.Size = new System.Drawing.Size(75, 23);
            this._buttonOpenFolder.TabIndex = 18;
            this._buttonOpenFolder.Text = "...";
            this._buttonOpenFolder.Click += new System.EventHandler(this._buttonOpenFolder_Click);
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
            this.ultraPanel1.Location = new System.Drawing.Point(2, 515);
            this.ultraPanel1.Name = "ultraPanel1";
            this.ultraPanel1.Size = new System.Drawing.Size(515, 49);
            this.ultraPanel1.TabIndex = 20;
            // 
            // _buttonCancel
            // 
            this._buttonCancel.Location = new System.Drawing.Point(416, 15);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(75, 23);
            this._buttonCancel.TabIndex = 1;
            this._buttonCancel.Text = "Cancel";
            this._buttonCancel.Click += new System.EventHandler(this._buttonCancel_Click);
            // 
            // _buttonOK
            // 
            this._buttonOK.Location = new System.Drawing.Point(335, 15);
            this._buttonOK.Name = "_buttonOK";
            this._buttonOK.Size = new System.Drawing.Size(75, 23);
            this._buttonOK.TabIndex = 0;
            this._buttonOK.Text = "OK";
            this._buttonOK.Click += new System.EventHandler(this._buttonOK_Click);
            // 
            // _chkDeleteImportedFile
            // 
            this._chkDeleteImportedFile.Location = new System.Drawing.Point(34, 250);
            this._chkDeleteImportedFile.Name = "_chkDeleteImportedFile";
            this._chkDeleteImportedFile.Size = new System.Drawing.Size(417, 16);
            this._chkDeleteImportedFile.TabIndex = 21;
            this._chkDeleteImportedFile.Text = "Clear import directory";
            // 
            // ImportConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(519, 565);
            this.Controls.Add(this._chkDeleteImportedFile);
            this.Controls.Add(this.ultraPanel1);
            this.Controls.Add(this._EditImportPath);
            this.Controls.Add(this._labelImportDirectory);
            this.Controls.Add(this._buttonOpenFolder);
            this.Controls.Add(this._chkOnlyExport);
            this.Name = "ImportConfiguration";
            this.ShowInTaskbar = false;
            this.Text = "ImportConfiguration";
            ((System.ComponentModel.ISupportInitialize)(this._chkOnlyExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._EditImportPath)).EndInit();
            this.ultraPanel1.ClientArea.ResumeLayout(false);
            this.ultraPanel1.ResumeLayout(false);
            this.ultraPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._chkDeleteImportedFile)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.UltraWinEditors.UltraCheckEditor _chkOnlyExport;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor _EditImportPath;
        private Infragistics.Win.Misc.UltraLabel _labelImportDirectory;
        private Infragistics.Win.Misc.UltraButton _buttonOpenFolder;
        private Infragistics.Win.Misc.UltraPanel ultraPanel1;
        private Infragistics.Win.Misc.UltraButton _buttonCancel;
        private Infragistics.Win.Misc.UltraButton _buttonOK;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor _chkDeleteImportedFile;
    }
}
