namespace EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages
{
    partial class TabPageProcessPreset
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private EvmeVan.Db.Frontend.UI.Controls.WizardTabControl _wizardTabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage _ultraTabSharedControlsPage;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._wizardTabControl = new EvmeVan.Db.Frontend.UI.Controls.WizardTabControl(this.components);
            this._ultraTabSharedControlsPage = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            ((System.ComponentModel.ISupportInitialize)(this._wizardTabControl)).BeginInit();
            this._wizardTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // _wizardTabControl
            // 
            this._wizardTabControl.AllowTabClosing = false;
            this._wizardTabControl.Controls.Add(this._ultraTabSharedControlsPage);
            this._wizardTabControl.InterRowSpacing = new Infragistics.Win.DefaultableInteger(5);
            this._wizardTabControl.InterTabSpacing = new Infragistics.Win.DefaultableInteger(3);
            this._wizardTabControl.Location = new System.Drawing.Point(18, 13);
            this._wizardTabControl.MultiRowSelectionStyle = Infragistics.Win.UltraWinTabs.MultiRowSelectionStyle.HighlightSelectedRow;
            this._wizardTabControl.Name = "_wizardTabControl";
            this._wizardTabControl.SharedControlsPage = this._ultraTabSharedControlsPage;
            this._wizardTabControl.Size = new System.Drawing.Size(403, 315);
            this._wizardTabControl.TabIndex = 0;
            this._wizardTabControl.TabPageMargins.Bottom = 2;
            this._wizardTabControl.TabPageMargins.Left = 2;
            this._wizardTabControl.TabPageMargins.Right = 2;
            this._wizardTabControl.TabPageMargins.Top = 2;
            // 
            // _ultraTabSharedControlsPage
            // 
            this._ultraTabSharedControlsPage.Location = new System.Drawing.Point(3, 22);
            this._ultraTabSharedControlsPage.Name = "_ultraTabSharedControlsPage";
            this._ultraTabSharedControlsPage.Size = new System.Drawing.Size(395, 288);
            // 
            // TabPageProcessPreset
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._wizardTabControl);
            this.Name = "TabPageProcessPreset";
            this.Size = new System.Drawing.Size(457, 371);
            ((System.ComponentModel.ISupportInitialize)(this._wizardTabControl)).EndInit();
            this._wizardTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
