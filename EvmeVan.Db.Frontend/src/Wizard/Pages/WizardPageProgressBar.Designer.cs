namespace EvmeVan.Db.Frontend.UI.Wizard.Pages
{
    internal partial class WizardPageProgressBar
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._labelTitle = new Infragistics.Win.Misc.UltraLabel();
            this._progressBar = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this._panelContent = new Infragistics.Win.Misc.UltraPanel();
            this._panelContent.ClientArea.SuspendLayout();
            this._panelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // _labelTitle
            // 
            this._labelTitle.Location = new System.Drawing.Point(20, 20);
            this._labelTitle.Name = "_labelTitle";
            this._labelTitle.Size = new System.Drawing.Size(262, 23);
            this._labelTitle.TabIndex = 0;
            this._labelTitle.Text = "Label Title";
            // 
            // _progressBar
            // 
            this._progressBar.Location = new System.Drawing.Point(20, 60);
            this._progressBar.Name = "_progressBar";
            this._progressBar.Size = new System.Drawing.Size(262, 23);
            this._progressBar.Step = 1;
            this._progressBar.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Continuous;
            this._progressBar.TabIndex = 1;
            this._progressBar.Text = "[Formatted]";
            this._progressBar.TextVisible = false;
            // 
            // _panelContent
            // 
            // 
            // _panelContent.ClientArea
            // 
            this._panelContent.ClientArea.Controls.Add(this._progressBar);
            this._panelContent.ClientArea.Controls.Add(this._labelTitle);
            this._panelContent.Location = new System.Drawing.Point(1, 1);
            this._panelContent.Name = "_panelContent";
            this._panelContent.Size = new System.Drawing.Size(395, 215);
            this._panelContent.TabIndex = 0;
            // 
            // WizardPageProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this._panelContent);
            this.Name = "WizardPageProgressBar";
            this.Size = new System.Drawing.Size(400, 220);
            this._panelContent.ClientArea.ResumeLayout(false);
            this._panelContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Infragistics.Win.Misc.UltraLabel _labelTitle;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar _progressBar;
        private Infragistics.Win.Misc.UltraPanel _panelContent;
    }
}
