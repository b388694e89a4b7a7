/*
 * Hosts a single system event query tab page inside a tab control and makes it one page of a
 * wizard sheet. The public constructor first runs the private one, which builds the designer
 * layout; it then stores the owner sheet, registers the visible toolbar icons and wizard buttons,
 * creates the tab page, and finally sets docking. Later FillData and ResetToStandard pass down to
 * every hosted tab page whose content supports them, and DoAction starts the query on the owning
 * wizard.
 */
namespace EvmeVan.Db.Frontend.UI.Wizard.Pages
{
    using System;
    using EvmeVan.Db.Frontend.UI.Wizard.Base;
    using EvmeVan.Db.Frontend.UI.ToolBar;
    using EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages;
    using System.ComponentModel;
    using log4net;
    using Infragistics.Win.UltraWinTabControl;

    [ToolboxItem(false)]
    partial class SystemEventQueryDefinitionPage : WizardPageContentSystemBase
    {
        #region Private Properties

        /// <summary>
        /// One logger shared by all instances; the static constructor sets it once.
        /// </summary>
        static ILog Logger { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes the static members of the <see cref="SystemEventQueryDefinitionPage "/> class.
        /// </summary>
        static SystemEventQueryDefinitionPage()
        {
            Logger = LogManager.GetLogger(typeof(SystemEventQueryDefinitionPage));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemEventQueryDefinitionPage "/> class.
        /// </summary>
        public SystemEventQueryDefinitionPage(WizardSheetHost ownerSheet)
            : this()
        {
            // Stored first, since DoAction later casts this sheet to find the wizard that runs the
            // query.
            Sheet = ownerSheet;
            InitToolBarIconList();
            InitWizardButtonList();
            InitTabPages();
            InitControl();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemEventQueryDefinitionPage "/> class.
        /// </summary>
        private SystemEventQueryDefinitionPage()
            : base()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Initializes my control.
        /// </summary>
        private void InitControl()
        {
            HelpKey = Help.OnlineHelpKey.SystemEventDefinition;
            Text = Resources.StrSearchCriteriaInput;

            // Fill docking on the page, panel and tab control makes the tabs follow the page size
            // instead of the fixed designer sizes. AutoScroll on the page and the panel adds
            // scroll bars when the content is larger.
            Dock = System.Windows.Forms.DockStyle.Fill;
            AutoScroll = true;
            _panelTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            _panelTabControl.AutoScroll = true;
            _tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
        }

        /// <summary>
        /// Initializes my tab pages.
        /// </summary>
        private void InitTabPages()
        {
            // Cleared so the catch block can tell whether the tab page was created before the
            // failure.
            _pageTabPageSystemQuery = null;

            try
            {
                _pageTabPageSystemQuery = new TabPageSystemQuery { HostingPage = this };
                // Subscribed before the page is added and filled, so data changes raised during
                // filling also reach OnTabPageDataChanged.
                _pageTabPageSystemQuery.TabPageDataChanged += OnTabPageDataChanged;
                _tabControl.AddUserControlAsTabPage(_pageTabPageSystemQuery);
                // Receives the WizardData property as it stands when the page is built.
                _pageTabPageSystemQuery.FillData(WizardData);
                // Selects the first tab so a page is visible when the wizard opens.
                _tabControl.SelectedTab = _tabControl.Tabs[0];
            }
            catch (Exception e)
            {
                Logger.Error(e);
                // A partly set up tab page is disposed only if its constructor succeeded. The bare
                // throw then rethrows the original exception with its stack trace.
                if (_pageTabPageSystemQuery != null)
                {
                    _pageTabPageSystemQuery.Dispose();
                }
                throw;
            }
        }

        /// <summary>
        /// Initialize Toolbar Icons
        /// </summary>
        private void InitToolBarIconList()
        {
            AddToolBarIconToVisible(ToolBarKey.Backward);
            AddToolBarIconToVisible(ToolBarKey.Forward);
            AddToolBarIconToVisible(ToolBarKey.Help);
        }

        /// <summary>
        /// Initializes all buttons.
        /// </summary>
        private void InitWizardButtonList()
        {
            AddWizardButtonToVisible(WizardButtonKey.Search);
            AddWizardButtonToVisible(WizardButtonKey.Close);
            AddWizardButtonToVisible(WizardButtonKey.Reset);
        }

        #region WizardSheetHostContent / WizardSheetHostContentSystem methods

        /// <summary>
        /// Calls StartQueryForResult function of the wizard.
        /// </summary>
        public override void DoAction()
        {
            // If the sheet is not a SystemEventQueryWizard, or is null, the cast yields null and
            // DoAction does nothing.
            var wizard = Sheet as SystemEventQueryWizard;

            if (wizard != null)
            {
                wizard.StartQueryForResult();
            }
        }

        /// <summary>
        /// Adds the new SystemEventQueryWizardData to the page (and to all tab pages (so the palce where SystemEventQueryWizardPropertes are displayed)).
        /// Added SystemEventQueryWizardData will be automatically set to the property WizardData.
        /// </summary>
        /// <param name="systemEventQueryWizardData">The WizardData.</param>
        public override void FillData(SystemEventQueryWizardData systemEventQueryWizardData)
        {
            Logger.Debug("Set new SystemEventQueryWizardData to all Tab Pages.");
            // The base call runs first, and the loop then passes the WizardData property rather
            // than the argument to each tab page.
            base.FillData(systemEventQueryWizardData);
            // The enumerator is walked by hand and disposed in the finally block, the same as a
            // foreach loop would do.
            var ultraTabs = _tabControl.Tabs.GetEnumerator();

            try
            {
                while (ultraTabs.MoveNext())
                {
                    var ultraTab = ultraTabs.Current;
                    var wizardTabPage = ultraTab as WizardTabPageHost;

                    if (wizardTabPage != null)
                    {
                        // Tabs that are not WizardTabPageHost, or whose content is not
                        // WizardTabPageSystemQueryBase, are skipped without error.
                        var wizardTabPageContent = wizardTabPage.PageContent as WizardTabPageSystemQueryBase;

                        if (wizardTabPageContent != null)
                        {
                            wizardTabPageContent.FillData(WizardData);
                        }
                    }
                }
            }
            finally
            {
                ultraTabs.Dispose();
            }
        }

        /// <summary>
        /// Resets the page to standard. Executes ResetToStandard in all tab pages.
        /// </summary>
        public override void ResetToStandard()
        {
            var ultraTabs = _tabControl.Tabs.GetEnumerator();

            try
            {
                while (ultraTabs.MoveNext())
                {
                    var ultraTab = ultraTabs.Current;
                    var wizardTabPage = ultraTab as WizardTabPageHost;

                    if (wizardTabPage != null)
                    {
                        // Only tab contents that implement IResetablePage are reset. Any others
                        // keep their current values.
                        var resetablePage = wizardTabPage.PageContent as IResetablePage;
                        
                        if (resetablePage != null)
                        {
                            resetablePage.ResetToStandard();
                        }
                    }
                }
            }
            finally
            {
                ultraTabs.Dispose();
            }
        }

        #endregion
    }
}
