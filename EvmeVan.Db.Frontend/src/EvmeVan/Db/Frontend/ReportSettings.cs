/*
 * A modal settings dialog lets the user choose which optional report sections to include. The
 * constructor builds four check editors and two buttons, then replaces the designer texts with
 * localized resource strings. The three optional boxes start checked, while the detail-list box is
 * checked and disabled, so it is always on. OK copies each box's state into private flags and
 * closes with DialogResult.OK, and Cancel or Escape closes with Cancel. Callers read the three
 * properties after the dialog closes.
 */
using System.Windows.Forms;

namespace EvmeVan.Db.Frontend
{

    using System;
    using System.ComponentModel;
    using System.Globalization;

    using EvmeVan.Db.DataQueryModel;
    using EvmeVan.Db.Services.Configuration;

    public class ReportSettings : System.Windows.Forms.Form
    {

        /// <summary>
        /// These stay false until OK is pressed, so after a cancel every property reads false.
        /// </summary>
        private bool _ReportTolerances;
        private bool _ReportObservers;
        private bool _ReportParameters;

        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraChk_PressResultDetailList;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraChk_TolerancesList;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraChk_ObserverList;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraChk_ParametersList;
        private Infragistics.Win.Misc.UltraPanel ultraPanel1;
        private Infragistics.Win.Misc.UltraButton _buttonCancel;
        private Infragistics.Win.Misc.UltraButton _buttonOK;
        private Infragistics.Win.Misc.UltraLabel _labelInfo;

        public ReportSettings(IGlobalConfigurationService globalConfigurationService,ProcessResultQueryResult QueryResult, ref int retVal )
        {
            // This must run first, because the lines below write texts into controls it creates.
            InitializeComponent();

            this.Icon = Properties.Resources.Logo161;

            // Escape now triggers the Cancel button, giving the same Cancel result as a click.
            CancelButton = (System.Windows.Forms.IButtonControl)this._buttonCancel;

            // The title resource is a format string, and its placeholder is filled with the
            // application name.
            this.Text = string.Format(CultureInfo.InvariantCulture, Resources.StrReportSettingsTitle, Resources.AppName);
            this._buttonOK.Text = Resources.ButtonOK;
            this._buttonCancel.Text = Resources.ButtonCancel;
            this._labelInfo.Text = Resources.StrRep_LabelInfo;
            this.ultraChk_PressResultDetailList.Text = Resources.StrRep_PressResultDetaillist;
            this.ultraChk_TolerancesList.Text = Resources.StrRep_ListTolerances;
            this.ultraChk_ObserverList.Text = Resources.StrRep_ListObserver;
            this.ultraChk_ParametersList.Text = Resources.StrRep_ListParameters;

        }

        public bool ReportTolerances
        {
            get { return _ReportTolerances; }
        }

        public bool ReportObservers
        {
            get { return _ReportObservers; }
        }

        public bool ReportParameters
        {
            get { return _ReportParameters; }
        }


        #region Event Method(s)

