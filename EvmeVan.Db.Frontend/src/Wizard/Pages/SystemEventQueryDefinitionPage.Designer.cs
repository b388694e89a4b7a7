namespace EvmeVan.Db.Frontend.UI.Wizard.Pages
{
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using EvmeVan.Db.Frontend.UI.Controls;
    using EvmeVan.Db.Frontend.UI.Wizard.Base;
    using EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages;
    using System.ComponentModel;

    partial class SystemEventQueryDefinitionPage
    {
        #region Overwritten WizardSheetHostContent methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._tabControl = new WizardTabControl(this.components);
            this._ultraTabSharedControlsPage = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this._panelTabControl = new UltraPanel();
            ((System.ComponentModel.ISupportInitialize)(this._tabControl)).BeginInit();
            this._tabControl.SuspendLayout();
            this._panelTabControl.ClientArea.SuspendLayout();
            this._panelTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tabControl
            // 
            this._tabControl.AllowTabClosing = false;
            this._tabControl.Controls.Add(this._ultraTabSharedControlsPage);
            this._tabControl.InterRowSpacing = 5;
            this._tabControl.InterTabSpacing = 3;
            this._tabControl.Location = new System.Drawing.Point(1, 1);
            this._tabControl.MultiRowSelectionStyle = Infragistics.Win.UltraWinTabs.MultiRowSelectionStyle.ColumnOverRow;
            this._tabControl.Name = "_tabControl";
            this._tabControl.SharedControlsPage = this._ultraTabSharedControlsPage;
            this._tabControl.Size = new System.Drawing.Size(494, 394);
            this._tabControl.TabIndex = 0;
            this._tabControl.TabPageMargins.Bottom = 2;
            this._tabControl.TabPageMargins.Left = 2;
            this._tabControl.TabPageMargins.Right = 2;
            this._tabControl.TabPageMargins.Top = 2;
            // 
            // _ultraTabSharedControlsPage
            // 
            this._ultraTabSharedControlsPage.Location = new System.Drawing.Point(3, 22);
            this._ultraTabSharedControlsPage.Name = "_ultraTabSharedControlsPage";
            this._ultraTabSharedControlsPage.Size = new System.Drawing.Size(486, 367);
            // 
            // _panelTabControl
            // 
            // 
            // _panelTabControl.ClientArea
            // 
            this._panelTabControl.ClientArea.Controls.Add(this._tabControl);
            this._panelTabControl.Location = new System.Drawing.Point(1, 1);
            this._panelTabControl.Margin = new System.Windows.Forms.Padding(1);
            this._panelTabControl.Name = "_panelTabControl";
            this._panelTabControl.Size = new System.Drawing.Size(497, 397);
            this._panelTabControl.TabIndex = 1;
            // 
            // SystemEventQueryDefinitionPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this._panelTabControl);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "SystemEventQueryDefinitionPage";
            this.Size = new System.Drawing.Size(500, 400);
            ((System.ComponentModel.ISupportInitialize)(this._tabControl)).EndInit();
            this._tabControl.ResumeLayout(false);
            this._panelTabControl.ClientArea.ResumeLayout(false);
            this._panelTabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TabPageSystemQuery _pageTabPageSystemQuery;
        private UltraPanel _panelTabControl;
        private WizardTabControl _tabControl;
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage _ultraTabSharedControlsPage;

    }

}
