/*
 * Hosts the further-search-criteria page of the process result query wizard as a nested tab
 * control that holds four child query pages. The constructor builds and wires the children once.
 * After that, each overridden operation (filling data, dirty checking, subordinate-query checks,
 * forced subordinate searches and resets) loops over the tab control's tabs and passes the call on
 * to each tab whose hosted content is a WizardTabPageProcessQueryBase. Children report edits
 * through their TabPageDataChanged event, which is routed into this page's own
 * OnControlContentChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EvmeVan.Db.Frontend.Help;
using EvmeVan.Db.Frontend.UI.Controls;
using EvmeVan.Db.Frontend.UI.Wizard.Base;
using log4net;

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages
{

    [ToolboxItem(false)]
    public partial class TabPageProcessFurtherSearchCriteria : WizardTabPageProcessQueryBase
    {
        /// <summary>
        /// One logger per class, created once by the static constructor.
        /// </summary>
        private static ILog Logger { get; set; }
        static TabPageProcessFurtherSearchCriteria()
        {
            Logger = LogManager.GetLogger(typeof(TabPageProcessFurtherSearchCriteria));
        }
        /// <summary>
        /// LocalDatabaseConnection is assigned before InitControls because the observer child page
        /// is constructed with it. InitializeComponent must run before InitControls because it
        /// creates the tab control and the components container that InitTabPages fills.
        /// </summary>
        public TabPageProcessFurtherSearchCriteria(DatabaseConnection localDatabaseConnection)
        {
            LocalDatabaseConnection = localDatabaseConnection;
            InitializeComponent();


            InitControls();
        }
        #region Overrides
        /// <summary>
        /// Fill data
        /// </summary>
        /// <param name="queryDefinitionData"></param>
        public override void FillData(ProcessResultQueryWizardData queryDefinitionData)
        {
            // The base call runs first. The children then receive the QueryDefinitionData property
            // rather than the parameter, so they see whatever the base call left in it.
            base.FillData(queryDefinitionData);
            foreach (var tabPage in _wizardTabControl.Tabs)
            {
                // Tabs that are not a WizardTabPageHost, or whose PageContent is not a query page,
                // are skipped without notice here and in each of the loops below.
                var tabPageHost = tabPage as WizardTabPageHost;
                if (tabPageHost != null)
                {
                    var pageProcessQuery = tabPageHost.PageContent as WizardTabPageProcessQueryBase;
                    if (pageProcessQuery != null)
                        pageProcessQuery.FillData(QueryDefinitionData);
                }
            }
        }

        /// <summary>
        /// Checks if something was changed in the controls.
        /// </summary>
        /// <returns>true when changed - false otherwise</returns>

        public override bool HasDataChanged()
        {
            // Reads the children's IsDirty flags rather than calling their HasDataChanged, and
            // stops at the first child whose flag is set. With no tabs, or no dirty child, the
            // result is false.
            foreach (var tabPage in _wizardTabControl.Tabs)
            {
                var tabPageHost = tabPage as WizardTabPageHost;
                if (tabPageHost != null)
                {
                    // access the host control
                    var pageProcessResultQueryHost = tabPageHost.PageContent as WizardTabPageProcessQueryBase;
                    if (pageProcessResultQueryHost != null)
                    {
                        if (pageProcessResultQueryHost.IsDirty)
                        {
                            // Before returning, the dirty state is copied to this page and a
                            // TabPageDataChanged notification carrying this page's TabPageHost is
                            // raised, so the change is visible at the outer level. Tabs after the
                            // first dirty one are not inspected.
                            var e = new TabPageDataChangedEventArgs(TabPageHost, pageProcessResultQueryHost.IsDirty);
                            IsDirty = pageProcessResultQueryHost.IsDirty;
                            OnTabDataChanged(e);
                            return true;
                        }
                    }
                }
            }
            // Reached only when no child page was dirty.
            if (Logger.IsDebugEnabled)
                Logger.Debug("No changes between original and Frontend data found.");

            return false;
        }

        public override bool IsNeedSubordinateQuery()
        {
            // Returns true as soon as one child needs a subordinate query. For example, if only
            // the third of four tabs answers true, the loop stops there. Returns false when none
            // do or there are no tabs.
            foreach (var tabPage in _wizardTabControl.Tabs)
            {
                var tabPageHost = tabPage as WizardTabPageHost;
                if (tabPageHost != null)
                {
                    var pageProcessResultQuery = tabPageHost.PageContent as WizardTabPageProcessQueryBase;
                    if (pageProcessResultQuery != null)
                    {
                        if (pageProcessResultQuery.IsNeedSubordinateQuery())
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// On a call by a TabPage - this function processes the AND-combination 
        /// of certain subordinate restrictions in query
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        public override void OnForceSubordinateSearchEventHandler(object sender, ForceSubordinateSearchEventArgs e)
        {
            // Does no processing of its own: the same sender and arguments are forwarded unchanged
            // to every child query page, in tab order.
            foreach (var tabPage in _wizardTabControl.Tabs)
            {
                var tabPageHost = tabPage as WizardTabPageHost;
                if (tabPageHost != null)
                {
                    // access the host control
                    var pageProcessResultQuery = tabPageHost.PageContent as WizardTabPageProcessQueryBase;
                    if (pageProcessResultQuery != null)
                    {
                        pageProcessResultQuery.OnForceSubordinateSearchEventHandler(sender, e);
                    }
                }
            }
        }
        /// <summary>
        /// deletes all search criterias in the QueryDefinition according to the standard logic
        /// </summary>
        public override void ResetToStandard()
        {
            // Resets this page's own state through the base class first, then asks each child page
            // to reset its criteria.
            base.ResetToStandard();
            foreach (var tabPage in _wizardTabControl.Tabs)
            {
                var tabPageHost = tabPage as WizardTabPageHost;
                if (tabPageHost != null)
                {
                    var pageProcessQuery = tabPageHost.PageContent as WizardTabPageProcessQueryBase;
                    if (pageProcessQuery != null)
                        pageProcessQuery.ResetToStandard();
                }
            }
        }


        #endregion Overrides
        #region Events
        /// <summary>
        /// Initialize controls
        /// </summary>
        private void InitControls()
        {
            // Sets the help key, tab title and fill docking for this page, then builds the child
            // tabs. This relies on InitializeComponent having already created _wizardTabControl.
            HelpKey = OnlineHelpKey.TabPageProcessResultQueryDefinitionFurtherSearchCriteria;
            Text = Resources.StrTabTitleFurtherSearchCriteria;
            Dock = DockStyle.Fill;
            AutoScroll = true;

            _wizardTabControl.Dock = DockStyle.Fill;
            InitTabPages();
        }

        /// <summary>
        /// Initialize tab pages
        /// </summary>
        private void InitTabPages()
        {
            // Declared outside the try so the catch block can reach the most recently created
            // page.
            WizardTabPageProcessQueryBase wizardTabPage = null;
            try
            {
                #region Axis
                // Each child is created, filled with the current wizard data, subscribed so its
                // TabPageDataChanged reaches OnControlContentChanged, added as a tab and
                // registered in components. The pages are added in this sequence: axis, press
                // curve ID, press curve characteristics, observer.
                wizardTabPage = new TabPageProcessFurtherSearchCriteriaAxis();
                wizardTabPage.FillData(QueryDefinitionData);
                wizardTabPage.TabPageDataChanged += OnControlContentChanged;
                _wizardTabControl.AddUserControlAsTabPage(wizardTabPage);
                // Registering the page in components ties its disposal to this control's Dispose,
                // which disposes that container.
                components.Add(wizardTabPage);
                #endregion Axis
                #region PressCurve ID
                wizardTabPage = new TabPageProcessFurtherSearchCriteriaIdPressCurve();
                wizardTabPage.FillData(QueryDefinitionData);
                wizardTabPage.TabPageDataChanged += OnControlContentChanged;
                _wizardTabControl.AddUserControlAsTabPage(wizardTabPage);
                components.Add(wizardTabPage);
                #endregion PressCurve ID
                #region PressCurve characteristics
                wizardTabPage = new TabPageProcessFurtherSearchCriteriaPressCurveCharacteristics();
                wizardTabPage.FillData(QueryDefinitionData);
                wizardTabPage.TabPageDataChanged += OnControlContentChanged;
                _wizardTabControl.AddUserControlAsTabPage(wizardTabPage);
                components.Add(wizardTabPage);
                #endregion PressCurve characteristics
                #region Observer
                // Only the observer page is given the database connection stored by the
                // constructor.
                wizardTabPage = new TabPageProcessFurtherSearchCriteriaObserver(LocalDatabaseConnection);
                wizardTabPage.FillData(QueryDefinitionData);
                wizardTabPage.TabPageDataChanged += OnControlContentChanged;
                _wizardTabControl.AddUserControlAsTabPage(wizardTabPage);
                components.Add(wizardTabPage);
                #endregion Observer
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so construction still completes. If a
                // page's constructor threw, wizardTabPage still refers to the previous, already
                // added page, or is null for the first one, and that is the page whose UserControl
                // gets disposed. Pages added earlier stay in the tab control, and later ones are
                // never created.
                Logger.Error(ex);
                if (wizardTabPage != null)
                    wizardTabPage.UserControl.Dispose();
            }
        }
        #endregion Events
    }
}