        /// <summary>
        /// Every press overwrites all three flags from the current Checked states, both true and
        /// false, and setting DialogResult closes the modal form.
        /// </summary>
        private void _buttonOK_Click(object sender, System.EventArgs e)
        {
            if (this.ultraChk_TolerancesList.Checked)
            {
                _ReportTolerances = true;
            }
            else
            {
                _ReportTolerances = false;
            }

            if (this.ultraChk_ObserverList.Checked)
            {
                _ReportObservers = true;
            }
            else
            {
                _ReportObservers = false;
            }

            if (this.ultraChk_ParametersList.Checked)
            {
                _ReportParameters = true;
            }
            else
            {
                _ReportParameters = false;
            }

            // PressResultDetailList is necessary, checkable if we plan to give the user the freedom to choose it in the future.

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The flags are left as they are.
        /// </summary>
        private void _buttonCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit and SuspendLayout wrap the property setup, so the editors and layout apply
        /// everything once at EndInit and ResumeLayout. The texts set here are placeholders that
        /// the constructor replaces.
        /// </summary>
        private void InitializeComponent()
        {
            this.ultraChk_PressResultDetailList = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraChk_TolerancesList = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraChk_ObserverList = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraChk_ParametersList = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
            this._buttonCancel = new Infragistics.Win.Misc.UltraButton();
            this._buttonOK = new Infragistics.Win.Misc.UltraButton();
            this._labelInfo = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.ultraChk_PressResultDetailList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraChk_TolerancesList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraChk_ObserverList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraChk_ParametersList)).BeginInit();
            this.ultraPanel1.ClientArea.SuspendLayout();
            this.ultraPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraChk_PressResultDetailList
            // 
            this.ultraChk_PressResultDetailList.Checked = true;
            this.ultraChk_PressResultDetailList.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ultraChk_PressResultDetailList.Enabled = false;
            this.ultraChk_PressResultDetailList.Location = new System.Drawing.Point(87, 75);
            this.ultraChk_PressResultDetailList.Name = "ultraChk_PressResultDetailList";
            this.ultraChk_PressResultDetailList.Size = new System.Drawing.Size(171, 26);
            this.ultraChk_PressResultDetailList.TabIndex = 0;
            this.ultraChk_PressResultDetailList.Text = "PressResult";
            // 
            // ultraChk_TolerancesList
            // 
            this.ultraChk_TolerancesList.Checked = true;
            this.ultraChk_TolerancesList.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ultraChk_TolerancesList.Location = new System.Drawing.Point(87, 126);
            this.ultraChk_TolerancesList.Name = "ultraChk_TolerancesList";
            this.ultraChk_TolerancesList.Size = new System.Drawing.Size(192, 30);
            this.ultraChk_TolerancesList.TabIndex = 1;
            this.ultraChk_TolerancesList.Text = "Tolerances";
            // 
            // ultraChk_ObserverList
            // 
            this.ultraChk_ObserverList.Checked = true;
            this.ultraChk_ObserverList.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ultraChk_ObserverList.Location = new System.Drawing.Point(87, 162);
            this.ultraChk_ObserverList.Name = "ultraChk_ObserverList";
            this.ultraChk_ObserverList.Size = new System.Drawing.Size(225, 29);
            this.ultraChk_ObserverList.TabIndex = 2;
            this.ultraChk_ObserverList.Text = "Observers";
            // 
            // ultraChk_ParametersList
            // 
            this.ultraChk_ParametersList.Checked = true;
            this.ultraChk_ParametersList.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ultraChk_ParametersList.Location = new System.Drawing.Point(87, 197);
            this.ultraChk_ParametersList.Name = "ultraChk_ParametersList";
            this.ultraChk_ParametersList.Size = new System.Drawing.Size(216, 27);
            this.ultraChk_ParametersList.TabIndex = 3;
            this.ultraChk_ParametersList.Text = "Parameters";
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
            this.ultraPanel1.Location = new System.Drawing.Point(7, 254);
            this.ultraPanel1.Name = "ultraPanel1";
            this.ultraPanel1.Size = new System.Drawing.Size(301, 49);
            this.ultraPanel1.TabIndex = 4;
            // 
            // _buttonCancel
            // 
            this._buttonCancel.Location = new System.Drawing.Point(167, 11);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(75, 23);
            this._buttonCancel.TabIndex = 1;
            this._buttonCancel.Text = "Cancel";
            this._buttonCancel.Click += new System.EventHandler(this._buttonCancel_Click);
            // 
            // _buttonOK
            // 
            this._buttonOK.Location = new System.Drawing.Point(60, 11);
            this._buttonOK.Name = "_buttonOK";
            this._buttonOK.Size = new System.Drawing.Size(75, 23);
            this._buttonOK.TabIndex = 0;
            this._buttonOK.Text = "OK";
            this._buttonOK.Click += new System.EventHandler(this._buttonOK_Click);
            // 
            // _labelInfo
            // 
            this._labelInfo.Location = new System.Drawing.Point(12, 22);
            this._labelInfo.Name = "_labelInfo";
            this._labelInfo.Size = new System.Drawing.Size(291, 47);
            this._labelInfo.TabIndex = 5;
            this._labelInfo.Text = "ultraLabel1";
            // 
            // ReportSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 305);
            this.Controls.Add(this._labelInfo);
            this.Controls.Add(this.ultraPanel1);
            this.Controls.Add(this.ultraChk_ParametersList);
            this.Controls.Add(this.ultraChk_ObserverList);
            this.Controls.Add(this.ultraChk_TolerancesList);
            this.Controls.Add(this.ultraChk_PressResultDetailList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportSettings";
            this.ShowInTaskbar = false;
            this.Text = "ReportSettings";
            ((System.ComponentModel.ISupportInitialize)(this.ultraChk_PressResultDetailList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraChk_TolerancesList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraChk_ObserverList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraChk_ParametersList)).EndInit();
            this.ultraPanel1.ClientArea.ResumeLayout(false);
            this.ultraPanel1.ResumeLayout(false);
            this.ultraPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
