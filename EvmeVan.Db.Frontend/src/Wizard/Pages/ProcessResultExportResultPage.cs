/*
 * Builds the read-only page a wizard shows once an export has finished. The private constructor
 * creates the designer controls, then registers the visible toolbar icons and wizard buttons, then
 * sets the page title, help key and docking. The public constructor runs all of that first and
 * only then attaches the owning sheet.
 */
using System.Windows.Forms;
using EvmeVan.Db.Frontend.UI.ToolBar;
using EvmeVan.Db.Frontend.UI.Wizard.Base;
using System.ComponentModel;

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages
{
    [ToolboxItem(false)]
    internal class ProcessResultExportResultPage : WizardPageContentProcessBase
    {
        #region Fields

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Fills the whole page and is disabled in InitControl, so nothing inside it accepts input.
        /// </summary>
        private Infragistics.Win.Misc.UltraPanel _panelTabControl;

        #endregion

        #region Constructor and Init Methods

        /// <summary>
        /// The chained this() call finishes every init step before Sheet is assigned, so those
        /// steps run with Sheet not yet set.
        /// </summary>
        public ProcessResultExportResultPage(WizardSheetHost ownerSheet)
            : this()
        {
            Sheet = ownerSheet;
        }

        private ProcessResultExportResultPage()
        {
            // Must run first because InitControl dereferences _panelTabControl, which stays null
            // until this call creates it.
            InitializeComponent();

            InitToolBarIconList();

            InitWizardButtonList();

            InitControl();
        }

        private void InitControl()
        {
            HelpKey = Help.OnlineHelpKey.ResultExport;
            Text = Resources.StrExportFinished;
            Dock = DockStyle.Fill;

            _panelTabControl.Enabled = false;
            _panelTabControl.Dock = DockStyle.Fill;
            _panelTabControl.AutoScroll = true;
            _panelTabControl.AutoSize = true;
        }

        private void InitToolBarIconList()
        {
            AddToolBarIconToVisible(ToolBarKey.Backward);
            AddToolBarIconToVisible(ToolBarKey.Forward);
            AddToolBarIconToVisible(ToolBarKey.Help);
            AddToolBarIconToVisible(ToolBarKey.Save);
            AddToolBarIconToVisible(ToolBarKey.SaveAs);
        }

        private void InitWizardButtonList()
        {
            // Only Backward and Close are offered as wizard buttons, even though the toolbar also
            // lists Forward, Save and SaveAs.
            AddWizardButtonToVisible(WizardButtonKey.Backward);
            AddWizardButtonToVisible(WizardButtonKey.Close);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The disposing flag is false when called from a finalizer, and then managed
            // components must not be touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            _panelTabControl = new Infragistics.Win.Misc.UltraPanel();
            _panelTabControl.SuspendLayout();
            SuspendLayout();
            //
            // _panelTabControl
            //
            _panelTabControl.Location = new System.Drawing.Point(4, 4);
            _panelTabControl.Name = "_panelTabControl";
            _panelTabControl.Size = new System.Drawing.Size(540, 340);
            _panelTabControl.TabIndex = 1;
            //
            // ProcessResultExportResultPage
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Controls.Add(_panelTabControl);
            Name = "ProcessResultExportResultPage";
            Size = new System.Drawing.Size(550, 350);
            _panelTabControl.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
