/*
 * Hosts three preset sub-pages (project, dataset, parameter) as tabs of one wizard tab control and
 * acts as a composite over them. The constructor stores the database connection, builds the
 * designer controls, then creates each sub-page, fills it with the current query data, subscribes
 * to its change event and registers it with the component container. FillData, ResetToStandard,
 * IsNeedSubordinateQuery and the subordinate-search handler walk the tabs and forward to each
 * hosted page of the shared base type, while HasDataChanged stops at the first dirty one and
 * reports it upward.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using Infragistics.Win.UltraWinTabControl;

using log4net;

using EvmeVan.Db.Frontend.Help;
using EvmeVan.Db.Frontend.UI.Controls;
using EvmeVan.Db.Frontend.UI.Wizard.Base;

#endregion

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages
{
    /// <summary>
    /// Presetting page.
    /// </summary>
    [ToolboxItem(false)]
    public partial class TabPageProcessPreset : WizardTabPageProcessQueryBase
    {
        #region Member Variables

        /// <summary>
        /// Logger instance.
        /// </summary>
        private static ILog Logger { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Runs once per type before first use, so every instance shares one logger.
        /// </summary>
        static TabPageProcessPreset()
        {
            Logger = LogManager.GetLogger(typeof (TabPageProcessPreset));
        }

        public TabPageProcessPreset(DatabaseConnection localDatabaseConnection)
        {
            // Stored first because InitTabPages passes this connection to each sub-page
            // constructor.
            LocalDatabaseConnection = localDatabaseConnection;

            // Must precede InitControls, since it creates components and _wizardTabControl, which
            // InitControls and InitTabPages use.
            InitializeComponent();
            InitControls();
        }

        #endregion

        #region Methods

        #region Init

        /// <summary>
        /// Inits the controls.
        /// </summary>
        private void InitControls()
        {
            HelpKey = OnlineHelpKey.TabPageProcessResultQueryDefinitionPreset;

            Text = Resources.StrTabTitleProcessPreset;
            Dock = DockStyle.Fill;
            AutoScroll = true;

            // Fill docking overrides the fixed location and size set in InitializeComponent, so
            // the tabs follow the page size.
            _wizardTabControl.Dock = DockStyle.Fill;

            InitTabPages();
        }

        /// <summary>
        /// Inits the tab pages.
        /// </summary>
        private void InitTabPages()
        {
            // Declared outside the try so the catch block can reach the page that was being set
            // up.
            WizardTabPageProcessQueryBase newTabPage = null;
            try
            {
                // project
                newTabPage = new TabPageProcessPresetProject(LocalDatabaseConnection);
                // Each page is filled before its change handler is attached, so changes made while
                // filling do not reach OnControlContentChanged through this subscription.
                newTabPage.FillData(QueryDefinitionData);
                newTabPage.TabPageDataChanged += OnControlContentChanged;

                _wizardTabControl.AddUserControlAsTabPage(newTabPage);
                // Adding the page to components ties its lifetime to this page: Dispose disposes
                // the container, and with it each added page, when disposing is true.
                components.Add(newTabPage);

                // dataset
                newTabPage = new TabPageProcessPresetDataSet(LocalDatabaseConnection);
                newTabPage.FillData(QueryDefinitionData);
                newTabPage.TabPageDataChanged += OnControlContentChanged;

                _wizardTabControl.AddUserControlAsTabPage(newTabPage);
                components.Add(newTabPage);

                // parameter
                newTabPage = new TabPageProcessPresetParameter(LocalDatabaseConnection);
                newTabPage.FillData(QueryDefinitionData);
                newTabPage.TabPageDataChanged += OnControlContentChanged;

                _wizardTabControl.AddUserControlAsTabPage(newTabPage);
                components.Add(newTabPage);
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so construction finishes with whatever
                // tabs were added before the failure.
                Logger.Error(ex);
                if (newTabPage != null)
                {
                    newTabPage.UserControl.Dispose();
                }
            }
        }

        #endregion

        #region Processing

        /// <summary>
        /// Fills the data.
        /// </summary>
        public override void FillData(ProcessResultQueryWizardData queryDefinitionData)
        {
            // Base call first so QueryDefinitionData holds the new data before it is passed on to
            // the sub-pages.
            base.FillData(queryDefinitionData);

            foreach (UltraTab item in _wizardTabControl.Tabs)
            {
                // Tabs that are not hosts, or whose content is not a
                // WizardTabPageProcessQueryBase, are skipped here and in the other loops.
                var tabPageHost = item as WizardTabPageHost;
                if (tabPageHost != null)
                {
                    var userControl = tabPageHost.PageContent as WizardTabPageProcessQueryBase;
                    if (userControl != null)
                    {
                        userControl.FillData(QueryDefinitionData);
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether the data has changed or not, by comparing the Frontend data with the original data (sent by Backend).
        /// </summary>
        /// <returns>Returns <c>true</c>, if the data has changed (compared to the original one).</returns>
        public override bool HasDataChanged()
        {
            // Tabs are checked in insertion order (project, dataset, parameter), and the first
            // dirty one decides the result without looking at the rest.
            foreach (UltraTab item in _wizardTabControl.Tabs)
            {
                var tabPageHost = item as WizardTabPageHost;
                if (tabPageHost != null)
                {
                    var userControl = tabPageHost.PageContent as WizardTabPageProcessQueryBase;
                    if ((userControl != null) && userControl.IsDirty)
                    {
                        var e = new TabPageDataChangedEventArgs(TabPageHost, userControl.IsDirty);

                        // Set only when a dirty child is found, so IsDirty on this page is left
                        // unchanged when none is.
                        IsDirty = userControl.IsDirty;

                        // Raised with this page's own TabPageHost, so listeners see the outer tab
                        // as changed rather than the inner one.
                        OnTabDataChanged(e);

                        return true;
                    }
                }
            }

            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("No changes between original and Frontend data found.");
            }

            return false;
        }

        /// <summary>
        /// Determines whether [is need subordinate query].
        /// </summary>
        /// <returns></returns>
        public override bool IsNeedSubordinateQuery()
        {
            // Returns true as soon as any sub-page needs a subordinate query, and false when none
            // does or no tab hosts one.
            foreach (UltraTab item in _wizardTabControl.Tabs)
            {
                var tabPageHost = item as WizardTabPageHost;
                if (tabPageHost != null)
                {
                    var userControl = tabPageHost.PageContent as WizardTabPageProcessQueryBase;
                    if ((userControl != null) && userControl.IsNeedSubordinateQuery())
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Called when [force sub ordinate search event handler].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ForceSubordinateSearchEventArgs"/> instance containing the event data.</param>
        public override void OnForceSubordinateSearchEventHandler(object sender, ForceSubordinateSearchEventArgs e)
        {
            foreach (UltraTab item in _wizardTabControl.Tabs)
            {
                var tabPageHost = item as WizardTabPageHost;
                if (tabPageHost != null)
                {
                    var userControl = tabPageHost.PageContent as WizardTabPageProcessQueryBase;
                    if (userControl != null)
                    {
                        // The same sender and event arguments go to each sub-page.
                        userControl.OnForceSubordinateSearchEventHandler(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Resets this instance to the standard setting.
        /// </summary>
        public override void ResetToStandard()
        {
            // The base reset runs before the sub-pages are reset, the same order FillData uses.
            base.ResetToStandard();

            foreach (UltraTab item in _wizardTabControl.Tabs)
            {
                var tabPageHost = item as WizardTabPageHost;
                if (tabPageHost != null)
                {
                    var userControl = tabPageHost.PageContent as WizardTabPageProcessQueryBase;
                    if (userControl != null)
                    {
                        userControl.ResetToStandard();
                    }
                }
            }
        }

        #endregion;

        #endregion
    }
}
