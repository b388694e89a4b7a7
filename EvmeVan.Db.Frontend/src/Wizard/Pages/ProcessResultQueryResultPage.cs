/*
 * Turns a process-result query into a result grid, one or two grouping trees and detail tabs that
 * follow the grid's selection. FillData passes the wizard data to the base page and to every tab
 * page, loads the grid and the grouping combo, then applies the saved grid, tree and detail-list
 * settings. Changing the grouping type rebuilds the trees and moves their panels into the two
 * grouping slots. Selecting a tree node sets or clears a grid filter, refreshes the labels and, in
 * two-layer modes, refills the second tree from the chosen group. Grid layout, grouping type and
 * the detail-list switch are written back into the current template's result configuration, and
 * the report button builds an HTML file from the query result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using log4net;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.Chronological.Grouping;
using EvmeVan.EntityModel.ProcessResult;
using EvmeVan.Db.Frontend.Help;
using EvmeVan.Db.Frontend.UI.Controls;
using EvmeVan.Db.Frontend.UI.Controls.Dialog;
using EvmeVan.Db.Frontend.UI.Controls.Result;
using EvmeVan.Db.Frontend.UI.Dialog;
using EvmeVan.Db.Frontend.UI.ToolBar;
using EvmeVan.Db.Frontend.UI.Wizard.Base;
using EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages;
using EvmeVan.Db.QueryTemplateModel;
using EvmeVan.Db.Services.Configuration;
using EvmeVan.Utilities;
using Appearance = Infragistics.Win.Appearance;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle;
using DateTimeConverter = EvmeVan.Utilities.DateTimeConverter;

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages
{
    /// <summary>
    /// ToolboxItem(false) keeps the page out of the Windows Forms designer toolbox. Code elsewhere
    /// creates it through the public constructor, which needs a sheet host and a configuration
    /// service.
    /// </summary>
    [ToolboxItem(false)]
    internal class ProcessResultQueryResultPage : WizardPageContentProcessBase
    {
        /// <summary>
        /// Offered only while an axis-dependent result is selected; OnGridProcessResultMouseDown
        /// attaches or detaches it on each right click.
        /// </summary>
        private readonly ContextMenuGridShowCurve _contextMenu;

        /// <summary>
        /// Set once in InitControl from the page name and the grid name. It is the key used when
        /// the grid layout is saved in UpdateGridConfiguration and when it is stored from the grid
        /// dialog.
        /// </summary>
        private string _gridId;

        /// <summary>
        /// Taken from the constructor argument and used only to find the template folder for the
        /// report. The context menu gets its service from Sheet instead.
        /// </summary>
        private readonly IGlobalConfigurationService _globalConfigurationService;

        /// <summary>
        /// One logger for the class, shared by all instances. It records the swallowed
        /// grouping-type error, grid configuration conflicts, a grid row without a data row behind
        /// it, and the report size warning.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(typeof(ProcessResultQueryResultPage));
        
        /// <summary>
        /// Left half of _splitContainer1. It holds the grouping-type panel docked at the top, and
        /// _panelSplitter3 fills the rest.
        /// </summary>
        private UltraPanel _panelTree;
        /// <summary>
        /// Hosts the detail tab control in the lower half of _splitContainer2, which is the half
        /// the detail-list checkbox collapses.
        /// </summary>
        private UltraPanel _panelResultDetail;
        /// <summary>
        /// Fills the space under _panelLabels and holds the result grid together with the two
        /// hidden rich text boxes.
        /// </summary>
        private UltraPanel _panelResultGrid;
        /// <summary>
        /// The first grouping slot, in the upper half of _splitContainerGrouping.
        /// OnValueChangedComboGroupingType empties it and places either the controller/axis panel
        /// or the product-information panel in it.
        /// </summary>
        private UltraPanel _panelGrouping1;
        /// <summary>
        /// The second grouping slot, in the lower half. It only receives a panel in the two-layer
        /// grouping modes; otherwise its half of the splitter is collapsed.
        /// </summary>
        private UltraPanel _panelGrouping2;
        /// <summary>
        /// Vertical split of the whole page. The grouping area is on the left, at a designer
        /// splitter distance of 261, and the result grid and detail tabs are on the right.
        /// </summary>
        private SplitContainer _splitContainer1;
        /// <summary>
        /// Horizontal split on the right side. Panel1 holds the labels and the grid, and Panel2
        /// holds the detail tabs. Panel2Collapsed follows the detail-list checkbox and the stored
        /// ShowDetailLists value.
        /// </summary>
        private SplitContainer _splitContainer2;
        /// <summary>
        /// Its Panel2 is collapsed in the single-layer grouping modes, so the first slot then takes
        /// the whole height of the grouping area.
        /// </summary>
        private SplitContainer _splitContainerGrouping;
        /// <summary>
        /// Filled from the product-information root group, from a controller/axis group's second
        /// layer, or with null, depending on the grouping type and the selection in the other tree.
        /// </summary>
        private TreeProductInformationProcessResult _treeProductInformation;
        /// <summary>
        /// Each item carries a ProcessResultGroupingType as DataValue. ValueChanged is wired to
        /// OnValueChangedComboGroupingType in InitializeComponent, not in InitControl.
        /// </summary>
        private UltraComboEditor _comboGroupingType;
        private UltraLabel _groupingTypeCaption;
        /// <summary>
        /// Holds the controller/axis tree with its caption. The pair is moved as a unit between the
        /// first and second grouping slot when the grouping type changes.
        /// </summary>
        private UltraPanel _panelPressControlAndAxis;
        /// <summary>
        /// Holds the product tree with its caption, and moves between the two grouping slots in the
        /// same way as the controller/axis panel.
        /// </summary>
        private UltraPanel _panelProductInformation;
        /// <summary>
        /// Docked at the top of _panelTree, 60 pixels high, with the grouping caption above the
        /// combo.
        /// </summary>
        private UltraPanel _panelGroupingType;
        /// <summary>
        /// Fills _panelTree under the combo panel and hosts _splitContainerGrouping.
        /// </summary>
        private UltraPanel _panelSplitter3;
        /// <summary>
        /// Shows the plain result count. InitControl moves it onto the position of
        /// _labelSizeBeforeDecrease, so the two labels share one spot and ShowOrHideDecreaseText
        /// keeps exactly one of them visible.
        /// </summary>
        private UltraLabel _labelSize;
        /// <summary>
        /// Opens the GridSortCriteria dialog through OnButtonConfigGridClick. Its text comes from
        /// Resources at runtime.
        /// </summary>
        private UltraButton _buttonConfigGrid;
        /// <summary>
        /// The central control of the page. It is filled from the wizard's process-result history
        /// and filtered by both trees. Its selection drives the detail tabs, and its layout changes
        /// are written into the template.
        /// </summary>
        private GridProcessResult _gridProcessResult;
        /// <summary>
        /// Shows the From and To of the history currently in view, either the whole result or the
        /// selected group. It is hidden when there is no period.
        /// </summary>
        private UltraLabel _labelPeriod;
        /// <summary>
        /// Shown in red when the result list was reduced, with both the original count and the
        /// reduced count.
        /// </summary>
        private UltraLabel _labelSizeBeforeDecrease;

        /// <summary>
        /// The three detail pages are created in InitTabPages. They are cleared together by
        /// ClearProcessDetailTabs and filled together from the one selected grid row.
        /// </summary>
        private TabPageProcessResultObserver _pageObserver;
        /// <summary>
        /// Like the observer page, the parameter and tolerance pages are kept as fields, so
        /// selection changes can fill or clear them directly instead of searching the tab list.
        /// </summary>
        private TabPageProcessResultParameter _pageParameter;
        private TabPageProcessResultTolerance _pageTolerance;

        /// <summary>
        /// Docked at the top of the result area, 60 pixels high. It holds both size labels, the
        /// period label, the grid configuration button, the detail-list checkbox and the report
        /// button.
        /// </summary>
        private UltraPanel _panelLabels;
        
        /// <summary>
        /// Its tab pages are added at runtime by InitTabPages. FillData and LoadDataToControls walk
        /// its Tabs and reach only WizardTabPageHost tabs whose content is a
        /// WizardTabPageProcessQueryBase.
        /// </summary>
        private TabControlProcessResult _tabControlProcessResult;
        /// <summary>
        /// Filled from the controller/axis root group, from a product group's second layer, or with
        /// null, depending on the grouping type and the product tree's selection.
        /// </summary>
        private TreeControllerAxisProcessResult _treePressControlAndAxis;
        /// <summary>
        /// Assigned as the tab control's SharedControlsPage in InitializeComponent; nothing in this
        /// class adds controls to it.
        /// </summary>
        private UltraTabSharedControlsPage _ultraTabSharedControlsPage;

        /// <summary>
        /// Designer container; the grid, both trees, the tab control and the context menu are
        /// registered here, so Dispose releases them with the page.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Fills Panel1 of _splitContainer2 and stacks _panelLabels, docked at the top, over
        /// _panelResultGrid, which fills the rest.
        /// </summary>
        private UltraPanel _panelResult;
        /// <summary>
        /// Caption of the controller/axis tree; its bold font comes from the designer and its text
        /// from Resources in InitControl.
        /// </summary>
        private UltraLabel _labelGroupingPressControlAndAxis;
        private UltraLabel _labelGroupingProductInformation;
        /// <summary>
        /// CheckedChanged is wired in InitializeComponent to OnCheckedChangedShowDetailLists.
        /// SetTreeAndGridConfiguration sets Checked from the stored template value.
        /// </summary>
        private UltraCheckEditor _checkShowDetailLists;
        /// <summary>
        /// Anchored to the top right of _panelLabels, so it stays at the right edge when the page
        /// is resized.
        /// </summary>
        private UltraButton _buttonReport;
        /// <summary>
        /// Both rich text boxes sit over the grid, hidden, and hold the quality-not-available text;
        /// nothing in this class makes them visible.
        /// </summary>
        private RichTextBox richTextBox1;
        private RichTextBox richTextBox2;
       
        /// <summary>
        /// Chains to the private constructor first, so all controls exist before the context menu
        /// is bound to the grid. The menu is added to components so it is disposed with the page.
        /// </summary>
        public ProcessResultQueryResultPage(WizardSheetHost ownerSheet, IGlobalConfigurationService globalConfigurationService) : this()
        {
            // Sheet must be set before the context menu is created, because the menu takes its
            // configuration service from Sheet and not from the constructor argument.
            Sheet = ownerSheet;

            // The menu is only built here and not attached. OnGridProcessResultMouseDown assigns
            // it to the grid's ContextMenu when needed.
            _contextMenu = new ContextMenuGridShowCurve(_gridProcessResult, Sheet.GlobalConfigurationService);
            components.Add(_contextMenu);

            // MouseDown is the one grid event wired here instead of in InitControl; its handler
            // hands out _contextMenu, which exists only from this point on.
            _gridProcessResult.MouseDown += OnGridProcessResultMouseDown;
            // Assigned last. It is first read in OnButtonReportClick, so nothing in the
            // constructor chain depends on it.
            _globalConfigurationService = globalConfigurationService;
        }

        /// <summary>
        /// Order matters here. WizardData must be set by the base call before the tab pages and
        /// LoadDataToControls read it, and the saved configuration is applied last so that it works
        /// on a grid that already holds the rows.
        /// </summary>
        public override void FillData(ProcessResultQueryWizardData wizardData)
        {
            base.FillData(wizardData);

            // Only tabs hosted by a WizardTabPageHost whose content is a
            // WizardTabPageProcessQueryBase get the data; other tabs are skipped silently.
            foreach (var tab in _tabControlProcessResult.Tabs)
            {
                WizardTabPageHost wizardTabPageHost = tab as WizardTabPageHost;
                if (wizardTabPageHost != null)
                {
                    WizardTabPageProcessQueryBase wizardTabPageBase = wizardTabPageHost.PageContent as WizardTabPageProcessQueryBase;
                    if (wizardTabPageBase != null)
                    {
                        wizardTabPageBase.FillData(WizardData);
                    }
                }
            }

            // LoadDataToControls also hands each tab the template's result configuration, so it
            // follows the loop above that gives the same tabs their data.
            LoadDataToControls();

            SetTreeAndGridConfiguration();
        }

        #region LoadDataToControls
        /// <summary>
        /// Loads the top-level results, not a group, into the grid and period label, then prepares
        /// the grouping combo. The trees themselves are only built in
        /// OnValueChangedComboGroupingType, which reads the combo selection made here.
        /// </summary>
        public void LoadDataToControls()
        {
            // The label starts from the whole history. Selections in either tree later replace it
            // with the period of the selected group.
            UpdatePeriodText(WizardData.ProcessResultHistory);

            // Starts with the plain size label visible; the reduced-size label only appears once
            // UpdateSizeText runs for a tree selection.
            ShowOrHideDecreaseText(false);
            _gridProcessResult.FillData(this.WizardData.ProcessResultHistory);

            // The saved grouping type comes from the current template. An unknown value is only
            // logged inside FillComboboxGroupType and does not stop the rest of this method.
            FillComboboxGroupType(WizardData.ProcessResultQueryTemplateCurrent.ProcessResultQueryResultConfiguration.GroupingType);

            // The tabs are typed as UltraTab here, unlike the var loop in FillData; the casts and
            // the skipping of other tabs are the same.
            foreach (UltraTab tab in _tabControlProcessResult.Tabs)
            {
                WizardTabPageHost wizardTabPageHost = tab as WizardTabPageHost;
                if (wizardTabPageHost != null)
                {
                    WizardTabPageProcessQueryBase wizardTabPageBase = wizardTabPageHost.PageContent as WizardTabPageProcessQueryBase;
                    if (wizardTabPageBase != null)
                    {
                        // Each detail page receives the same result configuration object, so its
                        // own grid settings are read from and kept in the current template.
                        wizardTabPageBase.SetGridConfiguration(WizardData.ProcessResultQueryTemplateCurrent.ProcessResultQueryResultConfiguration);
                    }
                }
            }
        }
        #endregion

        #region SwitchPage
        /// <summary>
        /// Runs the designer setup before InitControl, because InitControl reads control names and
        /// wires handlers on controls that InitializeComponent creates.
        /// </summary>
        private ProcessResultQueryResultPage()
        {
            InitializeComponent();
            InitToolBarIconList();
            InitWizardButtonList();
            InitControl();
        }

        /// <summary>
        /// Empties all three detail grids; it is called whenever the selection no longer identifies
        /// exactly one result.
        /// </summary>
        private void ClearProcessDetailTabs()
        {
            _pageObserver.ClearGrid();
            _pageTolerance.ClearGrid();
            _pageParameter.ClearGrid();
        }
        #endregion

        #region FillComboboxGroupType
        /// <summary>
        /// Rebuilds the four grouping choices, each carrying its ProcessResultGroupingType as
        /// DataValue, and selects the one that matches the saved type. A type outside the four
        /// throws inside the try, so it is only logged and the combo is left filled with no
        /// matching selection.
        /// </summary>
        private void FillComboboxGroupType(ProcessResultGroupingType currentGroupingType)
        {
            // The try covers both the item list and the selection, so an exception from the combo
            // calls is logged the same way as the out-of-range type.
            try
            {
                // Clearing first makes repeated calls safe to stack: each call leaves exactly four
                // items and never duplicates.
                _comboGroupingType.Items.Clear();

                // Each ValueListItem pairs the enum value with localized text from Resources.
                // OnValueChangedComboGroupingType casts the enum value back from DataValue.
                var itemPressControlAxis = new ValueListItem(ProcessResultGroupingType.Layer1PressControlAndAxisLayer2NotUsed, Resources.StrGroupingTypePressControlAxis);
                _comboGroupingType.Items.Add(itemPressControlAxis);
                var itemPressControlAxisAndProductInformation = new ValueListItem(ProcessResultGroupingType.Layer1PressControlAndAxisLayer2ProductInformation, Resources.StrGroupingTypePressControlAxisAndProductInformation);
                _comboGroupingType.Items.Add(itemPressControlAxisAndProductInformation);
                var itemProductInformation = new ValueListItem(ProcessResultGroupingType.Layer1ProductInformationLayer2NotUsed, Resources.StrGroupingTypeProductInformation);
                _comboGroupingType.Items.Add(itemProductInformation);
                var itemProductInformationAndThenByPressControlAxis = new ValueListItem(ProcessResultGroupingType.Layer1ProductInformationLayer2PressControlAndAxis, Resources.StrGroupingTypeProductInformationAndThenByPressControlAxis);
                _comboGroupingType.Items.Add(itemProductInformationAndThenByPressControlAxis);

                // The item object itself is selected, not an index, so the selection stays tied to
                // the enum value even if the order of the Add calls changes.
                switch (currentGroupingType)
                {
                    case ProcessResultGroupingType.Layer1PressControlAndAxisLayer2NotUsed:
                        _comboGroupingType.SelectedItem = itemPressControlAxis;
                        break;
                    case ProcessResultGroupingType.Layer1PressControlAndAxisLayer2ProductInformation:
                        _comboGroupingType.SelectedItem = itemPressControlAxisAndProductInformation;
                        break;
                    case ProcessResultGroupingType.Layer1ProductInformationLayer2NotUsed:
                        _comboGroupingType.SelectedItem = itemProductInformation;
                        break;
                    case ProcessResultGroupingType.Layer1ProductInformationLayer2PressControlAndAxis:
                        _comboGroupingType.SelectedItem = itemProductInformationAndThenByPressControlAxis;
                        break;

                    default:
                        // Thrown only to reach the catch below, so no exception leaves this
                        // method.
                        throw new ArgumentOutOfRangeException("currentGroupingType");
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
        #endregion

        #region Init Forms and Controls
        /// <summary>
        /// Computed again on every read, whereas _gridId is captured once in InitControl; both
        /// yield the page name, a dot and the grid name. For example, a page named
        /// ProcessResultQueryResultPage gives ProcessResultQueryResultPage._gridProcessResult.
        /// </summary>
        private string GridId
        {
            get
            {
               // GridId and _gridId give the same text while Name and the grid's Name keep their
               // designer values. SetTreeAndGridConfiguration reads with GridId, while
               // UpdateGridConfiguration and the configuration dialog use _gridId.
               return Name + @"." + _gridProcessResult.Name;
            }
        }

        private void InitControl()
        {
            // HelpKey selects the online help topic used for this page.
            HelpKey = OnlineHelpKey.ProcessResultQueryResult;

            // Name and _gridProcessResult.Name already hold their designer values here, because
            // InitializeComponent ran first.
            _gridId = Name + @"." + _gridProcessResult.Name;

            this.Text = Resources.StrSearchResult;
            // Runtime texts from Resources replace the designer texts set in InitializeComponent,
            // such as the button text and the grouping captions below.
            this._buttonConfigGrid.Text = Resources.ButtonGridDetail;
            // Puts both size labels on the same spot so that switching their visibility looks like
            // one label changing text.
            this._labelSize.Location = _labelSizeBeforeDecrease.Location;

            // Fill docking lets the page take its parent's whole client area; the designer size of
            // 1200 by 700 applies only until the page is docked.
            this.Dock = DockStyle.Fill;

            this._groupingTypeCaption.Text = Resources.StrGroupingCaption;
            this._labelGroupingPressControlAndAxis.Text = Resources.StrGroupingByPressControlAndAxis;
            this._labelGroupingProductInformation.Text = Resources.StrGroupingByProductInformation;

            // The designer sets UseMultipleColumnLayout to false on both trees. InitControl runs
            // after InitializeComponent, so the true value set here is the one that holds.
            this._treePressControlAndAxis.UseMultipleColumnLayout = true;
            this._treeProductInformation.UseMultipleColumnLayout = true;

            this._checkShowDetailLists.Text = Resources.StrShowDetailLists;
            // The tab pages are created after the page name and captions are set, and before the
            // handlers below are attached.
            InitTabPages();

            // Event Handlers           
            this._treePressControlAndAxis.AfterSelect += OnAfterSelectTreeControllerProcessResult;
            // Each tree has its own AfterSelect handler, because each sets a different grid filter
            // and refills the other tree in a different two-layer mode.
            this._treeProductInformation.AfterSelect += OnAfterSelectTreeProductInformationProcessResult;
            this._buttonConfigGrid.Click += OnButtonConfigGridClick;
            // AfterSelectChange drives the detail tabs. UpdateGridConfiguration is a grid event
            // that leads to the layout being saved into the template.
            this._gridProcessResult.AfterSelectChange += OnGridProcessResultAfterSelectChange;
            this._gridProcessResult.UpdateGridConfiguration += OnGridProcessResultUpdateGridConfiguration;
            // VisibleChanged and Enter work as a pair: entering the page turns the grid's change
            // handling on, and hiding the page turns it off.
            this.VisibleChanged += OnProcessResultQueryResultPageVisibleChanged;
            this.Enter += OnProcessResultQueryResultPageEnter;
            this._buttonReport.Text = Resources.ButtonCreateReport;
            // The combo's ValueChanged and the checkbox's CheckedChanged are not wired here,
            // because InitializeComponent attaches them.
            this._buttonReport.Click += OnButtonReportClick;
        }
        
        /// <summary>
        /// Adds the tolerance, observer and parameter pages in that order and selects the first
        /// one. All three report changes through the same OnTabPageDataChanged handler.
        /// </summary>
        private void InitTabPages()
        {
            // The pages also get the data again through the tab loop in FillData, so this call
            // during construction is not the only place they are filled.
            _pageTolerance = new TabPageProcessResultTolerance();
            _pageTolerance.FillData(WizardData);
            _pageTolerance.TabPageDataChanged += OnTabPageDataChanged;
            _tabControlProcessResult.AddUserControlAsTabPage(_pageTolerance);

            _pageObserver = new TabPageProcessResultObserver();
            _pageObserver.FillData(WizardData);
            _pageObserver.TabPageDataChanged += OnTabPageDataChanged;
            _tabControlProcessResult.AddUserControlAsTabPage(_pageObserver);

            _pageParameter = new TabPageProcessResultParameter();
            _pageParameter.FillData(WizardData);
            _pageParameter.TabPageDataChanged += OnTabPageDataChanged;
            _tabControlProcessResult.AddUserControlAsTabPage(_pageParameter);
            // Tabs[0] is the tolerance page, the first one added above.
            _tabControlProcessResult.SelectedTab = _tabControlProcessResult.Tabs[0];
        }

        private void InitToolBarIconList()
        {
            // The toolbar icons made visible for this page are backward, forward, help, save and
            // save-as.
            AddToolBarIconToVisible(ToolBarKey.Backward);
            AddToolBarIconToVisible(ToolBarKey.Forward);
            AddToolBarIconToVisible(ToolBarKey.Help);
            AddToolBarIconToVisible(ToolBarKey.Save);
            AddToolBarIconToVisible(ToolBarKey.SaveAs);
        }

        private void InitWizardButtonList()
        {
            // Among the wizard buttons this page shows backward, export and close, but no forward
            // button, although the toolbar list includes Forward.
            AddWizardButtonToVisible(WizardButtonKey.Backward);
            AddWizardButtonToVisible(WizardButtonKey.Export);
            AddWizardButtonToVisible(WizardButtonKey.Close);
        }
        #endregion

        #region On Handler Trees & GridProcessResult
        /// <summary>
        /// Sets the grid's controller/axis filter from the selected node's group when the node is
        /// an axis or controller node. Any other node, or no selection, clears that filter and uses
        /// the node's Tag, or the top node's Tag, as the group.
        /// </summary>
        private void OnAfterSelectTreeControllerProcessResult(object sender, EventArgs e)
        {
            // Both trees use single selection, as set through their Override in
            // InitializeComponent, so only selectedNodes[0] is examined.
            SelectedNodesCollection selectedNodes = _treePressControlAndAxis.SelectedNodes;
            PressControlAndAxisRelatedProcessResultGroup group;

            if (selectedNodes != null && selectedNodes.Count > 0)
            {
                //Check if it is a Value Node with Filter or Table Node with filter
                UltraTreeNode ntn = selectedNodes[0];
                TreeNodeAxis tna = ntn as TreeNodeAxis;
                TreeNodeController tnc = ntn as TreeNodeController;

                if (tna != null)
                {
                    group = tna.AssociatedGroup;
                    // Axis and controller nodes both carry an AssociatedGroup whose Filter
                    // restricts the grid; the two branches differ only in the node type.
                    _gridProcessResult.SetPressControlAndAxisFilter(group.Filter);
                }
                else if (tnc != null)
                {
                    group = tnc.AssociatedGroup;
                    _gridProcessResult.SetPressControlAndAxisFilter(group.Filter);
                }
                else
                {
                    // For a node that is neither an axis nor a controller node, the group comes
                    // from Tag. It is null when Tag holds another type, and the labels and the
                    // second tree are then left unchanged.
                    group = ntn.Tag as PressControlAndAxisRelatedProcessResultGroup;
                    _gridProcessResult.ClearPressControlAndAxisFilter();
                }
            }
            else
            {
                // With nothing selected, the top node's Tag is used. TopNode is dereferenced
                // directly, so the tree must hold at least one node when this branch runs.
                group = _treePressControlAndAxis.TopNode.Tag as PressControlAndAxisRelatedProcessResultGroup;
                _gridProcessResult.ClearPressControlAndAxisFilter();
            }

            // The detail tabs are cleared before the first row is selected, because the filtered
            // grid may no longer contain the row they showed.
            ClearProcessDetailTabs();
            _gridProcessResult.SelectFirstRow();

            if (group != null)
            {
                // Both labels now describe the selected group instead of the whole result.
                // UpdatePeriodText hides the period label when the group has no history.
                UpdatePeriodText(group.ProcessResultHistory);
                // UpdateSizeText reads DecreaseInfo without a null check, so any group that
                // reaches here must carry a ProcessResultHistory with DecreaseInfo set.
                UpdateSizeText(group.ProcessResultHistory);

                // The grouping type is read from the template, which
                // OnValueChangedComboGroupingType keeps in step with the combo.
                var enumGroupingType = WizardData.ProcessResultQueryTemplateCurrent.ProcessResultQueryResultConfiguration.GroupingType;
                switch (enumGroupingType)
                {
                    // In these three modes this tree is the only tree, the unused one, or the
                    // second layer, so a selection in it refills nothing.
                    case ProcessResultGroupingType.Layer1PressControlAndAxisLayer2NotUsed:
                        break;

                    case ProcessResultGroupingType.Layer1ProductInformationLayer2NotUsed:
                        break;

                    case ProcessResultGroupingType.Layer1ProductInformationLayer2PressControlAndAxis:
                        break;

                    // Only when controller/axis is the first grouping layer does this tree drive
                    // the product tree. The product filter is reset and the product tree is
                    // refilled with the subgroups of the selected group, so the second tree always
                    // matches the first.
                    case ProcessResultGroupingType.Layer1PressControlAndAxisLayer2ProductInformation:
                        // Clearing the product filter first stops a filter taken from the previous
                        // product tree from restricting the grid after that tree is replaced.
                        _gridProcessResult.ClearProductInformationFilter();
                        _treeProductInformation.FillData(group.SecondLayerGroupingRoot);
                        break;
                    default:
                        // Reached only for a grouping type outside the four known values.
                        throw new InvalidOperationException();
                }
            }
        }

        /// <summary>
        /// Mirrors the controller/axis handler for the product-information tree. Product nodes set
        /// the product filter; any other node, or an empty selection, clears it and takes the group
        /// from a Tag.
        /// </summary>
        private void OnAfterSelectTreeProductInformationProcessResult(object sender, EventArgs e)
        {
            // The same single-selection rule applies as for the controller/axis tree: only the
            // first selected node counts.
            SelectedNodesCollection selectedNodes = _treeProductInformation.SelectedNodes;
            ProductInformationRelatedProcessResultGroup group;

            if (selectedNodes != null && selectedNodes.Count > 0)
            {
                //Check if it is a Value Node with Filter or Table Node with filter
                UltraTreeNode ntn = selectedNodes[0];
                TreeNodeProductInformation tna = ntn as TreeNodeProductInformation;

                if (tna != null)
                {
                    group = tna.AssociatedGroup;
                    _gridProcessResult.SetProductInformationFilter(group.Filter);
                }
                else
                {
                    // Any other node, such as a root, gives its group through Tag and clears the
                    // product filter. A Tag of another type leaves group null and the labels
                    // unchanged.
                    group = ntn.Tag as ProductInformationRelatedProcessResultGroup;
                    _gridProcessResult.ClearProductInformationFilter();
                }
            }

            else
            {
                // TopNode is dereferenced without a check, so the product tree must hold at least
                // one node when nothing is selected.
                group = _treeProductInformation.TopNode.Tag as ProductInformationRelatedProcessResultGroup;
                _gridProcessResult.ClearProductInformationFilter();
            }
            //Clear Grid Detail
            ClearProcessDetailTabs();
            _gridProcessResult.SelectFirstRow();

            if (group != null)
            {
                this.UpdatePeriodText(group.ProcessResultHistory);
                UpdateSizeText(group.ProcessResultHistory);
                var enumGroupingType = WizardData.ProcessResultQueryTemplateCurrent.ProcessResultQueryResultConfiguration.GroupingType;
                switch (enumGroupingType)
                {
                    // In these three modes the product tree is the unused tree, the second layer,
                    // or the only tree, so a selection in it refills nothing.
                    case ProcessResultGroupingType.Layer1PressControlAndAxisLayer2NotUsed:
                        break;
                    case ProcessResultGroupingType.Layer1PressControlAndAxisLayer2ProductInformation:
                        break;
                    case ProcessResultGroupingType.Layer1ProductInformationLayer2NotUsed:
                        break;
                    // Here the product tree is the first layer, so the controller/axis filter is
                    // reset and that tree is rebuilt from the selected product group's second
                    // layer.
                    case ProcessResultGroupingType.Layer1ProductInformationLayer2PressControlAndAxis:
                        // This mirrors the controller/axis handler: the controller/axis filter
                        // left from the old second tree is dropped before that tree is rebuilt
                        // from the selected product group.
                        _gridProcessResult.ClearPressControlAndAxisFilter();
                        _treePressControlAndAxis.FillData(group.SecondLayerGroupingRoot);
                        break;
                    default:
                        throw new InvalidOperationException();
                }
            }
        }

        #endregion
     
        /// <summary>
        /// Opens the column and sort dialog for the result grid. Only on OK is the result stored in
        /// the template configuration and applied to the grid.
        /// </summary>
        private void OnButtonConfigGridClick(object sender, EventArgs e)
        {
            // The dialog receives the grid, _gridId and the grid's list of columns not to show.
            // The using block disposes the dialog once it has closed.
            using (GridSortCriteria dialog = new GridSortCriteria(_gridProcessResult, _gridId, _gridProcessResult.ColumnsDontShow))
            {
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // The dictionary belongs to the current template configuration, so the change
                    // is made in place there and not in a copy held by this page.
                    Dictionary<string, GridSortCriteriaData> gridSortCriteriaDicts = WizardData.ProcessResultQueryTemplateCurrent.ProcessResultQueryResultConfiguration.GridSortCriteriaDictionary;
                    // Removing the entry first turns Add into a replace. Remove returns false for
                    // an absent key, so a first-time save works the same way.
                    gridSortCriteriaDicts.Remove(dialog.GridIdentifierName);
                    try
                    {
                       gridSortCriteriaDicts.Add(dialog.GridIdentifierName, dialog.GridSortCriteriaData);
                    }
                    catch (ArgumentException argumentException)
                    {
                        Logger.Error(argumentException);
                    }
                    // The grid gets the same data object that was just stored, so the template and
                    // the grid hold one layout.
                    GridSortCriteriaData data = dialog.GridSortCriteriaData;
                    _gridProcessResult.SetGridConfiguration(data);
                }
            }
        }

        /// <summary>
        /// Collapses or restores the lower half of _splitContainer2, which holds the detail tabs,
        /// and stores the choice in the template. SetTreeAndGridConfiguration sets this checkbox
        /// from that stored value.
        /// </summary>
        private void OnCheckedChangedShowDetailLists(object sender, EventArgs e)
        {
            bool show = _checkShowDetailLists.Checked;
            // Collapsing Panel2 gives its space to Panel1, so the labels and grid take the full
            // height of the right side.
            _splitContainer2.Panel2Collapsed = !show;
            WizardData.ProcessResultQueryTemplateCurrent.ProcessResultQueryResultConfiguration.ShowDetailLists = show;
        }

        /// <summary>
        /// The detail tabs show data only when exactly one row is selected. Zero or several
        /// selected rows clear them.
        /// </summary>
        private void OnGridProcessResultAfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            SelectedRowsCollection selectedRows = _gridProcessResult.Selected.Rows;
            if (selectedRows != null && selectedRows.Count == 1)
            {
                // Count is 1, so the loop body runs once; foreach serves only to take the row out
                // of the collection.
                foreach (UltraGridRow row in selectedRows)
                {
                    // Each grid row is bound to an UltraDataRow whose Tag holds the
                    // ProcessResultBase; the three detail pages are filled from that object.
                    var listObject = row.ListObject;

                    var drv = listObject as UltraDataRow;
                    if (drv != null)
                    {
                        var tag = drv.Tag;

                        // A Tag that is not a ProcessResultBase leaves the tabs as they were and
                        // logs nothing; only a row without an UltraDataRow is logged.
                        var pressResult = tag as ProcessResultBase;
                        if (pressResult != null)
                        {
                            // All three pages are filled from the same result object, in the order
                            // observer, tolerance, parameter.
                            _pageObserver.FillData(pressResult);
                            _pageTolerance.FillData(pressResult);
                            _pageParameter.FillData(pressResult);
                        }
                    }
                    else
                    {
                        Logger.Error(@"There is no Data Class behind the Grid Row. ");
                    }
                }
            }
            else
            {
                ClearProcessDetailTabs();
            }
        }
        /// <summary>
        /// On a right click, attaches the curve context menu only when the selected result depends
        /// on an axis, otherwise removes it. The choice is made on mouse down so it is in place
        /// when the menu would open.
        /// </summary>
        private void OnGridProcessResultMouseDown(object sender, MouseEventArgs e)
        {
            // The cast guards against a sender other than a grid. After this check the code works
            // on the _gridProcessResult field, not on grid.
            UltraGrid grid = sender as UltraGrid;
            if (grid == null)
            {
                return;
            }
     
            // Left and middle clicks leave the grid's current ContextMenu unchanged.
            if (e.Button == MouseButtons.Right)
            {
                if (_gridProcessResult.IsAxisDependedResultSelected())
                    _gridProcessResult.ContextMenu = _contextMenu;
                else
                    _gridProcessResult.ContextMenu = null;
            }      
        }
       
        /// <summary>
        /// Raised by the grid when its layout changes; the new layout is copied into the template
        /// configuration.
        /// </summary>
        private void OnGridProcessResultUpdateGridConfiguration(object sender, EventArgs e)
        {
            UpdateGridConfiguration();
        }
        /// <summary>
        /// Together with the VisibleChanged handler, this turns the grid's change handling on when
        /// the page is entered and off when the page is hidden.
        /// </summary>
        private void OnProcessResultQueryResultPageEnter(object sender, EventArgs e)
        {
            // Only the event arguments are logged, at debug level.
            Logger.Debug(e);
            _gridProcessResult.EnabledGridChangeHandler();
        }

        private void OnProcessResultQueryResultPageVisibleChanged(object sender, EventArgs e)
        {
            Logger.Debug(e);

            // Becoming visible again does not turn the handler back on here; that happens in the
            // Enter handler.
            if (!Visible)
            {
                _gridProcessResult.DisabledGridChangeHandler();
            }
        }

        /// <summary>
        /// Stores the new grouping type, drops both grid filters and empties both grouping slots,
        /// then fills the trees and moves the matching panels into the slots. The single-layer
        /// modes use slot 1 only and collapse Panel2; the two-layer modes use both.
        /// </summary>
        private void OnValueChangedComboGroupingType(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // DataValue holds the ProcessResultGroupingType assigned in FillComboboxGroupType,
                // so the cast matches those items.
                if (_comboGroupingType.SelectedItem == null)
                {
                    // Returning here still runs the finally block, so the cursor is reset even
                    // when no item is selected.
                    return;
                }
                // The unboxing cast needs DataValue to be exactly a ProcessResultGroupingType,
                // which is true for every item FillComboboxGroupType adds.
                ProcessResultGroupingType newGroupigType = (ProcessResultGroupingType)_comboGroupingType.SelectedItem.DataValue;
                // Writing the type back keeps the template in step with the combo. Both
                // AfterSelect handlers read the type from the template, not from the combo.
                WizardData.ProcessResultQueryTemplateCurrent.ProcessResultQueryResultConfiguration.GroupingType = newGroupigType;
                // Both filters are dropped because the trees that set them are about to be
                // refilled from different roots.
                _gridProcessResult.ClearPressControlAndAxisFilter();
                _gridProcessResult.ClearProductInformationFilter();

                // Clearing the slots only removes the panels from them and does not dispose them;
                // the matching panels are added back in the switch below.
                _panelGrouping1.ClientArea.Controls.Clear();
                _panelGrouping2.ClientArea.Controls.Clear();

                switch (newGroupigType)
                {
                    case ProcessResultGroupingType.Layer1PressControlAndAxisLayer2NotUsed:
                        _treePressControlAndAxis.FillData(WizardData.PressControlAndAxisRelatedRootGroup);
                        // In a single-layer mode the unused tree is filled with null so that it
                        // holds no groups from an earlier mode.
                        _treeProductInformation.FillData(null);
                        // A control has only one parent, so adding a panel to a slot moves it
                        // there; clearing both slots first means the previous placement cannot
                        // remain.
                        _panelGrouping1.ClientArea.Controls.Add(_panelPressControlAndAxis);
                        _splitContainerGrouping.Panel1Collapsed = false;
                        // Collapsing Panel2 gives the first slot the full height of the grouping
                        // area.
                        _splitContainerGrouping.Panel2Collapsed = true;
                        break;

                    case ProcessResultGroupingType.Layer1PressControlAndAxisLayer2ProductInformation:
                        _treePressControlAndAxis.FillData(WizardData.PressControlAndAxisRelatedRootGroup);
                        // The second tree is filled from the root's SecondLayerGroupingRoot only
                        // when a root group exists; the first tree's FillData is given the root
                        // even when it is null.
                        if (WizardData.PressControlAndAxisRelatedRootGroup != null)
                        {
                            _treeProductInformation.FillData(WizardData.PressControlAndAxisRelatedRootGroup.SecondLayerGroupingRoot);
                        }
                        _panelGrouping1.ClientArea.Controls.Add(_panelPressControlAndAxis);
                        _panelGrouping2.ClientArea.Controls.Add(_panelProductInformation);
                        _splitContainerGrouping.Panel1Collapsed = false;
                        _splitContainerGrouping.Panel2Collapsed = false;
                        break;

                    case ProcessResultGroupingType.Layer1ProductInformationLayer2NotUsed:
                        // The product root group fills the first layer, and the controller/axis
                        // tree is emptied with null as in the other single-layer mode.
                        _treeProductInformation.FillData(WizardData.ProductInformationRelatedProcessResultGroup);
                        _treePressControlAndAxis.FillData(null);

                        _panelGrouping1.ClientArea.Controls.Add(_panelProductInformation);
                        _splitContainerGrouping.Panel1Collapsed = false;
                        _splitContainerGrouping.Panel2Collapsed = true;
                        break;

                    case ProcessResultGroupingType.Layer1ProductInformationLayer2PressControlAndAxis:
                        _treeProductInformation.FillData(WizardData.ProductInformationRelatedProcessResultGroup);
                        if (WizardData.ProductInformationRelatedProcessResultGroup != null)
                        {
                            _treePressControlAndAxis.FillData(WizardData.ProductInformationRelatedProcessResultGroup.SecondLayerGroupingRoot);
                        }

                        _panelGrouping1.ClientArea.Controls.Add(_panelProductInformation);
                        _panelGrouping2.ClientArea.Controls.Add(_panelPressControlAndAxis);
                        _splitContainerGrouping.Panel1Collapsed = false;
                        _splitContainerGrouping.Panel2Collapsed = false;
                        break;
                    default:
                        throw new InvalidOperationException();
                }
            }
            finally
            {
                // Runs even when an unknown grouping type throws, so the wait cursor never stays
                // on.
                Cursor.Current = Cursors.Default;
            }
        }

        #region OnButtonReportClick
        /// <summary>
        /// Asks which detail lists to include, removes the excluded ones from the query result,
        /// writes the result as XML to a fixed file in the template folder and transforms it into
        /// an HTML file next to it. It then puts the lists back and shows the HTML.
        /// </summary>
        private void OnButtonReportClick(object sender, EventArgs e)
        {
            ProcessResultQueryResult prqr = WizardData.ProcessResultQueryResult;
            // The file name is fixed, so each report writes to the same XML and HTML file names in
            // the default query template folder.
            string templatePath = Path.Combine(_globalConfigurationService.DefaultQueryTemplateFolderPath, @"ProcessResultQuery_Result.xml");
            // The HTML file name is the XML path with .html appended, for example
            // ProcessResultQuery_Result.xml.html.
            string htmlPath = templatePath + ".html";
            // dataCount is passed by ref to the settings dialog; its value is not read afterwards
            // in this method.
            int dataCount = 0;
            // ReportSettings receives the query result itself, the same object whose lists are
            // cleared below when the user excludes them.
            using (ReportSettings configurationsForm = new ReportSettings(_globalConfigurationService, prqr, ref dataCount))
            {
                DialogResult rc = configurationsForm.ShowDialog();
                // On any result other than OK, nothing is cleared, written or shown.
                if (rc == DialogResult.OK)
                {
                    #region options for creating Reports
                    // Each unchecked option backs up and clears the matching lists, so the
                    // serialized result omits them.
                    if (!configurationsForm.ReportTolerances)
                    {
                        prqr.BackupAndClearPressResultTolerances();
                    }
                    if (!configurationsForm.ReportObservers)
                    {
                        prqr.BackupAndClearPressResultObservers();
                    }
                    if (!configurationsForm.ReportParameters)
                    {
                        prqr.BackupAndClearPressResultParameters();
                    }
                    #endregion

                    // The try starts after the lists are cleared, so the finally block restores
                    // them even when serialization or the file check throws.
                    try
                    {
                    string resource_name;
                    // The current UI culture's LCID picks the XSL resource name. Three LCIDs have
                    // their own stylesheet; every other LCID uses the EN stylesheet.
                    switch (CultureInfo.CurrentUICulture.LCID)
                    {
                        case 1031:
                            resource_name = @"EvmeVan.DataQueryModelReporter_DE.xsl";
                            break;
                        case 1033:
                            resource_name = @"EvmeVan.DataQueryModelReporter_EN.xsl";
                            break;
                        case 1036:
                            resource_name = @"EvmeVan.DataQueryModelReporter_FR.xsl";
                            break;
                        default:
                            resource_name = @"EvmeVan.DataQueryModelReporter_EN.xsl";
                            break;
                    }
                    // WizardData.ProcessResultQueryResult is the same object as prqr, so the
                    // serialized data is the one with the excluded lists cleared.
                    XmlToolkit.SerializeObjectToFile(WizardData.ProcessResultQueryResult, templatePath, resource_name, htmlPath);
                    //only certain amount of data can be transfered to html ouput (16 MB)
                    FileInfo fileInfo = new FileInfo(htmlPath);
                    // A file of exactly two bytes is treated as a transformation that did not run.
                    // It is overwritten with a small page that holds the size message, and a
                    // warning is logged.
                    if (fileInfo.Length == 2)
                    {
                        // The replacement content is two lines, a bare head element and a body
                        // with the localized size message, written over the HTML file.
                        string[] output = new[] { @"<head/>", @"<body><p>" + Resources.StrReportSizeToBig + @"</p></body>" };
                        FileToolkit.WriteTextFile(output, htmlPath);
                        Logger.Warn(@"XML document exceeds 16MB. XSL transformation was not executed.");
                    }
                    }
                    finally
                    {
                    #region restore data if necessary
                    // All three restores run regardless of the options chosen, so the wizard data
                    // holds every list again before the report is shown.
                    prqr.RestorePressResultTolerances();
                    prqr.RestorePressResultObservers();
                    prqr.RestoreParameters();
                    #endregion
                    }

                    // The viewer opens htmlPath after the data is restored, whether the file holds
                    // the transformed report or the size message. The using block disposes the
                    // viewer after its dialog closes.
                    using (Reporter reporter = new Reporter(htmlPath))
                    {
                        reporter.ShowDialog();
                    }
                }
            }
        }
        #endregion

        #region Configuration
        /// <summary>
        /// Applies the saved settings after the grid has its rows: the grid layout stored under
        /// GridId, the detail-list switch and both tree configurations. It ends by selecting the
        /// first row.
        /// </summary>
        private void SetTreeAndGridConfiguration()
        {
            // The dictionary is read from the current template, the same dictionary that
            // OnButtonConfigGridClick and UpdateGridConfiguration write to.
            Dictionary<string, GridSortCriteriaData> gridSortCriteriaDictionary = WizardData.ProcessResultQueryTemplateCurrent.ProcessResultQueryResultConfiguration.GridSortCriteriaDictionary;
            GridSortCriteriaData gridSortCriteriaData;
            try
            {
                // The dictionary indexer throws KeyNotFoundException when nothing has been saved
                // for this grid yet. That case is logged at debug level and the grid keeps its
                // designer layout.
                gridSortCriteriaData = gridSortCriteriaDictionary[GridId];
                // A null value stored under the key is skipped in the same way as a missing key.
                if (gridSortCriteriaData != null)
                {
                    _gridProcessResult.SetGridConfiguration(gridSortCriteriaData);
                }
            }
            catch (KeyNotFoundException)
            {
                Logger.Debug(@"No configuration exists for the Grid.");
            }
            _checkShowDetailLists.Checked = WizardData.ProcessResultQueryTemplateCurrent.ProcessResultQueryResultConfiguration.ShowDetailLists;
            // The panel is also set directly, so the layout follows the stored value even when
            // Checked did not change and no CheckedChanged ran.
            _splitContainer2.Panel2Collapsed = !_checkShowDetailLists.Checked;

            TreeConfigurationData treeConfigurationData =
                       WizardData.ProcessResultQueryTemplateCurrent.ProcessResultQueryResultConfiguration.PressControlAndAxisTreeConfigurationData;
            // Each tree gets its own stored configuration object from the template:
            // controller/axis first, then product information.
            _treePressControlAndAxis.SetConfigurationData(treeConfigurationData);
            treeConfigurationData =
                       WizardData.ProcessResultQueryTemplateCurrent.ProcessResultQueryResultConfiguration.ProductInformationTreeConfigurationData;
            _treeProductInformation.SetConfigurationData(treeConfigurationData);

            // The first row is selected after the grid layout is applied, because the layout may
            // change which row comes first.
            _gridProcessResult.SelectFirstRow();
        }

        /// <summary>
        /// Exactly one of the two size labels is visible at any time: the red reduced-size label
        /// when true, the plain size label when false.
        /// </summary>
        private void ShowOrHideDecreaseText(bool isDiscreased)
        {
            this._labelSizeBeforeDecrease.Visible = isDiscreased;
            this._labelSize.Visible = !isDiscreased;
        }

       

        /// <summary>
        /// Reads the grid's current layout and stores it under _gridId, replacing any earlier
        /// entry. If the grid has already been destroyed, GetConfiguration throws
        /// ZentanorDbGridDestroyedException, and that case is only logged at debug level.
        /// </summary>
        private void UpdateGridConfiguration()
        {
            // Logs at debug level whether the window handle exists when the layout is saved.
            Logger.Debug(IsHandleCreated);
            try
            {
                // GetConfiguration is called statically on the dialog class, so the layout is read
                // without opening the dialog.
                GridSortCriteriaData gridSortCriteriaData = GridSortCriteria.GetConfiguration(_gridId, _gridProcessResult);
                if (gridSortCriteriaData != null)
                {
                    try
                    {
                        // As in OnButtonConfigGridClick, removing first turns the Add below into a
                        // replace; Remove on a missing key returns false without throwing.
                        WizardData.ProcessResultQueryTemplateCurrent.ProcessResultQueryResultConfiguration.GridSortCriteriaDictionary.Remove(_gridId);
                    }
                    catch (ArgumentNullException)
                    {
                        Logger.Fatal(@"The Grid identifier is null.");
                    }
                    try
                    {
                        WizardData.ProcessResultQueryTemplateCurrent.ProcessResultQueryResultConfiguration.GridSortCriteriaDictionary.Add(_gridId, gridSortCriteriaData);
                    }
                    catch (ArgumentNullException)
                    {
                        Logger.Fatal(@"The Grid identifier is null.");
                    }
                    catch (ArgumentException)
                    {
                        Logger.Fatal(@"The Grid already contains a Grid configuration with ID=" + _gridId + @".");
                    }
                }
            }
            catch (ZentanorDbGridDestroyedException)
            {
                Logger.Debug(@"The Grid where to get the configuration is null. This can be caused by closing the Application.");
            }
        }
        #endregion

        #region Update Labels

        /// <summary>
        /// Shows the From and To of the history's Period with milliseconds; with no history or no
        /// period the label is hidden. Both From and To must hold values, because .Value is read on
        /// each.
        /// </summary>
        private void UpdatePeriodText(ProcessResultHistory processResultHistory)
        {
            if (processResultHistory != null && processResultHistory.Period != null)
            {
                Timespan timespan = processResultHistory.Period;

                if (timespan != null)
                {
                    _labelPeriod.Visible = true;
                    string from = DateTimeConverter.ConvertToDateTimeFormatWithMilliseconds(timespan.From.Value);
                    string to = DateTimeConverter.ConvertToDateTimeFormatWithMilliseconds(timespan.To.Value);
                    // InvariantCulture affects only the format call, because the two date strings
                    // come already formatted from DateTimeConverter.
                    _labelPeriod.Text = string.Format(CultureInfo.InvariantCulture, Resources.StrProcessResultsFromTo, from, to);
                    return;
                }
            }
            // Reached for a null history or a null period.
            _labelPeriod.Visible = false;
        }

        /// <summary>
        /// Picks the label from DecreaseInfo.IsDecreased. A reduced list passes OriginalSize and
        /// Size, in that order, to the reduced-total text, for example 5000 and 1000; otherwise
        /// only Size goes to the plain total text.
        /// </summary>
        private void UpdateSizeText(ProcessResultHistory processResultHistory)
        {
            DecreaseInfo decreaseInfo = processResultHistory.DecreaseInfo;
            ShowOrHideDecreaseText(decreaseInfo.IsDecreased);

            if (decreaseInfo.IsDecreased)
            {
                // Only the label that ShowOrHideDecreaseText just made visible gets new text; the
                // hidden label keeps its previous text.
                _labelSizeBeforeDecrease.Text = string.Format(CultureInfo.InvariantCulture, Resources.StrProcessResultListReducedTotal, decreaseInfo.OriginalSize, decreaseInfo.Size);
            }
            else
            {
                _labelSize.Text = string.Format(CultureInfo.InvariantCulture, Resources.StrProcessResultAmountTotal, decreaseInfo.Size);
            }
        }
        #endregion

        #region .NET Kram

        /// <summary>
        /// Disposing components also releases the grid, the trees, the tab control and the context
        /// menu, because they were created with or added to that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, the call comes from finalization, and the managed controls
            // in components are not touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class releases its own resources after the components, in both the
            // disposing and the finalizer path.
            base.Dispose(disposing);
        }



        /// <summary>
        /// Designer layout. _splitContainer1 puts the grouping area on the left and
        /// _splitContainer2 on the right, with the result grid above the detail tabs. The grouping
        /// area stacks the combo over _splitContainerGrouping, whose two halves start holding the
        /// controller/axis and product panels. The grid's single band defines the result columns,
        /// some of them hidden, with multi-column header sorting. colCurveId and colTime are
        /// created with sort positions 0 and 1 and ascending indicators. The same number is passed
        /// to the colImage column and to the Priorities value list.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            Appearance appearance165 = new Appearance();
            UltraGridBand ultraGridBand1 = new UltraGridBand(@"Band 0", -1);
            UltraGridColumn ultraGridColumn1 = new UltraGridColumn("colController");
            UltraGridColumn ultraGridColumn8 = new UltraGridColumn("colIdent1");
            UltraGridColumn ultraGridColumn9 = new UltraGridColumn("colIdent2");
            UltraGridColumn ultraGridColumn10 = new UltraGridColumn("colIdent3");
            UltraGridColumn ultraGridColumn11 = new UltraGridColumn("colIdent4");
            UltraGridColumn ultraGridColumn7 = new UltraGridColumn(@"colImage", -1, 27235872);
            Appearance appearance166 = new Appearance();
            UltraGridColumn ultraGridColumn24 = new UltraGridColumn("colTotalQuality");
            UltraGridColumn ultraGridColumn14 = new UltraGridColumn("colQuality");
            UltraGridColumn ultraGridColumn16 = new UltraGridColumn("colSumQualityObserver");
            UltraGridColumn ultraGridColumn6 = new UltraGridColumn("colAxis");
            UltraGridColumn ultraGridColumn13 = new UltraGridColumn(@"colTime", -1, null, 1, SortIndicator.Ascending, false);
            UltraGridColumn ultraGridColumn15 = new UltraGridColumn(@"colCurveId", -1, null, 0, SortIndicator.Ascending, false);
            UltraGridColumn ultraGridColumn25 = new UltraGridColumn("colFSmax");
            UltraGridColumn ultraGridColumn18 = new UltraGridColumn("colFmax");
            UltraGridColumn ultraGridColumn23 = new UltraGridColumn("colSFmax");
            UltraGridColumn ultraGridColumn26 = new UltraGridColumn("colSmax");
            UltraGridColumn ultraGridColumn21 = new UltraGridColumn("colWorkIntegral");
            UltraGridColumn ultraGridColumn22 = new UltraGridColumn("toleranceOffset");
            UltraGridColumn ultraGridColumn19 = new UltraGridColumn("colUserName");
            UltraGridColumn ultraGridColumn20 = new UltraGridColumn("colUserRole");
            UltraGridColumn ultraGridColumn17 = new UltraGridColumn("datasetName");
            UltraGridColumn ultraGridColumn12 = new UltraGridColumn("projectName");
            Appearance appearance170 = new Appearance();
            Appearance appearance172 = new Appearance();
            Appearance appearance168 = new Appearance();
            Appearance appearance171 = new Appearance();
            Appearance appearance174 = new Appearance();
            Appearance appearance175 = new Appearance();
            Appearance appearance173 = new Appearance();
            Appearance appearance167 = new Appearance();
            Appearance appearance169 = new Appearance();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProcessResultQueryResultPage));
            ValueList valueList1 = new ValueList(27235872);
            ValueListItem valueListItem1 = new ValueListItem();
            Appearance appearance301 = new Appearance();
            ValueListItem valueListItem2 = new ValueListItem();
            Appearance appearance303 = new Appearance();
            ValueListItem valueListItem3 = new ValueListItem();
            Appearance appearance305 = new Appearance();
            ValueListItem valueListItem4 = new ValueListItem();
            Appearance appearance307 = new Appearance();
            ValueListItem valueListItem5 = new ValueListItem();
            Appearance appearance309 = new Appearance();
            ValueListItem valueListItem6 = new ValueListItem();
            Appearance appearance729 = new Appearance();
            ValueListItem valueListItem37 = new ValueListItem();
            Appearance appearance731 = new Appearance();
            ValueListItem valueListItem38 = new ValueListItem();
            Appearance appearance733 = new Appearance();
            ValueListItem valueListItem39 = new ValueListItem();
            Appearance appearance735 = new Appearance();
            ValueListItem valueListItem40 = new ValueListItem();
            Appearance appearance737 = new Appearance();
            ValueListItem valueListItem41 = new ValueListItem();
            Appearance appearance739 = new Appearance();
            ValueListItem valueListItem42 = new ValueListItem();
            Appearance appearance741 = new Appearance();
            ValueListItem valueListItem43 = new ValueListItem();
            Appearance appearance743 = new Appearance();
            ValueListItem valueListItem44 = new ValueListItem();
            Appearance appearance745 = new Appearance();
            ValueListItem valueListItem45 = new ValueListItem();
            Appearance appearance747 = new Appearance();
            ValueListItem valueListItem46 = new ValueListItem();
            Appearance appearance749 = new Appearance();
            ValueListItem valueListItem47 = new ValueListItem();
            Appearance appearance751 = new Appearance();
            ValueListItem valueListItem48 = new ValueListItem();
            Appearance appearance753 = new Appearance();
            ValueListItem valueListItem49 = new ValueListItem();
            Appearance appearance755 = new Appearance();
            ValueListItem valueListItem50 = new ValueListItem();
            Appearance appearance757 = new Appearance();
            ValueListItem valueListItem51 = new ValueListItem();
            Appearance appearance759 = new Appearance();
            ValueListItem valueListItem52 = new ValueListItem();
            Appearance appearance761 = new Appearance();
            ValueListItem valueListItem53 = new ValueListItem();
            Appearance appearance763 = new Appearance();
            ValueListItem valueListItem54 = new ValueListItem();
            Appearance appearance765 = new Appearance();
            ValueListItem valueListItem55 = new ValueListItem();
            Appearance appearance767 = new Appearance();
            ValueListItem valueListItem56 = new ValueListItem();
            Appearance appearance769 = new Appearance();
            ValueListItem valueListItem57 = new ValueListItem();
            Appearance appearance771 = new Appearance();
            ValueListItem valueListItem58 = new ValueListItem();
            Appearance appearance773 = new Appearance();
            ValueListItem valueListItem59 = new ValueListItem();
            Appearance appearance775 = new Appearance();
            ValueListItem valueListItem60 = new ValueListItem();
            Appearance appearance777 = new Appearance();
            ValueListItem valueListItem61 = new ValueListItem();
            Appearance appearance779 = new Appearance();
            ValueListItem valueListItem62 = new ValueListItem();
            Appearance appearance781 = new Appearance();
            ValueListItem valueListItem63 = new ValueListItem();
            Appearance appearance783 = new Appearance();
            ValueListItem valueListItem64 = new ValueListItem();
            Appearance appearance785 = new Appearance();
            ValueListItem valueListItem65 = new ValueListItem();
            Appearance appearance787 = new Appearance();
            ValueListItem valueListItem66 = new ValueListItem();
            Appearance appearance789 = new Appearance();
            ValueListItem valueListItem67 = new ValueListItem();
            Appearance appearance791 = new Appearance();
            ValueListItem valueListItem68 = new ValueListItem();
            Appearance appearance793 = new Appearance();
            ValueListItem valueListItem69 = new ValueListItem();
            Appearance appearance795 = new Appearance();
            ValueListItem valueListItem70 = new ValueListItem();
            Appearance appearance797 = new Appearance();
            ValueListItem valueListItem71 = new ValueListItem();
            Appearance appearance799 = new Appearance();
            ValueListItem valueListItem72 = new ValueListItem();
            Appearance appearance801 = new Appearance();
            ValueListItem valueListItem73 = new ValueListItem();
            Appearance appearance803 = new Appearance();
            ValueListItem valueListItem74 = new ValueListItem();
            Appearance appearance805 = new Appearance();
            ValueListItem valueListItem75 = new ValueListItem();
            Appearance appearance807 = new Appearance();
            ValueListItem valueListItem76 = new ValueListItem();
            Appearance appearance809 = new Appearance();
            ValueListItem valueListItem77 = new ValueListItem();
            Appearance appearance811 = new Appearance();
            ValueListItem valueListItem78 = new ValueListItem();
            Appearance appearance813 = new Appearance();
            ValueListItem valueListItem79 = new ValueListItem();
            Appearance appearance815 = new Appearance();
            ValueListItem valueListItem80 = new ValueListItem();
            Appearance appearance817 = new Appearance();
            ValueListItem valueListItem81 = new ValueListItem();
            Appearance appearance819 = new Appearance();
            ValueListItem valueListItem82 = new ValueListItem();
            Appearance appearance821 = new Appearance();
            ValueListItem valueListItem83 = new ValueListItem();
            Appearance appearance823 = new Appearance();
            ValueListItem valueListItem84 = new ValueListItem();
            Appearance appearance825 = new Appearance();
            ValueListItem valueListItem85 = new ValueListItem();
            Appearance appearance827 = new Appearance();
            ValueListItem valueListItem86 = new ValueListItem();
            Appearance appearance829 = new Appearance();
            ValueListItem valueListItem87 = new ValueListItem();
            Appearance appearance831 = new Appearance();
            ValueListItem valueListItem88 = new ValueListItem();
            Appearance appearance833 = new Appearance();
            ValueListItem valueListItem89 = new ValueListItem();
            Appearance appearance835 = new Appearance();
            ValueListItem valueListItem90 = new ValueListItem();
            Appearance appearance837 = new Appearance();
            ValueListItem valueListItem91 = new ValueListItem();
            Appearance appearance839 = new Appearance();
            ValueListItem valueListItem92 = new ValueListItem();
            Appearance appearance841 = new Appearance();
            ValueListItem valueListItem93 = new ValueListItem();
            Appearance appearance843 = new Appearance();
            ValueListItem valueListItem94 = new ValueListItem();
            Appearance appearance845 = new Appearance();
            ValueListItem valueListItem95 = new ValueListItem();
            Appearance appearance847 = new Appearance();
            ValueListItem valueListItem96 = new ValueListItem();
            Appearance appearance849 = new Appearance();
            ValueListItem valueListItem97 = new ValueListItem();
            Appearance appearance851 = new Appearance();
            ValueListItem valueListItem98 = new ValueListItem();
            Appearance appearance853 = new Appearance();
            ValueListItem valueListItem99 = new ValueListItem();
            Appearance appearance855 = new Appearance();
            ValueListItem valueListItem100 = new ValueListItem();
            Appearance appearance857 = new Appearance();
            ValueListItem valueListItem101 = new ValueListItem();
            Appearance appearance859 = new Appearance();
            ValueListItem valueListItem102 = new ValueListItem();
            Appearance appearance861 = new Appearance();
            ValueListItem valueListItem103 = new ValueListItem();
            Appearance appearance863 = new Appearance();
            ValueListItem valueListItem104 = new ValueListItem();
            Appearance appearance865 = new Appearance();
            ValueListItem valueListItem105 = new ValueListItem();
            Appearance appearance867 = new Appearance();
            ValueListItem valueListItem106 = new ValueListItem();
            Appearance appearance869 = new Appearance();
            ValueListItem valueListItem107 = new ValueListItem();
            Appearance appearance871 = new Appearance();
            ValueListItem valueListItem108 = new ValueListItem();
            Appearance appearance873 = new Appearance();
            ValueListItem valueListItem109 = new ValueListItem();
            Appearance appearance875 = new Appearance();
            ValueListItem valueListItem110 = new ValueListItem();
            Appearance appearance877 = new Appearance();
            ValueListItem valueListItem111 = new ValueListItem();
            Appearance appearance879 = new Appearance();
            ValueListItem valueListItem112 = new ValueListItem();
            Appearance appearance881 = new Appearance();
            ValueListItem valueListItem113 = new ValueListItem();
            Appearance appearance883 = new Appearance();
            ValueListItem valueListItem114 = new ValueListItem();
            Appearance appearance885 = new Appearance();
            ValueListItem valueListItem115 = new ValueListItem();
            Appearance appearance887 = new Appearance();
            ValueListItem valueListItem116 = new ValueListItem();
            Appearance appearance889 = new Appearance();
            ValueListItem valueListItem117 = new ValueListItem();
            Appearance appearance891 = new Appearance();
            ValueListItem valueListItem118 = new ValueListItem();
            Appearance appearance893 = new Appearance();
            ValueListItem valueListItem119 = new ValueListItem();
            Appearance appearance895 = new Appearance();
            ValueListItem valueListItem120 = new ValueListItem();
            Appearance appearance897 = new Appearance();
            ValueListItem valueListItem121 = new ValueListItem();
            Appearance appearance899 = new Appearance();
            ValueListItem valueListItem122 = new ValueListItem();
            Appearance appearance901 = new Appearance();
            ValueListItem valueListItem123 = new ValueListItem();
            Appearance appearance903 = new Appearance();
            ValueListItem valueListItem124 = new ValueListItem();
            Appearance appearance905 = new Appearance();
            ValueListItem valueListItem125 = new ValueListItem();
            Appearance appearance907 = new Appearance();
            ValueListItem valueListItem126 = new ValueListItem();
            Appearance appearance909 = new Appearance();
            ValueListItem valueListItem127 = new ValueListItem();
            Appearance appearance911 = new Appearance();
            ValueListItem valueListItem128 = new ValueListItem();
            Appearance appearance913 = new Appearance();
            ValueListItem valueListItem129 = new ValueListItem();
            Appearance appearance915 = new Appearance();
            ValueListItem valueListItem130 = new ValueListItem();
            Appearance appearance917 = new Appearance();
            ValueListItem valueListItem131 = new ValueListItem();
            Appearance appearance919 = new Appearance();
            ValueListItem valueListItem132 = new ValueListItem();
            Appearance appearance921 = new Appearance();
            ValueListItem valueListItem133 = new ValueListItem();
            Appearance appearance923 = new Appearance();
            ValueListItem valueListItem134 = new ValueListItem();
            Appearance appearance925 = new Appearance();
            ValueListItem valueListItem135 = new ValueListItem();
            Appearance appearance927 = new Appearance();
            ValueListItem valueListItem136 = new ValueListItem();
            Appearance appearance929 = new Appearance();
            ValueListItem valueListItem137 = new ValueListItem();
            Appearance appearance931 = new Appearance();
            ValueListItem valueListItem138 = new ValueListItem();
            Appearance appearance933 = new Appearance();
            ValueListItem valueListItem139 = new ValueListItem();
            Appearance appearance935 = new Appearance();
            ValueListItem valueListItem140 = new ValueListItem();
            Appearance appearance937 = new Appearance();
            ValueListItem valueListItem141 = new ValueListItem();
            Appearance appearance939 = new Appearance();
            ValueListItem valueListItem142 = new ValueListItem();
            Appearance appearance941 = new Appearance();
            ValueListItem valueListItem143 = new ValueListItem();
            Appearance appearance943 = new Appearance();
            ValueListItem valueListItem144 = new ValueListItem();
            Appearance appearance945 = new Appearance();
            ValueListItem valueListItem145 = new ValueListItem();
            Appearance appearance947 = new Appearance();
            ValueListItem valueListItem146 = new ValueListItem();
            Appearance appearance949 = new Appearance();
            ValueListItem valueListItem147 = new ValueListItem();
            Appearance appearance951 = new Appearance();
            ValueListItem valueListItem148 = new ValueListItem();
            Appearance appearance953 = new Appearance();
            ValueListItem valueListItem149 = new ValueListItem();
            Appearance appearance955 = new Appearance();
            ValueListItem valueListItem150 = new ValueListItem();
            Appearance appearance957 = new Appearance();
            ValueListItem valueListItem151 = new ValueListItem();
            Appearance appearance959 = new Appearance();
            ValueListItem valueListItem152 = new ValueListItem();
            Appearance appearance961 = new Appearance();
            ValueListItem valueListItem153 = new ValueListItem();
            Appearance appearance963 = new Appearance();
            ValueListItem valueListItem154 = new ValueListItem();
            Appearance appearance965 = new Appearance();
            ValueListItem valueListItem155 = new ValueListItem();
            Appearance appearance967 = new Appearance();
            ValueListItem valueListItem156 = new ValueListItem();
            Appearance appearance969 = new Appearance();
            ValueListItem valueListItem157 = new ValueListItem();
            Appearance appearance971 = new Appearance();
            ValueListItem valueListItem158 = new ValueListItem();
            Appearance appearance973 = new Appearance();
            ValueListItem valueListItem159 = new ValueListItem();
            Appearance appearance975 = new Appearance();
            ValueListItem valueListItem160 = new ValueListItem();
            Appearance appearance977 = new Appearance();
            ValueListItem valueListItem161 = new ValueListItem();
            Appearance appearance979 = new Appearance();
            Override ov2 = new Override();
            Appearance appearance691 = new Appearance();
            Appearance appearance702 = new Appearance();
            Appearance appearance703 = new Appearance();
            Override ov3 = new Override();
            this._gridProcessResult = new GridProcessResult(this.components);
            this._treePressControlAndAxis = new TreeControllerAxisProcessResult(this.components);
            this._panelLabels = new UltraPanel();
            this._buttonReport = new UltraButton();
            this._checkShowDetailLists = new UltraCheckEditor();
            this._labelSize = new UltraLabel();
            this._labelSizeBeforeDecrease = new UltraLabel();
            this._buttonConfigGrid = new UltraButton();
            this._labelPeriod = new UltraLabel();
            this._tabControlProcessResult = new TabControlProcessResult(this.components);
            this._ultraTabSharedControlsPage = new UltraTabSharedControlsPage();
            this._panelResult = new UltraPanel();
            this._panelResultGrid = new UltraPanel();
            this._panelTree = new UltraPanel();
            this._panelSplitter3 = new UltraPanel();
            this._splitContainerGrouping = new SplitContainer();
            this._panelGrouping1 = new UltraPanel();
            this._panelPressControlAndAxis = new UltraPanel();
            this._labelGroupingPressControlAndAxis = new UltraLabel();
            this._panelGrouping2 = new UltraPanel();
            this._panelProductInformation = new UltraPanel();
            this._labelGroupingProductInformation = new UltraLabel();
            this._treeProductInformation = new TreeProductInformationProcessResult(this.components);
            this._panelGroupingType = new UltraPanel();
            this._groupingTypeCaption = new UltraLabel();
            this._comboGroupingType = new UltraComboEditor();
            this._panelResultDetail = new UltraPanel();
            this._splitContainer1 = new SplitContainer();
            this._splitContainer2 = new SplitContainer();
            this.richTextBox1 = new RichTextBox();
            this.richTextBox2 = new RichTextBox();
            ((ISupportInitialize)(this._gridProcessResult)).BeginInit();
            ((ISupportInitialize)(this._treePressControlAndAxis)).BeginInit();
            this._panelLabels.ClientArea.SuspendLayout();
            this._panelLabels.SuspendLayout();
            ((ISupportInitialize)(this._checkShowDetailLists)).BeginInit();
            ((ISupportInitialize)(this._tabControlProcessResult)).BeginInit();
            this._tabControlProcessResult.SuspendLayout();
            this._panelResult.ClientArea.SuspendLayout();
            this._panelResult.SuspendLayout();
            this._panelResultGrid.ClientArea.SuspendLayout();
            this._panelResultGrid.SuspendLayout();
            this._panelTree.ClientArea.SuspendLayout();
            this._panelTree.SuspendLayout();
            this._panelSplitter3.ClientArea.SuspendLayout();
            this._panelSplitter3.SuspendLayout();
            ((ISupportInitialize)(this._splitContainerGrouping)).BeginInit();
            this._splitContainerGrouping.Panel1.SuspendLayout();
            this._splitContainerGrouping.Panel2.SuspendLayout();
            this._splitContainerGrouping.SuspendLayout();
            this._panelGrouping1.ClientArea.SuspendLayout();
            this._panelGrouping1.SuspendLayout();
            this._panelPressControlAndAxis.ClientArea.SuspendLayout();
            this._panelPressControlAndAxis.SuspendLayout();
            this._panelGrouping2.ClientArea.SuspendLayout();
            this._panelGrouping2.SuspendLayout();
            this._panelProductInformation.ClientArea.SuspendLayout();
            this._panelProductInformation.SuspendLayout();
            ((ISupportInitialize)(this._treeProductInformation)).BeginInit();
            this._panelGroupingType.ClientArea.SuspendLayout();
            this._panelGroupingType.SuspendLayout();
            ((ISupportInitialize)(this._comboGroupingType)).BeginInit();
            this._panelResultDetail.ClientArea.SuspendLayout();
            this._panelResultDetail.SuspendLayout();
            ((ISupportInitialize)(this._splitContainer1)).BeginInit();
            this._splitContainer1.Panel1.SuspendLayout();
            this._splitContainer1.Panel2.SuspendLayout();
            this._splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this._splitContainer2)).BeginInit();
            this._splitContainer2.Panel1.SuspendLayout();
            this._splitContainer2.Panel2.SuspendLayout();
            this._splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // _gridProcessResult
            // 
            this._gridProcessResult.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                                                              | AnchorStyles.Left) 
                                                             | AnchorStyles.Right));

            appearance165.BackColor = SystemColors.Window;
            appearance165.BorderColor = SystemColors.InactiveCaption;
            _gridProcessResult.DisplayLayout.Appearance = appearance165;
            _gridProcessResult.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            

            ultraGridColumn1.CellClickAction = CellClickAction.RowSelect;
            ultraGridColumn1.Header.Caption = "Control";
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn1.Tag = SortIndicator.None;
            ultraGridColumn8.CellClickAction = CellClickAction.RowSelect;
            ultraGridColumn8.Header.Caption = "Ident 1";
            ultraGridColumn8.Header.VisiblePosition = 18;
            ultraGridColumn8.Hidden = true;
            ultraGridColumn8.Tag = SortIndicator.Descending;
            ultraGridColumn9.CellClickAction = CellClickAction.RowSelect;
            ultraGridColumn9.Header.Caption = "Ident 2";
            ultraGridColumn9.Header.VisiblePosition = 19;
            ultraGridColumn9.Hidden = true;
            ultraGridColumn9.Tag = SortIndicator.None;
            ultraGridColumn10.CellClickAction = CellClickAction.RowSelect;
            ultraGridColumn10.Header.Caption = "Ident 3";
            ultraGridColumn10.Header.VisiblePosition = 20;
            ultraGridColumn10.Hidden = true;
            ultraGridColumn10.Tag = SortIndicator.None;
            ultraGridColumn11.CellClickAction = CellClickAction.RowSelect;
            ultraGridColumn11.Header.Caption = "Ident 4";
            ultraGridColumn11.Header.VisiblePosition = 21;
            ultraGridColumn11.Hidden = true;
            ultraGridColumn11.Tag = SortIndicator.None;
            ultraGridColumn7.CellActivation = Activation.NoEdit;
            appearance166.ImageBackgroundStyle = ImageBackgroundStyle.Stretched;
            appearance166.ImageHAlign = HAlign.Center;
            ultraGridColumn7.CellAppearance = appearance166;
            ultraGridColumn7.CellClickAction = CellClickAction.RowSelect;
            ultraGridColumn7.Header.Caption = "Icon";
            ultraGridColumn7.Header.VisiblePosition = 2;
            ultraGridColumn7.Tag = SortIndicator.None;
            ultraGridColumn24.CellClickAction = CellClickAction.RowSelect;
            ultraGridColumn24.Header.Caption = "Total quality";
            ultraGridColumn24.Header.VisiblePosition = 3;
            ultraGridColumn14.CellClickAction = CellClickAction.RowSelect;
            ultraGridColumn14.Header.Caption = "Tolerances";
            ultraGridColumn14.Header.VisiblePosition = 4;
            ultraGridColumn14.Tag = SortIndicator.None;
            ultraGridColumn16.CellClickAction = CellClickAction.RowSelect;
            ultraGridColumn16.Header.Caption = "Observer";
            ultraGridColumn16.Header.VisiblePosition = 5;
            ultraGridColumn6.CellClickAction = CellClickAction.RowSelect;
            ultraGridColumn6.Header.Caption = "Axis ID";
            ultraGridColumn6.Header.VisiblePosition = 1;
            ultraGridColumn6.Tag = SortIndicator.None;
            ultraGridColumn13.CellActivation = Activation.NoEdit;
            ultraGridColumn13.CellClickAction = CellClickAction.RowSelect;
            ultraGridColumn13.Format = "dd.MM.yyyy HH:mm:ss.fff";
            ultraGridColumn13.Header.Caption = "Time";
            ultraGridColumn13.Header.VisiblePosition = 6;
            ultraGridColumn13.Style = ColumnStyle.DateTimeWithoutDropDown;
            ultraGridColumn13.Tag = SortIndicator.None;
            ultraGridColumn13.Width = 180;
            ultraGridColumn15.CellClickAction = CellClickAction.RowSelect;
            ultraGridColumn15.Header.Caption = "Curve ID";
            ultraGridColumn15.Header.VisiblePosition = 7;
            ultraGridColumn15.Tag = SortIndicator.None;
            ultraGridColumn25.CellClickAction = CellClickAction.RowSelect;
            ultraGridColumn25.Header.Caption = "F(smax) [N]";
            ultraGridColumn25.Header.VisiblePosition = 9;
            ultraGridColumn25.Tag = SortIndicator.None;
            ultraGridColumn18.CellClickAction = CellClickAction.RowSelect;
            ultraGridColumn18.Header.Caption = "Fmax [N]";
            ultraGridColumn18.Header.VisiblePosition = 8;
            ultraGridColumn18.Tag = SortIndicator.None;
            ultraGridColumn23.CellClickAction = CellClickAction.RowSelect;
            ultraGridColumn23.Header.Caption = "s(Fmax) [mm]";
            ultraGridColumn23.Header.VisiblePosition = 11;
            ultraGridColumn23.Tag = SortIndicator.None;
            ultraGridColumn26.CellClickAction = CellClickAction.RowSelect;
            ultraGridColumn26.Header.Caption = "smax [mm]";
            ultraGridColumn26.Header.VisiblePosition = 10;
            ultraGridColumn26.Tag = SortIndicator.None;
            ultraGridColumn21.CellClickAction = CellClickAction.RowSelect;
            ultraGridColumn21.Header.Caption = "Work integral [J]";
            ultraGridColumn21.Header.VisiblePosition = 13;
            ultraGridColumn21.Tag = SortIndicator.None;
            ultraGridColumn22.CellClickAction = CellClickAction.RowSelect;
            ultraGridColumn22.Header.Caption = "Tolerance Offset [mm]";
            ultraGridColumn22.Header.VisiblePosition = 12;
            ultraGridColumn22.Hidden = true;
            ultraGridColumn22.Tag = SortIndicator.None;
            ultraGridColumn19.CellClickAction = CellClickAction.RowSelect;
            ultraGridColumn19.Header.Caption = "User name";
            ultraGridColumn19.Header.VisiblePosition = 16;
            ultraGridColumn19.Tag = SortIndicator.None;
            ultraGridColumn20.CellClickAction = CellClickAction.RowSelect;
            ultraGridColumn20.Header.Caption = "User level";
            ultraGridColumn20.Header.VisiblePosition = 17;
            ultraGridColumn17.CellClickAction = CellClickAction.RowSelect;
            ultraGridColumn17.Header.Caption = "Dataset name";
            ultraGridColumn17.Header.VisiblePosition = 14;
            ultraGridColumn12.CellClickAction = CellClickAction.RowSelect;
            ultraGridColumn12.Header.Caption = "Project Name";
            ultraGridColumn12.Header.VisiblePosition = 15;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn7,
            ultraGridColumn24,
            ultraGridColumn14,
            ultraGridColumn16,
            ultraGridColumn6,
            ultraGridColumn13,
            ultraGridColumn15,
            ultraGridColumn25,
            ultraGridColumn18,
            ultraGridColumn23,
            ultraGridColumn26,
            ultraGridColumn21,
            ultraGridColumn22,
            ultraGridColumn19,
            ultraGridColumn20,
            ultraGridColumn17,
            ultraGridColumn12});
            this._gridProcessResult.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this._gridProcessResult.DisplayLayout.BorderStyle = UIElementBorderStyle.Solid;
            this._gridProcessResult.DisplayLayout.CaptionVisible = DefaultableBoolean.False;
            appearance170.BackColor = SystemColors.ActiveBorder;
            appearance170.BackColor2 = SystemColors.ControlDark;
            appearance170.BackGradientStyle = GradientStyle.Vertical;
            appearance170.BorderColor = SystemColors.Window;
            this._gridProcessResult.DisplayLayout.GroupByBox.Appearance = appearance170;
            appearance172.ForeColor = SystemColors.GrayText;
            this._gridProcessResult.DisplayLayout.GroupByBox.BandLabelAppearance = appearance172;
            this._gridProcessResult.DisplayLayout.GroupByBox.BorderStyle = UIElementBorderStyle.Solid;
            this._gridProcessResult.DisplayLayout.GroupByBox.Hidden = true;
            appearance168.BackColor = SystemColors.ControlLightLight;
            appearance168.BackColor2 = SystemColors.Control;
            appearance168.BackGradientStyle = GradientStyle.Horizontal;
            appearance168.ForeColor = SystemColors.GrayText;
            this._gridProcessResult.DisplayLayout.GroupByBox.PromptAppearance = appearance168;
            this._gridProcessResult.DisplayLayout.MaxColScrollRegions = 1;
            this._gridProcessResult.DisplayLayout.MaxRowScrollRegions = 1;
            this._gridProcessResult.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            this._gridProcessResult.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.Dotted;
            this._gridProcessResult.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Dotted;
            appearance171.BackColor = SystemColors.Window;
            this._gridProcessResult.DisplayLayout.Override.CardAreaAppearance = appearance171;
            appearance174.BorderColor = Color.Silver;
            appearance174.TextTrimming = TextTrimming.EllipsisCharacter;
            this._gridProcessResult.DisplayLayout.Override.CellAppearance = appearance174;
            this._gridProcessResult.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
            this._gridProcessResult.DisplayLayout.Override.CellPadding = 0;
            appearance175.BackColor = SystemColors.Control;
            appearance175.BackColor2 = SystemColors.ControlDark;
            appearance175.BackGradientAlignment = GradientAlignment.Element;
            appearance175.BackGradientStyle = GradientStyle.Horizontal;
            appearance175.BorderColor = SystemColors.Window;
            this._gridProcessResult.DisplayLayout.Override.GroupByRowAppearance = appearance175;
            appearance173.TextHAlignAsString = "Left";
            this._gridProcessResult.DisplayLayout.Override.HeaderAppearance = appearance173;
            this._gridProcessResult.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            this._gridProcessResult.DisplayLayout.Override.HeaderStyle = HeaderStyle.WindowsXPCommand;
            appearance167.BackColor = SystemColors.Window;
            appearance167.BorderColor = Color.Silver;
            this._gridProcessResult.DisplayLayout.Override.RowAppearance = appearance167;
            this._gridProcessResult.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            appearance169.BackColor = SystemColors.ControlLight;
            this._gridProcessResult.DisplayLayout.Override.TemplateAddRowAppearance = appearance169;
            this._gridProcessResult.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
            this._gridProcessResult.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
            this._gridProcessResult.DisplayLayout.SortIndicatorAscendingImage = ((Image)(resources.GetObject("_gridProcessResult.DisplayLayout.SortIndicatorAscendingImage")));
            this._gridProcessResult.DisplayLayout.SortIndicatorDescendingImage = ((Image)(resources.GetObject("_gridProcessResult.DisplayLayout.SortIndicatorDescendingImage")));
            valueList1.DisplayStyle = ValueListDisplayStyle.DataValueAndPicture;
            valueList1.Key = "Priorities";
            appearance301.Image = resources.GetObject("appearance12.Image");
            valueListItem1.Appearance = appearance301;
            valueListItem1.DataValue = "ok";
            valueListItem1.DisplayText = "ok";
            appearance303.Image = resources.GetObject("appearance13.Image");
            valueListItem2.Appearance = appearance303;
            valueListItem2.DataValue = "not ok";
            valueListItem2.DisplayText = "not ok";
            appearance305.Image = resources.GetObject("appearance14.Image");
            valueListItem3.Appearance = appearance305;
            valueListItem3.DataValue = "Axis independent result";
            valueListItem3.DisplayText = "Axis independent result";
            appearance307.Image = resources.GetObject("appearance15.Image");
            valueListItem4.Appearance = appearance307;
            valueListItem4.DataValue = "IconOk";
            valueListItem4.DisplayText = "IconOk";
            appearance309.Image = resources.GetObject("appearance16.Image");
            valueListItem5.Appearance = appearance309;
            valueListItem5.DataValue = "IconNotOK";
            valueListItem5.DisplayText = "IconNotOK";
            appearance729.Image = resources.GetObject("appearance17.Image");
            valueListItem6.Appearance = appearance729;
            valueListItem6.DataValue = "IconAxisIndependentResult";
            valueListItem6.DisplayText = "IconAxisIndependentResult";
            appearance731.Image = resources.GetObject("appearance18.Image");
            valueListItem37.Appearance = appearance731;
            valueListItem37.DataValue = "TotalResultNotAvailable";
            valueListItem37.DisplayText = "TotalResultNotAvailable";
            appearance733.Image = resources.GetObject("appearance19.Image");
            valueListItem38.Appearance = appearance733;
            valueListItem38.DataValue = "IconOk";
            valueListItem38.DisplayText = "IconOk";
            appearance735.Image = resources.GetObject("appearance20.Image");
            valueListItem39.Appearance = appearance735;
            valueListItem39.DataValue = "IconNotOK";
            valueListItem39.DisplayText = "IconNotOK";
            appearance737.Image = resources.GetObject("appearance21.Image");
            valueListItem40.Appearance = appearance737;
            valueListItem40.DataValue = "IconAxisIndependentResult";
            valueListItem40.DisplayText = "IconAxisIndependentResult";
            appearance739.Image = resources.GetObject("appearance22.Image");
            valueListItem41.Appearance = appearance739;
            valueListItem41.DataValue = "TotalResultNotAvailable";
            valueListItem41.DisplayText = "TotalResultNotAvailable";
            appearance741.Image = resources.GetObject("appearance23.Image");
            valueListItem42.Appearance = appearance741;
            valueListItem42.DataValue = "IconOk";
            valueListItem42.DisplayText = "IconOk";
            appearance743.Image = resources.GetObject("appearance24.Image");
            valueListItem43.Appearance = appearance743;
            valueListItem43.DataValue = "IconNotOK";
            valueListItem43.DisplayText = "IconNotOK";
            appearance745.Image = resources.GetObject("appearance25.Image");
            valueListItem44.Appearance = appearance745;
            valueListItem44.DataValue = "IconAxisIndependentResult";
            valueListItem44.DisplayText = "IconAxisIndependentResult";
            appearance747.Image = resources.GetObject("appearance26.Image");
            valueListItem45.Appearance = appearance747;
            valueListItem45.DataValue = "TotalResultNotAvailable";
            valueListItem45.DisplayText = "TotalResultNotAvailable";
            appearance749.Image = resources.GetObject("appearance27.Image");
            valueListItem46.Appearance = appearance749;
            valueListItem46.DataValue = "IconOk";
            valueListItem46.DisplayText = "IconOk";
            appearance751.Image = resources.GetObject("appearance28.Image");
            valueListItem47.Appearance = appearance751;
            valueListItem47.DataValue = "IconNotOK";
            valueListItem47.DisplayText = "IconNotOK";
            appearance753.Image = resources.GetObject("appearance29.Image");
            valueListItem48.Appearance = appearance753;
            valueListItem48.DataValue = "IconAxisIndependentResult";
            valueListItem48.DisplayText = "IconAxisIndependentResult";
            appearance755.Image = resources.GetObject("appearance30.Image");
            valueListItem49.Appearance = appearance755;
            valueListItem49.DataValue = "TotalResultNotAvailable";
            valueListItem49.DisplayText = "TotalResultNotAvailable";
            appearance757.Image = resources.GetObject("appearance31.Image");
            valueListItem50.Appearance = appearance757;
            valueListItem50.DataValue = "IconOk";
            valueListItem50.DisplayText = "IconOk";
            appearance759.Image = resources.GetObject("appearance32.Image");
            valueListItem51.Appearance = appearance759;
            valueListItem51.DataValue = "IconNotOK";
            valueListItem51.DisplayText = "IconNotOK";
            appearance761.Image = resources.GetObject("appearance33.Image");
            valueListItem52.Appearance = appearance761;
            valueListItem52.DataValue = "IconAxisIndependentResult";
            valueListItem52.DisplayText = "IconAxisIndependentResult";
            appearance763.Image = resources.GetObject("appearance34.Image");
            valueListItem53.Appearance = appearance763;
            valueListItem53.DataValue = "TotalResultNotAvailable";
            valueListItem53.DisplayText = "TotalResultNotAvailable";
            appearance765.Image = resources.GetObject("appearance35.Image");
            valueListItem54.Appearance = appearance765;
            valueListItem54.DataValue = "IconOk";
            valueListItem54.DisplayText = "IconOk";
            appearance767.Image = resources.GetObject("appearance36.Image");
            valueListItem55.Appearance = appearance767;
            valueListItem55.DataValue = "IconNotOK";
            valueListItem55.DisplayText = "IconNotOK";
            appearance769.Image = resources.GetObject("appearance37.Image");
            valueListItem56.Appearance = appearance769;
            valueListItem56.DataValue = "IconAxisIndependentResult";
            valueListItem56.DisplayText = "IconAxisIndependentResult";
            appearance771.Image = resources.GetObject("appearance38.Image");
            valueListItem57.Appearance = appearance771;
            valueListItem57.DataValue = "TotalResultNotAvailable";
            valueListItem57.DisplayText = "TotalResultNotAvailable";
            appearance773.Image = resources.GetObject("appearance39.Image");
            valueListItem58.Appearance = appearance773;
            valueListItem58.DataValue = "IconOk";
            valueListItem58.DisplayText = "IconOk";
            appearance775.Image = resources.GetObject("appearance40.Image");
            valueListItem59.Appearance = appearance775;
            valueListItem59.DataValue = "IconNotOK";
            valueListItem59.DisplayText = "IconNotOK";
            appearance777.Image = resources.GetObject("appearance41.Image");
            valueListItem60.Appearance = appearance777;
            valueListItem60.DataValue = "IconAxisIndependentResult";
            valueListItem60.DisplayText = "IconAxisIndependentResult";
            appearance779.Image = resources.GetObject("appearance42.Image");
            valueListItem61.Appearance = appearance779;
            valueListItem61.DataValue = "TotalResultNotAvailable";
            valueListItem61.DisplayText = "TotalResultNotAvailable";
            appearance781.Image = resources.GetObject("appearance43.Image");
            valueListItem62.Appearance = appearance781;
            valueListItem62.DataValue = "IconOk";
            valueListItem62.DisplayText = "IconOk";
            appearance783.Image = resources.GetObject("appearance44.Image");
            valueListItem63.Appearance = appearance783;
            valueListItem63.DataValue = "IconNotOK";
            valueListItem63.DisplayText = "IconNotOK";
            appearance785.Image = resources.GetObject("appearance45.Image");
            valueListItem64.Appearance = appearance785;
            valueListItem64.DataValue = "IconAxisIndependentResult";
            valueListItem64.DisplayText = "IconAxisIndependentResult";
            appearance787.Image = resources.GetObject("appearance46.Image");
            valueListItem65.Appearance = appearance787;
            valueListItem65.DataValue = "TotalResultNotAvailable";
            valueListItem65.DisplayText = "TotalResultNotAvailable";
            appearance789.Image = resources.GetObject("appearance47.Image");
            valueListItem66.Appearance = appearance789;
            valueListItem66.DataValue = "IconOk";
            valueListItem66.DisplayText = "IconOk";
            appearance791.Image = resources.GetObject("appearance48.Image");
            valueListItem67.Appearance = appearance791;
            valueListItem67.DataValue = "IconNotOK";
            valueListItem67.DisplayText = "IconNotOK";
            appearance793.Image = resources.GetObject("appearance49.Image");
            valueListItem68.Appearance = appearance793;
            valueListItem68.DataValue = "IconAxisIndependentResult";
            valueListItem68.DisplayText = "IconAxisIndependentResult";
            appearance795.Image = resources.GetObject("appearance50.Image");
            valueListItem69.Appearance = appearance795;
            valueListItem69.DataValue = "TotalResultNotAvailable";
            valueListItem69.DisplayText = "TotalResultNotAvailable";
            appearance797.Image = resources.GetObject("appearance51.Image");
            valueListItem70.Appearance = appearance797;
            valueListItem70.DataValue = "IconOk";
            valueListItem70.DisplayText = "IconOk";
            appearance799.Image = resources.GetObject("appearance52.Image");
            valueListItem71.Appearance = appearance799;
            valueListItem71.DataValue = "IconNotOK";
            valueListItem71.DisplayText = "IconNotOK";
            appearance801.Image = resources.GetObject("appearance53.Image");
            valueListItem72.Appearance = appearance801;
            valueListItem72.DataValue = "IconAxisIndependentResult";
            valueListItem72.DisplayText = "IconAxisIndependentResult";
            appearance803.Image = resources.GetObject("appearance54.Image");
            valueListItem73.Appearance = appearance803;
            valueListItem73.DataValue = "TotalResultNotAvailable";
            valueListItem73.DisplayText = "TotalResultNotAvailable";
            appearance805.Image = resources.GetObject("appearance55.Image");
            valueListItem74.Appearance = appearance805;
            valueListItem74.DataValue = "IconOk";
            valueListItem74.DisplayText = "IconOk";
            appearance807.Image = resources.GetObject("appearance56.Image");
            valueListItem75.Appearance = appearance807;
            valueListItem75.DataValue = "IconNotOK";
            valueListItem75.DisplayText = "IconNotOK";
            appearance809.Image = resources.GetObject("appearance57.Image");
            valueListItem76.Appearance = appearance809;
            valueListItem76.DataValue = "IconAxisIndependentResult";
            valueListItem76.DisplayText = "IconAxisIndependentResult";
            appearance811.Image = resources.GetObject("appearance58.Image");
            valueListItem77.Appearance = appearance811;
            valueListItem77.DataValue = "TotalResultNotAvailable";
            valueListItem77.DisplayText = "TotalResultNotAvailable";
            appearance813.Image = resources.GetObject("appearance59.Image");
            valueListItem78.Appearance = appearance813;
            valueListItem78.DataValue = "IconOk";
            valueListItem78.DisplayText = "IconOk";
            appearance815.Image = resources.GetObject("appearance60.Image");
            valueListItem79.Appearance = appearance815;
            valueListItem79.DataValue = "IconNotOK";
            valueListItem79.DisplayText = "IconNotOK";
            appearance817.Image = resources.GetObject("appearance61.Image");
            valueListItem80.Appearance = appearance817;
            valueListItem80.DataValue = "IconAxisIndependentResult";
            valueListItem80.DisplayText = "IconAxisIndependentResult";
            appearance819.Image = resources.GetObject("appearance62.Image");
            valueListItem81.Appearance = appearance819;
            valueListItem81.DataValue = "TotalResultNotAvailable";
            valueListItem81.DisplayText = "TotalResultNotAvailable";
            appearance821.Image = resources.GetObject("appearance63.Image");
            valueListItem82.Appearance = appearance821;
            valueListItem82.DataValue = "IconOk";
            valueListItem82.DisplayText = "IconOk";
            appearance823.Image = resources.GetObject("appearance64.Image");
            valueListItem83.Appearance = appearance823;
            valueListItem83.DataValue = "IconNotOK";
            valueListItem83.DisplayText = "IconNotOK";
            appearance825.Image = resources.GetObject("appearance65.Image");
            valueListItem84.Appearance = appearance825;
            valueListItem84.DataValue = "IconAxisIndependentResult";
            valueListItem84.DisplayText = "IconAxisIndependentResult";
            appearance827.Image = resources.GetObject("appearance66.Image");
            valueListItem85.Appearance = appearance827;
            valueListItem85.DataValue = "TotalResultNotAvailable";
            valueListItem85.DisplayText = "TotalResultNotAvailable";
            appearance829.Image = resources.GetObject("appearance67.Image");
            valueListItem86.Appearance = appearance829;
            valueListItem86.DataValue = "IconOk";
            valueListItem86.DisplayText = "IconOk";
            appearance831.Image = resources.GetObject("appearance68.Image");
            valueListItem87.Appearance = appearance831;
            valueListItem87.DataValue = "IconNotOK";
            valueListItem87.DisplayText = "IconNotOK";
            appearance833.Image = resources.GetObject("appearance69.Image");
            valueListItem88.Appearance = appearance833;
            valueListItem88.DataValue = "IconAxisIndependentResult";
            valueListItem88.DisplayText = "IconAxisIndependentResult";
            appearance835.Image = resources.GetObject("appearance70.Image");
            valueListItem89.Appearance = appearance835;
            valueListItem89.DataValue = "TotalResultNotAvailable";
            valueListItem89.DisplayText = "TotalResultNotAvailable";
            appearance837.Image = resources.GetObject("appearance71.Image");
            valueListItem90.Appearance = appearance837;
            valueListItem90.DataValue = "IconOk";
            valueListItem90.DisplayText = "IconOk";
            appearance839.Image = resources.GetObject("appearance72.Image");
            valueListItem91.Appearance = appearance839;
            valueListItem91.DataValue = "IconNotOK";
            valueListItem91.DisplayText = "IconNotOK";
            appearance841.Image = resources.GetObject("appearance73.Image");
            valueListItem92.Appearance = appearance841;
            valueListItem92.DataValue = "IconAxisIndependentResult";
            valueListItem92.DisplayText = "IconAxisIndependentResult";
            appearance843.Image = resources.GetObject("appearance74.Image");
            valueListItem93.Appearance = appearance843;
            valueListItem93.DataValue = "TotalResultNotAvailable";
            valueListItem93.DisplayText = "TotalResultNotAvailable";
            appearance845.Image = resources.GetObject("appearance75.Image");
            valueListItem94.Appearance = appearance845;
            valueListItem94.DataValue = "IconOk";
            valueListItem94.DisplayText = "IconOk";
            appearance847.Image = resources.GetObject("appearance76.Image");
            valueListItem95.Appearance = appearance847;
            valueListItem95.DataValue = "IconNotOK";
            valueListItem95.DisplayText = "IconNotOK";
            appearance849.Image = resources.GetObject("appearance77.Image");
            valueListItem96.Appearance = appearance849;
            valueListItem96.DataValue = "IconAxisIndependentResult";
            valueListItem96.DisplayText = "IconAxisIndependentResult";
            appearance851.Image = resources.GetObject("appearance78.Image");
            valueListItem97.Appearance = appearance851;
            valueListItem97.DataValue = "TotalResultNotAvailable";
            valueListItem97.DisplayText = "TotalResultNotAvailable";
            appearance853.Image = resources.GetObject("appearance79.Image");
            valueListItem98.Appearance = appearance853;
            valueListItem98.DataValue = "IconOk";
            valueListItem98.DisplayText = "IconOk";
            appearance855.Image = resources.GetObject("appearance80.Image");
            valueListItem99.Appearance = appearance855;
            valueListItem99.DataValue = "IconNotOK";
            valueListItem99.DisplayText = "IconNotOK";
            appearance857.Image = resources.GetObject("appearance81.Image");
            valueListItem100.Appearance = appearance857;
            valueListItem100.DataValue = "IconAxisIndependentResult";
            valueListItem100.DisplayText = "IconAxisIndependentResult";
            appearance859.Image = resources.GetObject("appearance82.Image");
            valueListItem101.Appearance = appearance859;
            valueListItem101.DataValue = "TotalResultNotAvailable";
            valueListItem101.DisplayText = "TotalResultNotAvailable";
            appearance861.Image = resources.GetObject("appearance83.Image");
            valueListItem102.Appearance = appearance861;
            valueListItem102.DataValue = "IconOk";
            valueListItem102.DisplayText = "IconOk";
            appearance863.Image = resources.GetObject("appearance84.Image");
            valueListItem103.Appearance = appearance863;
            valueListItem103.DataValue = "IconNotOK";
            valueListItem103.DisplayText = "IconNotOK";
            appearance865.Image = resources.GetObject("appearance85.Image");
            valueListItem104.Appearance = appearance865;
            valueListItem104.DataValue = "IconAxisIndependentResult";
            valueListItem104.DisplayText = "IconAxisIndependentResult";
            appearance867.Image = resources.GetObject("appearance86.Image");
            valueListItem105.Appearance = appearance867;
            valueListItem105.DataValue = "TotalResultNotAvailable";
            valueListItem105.DisplayText = "TotalResultNotAvailable";
            appearance869.Image = resources.GetObject("appearance87.Image");
            valueListItem106.Appearance = appearance869;
            valueListItem106.DataValue = "IconOk";
            valueListItem106.DisplayText = "IconOk";
            appearance871.Image = resources.GetObject("appearance88.Image");
            valueListItem107.Appearance = appearance871;
            valueListItem107.DataValue = "IconNotOK";
            valueListItem107.DisplayText = "IconNotOK";
            appearance873.Image = resources.GetObject("appearance89.Image");
            valueListItem108.Appearance = appearance873;
            valueListItem108.DataValue = "IconAxisIndependentResult";
            valueListItem108.DisplayText = "IconAxisIndependentResult";
            appearance875.Image = resources.GetObject("appearance90.Image");
            valueListItem109.Appearance = appearance875;
            valueListItem109.DataValue = "TotalResultNotAvailable";
            valueListItem109.DisplayText = "TotalResultNotAvailable";
            appearance877.Image = resources.GetObject("appearance91.Image");
            valueListItem110.Appearance = appearance877;
            valueListItem110.DataValue = "IconOk";
            valueListItem110.DisplayText = "IconOk";
            appearance879.Image = resources.GetObject("appearance92.Image");
            valueListItem111.Appearance = appearance879;
            valueListItem111.DataValue = "IconNotOK";
            valueListItem111.DisplayText = "IconNotOK";
            appearance881.Image = resources.GetObject("appearance93.Image");
            valueListItem112.Appearance = appearance881;
            valueListItem112.DataValue = "IconAxisIndependentResult";
            valueListItem112.DisplayText = "IconAxisIndependentResult";
            appearance883.Image = resources.GetObject("appearance94.Image");
            valueListItem113.Appearance = appearance883;
            valueListItem113.DataValue = "TotalResultNotAvailable";
            valueListItem113.DisplayText = "TotalResultNotAvailable";
            appearance885.Image = resources.GetObject("appearance95.Image");
            valueListItem114.Appearance = appearance885;
            valueListItem114.DataValue = "IconOk";
            valueListItem114.DisplayText = "IconOk";
            appearance887.Image = resources.GetObject("appearance96.Image");
            valueListItem115.Appearance = appearance887;
            valueListItem115.DataValue = "IconNotOK";
            valueListItem115.DisplayText = "IconNotOK";
            appearance889.Image = resources.GetObject("appearance97.Image");
            valueListItem116.Appearance = appearance889;
            valueListItem116.DataValue = "IconAxisIndependentResult";
            valueListItem116.DisplayText = "IconAxisIndependentResult";
            appearance891.Image = resources.GetObject("appearance98.Image");
            valueListItem117.Appearance = appearance891;
            valueListItem117.DataValue = "TotalResultNotAvailable";
            valueListItem117.DisplayText = "TotalResultNotAvailable";
            appearance893.Image = resources.GetObject("appearance99.Image");
            valueListItem118.Appearance = appearance893;
            valueListItem118.DataValue = "IconOk";
            valueListItem118.DisplayText = "IconOk";
            appearance895.Image = resources.GetObject("appearance100.Image");
            valueListItem119.Appearance = appearance895;
            valueListItem119.DataValue = "IconNotOK";
            valueListItem119.DisplayText = "IconNotOK";
            appearance897.Image = resources.GetObject("appearance101.Image");
            valueListItem120.Appearance = appearance897;
            valueListItem120.DataValue = "IconAxisIndependentResult";
            valueListItem120.DisplayText = "IconAxisIndependentResult";
            appearance899.Image = resources.GetObject("appearance102.Image");
            valueListItem121.Appearance = appearance899;
            valueListItem121.DataValue = "TotalResultNotAvailable";
            valueListItem121.DisplayText = "TotalResultNotAvailable";
            appearance901.Image = resources.GetObject("appearance103.Image");
            valueListItem122.Appearance = appearance901;
            valueListItem122.DataValue = "IconOk";
            valueListItem122.DisplayText = "IconOk";
            appearance903.Image = resources.GetObject("appearance104.Image");
            valueListItem123.Appearance = appearance903;
            valueListItem123.DataValue = "IconNotOK";
            valueListItem123.DisplayText = "IconNotOK";
            appearance905.Image = resources.GetObject("appearance105.Image");
            valueListItem124.Appearance = appearance905;
            valueListItem124.DataValue = "IconAxisIndependentResult";
            valueListItem124.DisplayText = "IconAxisIndependentResult";
            appearance907.Image = resources.GetObject("appearance106.Image");
            valueListItem125.Appearance = appearance907;
            valueListItem125.DataValue = "TotalResultNotAvailable";
            valueListItem125.DisplayText = "TotalResultNotAvailable";
            appearance909.Image = resources.GetObject("appearance107.Image");
            valueListItem126.Appearance = appearance909;
            valueListItem126.DataValue = "IconOk";
            valueListItem126.DisplayText = "IconOk";
            appearance911.Image = resources.GetObject("appearance108.Image");
            valueListItem127.Appearance = appearance911;
            valueListItem127.DataValue = "IconNotOK";
            valueListItem127.DisplayText = "IconNotOK";
            appearance913.Image = resources.GetObject("appearance109.Image");
            valueListItem128.Appearance = appearance913;
            valueListItem128.DataValue = "IconAxisIndependentResult";
            valueListItem128.DisplayText = "IconAxisIndependentResult";
            appearance915.Image = resources.GetObject("appearance110.Image");
            valueListItem129.Appearance = appearance915;
            valueListItem129.DataValue = "TotalResultNotAvailable";
            valueListItem129.DisplayText = "TotalResultNotAvailable";
            appearance917.Image = resources.GetObject("appearance111.Image");
            valueListItem130.Appearance = appearance917;
            valueListItem130.DataValue = "IconOk";
            valueListItem130.DisplayText = "IconOk";
            appearance919.Image = resources.GetObject("appearance112.Image");
            valueListItem131.Appearance = appearance919;
            valueListItem131.DataValue = "IconNotOK";
            valueListItem131.DisplayText = "IconNotOK";
            appearance921.Image = resources.GetObject("appearance113.Image");
            valueListItem132.Appearance = appearance921;
            valueListItem132.DataValue = "IconAxisIndependentResult";
            valueListItem132.DisplayText = "IconAxisIndependentResult";
            appearance923.Image = resources.GetObject("appearance114.Image");
            valueListItem133.Appearance = appearance923;
            valueListItem133.DataValue = "TotalResultNotAvailable";
            valueListItem133.DisplayText = "TotalResultNotAvailable";
            appearance925.Image = resources.GetObject("appearance115.Image");
            valueListItem134.Appearance = appearance925;
            valueListItem134.DataValue = "IconOk";
            valueListItem134.DisplayText = "IconOk";
            appearance927.Image = resources.GetObject("appearance116.Image");
            valueListItem135.Appearance = appearance927;
            valueListItem135.DataValue = "IconNotOK";
            valueListItem135.DisplayText = "IconNotOK";
            appearance929.Image = resources.GetObject("appearance117.Image");
            valueListItem136.Appearance = appearance929;
            valueListItem136.DataValue = "IconAxisIndependentResult";
            valueListItem136.DisplayText = "IconAxisIndependentResult";
            appearance931.Image = resources.GetObject("appearance118.Image");
            valueListItem137.Appearance = appearance931;
            valueListItem137.DataValue = "TotalResultNotAvailable";
            valueListItem137.DisplayText = "TotalResultNotAvailable";
            appearance933.Image = resources.GetObject("appearance119.Image");
            valueListItem138.Appearance = appearance933;
            valueListItem138.DataValue = "IconOk";
            valueListItem138.DisplayText = "IconOk";
            appearance935.Image = resources.GetObject("appearance120.Image");
            valueListItem139.Appearance = appearance935;
            valueListItem139.DataValue = "IconNotOK";
            valueListItem139.DisplayText = "IconNotOK";
            appearance937.Image = resources.GetObject("appearance121.Image");
            valueListItem140.Appearance = appearance937;
            valueListItem140.DataValue = "IconAxisIndependentResult";
            valueListItem140.DisplayText = "IconAxisIndependentResult";
            appearance939.Image = resources.GetObject("appearance122.Image");
            valueListItem141.Appearance = appearance939;
            valueListItem141.DataValue = "TotalResultNotAvailable";
            valueListItem141.DisplayText = "TotalResultNotAvailable";
            appearance941.Image = resources.GetObject("appearance123.Image");
            valueListItem142.Appearance = appearance941;
            valueListItem142.DataValue = "IconOk";
            valueListItem142.DisplayText = "IconOk";
            appearance943.Image = resources.GetObject("appearance124.Image");
            valueListItem143.Appearance = appearance943;
            valueListItem143.DataValue = "IconNotOK";
            valueListItem143.DisplayText = "IconNotOK";
            appearance945.Image = resources.GetObject("appearance125.Image");
            valueListItem144.Appearance = appearance945;
            valueListItem144.DataValue = "IconAxisIndependentResult";
            valueListItem144.DisplayText = "IconAxisIndependentResult";
            appearance947.Image = resources.GetObject("appearance126.Image");
            valueListItem145.Appearance = appearance947;
            valueListItem145.DataValue = "TotalResultNotAvailable";
            valueListItem145.DisplayText = "TotalResultNotAvailable";
            appearance949.Image = resources.GetObject("appearance127.Image");
            valueListItem146.Appearance = appearance949;
            valueListItem146.DataValue = "IconOk";
            valueListItem146.DisplayText = "IconOk";
            appearance951.Image = resources.GetObject("appearance128.Image");
            valueListItem147.Appearance = appearance951;
            valueListItem147.DataValue = "IconNotOK";
            valueListItem147.DisplayText = "IconNotOK";
            appearance953.Image = resources.GetObject("appearance129.Image");
            valueListItem148.Appearance = appearance953;
            valueListItem148.DataValue = "IconAxisIndependentResult";
            valueListItem148.DisplayText = "IconAxisIndependentResult";
            appearance955.Image = resources.GetObject("appearance130.Image");
            valueListItem149.Appearance = appearance955;
            valueListItem149.DataValue = "TotalResultNotAvailable";
            valueListItem149.DisplayText = "TotalResultNotAvailable";
            appearance957.Image = resources.GetObject("appearance131.Image");
            valueListItem150.Appearance = appearance957;
            valueListItem150.DataValue = "IconOk";
            valueListItem150.DisplayText = "IconOk";
            appearance959.Image = resources.GetObject("appearance132.Image");
            valueListItem151.Appearance = appearance959;
            valueListItem151.DataValue = "IconNotOK";
            valueListItem151.DisplayText = "IconNotOK";
            appearance961.Image = resources.GetObject("appearance133.Image");
            valueListItem152.Appearance = appearance961;
            valueListItem152.DataValue = "IconAxisIndependentResult";
            valueListItem152.DisplayText = "IconAxisIndependentResult";
            appearance963.Image = resources.GetObject("appearance134.Image");
            valueListItem153.Appearance = appearance963;
            valueListItem153.DataValue = "TotalResultNotAvailable";
            valueListItem153.DisplayText = "TotalResultNotAvailable";
            appearance965.Image = resources.GetObject("appearance135.Image");
            valueListItem154.Appearance = appearance965;
            valueListItem154.DataValue = "IconOk";
            valueListItem154.DisplayText = "IconOk";
            appearance967.Image = resources.GetObject("appearance136.Image");
            valueListItem155.Appearance = appearance967;
            valueListItem155.DataValue = "IconNotOK";
            valueListItem155.DisplayText = "IconNotOK";
            appearance969.Image = resources.GetObject("appearance137.Image");
            valueListItem156.Appearance = appearance969;
            valueListItem156.DataValue = "IconAxisIndependentResult";
            valueListItem156.DisplayText = "IconAxisIndependentResult";
            appearance971.Image = resources.GetObject("appearance138.Image");
            valueListItem157.Appearance = appearance971;
            valueListItem157.DataValue = "TotalResultNotAvailable";
            valueListItem157.DisplayText = "TotalResultNotAvailable";
            appearance973.Image = resources.GetObject("appearance139.Image");
            valueListItem158.Appearance = appearance973;
            valueListItem158.DataValue = "IconOk";
            valueListItem158.DisplayText = "IconOk";
            appearance975.Image = resources.GetObject("appearance140.Image");
            valueListItem159.Appearance = appearance975;
            valueListItem159.DataValue = "IconNotOK";
            valueListItem159.DisplayText = "IconNotOK";
            appearance977.Image = resources.GetObject("appearance141.Image");
            valueListItem160.Appearance = appearance977;
            valueListItem160.DataValue = "IconAxisIndependentResult";
            valueListItem160.DisplayText = "IconAxisIndependentResult";
            appearance979.Image = resources.GetObject("appearance142.Image");
            valueListItem161.Appearance = appearance979;
            valueListItem161.DataValue = "TotalResultNotAvailable";
            valueListItem161.DisplayText = "TotalResultNotAvailable";
            valueList1.ValueListItems.AddRange(new ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4,
            valueListItem5,
            valueListItem6,
            valueListItem37,
            valueListItem38,
            valueListItem39,
            valueListItem40,
            valueListItem41,
            valueListItem42,
            valueListItem43,
            valueListItem44,
            valueListItem45,
            valueListItem46,
            valueListItem47,
            valueListItem48,
            valueListItem49,
            valueListItem50,
            valueListItem51,
            valueListItem52,
            valueListItem53,
            valueListItem54,
            valueListItem55,
            valueListItem56,
            valueListItem57,
            valueListItem58,
            valueListItem59,
            valueListItem60,
            valueListItem61,
            valueListItem62,
            valueListItem63,
            valueListItem64,
            valueListItem65,
            valueListItem66,
            valueListItem67,
            valueListItem68,
            valueListItem69,
            valueListItem70,
            valueListItem71,
            valueListItem72,
            valueListItem73,
            valueListItem74,
            valueListItem75,
            valueListItem76,
            valueListItem77,
            valueListItem78,
            valueListItem79,
            valueListItem80,
            valueListItem81,
            valueListItem82,
            valueListItem83,
            valueListItem84,
            valueListItem85,
            valueListItem86,
            valueListItem87,
            valueListItem88,
            valueListItem89,
            valueListItem90,
            valueListItem91,
            valueListItem92,
            valueListItem93,
            valueListItem94,
            valueListItem95,
            valueListItem96,
            valueListItem97,
            valueListItem98,
            valueListItem99,
            valueListItem100,
            valueListItem101,
            valueListItem102,
            valueListItem103,
            valueListItem104,
            valueListItem105,
            valueListItem106,
            valueListItem107,
            valueListItem108,
            valueListItem109,
            valueListItem110,
            valueListItem111,
            valueListItem112,
            valueListItem113,
            valueListItem114,
            valueListItem115,
            valueListItem116,
            valueListItem117,
            valueListItem118,
            valueListItem119,
            valueListItem120,
            valueListItem121,
            valueListItem122,
            valueListItem123,
            valueListItem124,
            valueListItem125,
            valueListItem126,
            valueListItem127,
            valueListItem128,
            valueListItem129,
            valueListItem130,
            valueListItem131,
            valueListItem132,
            valueListItem133,
            valueListItem134,
            valueListItem135,
            valueListItem136,
            valueListItem137,
            valueListItem138,
            valueListItem139,
            valueListItem140,
            valueListItem141,
            valueListItem142,
            valueListItem143,
            valueListItem144,
            valueListItem145,
            valueListItem146,
            valueListItem147,
            valueListItem148,
            valueListItem149,
            valueListItem150,
            valueListItem151,
            valueListItem152,
            valueListItem153,
            valueListItem154,
            valueListItem155,
            valueListItem156,
            valueListItem157,
            valueListItem158,
            valueListItem159,
            valueListItem160,
            valueListItem161});
            this._gridProcessResult.DisplayLayout.ValueLists.AddRange(new ValueList[] {
            valueList1});
            this._gridProcessResult.DisplayLayout.ViewStyle = ViewStyle.SingleBand;
            this._gridProcessResult.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
            this._gridProcessResult.Location = new Point(3, 3);
            this._gridProcessResult.Margin = new Padding(0);
            this._gridProcessResult.Name = "_gridProcessResult";
            this._gridProcessResult.Size = new Size(925, 366);
            this._gridProcessResult.TabIndex = 0;
            this._gridProcessResult.Text = "gridProcessResult1";
            // 
            // _treePressControlAndAxis
            // 
            this._treePressControlAndAxis.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
                                         | AnchorStyles.Left) 
                                        | AnchorStyles.Right));
            this._treePressControlAndAxis.AutoScrollHorizontal = DefaultableBoolean.True;
            this._treePressControlAndAxis.HideSelection = false;
            this._treePressControlAndAxis.Location = new Point(3, 30);
            this._treePressControlAndAxis.Name = "_treePressControlAndAxis";
            ov2.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this._treePressControlAndAxis.Override = ov2;
            this._treePressControlAndAxis.Size = new Size(247, 197);
            this._treePressControlAndAxis.TabIndex = 0;
            this._treePressControlAndAxis.UseMultipleColumnLayout = false;
            this._treePressControlAndAxis.ViewStyle = Infragistics.Win.UltraWinTree.ViewStyle.Standard;
            // 
            // _panelLabels
            // 
            // 
            // _panelLabels.ClientArea
            // 
            this._panelLabels.ClientArea.Controls.Add(this._buttonReport);
            this._panelLabels.ClientArea.Controls.Add(this._checkShowDetailLists);
            this._panelLabels.ClientArea.Controls.Add(this._labelSize);
            this._panelLabels.ClientArea.Controls.Add(this._labelSizeBeforeDecrease);
            this._panelLabels.ClientArea.Controls.Add(this._buttonConfigGrid);
            this._panelLabels.ClientArea.Controls.Add(this._labelPeriod);
            this._panelLabels.Dock = DockStyle.Top;
            this._panelLabels.Location = new Point(0, 0);
            this._panelLabels.Margin = new Padding(1);
            this._panelLabels.Name = "_panelLabels";
            this._panelLabels.Size = new Size(931, 60);
            this._panelLabels.TabIndex = 0;
            // 
            // _buttonReport
            // 
            this._buttonReport.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this._buttonReport.Location = new Point(795, 30);
            this._buttonReport.Name = "_buttonReport";
            this._buttonReport.Size = new Size(136, 23);
            this._buttonReport.TabIndex = 6;
            this._buttonReport.Text = "Report";
            // 
            // _checkShowDetailLists
            // 
            this._checkShowDetailLists.AutoSize = true;
            this._checkShowDetailLists.Location = new Point(250, 33);
            this._checkShowDetailLists.Name = "_checkShowDetailLists";
            this._checkShowDetailLists.Size = new Size(102, 17);
            this._checkShowDetailLists.TabIndex = 5;
            this._checkShowDetailLists.Text = "Show detail lists";
            this._checkShowDetailLists.CheckedChanged += OnCheckedChangedShowDetailLists;
            // 
            // _labelSize
            // 
            this._labelSize.AutoSize = true;
            this._labelSize.Location = new Point(600, 7);
            this._labelSize.Name = "_labelSize";
            this._labelSize.Size = new Size(26, 14);
            this._labelSize.TabIndex = 4;
            this._labelSize.Text = "Size";
            // 
            // _labelSizeBeforeDecrease
            // 
            appearance691.ForeColor = Color.Red;
            this._labelSizeBeforeDecrease.Appearance = appearance691;
            this._labelSizeBeforeDecrease.AutoSize = true;
            this._labelSizeBeforeDecrease.Location = new Point(450, 7);
            this._labelSizeBeforeDecrease.Name = "_labelSizeBeforeDecrease";
            this._labelSizeBeforeDecrease.Size = new Size(111, 14);
            this._labelSizeBeforeDecrease.TabIndex = 2;
            this._labelSizeBeforeDecrease.Text = "Size before decrease";
            // 
            // _buttonConfigGrid
            // 
            this._buttonConfigGrid.Location = new Point(3, 30);
            this._buttonConfigGrid.Name = "_buttonConfigGrid";
            this._buttonConfigGrid.Size = new Size(197, 23);
            this._buttonConfigGrid.TabIndex = 3;
            this._buttonConfigGrid.Text = "button Config Grid";
            // 
            // _labelPeriod
            // 
            this._labelPeriod.AutoSize = true;
            this._labelPeriod.Location = new Point(3, 7);
            this._labelPeriod.Name = "_labelPeriod";
            this._labelPeriod.Size = new Size(37, 14);
            this._labelPeriod.TabIndex = 0;
            this._labelPeriod.Text = "Period";
            // 
            // _tabControlProcessResult
            // 
            this._tabControlProcessResult.AllowTabClosing = false;
            this._tabControlProcessResult.Controls.Add(this._ultraTabSharedControlsPage);
            this._tabControlProcessResult.Dock = DockStyle.Fill;
            this._tabControlProcessResult.InterRowSpacing = new DefaultableInteger(6);
           
            this._tabControlProcessResult.InterTabSpacing = new DefaultableInteger(6);
            this._tabControlProcessResult.Location = new Point(0, 0);
            this._tabControlProcessResult.Margin = new Padding(0);
           
            this._tabControlProcessResult.MultiRowSelectionStyle = Infragistics.Win.UltraWinTabs.MultiRowSelectionStyle.MRU;
            this._tabControlProcessResult.Name = "_tabControlProcessResult";
            this._tabControlProcessResult.SharedControlsPage = this._ultraTabSharedControlsPage;
            this._tabControlProcessResult.Size = new Size(931, 256);
            this._tabControlProcessResult.TabIndex = 0;
            this._tabControlProcessResult.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft;
            this._tabControlProcessResult.TabPageMargins.Bottom = 6;
            this._tabControlProcessResult.TabPageMargins.Left = 6;
            this._tabControlProcessResult.TabPageMargins.Right = 6;
            this._tabControlProcessResult.TabPageMargins.Top = 6;
           
            // 
            // _ultraTabSharedControlsPage
            // 
            this._ultraTabSharedControlsPage.Location = new Point(7, 26);
            this._ultraTabSharedControlsPage.Name = "_ultraTabSharedControlsPage";
            this._ultraTabSharedControlsPage.Size = new Size(915, 221);
            // 
            // _panelResult
            // 
            // 
            // _panelResult.ClientArea
            // 
            this._panelResult.ClientArea.Controls.Add(this._panelResultGrid);
            this._panelResult.ClientArea.Controls.Add(this._panelLabels);
            this._panelResult.Dock = DockStyle.Fill;
            this._panelResult.Location = new Point(0, 0);
            this._panelResult.Margin = new Padding(1);
            this._panelResult.Name = "_panelResult";
            this._panelResult.Size = new Size(931, 432);
            this._panelResult.TabIndex = 2;
            // 
            // _panelResultGrid
            // 
            // 
            // _panelResultGrid.ClientArea
            // 
            this._panelResultGrid.ClientArea.Controls.Add(this.richTextBox2);
            this._panelResultGrid.ClientArea.Controls.Add(this.richTextBox1);
            this._panelResultGrid.ClientArea.Controls.Add(this._gridProcessResult);
            this._panelResultGrid.Dock = DockStyle.Fill;
            this._panelResultGrid.Location = new Point(0, 60);
            this._panelResultGrid.Margin = new Padding(1);
            this._panelResultGrid.Name = "_panelResultGrid";
            this._panelResultGrid.Size = new Size(931, 372);
            this._panelResultGrid.TabIndex = 1;
            // 
            // _panelTree
            // 
            // 
            // _panelTree.ClientArea
            // 
            this._panelTree.ClientArea.Controls.Add(this._panelSplitter3);
            this._panelTree.ClientArea.Controls.Add(this._panelGroupingType);
            this._panelTree.Dock = DockStyle.Fill;
            this._panelTree.Location = new Point(0, 0);
            this._panelTree.Margin = new Padding(1);
            this._panelTree.Name = "_panelTree";
            this._panelTree.Size = new Size(257, 696);
            this._panelTree.TabIndex = 7;
            // 
            // _panelSplitter3
            // 
            // 
            // _panelSplitter3.ClientArea
            // 
            this._panelSplitter3.ClientArea.Controls.Add(this._splitContainerGrouping);
            this._panelSplitter3.Dock = DockStyle.Fill;
            this._panelSplitter3.Location = new Point(0, 60);
            this._panelSplitter3.Name = "_panelSplitter3";
            this._panelSplitter3.Size = new Size(257, 636);
            this._panelSplitter3.TabIndex = 6;
            // 
            // _splitContainerGrouping
            // 
            this._splitContainerGrouping.BorderStyle = BorderStyle.Fixed3D;
            this._splitContainerGrouping.Dock = DockStyle.Fill;
            this._splitContainerGrouping.Location = new Point(0, 0);
            this._splitContainerGrouping.Margin = new Padding(1);
            this._splitContainerGrouping.Name = "_splitContainerGrouping";
            this._splitContainerGrouping.Orientation = Orientation.Horizontal;
            // 
            // _splitContainerGrouping.Panel1
            // 
            this._splitContainerGrouping.Panel1.Controls.Add(this._panelGrouping1);
            // 
            // _splitContainerGrouping.Panel2
            // 
            this._splitContainerGrouping.Panel2.Controls.Add(this._panelGrouping2);
            this._splitContainerGrouping.Size = new Size(257, 636);
            this._splitContainerGrouping.SplitterDistance = 234;
            this._splitContainerGrouping.TabIndex = 1;
            // 
            // _panelGrouping1
            // 
            // 
            // _panelGrouping1.ClientArea
            // 
            this._panelGrouping1.ClientArea.Controls.Add(this._panelPressControlAndAxis);
            this._panelGrouping1.Dock = DockStyle.Fill;
            this._panelGrouping1.Location = new Point(0, 0);
            this._panelGrouping1.Margin = new Padding(1);
            this._panelGrouping1.Name = "_panelGrouping1";
            this._panelGrouping1.Size = new Size(253, 230);
            this._panelGrouping1.TabIndex = 7;
            // 
            // _panelPressControlAndAxis
            // 
            // 
            // _panelPressControlAndAxis.ClientArea
            // 
            this._panelPressControlAndAxis.ClientArea.Controls.Add(this._labelGroupingPressControlAndAxis);
            this._panelPressControlAndAxis.ClientArea.Controls.Add(this._treePressControlAndAxis);
            this._panelPressControlAndAxis.Dock = DockStyle.Fill;
            this._panelPressControlAndAxis.Location = new Point(0, 0);
            this._panelPressControlAndAxis.Name = "_panelPressControlAndAxis";
            this._panelPressControlAndAxis.Size = new Size(253, 230);
            this._panelPressControlAndAxis.TabIndex = 2;
            // 
            // _labelGroupingPressControlAndAxis
            // 
            appearance703.FontData.BoldAsString = "True";
            this._labelGroupingPressControlAndAxis.Appearance = appearance703;
            this._labelGroupingPressControlAndAxis.AutoSize = true;
            this._labelGroupingPressControlAndAxis.Location = new Point(3, 10);
            this._labelGroupingPressControlAndAxis.Name = "_labelGroupingPressControlAndAxis";
            this._labelGroupingPressControlAndAxis.Size = new Size(68, 14);
            this._labelGroupingPressControlAndAxis.TabIndex = 1;
            this._labelGroupingPressControlAndAxis.Text = "Grouping by";
            // 
            // _panelGrouping2
            // 
            // 
            // _panelGrouping2.ClientArea
            // 
            this._panelGrouping2.ClientArea.Controls.Add(this._panelProductInformation);
            this._panelGrouping2.Dock = DockStyle.Fill;
            this._panelGrouping2.Location = new Point(0, 0);
            this._panelGrouping2.Margin = new Padding(1);
            this._panelGrouping2.Name = "_panelGrouping2";
            this._panelGrouping2.Size = new Size(253, 394);
            this._panelGrouping2.TabIndex = 7;
            // 
            // _panelProductInformation
            // 
            // 
            // _panelProductInformation.ClientArea
            // 
            this._panelProductInformation.ClientArea.Controls.Add(this._labelGroupingProductInformation);
            this._panelProductInformation.ClientArea.Controls.Add(this._treeProductInformation);
            this._panelProductInformation.Dock = DockStyle.Fill;
            this._panelProductInformation.ForeColor = SystemColors.ControlText;
            this._panelProductInformation.Location = new Point(0, 0);
            this._panelProductInformation.Name = "_panelProductInformation";
            this._panelProductInformation.Size = new Size(253, 394);
            this._panelProductInformation.TabIndex = 3;
            // 
            // _labelGroupingProductInformation
            // 
            appearance702.FontData.BoldAsString = "True";
            this._labelGroupingProductInformation.Appearance = appearance702;
            this._labelGroupingProductInformation.AutoSize = true;
            this._labelGroupingProductInformation.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._labelGroupingProductInformation.Location = new Point(3, 10);
            this._labelGroupingProductInformation.Name = "_labelGroupingProductInformation";
            this._labelGroupingProductInformation.Size = new Size(68, 14);
            this._labelGroupingProductInformation.TabIndex = 2;
            this._labelGroupingProductInformation.Text = "Grouping by";
            // 
            // _treeProductInformation
            // 
            this._treeProductInformation.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
                                         | AnchorStyles.Left) 
                                        | AnchorStyles.Right));
            this._treeProductInformation.AutoScrollHorizontal = DefaultableBoolean.True;
            this._treeProductInformation.HideSelection = false;
            this._treeProductInformation.Location = new Point(3, 30);
            this._treeProductInformation.Name = "_treeProductInformation";
            ov3.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this._treeProductInformation.Override = ov3;
            this._treeProductInformation.Size = new Size(247, 361);
            this._treeProductInformation.TabIndex = 1;
            this._treeProductInformation.UseMultipleColumnLayout = false;
            this._treeProductInformation.ViewStyle = Infragistics.Win.UltraWinTree.ViewStyle.Standard;
            // 
            // _panelGroupingType
            // 
            // 
            // _panelGroupingType.ClientArea
            // 
            this._panelGroupingType.ClientArea.Controls.Add(this._groupingTypeCaption);
            this._panelGroupingType.ClientArea.Controls.Add(this._comboGroupingType);
            this._panelGroupingType.Dock = DockStyle.Top;
            this._panelGroupingType.Location = new Point(0, 0);
            this._panelGroupingType.Name = "_panelGroupingType";
            this._panelGroupingType.Size = new Size(257, 60);
            this._panelGroupingType.TabIndex = 5;
            // 
            // _groupingTypeCaption
            // 
            this._groupingTypeCaption.AutoSize = true;
            this._groupingTypeCaption.Location = new Point(3, 7);
            this._groupingTypeCaption.Name = "_groupingTypeCaption";
            this._groupingTypeCaption.Size = new Size(75, 14);
            this._groupingTypeCaption.TabIndex = 4;
            this._groupingTypeCaption.Text = "Grouping type";
            // 
            // _comboGroupingType
            // 
            this._comboGroupingType.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                                        | AnchorStyles.Right)));
            this._comboGroupingType.DropDownStyle = DropDownStyle.DropDown;
            this._comboGroupingType.Location = new Point(3, 27);
            this._comboGroupingType.Name = "_comboGroupingType";
            this._comboGroupingType.Size = new Size(250, 21);
            this._comboGroupingType.TabIndex = 3;
            this._comboGroupingType.ValueChanged += OnValueChangedComboGroupingType;
            // 
            // _panelResultDetail
            // 
            // 
            // _panelResultDetail.ClientArea
            // 
            this._panelResultDetail.ClientArea.Controls.Add(this._tabControlProcessResult);
            this._panelResultDetail.Dock = DockStyle.Fill;
            this._panelResultDetail.Location = new Point(0, 0);
            this._panelResultDetail.Margin = new Padding(1);
            this._panelResultDetail.Name = "_panelResultDetail";
            this._panelResultDetail.Size = new Size(931, 256);
            this._panelResultDetail.TabIndex = 3;
            // 
            // _splitContainer1
            // 
            this._splitContainer1.BorderStyle = BorderStyle.Fixed3D;
            this._splitContainer1.Dock = DockStyle.Fill;
            this._splitContainer1.Location = new Point(0, 0);
            this._splitContainer1.Margin = new Padding(1);
            this._splitContainer1.Name = "_splitContainer1";
            // 
            // _splitContainer1.Panel1
            // 
            this._splitContainer1.Panel1.Controls.Add(this._panelTree);
            // 
            // _splitContainer1.Panel2
            // 
            this._splitContainer1.Panel2.Controls.Add(this._splitContainer2);
            this._splitContainer1.Size = new Size(1200, 700);
            this._splitContainer1.SplitterDistance = 261;
            this._splitContainer1.TabIndex = 8;
            // 
            // _splitContainer2
            // 
            this._splitContainer2.BorderStyle = BorderStyle.Fixed3D;
            this._splitContainer2.Dock = DockStyle.Fill;
            this._splitContainer2.Location = new Point(0, 0);
            this._splitContainer2.Margin = new Padding(1);
            this._splitContainer2.Name = "_splitContainer2";
            this._splitContainer2.Orientation = Orientation.Horizontal;
            // 
            // _splitContainer2.Panel1
            // 
            this._splitContainer2.Panel1.Controls.Add(this._panelResult);
            // 
            // _splitContainer2.Panel2
            // 
            this._splitContainer2.Panel2.Controls.Add(this._panelResultDetail);
            this._splitContainer2.Size = new Size(935, 700);
            this._splitContainer2.SplitterDistance = 436;
            this._splitContainer2.TabIndex = 1;
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new Point(113, 187);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new Size(475, 109);
            this.richTextBox1.TabIndex = 1;
            this.richTextBox1.Text = Resources.StrQualityIsNotAvailable;
            this.richTextBox1.Visible = false;
            //
            // richTextBox2
            // 
            this.richTextBox2.Location = new Point(113, 46);
            this.richTextBox2.Name = "richTextBox2";
            this.richTextBox2.Size = new Size(475, 119);
            this.richTextBox2.TabIndex = 4;
            this.richTextBox2.Text = Resources.StrQualityIsNotAvailable;
            this.richTextBox2.Visible = false;
            // 
            // ProcessResultQueryResultPage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Controls.Add(this._splitContainer1);
            this.Margin = new Padding(1);
            this.Name = "ProcessResultQueryResultPage";
            this.Size = new Size(1200, 700);
            ((ISupportInitialize)(this._gridProcessResult)).EndInit();
            ((ISupportInitialize)(this._treePressControlAndAxis)).EndInit();
            this._panelLabels.ClientArea.ResumeLayout(false);
            this._panelLabels.ClientArea.PerformLayout();
            this._panelLabels.ResumeLayout(false);
            ((ISupportInitialize)(this._checkShowDetailLists)).EndInit();
            ((ISupportInitialize)(this._tabControlProcessResult)).EndInit();
            this._tabControlProcessResult.ResumeLayout(false);
            this._panelResult.ClientArea.ResumeLayout(false);
            this._panelResult.ResumeLayout(false);
            this._panelResultGrid.ClientArea.ResumeLayout(false);
            this._panelResultGrid.ResumeLayout(false);
            this._panelTree.ClientArea.ResumeLayout(false);
            this._panelTree.ResumeLayout(false);
            this._panelSplitter3.ClientArea.ResumeLayout(false);
            this._panelSplitter3.ResumeLayout(false);
            this._splitContainerGrouping.Panel1.ResumeLayout(false);
            this._splitContainerGrouping.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this._splitContainerGrouping)).EndInit();
            this._splitContainerGrouping.ResumeLayout(false);
            this._panelGrouping1.ClientArea.ResumeLayout(false);
            this._panelGrouping1.ResumeLayout(false);
            this._panelPressControlAndAxis.ClientArea.ResumeLayout(false);
            this._panelPressControlAndAxis.ClientArea.PerformLayout();
            this._panelPressControlAndAxis.ResumeLayout(false);
            this._panelGrouping2.ClientArea.ResumeLayout(false);
            this._panelGrouping2.ResumeLayout(false);
            this._panelProductInformation.ClientArea.ResumeLayout(false);
            this._panelProductInformation.ClientArea.PerformLayout();
            this._panelProductInformation.ResumeLayout(false);
            ((ISupportInitialize)(this._treeProductInformation)).EndInit();
            this._panelGroupingType.ClientArea.ResumeLayout(false);
            this._panelGroupingType.ClientArea.PerformLayout();
            this._panelGroupingType.ResumeLayout(false);
            ((ISupportInitialize)(this._comboGroupingType)).EndInit();
            this._panelResultDetail.ClientArea.ResumeLayout(false);
            this._panelResultDetail.ResumeLayout(false);
            this._splitContainer1.Panel1.ResumeLayout(false);
            this._splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this._splitContainer1)).EndInit();
            this._splitContainer1.ResumeLayout(false);
            this._splitContainer2.Panel1.ResumeLayout(false);
            this._splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this._splitContainer2)).EndInit();
            this._splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
