/*
 * A wizard page that shows a title and a progress bar while an action runs. The constructor stores
 * the action text before building the controls, and InitControl then copies it into the page's
 * Text, which the title label displays through a binding. Query progress events move the bar as
 * they arrive. The constructor that takes a sheet runs the text-only constructor first and assigns
 * Sheet only after the page is fully set up.
 */
using EvmeVan.Db.Frontend.UI.Wizard.Base;
using log4net;

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages
{
    internal partial class WizardPageProgressBar : WizardPageBase, IWizardActionPage
    {
        public WizardPageProgressBar(string action)
        {
            ActionText = action;
            InitializeComponent();
            InitToolBarIconList();
            InitWizardButtonList();
            InitControl();
        }

        public WizardPageProgressBar(WizardSheetHost ownerSheet,string action):this(action)
        {
            Sheet = ownerSheet;
        }

        #region Properties

        public string ActionText { get; set; }

            #endregion

        #region update ProgressBar

        public void OnQueryProgressChanged(object sender, QueryProgressEventArgs e)
        {

            // Checking the level first skips building the message string when debug output is off.
            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("... progress: " + e.Percent);
            }

            // The percentage is assigned exactly as received, with no range check here.
            _progressBar.Value = e.Percent;
        }

        #endregion
        
        #region LOG4net logging

        private static ILog Logger { get; set; }

        /// <summary>
        /// Runs once for the type, so every page shares one logger before any instance logs.
        /// </summary>
        static WizardPageProgressBar()
        {
            Logger = LogManager.GetLogger(typeof(WizardPageProgressBar));
        }

        #endregion

        #region IWizardActionPage implementation

         public DoWizardAction ActionDelegate { get; set; }

         #endregion

        #region helper functions

        private void InitControl()
        {
            Text = ActionText;
            Dock = System.Windows.Forms.DockStyle.Fill;
            _panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            _panelContent.AutoScroll = true;
            // The binding keeps the title label in step with any later change to the page's Text,
            // not just the value set above.
            _labelTitle.DataBindings.Add(new System.Windows.Forms.Binding("Text", this, "Text", true));
        }

        private void InitToolBarIconList()
        {
            AddToolBarIconToVisible(Frontend.UI.ToolBar.ToolBarKey.Backward);
            AddToolBarIconToVisible(Frontend.UI.ToolBar.ToolBarKey.Forward);
            AddToolBarIconToVisible(Frontend.UI.ToolBar.ToolBarKey.Help);
        }

        private void InitWizardButtonList()
        {
            AddWizardButtonToVisible(WizardButtonKey.Backward);
            AddWizardButtonToVisible(WizardButtonKey.Close);
        }

        #endregion
    }
}
