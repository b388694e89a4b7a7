using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using EvmeVan.Db.Frontend.UI.Wizard.Base;

namespace EvmeVan.Db.Frontend.UI.Controls {
    /// <summary>
    /// This tab control ist the host for query wizard pages. Each page is hosted in a tabpage of its own.
    /// </summary>
    public class WizardTabControl : Infragistics.Win.UltraWinTabControl.UltraTabControl {
        private System.ComponentModel.IContainer components;

        public WizardTabControl() {
            InitializeComponent();
            InitControl();
        }

        public WizardTabControl(System.ComponentModel.IContainer container) {
            if (container != null) {
                container.Add(this);
            }
            InitializeComponent();
            InitControl();
        }

        /// <summary>
        /// Adds the page in a tab page of its own.
        /// </summary>
        /// <param name="pageContent">The page to be added.</param>
        public void AddUserControlAsTabPage(IWizardTabPage pageContent) {
            if (pageContent == null) {
                throw new ArgumentNullException("pageContent");
            }

            // Create tabpage first and add user control
            WizardTabPageHostTabIcon tabPage = new WizardTabPageHostTabIcon();

            // add tab page to tabs
            Tabs.Add(tabPage);

            // add user control to tab pages – paging of wizard
            tabPage.AddPageContent(pageContent);
        }


        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        protected void InitializeComponent() {
            components = new System.ComponentModel.Container();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            const int F1 = (int)Keys.F1;

            switch ((int)keyData) {
                case F1: {
                    var wizardTabPageHost = ActiveTab as WizardTabPageHost;
                    if (wizardTabPageHost != null) {
                        var wizardTabPageBase = wizardTabPageHost.PageContent as WizardTabPageBase;

                        if (wizardTabPageBase != null) {
                            Help.OnlineHelp.OpenHelp(this, wizardTabPageBase.GetHelpId());
                        }
                    }
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void InitControl() {
            AllowTabClosing = false;
            AllowTabMoving = false;

            InterTabSpacing = 3;
            InterRowSpacing = 3;

            TabPageMargins.Top = 2;
            TabPageMargins.Left = 2;
            TabPageMargins.Right = 2;
            TabPageMargins.Bottom = 2;
            Margin = new Padding(3, 3, 3, 3);

            MultiRowSelectionStyle = MultiRowSelectionStyle.StayInPlace;
        }
    }
}
