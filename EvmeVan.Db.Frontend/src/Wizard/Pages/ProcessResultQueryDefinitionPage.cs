/*
 * Provides the search-criteria step of a process result query wizard as a tab control with four
 * hosted tab pages, each filled from WizardData as it is created. The public constructor stores
 * the owning sheet and database connection before building the tabs, because two pages take that
 * connection in their constructors. FillData, IsNeedSubordinateQuery and ResetToStandard walk
 * every tab and forward the call to each hosted content of the matching type. Tab switches and the
 * time/quality page's forced subordinate search event are routed to the other pages.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EvmeVan.Db.Frontend.UI.Wizard.Base;
using EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages;
using Infragistics.Win.UltraWinTabControl;
using log4net;

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages
{
  /// <summary>
  /// Suchmaske für definition einer Ergebnisabfrage
  /// </summary>
  [ToolboxItem(false)]
  internal partial class ProcessResultQueryDefinitionPage : WizardPageContentProcessBase
  {
    /// <summary>
    /// Page references are kept so the event handlers can tell which page is active and forward
    /// events to specific pages.
    /// </summary>
    TabPageSearchCriteriaControllerTimeQuality _pageControllerTimeQuality;
    TabPageProcessFurtherSearchCriteria _pageFurtherSearchCriteria;
    TabPageProcessPieceId _pagePieceId;
    TabPageProcessPreset _pageProcessPreset;

    #region Methods

    #region Constructors

    static ProcessResultQueryDefinitionPage()
    {
      Logger = log4net.LogManager.GetLogger(typeof(ProcessResultQueryDefinitionPage));
    }

    /// <summary>
    /// Only builds the designer controls; the public constructor chains here so the tab control
    /// exists before the Init calls use it.
    /// </summary>
    private ProcessResultQueryDefinitionPage()
    {
      InitializeComponent();
    }

    public ProcessResultQueryDefinitionPage(WizardSheetHost ownerSheet, DatabaseConnection localDatabaseConnection)
      : this()
    {
      // These two must be set before InitTabPages, which hands LocalDatabaseConnection to the
      // preset and further-criteria pages.
      Sheet = ownerSheet;
      LocalDatabaseConnection = localDatabaseConnection;

      InitToolBarIconList();
      InitWizardButtonList();
      InitTabPages();
      // InitControl runs after InitTabPages, so the ActiveTabChanged handler is attached only
      // after the first tab has been selected.
      InitControl();
    }

    #endregion Constructors

    #region public methods

    /// <summary>
    /// Starts the query only when the owning sheet is a ProcessResultQueryWizard; with any other
    /// sheet the action does nothing.
    /// </summary>
    public override void DoAction()
    {
      if (Sheet is ProcessResultQueryWizard)
      {
        (Sheet as ProcessResultQueryWizard).StartQueryForResult();
      }
    }

    public override void FillData(ProcessResultQueryWizardData processResultQueryDefinitionData)
    {
      Logger.Debug("Set new ProcessResultQueryWizardData to all Tab Pages.");
      // The base call runs first, and the pages are then given WizardData rather than the
      // argument, so they see whatever the base call left there.
      base.FillData(processResultQueryDefinitionData);

      foreach (UltraTab tab in _tabControl.Tabs)
      {
        // Tabs that are not WizardTabPageHost, or whose content is not
        // WizardTabPageProcessQueryBase, are skipped silently.
        if (tab is WizardTabPageHost)
        {
          if ((tab as WizardTabPageHost).PageContent is WizardTabPageProcessQueryBase)
          {
            ((tab as WizardTabPageHost).PageContent as WizardTabPageProcessQueryBase).FillData(WizardData);
          }
        }
      }
    }

    public Control GetActivePage()
    {
      // Returns the first control on the active tab page, or null when that page holds no
      // controls.
      if (_tabControl.ActiveTab.TabPage.Controls.Count > 0)
      {
        return _tabControl.ActiveTab.TabPage.Controls[0];
      }
      else
      {
        return null;
      }
    }

    public override bool IsNeedSubordinateQuery()
    {
      Logger.Debug("Check all Tabe pages if a Subordinate query is needed.");
      // Returns true as soon as one page asks for a subordinate query; it returns false when none
      // do or no tab qualifies.
      foreach (UltraTab tab in _tabControl.Tabs)
      {
        if (tab is WizardTabPageHost)
        {
          if ((tab as WizardTabPageHost).PageContent is WizardTabPageProcessQueryBase)
          {
            if (((tab as WizardTabPageHost).PageContent as WizardTabPageProcessQueryBase).IsNeedSubordinateQuery())
            {
              return true;
            }
          }
        }
      }

      return false;
    }

    public override void ResetToStandard()
    {
      foreach (UltraTab tab in _tabControl.Tabs)
      {
        if (tab is WizardTabPageHost)
        {
          // Only contents that implement IResetablePage are reset; the rest keep their state.
          if ((tab as WizardTabPageHost).PageContent is IResetablePage)
          {
            ((tab as WizardTabPageHost).PageContent as IResetablePage).ResetToStandard();
          }
        }
      }
    }

    #endregion public methods

    #region private methods

    private void InitControl()
    {
      HelpKey = EvmeVan.Db.Frontend.Help.OnlineHelpKey.ProcessResultQueryDefinition;

      Text = EvmeVan.Db.Frontend.UI.Wizard.Pages.Resources.StrSearchCriteriaInput;
      Dock = DockStyle.Fill;
      AutoScroll = true;

      _panelTabControl.Dock = DockStyle.Fill;
      _panelTabControl.AutoScroll = true;
      _tabControl.Dock = DockStyle.Fill;

      _tabControl.ActiveTabChanged += new Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventHandler(OnTabControlActiveTabChanged);
    }

    private void InitTabPages()
    {

      // The order of creation sets the tab order: time/quality, preset, piece id, then further
      // criteria. Each page gets its host and change handler before it is added and filled.
      _pageControllerTimeQuality = new TabPageSearchCriteriaControllerTimeQuality();
      _pageControllerTimeQuality.HostingPage = this;
      _pageControllerTimeQuality.TabPageDataChanged += OnTabPageDataChanged;
      _tabControl.AddUserControlAsTabPage(_pageControllerTimeQuality);
      _pageControllerTimeQuality.FillData(WizardData);

      _pageProcessPreset = new TabPageProcessPreset(LocalDatabaseConnection);
      _pageProcessPreset.HostingPage = this;
      _pageProcessPreset.TabPageDataChanged += OnTabPageDataChanged;
      _tabControl.AddUserControlAsTabPage(_pageProcessPreset);
      _pageProcessPreset.FillData(WizardData);

      _pagePieceId = new TabPageProcessPieceId();
      _pagePieceId.HostingPage = this;
      _pagePieceId.TabPageDataChanged += OnTabPageDataChanged;
      _tabControl.AddUserControlAsTabPage(_pagePieceId);
      _pagePieceId.FillData(WizardData);

      _pageFurtherSearchCriteria = new TabPageProcessFurtherSearchCriteria(LocalDatabaseConnection);
      _pageFurtherSearchCriteria.HostingPage = this;
      _pageFurtherSearchCriteria.TabPageDataChanged += OnTabPageDataChanged;
      _tabControl.AddUserControlAsTabPage(_pageFurtherSearchCriteria);
      _pageFurtherSearchCriteria.FillData(WizardData);

      // Makes the time/quality page, added first, the selected tab.
      _tabControl.SelectedTab = _tabControl.Tabs[0];

      _pageControllerTimeQuality.ForceSubordinateSearch += new TabPageSearchCriteriaControllerTimeQuality.ForceSubordinateSearchEventHandler(OnForceSubordinateSearchEventHandler);
    }

    private void InitToolBarIconList()
    {
      // Toolbar Buttons
      AddToolBarIconToVisible(EvmeVan.Db.Frontend.UI.ToolBar.ToolBarKey.Backward);
      AddToolBarIconToVisible(EvmeVan.Db.Frontend.UI.ToolBar.ToolBarKey.Forward);
      AddToolBarIconToVisible(EvmeVan.Db.Frontend.UI.ToolBar.ToolBarKey.Help);
      AddToolBarIconToVisible(EvmeVan.Db.Frontend.UI.ToolBar.ToolBarKey.Save);
      AddToolBarIconToVisible(EvmeVan.Db.Frontend.UI.ToolBar.ToolBarKey.SaveAs);
    }

    private void InitWizardButtonList()
    {
      // Button Panel Buttons
      AddWizardButtonToVisible(WizardButtonKey.Search);
      AddWizardButtonToVisible(WizardButtonKey.Close);
      AddWizardButtonToVisible(WizardButtonKey.Reset);
    }

    /// <summary>
    /// Forwards the time/quality page's request to the preset and further-criteria pages; the null
    /// checks skip any of these pages that has not been created.
    /// </summary>
    private void OnForceSubordinateSearchEventHandler(Object sender, UI.Controls.ForceSubordinateSearchEventArgs e)
    {
      // propagate event for time/quality settings...
      if (_pageProcessPreset != null)
      {
        _pageProcessPreset.OnForceSubordinateSearchEventHandler(sender, e);
      }
      // propagate event for time/quality settings...
      if (_pageFurtherSearchCriteria != null)
      {
        _pageFurtherSearchCriteria.OnForceSubordinateSearchEventHandler(sender, e);
      }
    }

    private void OnTabControlActiveTabChanged(object sender, Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventArgs e)
    {
      if (e == null)
      {
        Logger.Error("ActiveTabChangedEventArgs is null.");
        return;
      }

      // Relies on each tab page holding its content as control 0, which is how the pages were
      // added in InitTabPages.
      Control activePageControl = e.Tab.TabPage.Controls[0];
      if (activePageControl == _pageControllerTimeQuality)
      {
        Logger.Debug("Activate Tab Page TabPageSearchCriteriaControllerTimeQuality");
      }
      // Leaving the time/quality page opens its dependencies dialog. The check uses the previous
      // tab, so the dialog runs whichever tab is chosen next.
      Control previousPageControl = e.PreviousActiveTab.TabPage.Controls[0];
      if (previousPageControl == _pageControllerTimeQuality)
      {
        Logger.Debug("Leaving Tab Page TabPageSearchCriteriaControllerTimeQuality");
        _pageControllerTimeQuality.ShowSearchCriteriaDependenciesDialog();
      }
    }

    #endregion private methods

    #endregion Methods

    #region Properties

    /// <summary>
    /// One logger is shared by all instances and is set once in the static constructor.
    /// </summary>
    private static ILog Logger { get; set; }

    #endregion Properties
  }
}
