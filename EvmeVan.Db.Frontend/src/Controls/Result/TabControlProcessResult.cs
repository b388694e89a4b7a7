using Infragistics.Win.UltraWinTabControl;
using EvmeVan.Db.Frontend.UI.Wizard.Base;
using IComponent = System.ComponentModel.IComponent;
using log4net;
using Message = System.Windows.Forms.Message;
using Keys = System.Windows.Forms.Keys;

namespace EvmeVan.Db.Frontend.UI.Controls.Result
{
    /// <summary>
    /// A tap control without tab-icons (closure box, cameras etc.)
    /// </summary>
    /// <remarks>
    /// Hosts a series of TwoPaneContainer
    /// </remarks>
    public class TabControlProcessResult : UltraTabControl
    {
        private System.ComponentModel.IContainer components;

        static TabControlProcessResult()
        {
            Logger = LogManager.GetLogger(typeof(TabControlProcessResult));
        }

        /// <summary>
        /// Shared logger object.
        /// </summary>
        private static ILog Logger { get; set; }

        /// <summary>
        ///   Initialize a new instance of the
        ///   <see cref = "TabControlProcessResult" /> class.
        /// </summary>
        public TabControlProcessResult()
        {
            InitializeComponent();

            InitControl();
        }

        /// <summary>
        ///   Initialize a new instance of the
        ///   <see cref = "TabControlProcessResult" /> class
        ///   with the given container.
        /// </summary>
        public TabControlProcessResult(System.ComponentModel.IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }

            InitializeComponent();

            InitControl();
        }

        /// <summary>
        /// Adds an UserControl as a new tab page
        /// </summary>
        /// <param name="pageContent">UserControl to add</param>
        public void AddUserControlAsTabPage(IWizardTabPage pageContent)
        {
            if(pageContent == null)
            {
                throw new System.ArgumentNullException("pageContent");
            }

            // create new tab host control with a blank TabIcon region
            var newPage = new WizardTabPageHostNoTabIcon();
            
            // add new tab
            Tabs.Add(newPage);
            
            // add content to tab
            newPage.AddPageContent(pageContent);

            if(Logger.IsDebugEnabled)
            {
                Logger.Debug("Page Added: " + "Title=" + pageContent.TitleText);
            }
        }

        #region Container - Methods

        /// <summary>
        /// Handle keyboard help events: if F1 is pressed, opens the online help for the active tab page.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F1)
            {
                var activeTab = ActiveTab as WizardTabPageHost;
                if(activeTab != null)
                {
                    var pc = activeTab.PageContent as WizardTabPageBase;
                    if(pc != null)
                    {
                        Help.OnlineHelp.OpenHelp(this, pc.GetHelpId());
                    }
                }
                return true;
           }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion Container - Methods

        #region Initialize

        /// <summary>
        /// Initialize the control as user aspects.
        /// </summary>
        private void InitControl()
        {
            AllowTabClosing = false;
            AllowTabMoving = false;

            InterTabSpacing = 6;
            InterRowSpacing = 6;

            TabPageMargins.Top = 6;
            TabPageMargins.Left = 6;
            TabPageMargins.Right = 6;
            TabPageMargins.Bottom = 6;

            MultiRowSelectionStyle = Infragistics.Win.UltraWinTabs.MultiRowSelectionStyle.HighlightTab;
        }

        /// <summary>
        /// Clean Up any used resources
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

        /// <summary>
        /// build-in container function.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion Initialize
    }
}
