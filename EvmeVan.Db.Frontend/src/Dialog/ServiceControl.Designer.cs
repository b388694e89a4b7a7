namespace EvmeVan.Db.Frontend.UI.Dialog
{
    partial class ServiceControl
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
            this.ultraPanel2 = new Infragistics.Win.Misc.UltraPanel();
            this._labelServiceState = new System.Windows.Forms.Label();
            this._labelServiceType = new System.Windows.Forms.Label();
            this._labelServiceName = new System.Windows.Forms.Label();
            this._buttonRefreshServiceInfo = new System.Windows.Forms.Button();
            this._labelState = new System.Windows.Forms.Label();
            this._labelType = new System.Windows.Forms.Label();
            this._labelName = new System.Windows.Forms.Label();
            this._buttonStartWinService = new Infragistics.Win.Misc.UltraButton();
            this._buttonStopWinService = new Infragistics.Win.Misc.UltraButton();
            this.label1 = new System.Windows.Forms.Label();
            this._textBoxStatus = new System.Windows.Forms.RichTextBox();
            this.ultraPanel2.ClientArea.SuspendLayout();
            this.ultraPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraPanel2
            // 
            this.ultraPanel2.Anchor = System.Windows.Forms.AnchorStyles.None;
            // 
            // ultraPanel2.ClientArea
            // 
            this.ultraPanel2.ClientArea.Controls.Add(this.label1);
            this.ultraPanel2.ClientArea.Controls.Add(this._textBoxStatus);
            this.ultraPanel2.ClientArea.Controls.Add(this._labelServiceState);
            this.ultraPanel2.ClientArea.Controls.Add(this._labelServiceType);
            this.ultraPanel2.ClientArea.Controls.Add(this._labelServiceName);
            this.ultraPanel2.ClientArea.Controls.Add(this._buttonRefreshServiceInfo);
            this.ultraPanel2.ClientArea.Controls.Add(this._labelState);
            this.ultraPanel2.ClientArea.Controls.Add(this._labelType);
            this.ultraPanel2.ClientArea.Controls.Add(this._labelName);
            this.ultraPanel2.ClientArea.Controls.Add(this._buttonStartWinService);
            this.ultraPanel2.ClientArea.Controls.Add(this._buttonStopWinService);
            this.ultraPanel2.Location = new System.Drawing.Point(8, 6);
            this.ultraPanel2.Name = "ultraPanel2";
            this.ultraPanel2.Size = new System.Drawing.Size(468, 203);
            this.ultraPanel2.TabIndex = 15;
            // 
            // _labelServiceState
            // 
            this._labelServiceState.AutoSize = true;
            this._labelServiceState.Location = new System.Drawing.Point(89, 67);
            this._labelServiceState.Name = "_labelServiceState";
            this._labelServiceState.Size = new System.Drawing.Size(28, 13);
            this._labelServiceState.TabIndex = 28;
            this._labelServiceState.Text = "XXX";
            // 
            // _labelServiceType
            // 
            this._labelServiceType.AutoSize = true;
            this._labelServiceType.Location = new System.Drawing.Point(89, 43);
            this._labelServiceType.Name = "_labelServiceType";
            this._labelServiceType.Size = new System.Drawing.Size(28, 13);
            this._labelServiceType.TabIndex = 27;
            this._labelServiceType.Text = "XXX";
            // 
            // _labelServiceName
            // 
            this._labelServiceName.AutoSize = true;
            this._labelServiceName.Location = new System.Drawing.Point(89, 19);
            this._labelServiceName.Name = "_labelServiceName";
            this._labelServiceName.Size = new System.Drawing.Size(28, 13);
            this._labelServiceName.TabIndex = 26;
            this._labelServiceName.Text = "XXX";
            // 
            // _buttonRefreshServiceInfo
            // 
            this._buttonRefreshServiceInfo.Location = new System.Drawing.Point(233, 19);
            this._buttonRefreshServiceInfo.Name = "_buttonRefreshServiceInfo";
            this._buttonRefreshServiceInfo.Size = new System.Drawing.Size(104, 52);
            this._buttonRefreshServiceInfo.TabIndex = 25;
            this._buttonRefreshServiceInfo.Text = "Refresh windows service info";
            this._buttonRefreshServiceInfo.UseVisualStyleBackColor = true;
            this._buttonRefreshServiceInfo.Click += new System.EventHandler(this.OnClickButtonRefreshServiceInfo);
            // 
            // _labelState
            // 
            this._labelState.AutoSize = true;
            this._labelState.Location = new System.Drawing.Point(16, 67);
            this._labelState.Name = "_labelState";
            this._labelState.Size = new System.Drawing.Size(35, 13);
            this._labelState.TabIndex = 21;
            this._labelState.Text = "State:";
            // 
            // _labelType
            // 
            this._labelType.AutoSize = true;
            this._labelType.Location = new System.Drawing.Point(16, 43);
            this._labelType.Name = "_labelType";
            this._labelType.Size = new System.Drawing.Size(34, 13);
            this._labelType.TabIndex = 20;
            this._labelType.Text = "Type:";
            // 
            // _labelName
            // 
            this._labelName.AutoSize = true;
            this._labelName.Location = new System.Drawing.Point(16, 19);
            this._labelName.Name = "_labelName";
            this._labelName.Size = new System.Drawing.Size(38, 13);
            this._labelName.TabIndex = 19;
            this._labelName.Text = "Name:";
            // 
            // _buttonStartWinService
            // 
            this._buttonStartWinService.Location = new System.Drawing.Point(371, 19);
            this._buttonStartWinService.Name = "_buttonStartWinService";
            this._buttonStartWinService.Size = new System.Drawing.Size(75, 23);
            this._buttonStartWinService.TabIndex = 3;
            this._buttonStartWinService.Text = "Start";
            this._buttonStartWinService.Click += new System.EventHandler(this._buttonStartService_Click);
            // 
            // _buttonStopWinService
            // 
            this._buttonStopWinService.Location = new System.Drawing.Point(371, 48);
            this._buttonStopWinService.Name = "_buttonStopWinService";
            this._buttonStopWinService.Size = new System.Drawing.Size(75, 23);
            this._buttonStopWinService.TabIndex = 2;
            this._buttonStopWinService.Text = "Stop";
            this._buttonStopWinService.Click += new System.EventHandler(this._buttonStopService_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 102);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 36;
            this.label1.Text = "Messages:";
            // 
            // _textBoxStatus
            // 
            this._textBoxStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._textBoxStatus.Location = new System.Drawing.Point(16, 123);
            this._textBoxStatus.Name = "_textBoxStatus";
            this._textBoxStatus.ReadOnly = true;
            this._textBoxStatus.Size = new System.Drawing.Size(430, 61);
            this._textBoxStatus.TabIndex = 35;
            this._textBoxStatus.Text = Resources.StrQualityIsNotAvailable;
            // 
            // ServiceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(481, 223);
            this.Controls.Add(this.ultraPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ServiceControl";
            this.ShowInTaskbar = false;
            this.Text = "ServiceControl";
            this.ultraPanel2.ClientArea.ResumeLayout(false);
            this.ultraPanel2.ClientArea.PerformLayout();
            this.ultraPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraPanel ultraPanel2;
        private Infragistics.Win.Misc.UltraButton _buttonStartWinService;
        private Infragistics.Win.Misc.UltraButton _buttonStopWinService;
        private System.Windows.Forms.Label _labelState;
        private System.Windows.Forms.Label _labelType;
        private System.Windows.Forms.Label _labelName;
        private System.Windows.Forms.Button _buttonRefreshServiceInfo;
        private System.Windows.Forms.Label _labelServiceState;
        private System.Windows.Forms.Label _labelServiceType;
        private System.Windows.Forms.Label _labelServiceName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RichTextBox _textBoxStatus;
    }
}
