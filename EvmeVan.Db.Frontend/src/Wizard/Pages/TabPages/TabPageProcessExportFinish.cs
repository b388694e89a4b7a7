/*
 * Final tab page of a process export wizard. It takes its title from resources, fills its host and
 * shows only a label, and HasDataChanged always returns false.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using log4net;
using EvmeVan.Db.Frontend.UI.Wizard.Base;

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages {
    [System.ComponentModel.ToolboxItem(false)]
    public class TabPageProcessExportFinish : WizardTabPageProcessQueryBase {
        private System.ComponentModel.IContainer components;
        private UltraLabel _labelExportFinished;

        static TabPageProcessExportFinish() {
            Logger = LogManager.GetLogger(typeof(TabPageProcessExportFinish));
        }

        public TabPageProcessExportFinish() {
            InitializeComponent();
            // InitControls must follow InitializeComponent, because it writes to the label that
            // InitializeComponent creates.
            InitControls();
        }

        public override void FillData(ProcessResultQueryWizardData queryDefinitionData) {
            base.FillData(queryDefinitionData);
            // base.FillData already calls LoadDataToControls. Both calls reach the empty override
            // below, so no control is updated from the data.
            LoadDataToControls();
        }

        public override bool HasDataChanged() {
            // The IsDebugEnabled check skips the logging call when debug output is off.
            if (Logger.IsDebugEnabled) {
                Logger.Debug("No changes between original and Frontend data found.");
            }

            return false;
        }

        protected override void LoadDataToControls() {
        }

        private static ILog Logger {
            get;
            set;
        }

        private void InitControls() {
            Text = Resources.StrTabTitleExport;
            Dock = DockStyle.Fill;
            AutoScroll = true;

            // Clears the designer text so the label starts blank.
            _labelExportFinished.Text = string.Empty;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            _labelExportFinished = new UltraLabel();
            SuspendLayout();
            // 
            // _labelExportFinished
            // 
            _labelExportFinished.Location = new Point(153, 139);
            _labelExportFinished.Name = "_labelExportFinished";
            _labelExportFinished.Size = new Size(546, 23);
            _labelExportFinished.TabIndex = 0;
            _labelExportFinished.Text = "Export is finished.";
            // 
            // TabPageProcessExportFinish
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(_labelExportFinished);
            Name = "TabPageProcessExportFinish";
            Size = new Size(404, 318);
            ResumeLayout(false);
        }
    }
}
