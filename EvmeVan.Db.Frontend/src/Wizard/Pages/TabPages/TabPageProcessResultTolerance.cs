/*
 * Shows tolerance results in a grid on a process-result query wizard tab page, and keeps the
 * grid's sort and detail configuration in the current query template's result configuration, under
 * the key GridId. FillData with wizard data first runs the base handling and then applies any
 * stored configuration. LoadDataToControls copies the query result's press control histories into
 * the grid. The details button and the grid's UpdateGridConfiguration event both write the grid's
 * configuration back into that same dictionary, so a later FillData restores it. Grid change
 * handling is switched on when the page is entered and off when it is hidden.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;

using log4net;

using EvmeVan.Db.Frontend.Help;
using EvmeVan.Db.Frontend.UI.Controls.Result;
using EvmeVan.Db.Frontend.UI.Dialog;
using EvmeVan.Db.Frontend.UI.Wizard.Base;
using EvmeVan.Db.QueryTemplateModel;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.ProcessResult;

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages
{
    /// <summary>
    /// Gets the tab page process result tolerance.
    /// </summary>
    [ToolboxItem(false)]
    [SuppressMessage("Microsoft.Usage", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "form object")]
    [SuppressMessage("ReSharper", "RedundantBaseQualifier")]
    public class TabPageProcessResultTolerance : WizardTabPageProcessQueryBase
    {
        #region Fields

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The tolerance result grid
        /// </summary>
        private GridToleranceResult _grid;

        /// <summary>
        /// The button to choose details and sorting
        /// </summary>
        private UltraButton _buttonDetails;

        /// <summary>
        /// The panel containing the grid
        /// </summary>
        private UltraPanel _panelGrid;

        #endregion

        #region Properties

        #region Member

        /// <summary>
        /// Logger instance
        /// </summary>
        private static ILog Logger { get; set; }

        #endregion

        #region Accessors

        #region Private

        /// <summary>
        /// Gets the grid id.
        /// </summary>
        /// <value>
        /// The grid id.
        /// </value>
        private string GridId
        {
            // Page name and grid name joined by a dot; with the designer names this gives
            // "TabPageProcessResultTolerance._grid". The same key is used to read and to write the
            // configuration dictionary, so renaming either control orphans any stored entries.
            get { return Name + "." + _grid.Name; }
        }

        #endregion

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        ///   Full constructor
        ///   creates a new standardized control
        /// </summary>
        public TabPageProcessResultTolerance()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Init the control
            InitControl();
        }

        /// <summary>
        /// Static constructor
        /// </summary>
        static TabPageProcessResultTolerance()
        {
            // One logger is shared by all instances and is created before any instance exists.
            Logger = LogManager.GetLogger(typeof(TabPageProcessResultTolerance));
        }

        #endregion

        #region Methods

        #region Public

        /// <summary>
        /// Clears the filter.
        /// </summary>
        public void ClearFilter()
        {
            _grid.ClearFilter();
        }

        /// <summary>
        /// Clears the grid.
        /// </summary>
        public void ClearGrid()
        {
            // Only this call logs at debug level; the other grid pass-throughs log nothing.
            Logger.Debug("Clear Grid.");

            _grid.ClearGrid();
        }

        /// <summary>
        /// Fills the data.
        /// Fill tabpage with data from ProcessResultQueryWizardData
        /// </summary>
        /// <param name="queryDefinitionData">The query definition data.</param>
        public override void FillData(ProcessResultQueryWizardData queryDefinitionData)
        {
            // A null argument does nothing at all: the base is not filled and no grid
            // configuration is applied.
            if (queryDefinitionData != null)
            {
                base.FillData(queryDefinitionData);
                // The configuration is read through the QueryDefinitionData property rather than
                // the parameter, so this must run after base.FillData.
                SetGridConfiguration(QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultQueryResultConfiguration);
            }
        }

        /// <summary>
        /// Fills the data.
        /// Fill tabpage with data from ProcessResultBase. 
        /// </summary>
        /// <param name="processResultBase">The process result base.</param>
        public void FillData(ProcessResultBase processResultBase)
        {
            // Fills the grid straight from a single process result; the wizard query data and the
            // stored configuration are not involved.
            _grid.FillData(processResultBase, true);
        }

        /// <summary>
        /// Sets the filter.
        /// </summary>
        /// <param name="controllerName">Name of the controller.</param>
        /// <param name="axisNumber">The axis number.</param>
        public void SetFilter(string controllerName, int axisNumber)
        {
            // This overload and the two below only forward to the grid's matching SetFilter, which
            // does the filtering.
            _grid.SetFilter(controllerName, axisNumber);
        }

        /// <summary>
        /// Sets the filter.
        /// </summary>
        /// <param name="controllerName">Name of the controller.</param>
        public void SetFilter(string controllerName)
        {
            _grid.SetFilter(controllerName);
        }

        /// <summary>
        /// Sets the filter.
        /// </summary>
        /// <param name="value">Process result Id</param>
        public void SetFilter(Guid value)
        {
            _grid.SetFilter(value);
        }

        /// <summary>
        /// Sets the grid configuration.
        /// </summary>
        /// <param name="queryResultConfiguration">The query result configuration.</param>
        public override void SetGridConfiguration(ProcessResultQueryResultConfiguration queryResultConfiguration)
        {
            // Fill the tab page with search criteria
            if (queryResultConfiguration != null)
            {
                // This is the same dictionary that the details dialog and UpdateGridConfiguration
                // write into.
                Dictionary<string, GridSortCriteriaData> gridSortCriteriaDictionary = queryResultConfiguration.GridSortCriteriaDictionary;
                
                // Try find the grid identifier and se it

                try
                {
                    // The indexer throws KeyNotFoundException when no entry exists for this grid;
                    // the catch below turns that into a debug message and leaves the grid's
                    // current layout as it is.
                    GridSortCriteriaData gridSortCriteriaData = gridSortCriteriaDictionary[GridId];
                    // An entry stored with a null value is skipped as well.
                    if (gridSortCriteriaData != null)
                    {
                        _grid.SetGridConfiguration(gridSortCriteriaData);
                    }
                }
                catch (KeyNotFoundException)
                {
                    Logger.Debug("No grid configuration exists.");
                }
            }
        }

        #endregion

        #region Protected

        /// <summary>
        /// Loads the data to controls.
        /// </summary>
        protected override void LoadDataToControls()
        {
            // Without query data the grid is left untouched.
            if (QueryDefinitionData != null)
            {
                // Obtain data from queryResult
                PressControlResultHistory[] pressControlResultHistories = QueryDefinitionData.ProcessResultQueryResult.GetPressControlResultHistories();

                // A null result leaves whatever rows the grid already shows; the grid is not
                // cleared.
                if (pressControlResultHistories != null)
                {
                    // Copy data into grid
                    _grid.FillData(pressControlResultHistories);
                }
            }
        }

        #endregion

        #region Protected overridden

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private

        /// <summary>
        ///   Init control
        /// </summary>
        private void InitControl()
        {
            //Set Help Key
            HelpKey = OnlineHelpKey.ProcessResultQueryResultDetails;

            // Set the control text
            Text = Resources.StrTabTitleToleranceProcessResultDetails;
            Dock = DockStyle.Fill;
            // Scrolling is turned off on both the page and the panel, so the grid's own scrollbars
            // are the only ones.
            AutoScroll = false;

            // Set the properties of the grid panel
            _panelGrid.Dock = DockStyle.None;
            // The panel is anchored rather than docked, so it keeps its designer offset of (4, 34)
            // below the button while stretching with the page on all four sides.
            _panelGrid.AutoScroll = false;
            _panelGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // The grid then fills the panel's whole client area.
            _grid.Dock = DockStyle.Fill;

            // Set text of button
            _buttonDetails.Text = Resources.ButtonGridDetail;

            
            // Register an event handler so that in the case of changes in the
            // gridconfiguration this is notieced.
            _grid.UpdateGridConfiguration += OnGridUpdateGridConfiguration;
            // Enabling and disabling are handled by separate events: Enter turns grid change
            // handling on and becoming hidden turns it off.
            VisibleChanged += OnTabPageProcessResultToleranceVisibleChanged;
            Enter += OnTabPageProcessResultTolerancePageEnter;
        }

        /// <summary>
        ///   Button details clicked.
        /// </summary>
        private void OnButtonDetailsClick(object sender, EventArgs e)
        {
            // The dialog gets the live grid, this page's key and the columns the grid never shows.
            // The using block disposes it once it closes.
            using (var grid = new GridSortCriteria(_grid, GridId, _grid.ColumnsDontShow))
            {
                DialogResult result = grid.ShowDialog();
                // Cancel or any result other than OK leaves both the stored configuration and the
                // grid unchanged.
                if (result.Equals(DialogResult.OK))
                {
                    // The entry is written under the identifier the dialog reports, not under
                    // GridId directly.
                    Dictionary<string, GridSortCriteriaData> gscd = QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultQueryResultConfiguration.GridSortCriteriaDictionary;
                    // Removing first lets Add replace an existing entry; Remove on an absent key
                    // just returns false.
                    gscd.Remove(grid.GridIdentifierName);
                    try
                    {
                        gscd.Add(grid.GridIdentifierName, grid.GridSortCriteriaData);
                    }
                    catch (ArgumentException ex)
                    {
                        // A failed add is only logged, and the flow continues.
                        Logger.Error(ex);
                    }

                    // Update the property to signalize that the GridSortCriteriaData has changed.
                    GridSortCriteriaData buf = grid.GridSortCriteriaData;
                    // The chosen configuration is applied to the grid even when storing it failed.
                    _grid.SetGridConfiguration(buf);
                }
            }
        }

        /// <summary>
        /// Called when [grid update grid configuration].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnGridUpdateGridConfiguration(object sender, EventArgs e)
        {
            // Runs whenever the grid signals that its layout or sorting changed, for example after
            // the user sorts by a header.
            UpdateGridConfiguration();
        }
        
        /// <summary>
        /// Called when [tab page process result tolerance page enter].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnTabPageProcessResultTolerancePageEnter(object sender, EventArgs e)
        {
            Logger.Debug(e);

            // Grid change notifications are re-enabled each time focus enters the page.
            _grid.EnabledGridChangeHandler();
        }

        /// <summary>
        /// Called when [tab page process result tolerance visible changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnTabPageProcessResultToleranceVisibleChanged(object sender, EventArgs e)
        {
            Logger.Debug(e);

            // Only the hide transition acts here; becoming visible does not re-enable handling,
            // which waits for the next Enter.
            if (!Visible)
            {
                _grid.DisabledGridChangeHandler();
            }
        }

        /// <summary>
        /// Updates the grid configuration.
        /// </summary>
        private void UpdateGridConfiguration()
        {
            // Reads the grid's current configuration under this page's key; a null result means
            // nothing is stored.
            GridSortCriteriaData gscd = GridSortCriteria.GetConfiguration(GridId, _grid);
            
            if (gscd != null)
            {
                try
                {
                    // Remove followed by Add replaces any previous entry for this grid, so there
                    // is at most one entry per GridId.
                    QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultQueryResultConfiguration.GridSortCriteriaDictionary.Remove(GridId);
                }
                catch (ArgumentNullException)
                {
                    // Failures are logged as fatal rather than rethrown, so the grid's event does
                    // not end in an exception.
                    Logger.Fatal("The Grid identifier is null.");
                }
                
                try
                {
                    QueryDefinitionData.ProcessResultQueryTemplateCurrent.ProcessResultQueryResultConfiguration.GridSortCriteriaDictionary.Add(GridId, gscd);
                }
                catch (ArgumentNullException)
                {
                    Logger.Fatal("The Grid identifier is null.");
                }
                catch (ArgumentException)
                {
                    // Logged with the key so the conflicting entry can be found.
                    Logger.Fatal("The Grid already contains a Grid configuration with ID=" + GridId + ".");
                }
            }
        }

        #endregion
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [SuppressMessage("ReSharper", "CheckNamespace")]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(TabPageProcessResultTolerance));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("objectGuid");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("controllername");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("axisid");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("id");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("type");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("average");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("intersection");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("underrun");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("overrun");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("top");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("bottom");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("left");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("right");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("relevance");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("logic");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            _grid = new GridToleranceResult();
            _buttonDetails = new UltraButton();
            _panelGrid = new UltraPanel();
            ((System.ComponentModel.ISupportInitialize)(_grid)).BeginInit();
            _panelGrid.ClientArea.SuspendLayout();
            _panelGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // _grid
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this._grid.DisplayLayout.Appearance = appearance1;
            this._grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            ultraGridColumn1.Header.Caption = "";
            ultraGridColumn1.Header.VisiblePosition = 13;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn2.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            ultraGridColumn2.Header.Caption = "Conroller Name";
            ultraGridColumn2.Header.VisiblePosition = 14;
            ultraGridColumn2.Hidden = true;
            ultraGridColumn3.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            ultraGridColumn3.Header.Caption = "Axis Id";
            ultraGridColumn3.Header.VisiblePosition = 12;
            ultraGridColumn3.Hidden = true;
            ultraGridColumn4.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            ultraGridColumn4.Header.Caption = "Tolerance ID";
            ultraGridColumn4.Header.VisiblePosition = 5;
            ultraGridColumn4.Hidden = true;
            ultraGridColumn5.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            ultraGridColumn5.Header.Caption = "Type";
            ultraGridColumn5.Header.VisiblePosition = 0;
            ultraGridColumn6.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            ultraGridColumn6.Header.Caption = "Average Value [N]";
            ultraGridColumn6.Header.VisiblePosition = 1;
            ultraGridColumn7.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            ultraGridColumn7.Header.Caption = "Intersection [mm]";
            ultraGridColumn7.Header.VisiblePosition = 2;
            ultraGridColumn8.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            ultraGridColumn8.DefaultCellValue = "False";
            ultraGridColumn8.Header.Caption = "Range underrun";
            ultraGridColumn8.Header.VisiblePosition = 3;
            ultraGridColumn8.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
            ultraGridColumn9.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            ultraGridColumn9.DefaultCellValue = "False";
            ultraGridColumn9.Header.Caption = "Range overrun";
            ultraGridColumn9.Header.VisiblePosition = 4;
            ultraGridColumn9.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
            ultraGridColumn10.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            ultraGridColumn10.Header.Caption = "Top [N]";
            ultraGridColumn10.Header.VisiblePosition = 6;
            ultraGridColumn11.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            ultraGridColumn11.Header.Caption = "Bottom [N]";
            ultraGridColumn11.Header.VisiblePosition = 7;
            ultraGridColumn12.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            ultraGridColumn12.Header.Caption = "Left [mm]";
            ultraGridColumn12.Header.VisiblePosition = 8;
            ultraGridColumn13.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            ultraGridColumn13.Header.Caption = "Right [mm]";
            ultraGridColumn13.Header.VisiblePosition = 9;
            ultraGridColumn14.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            ultraGridColumn14.Header.Caption = "Relevance";
            ultraGridColumn14.Header.VisiblePosition = 10;
            ultraGridColumn15.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            ultraGridColumn15.Header.Caption = "Logic";
            ultraGridColumn15.Header.VisiblePosition = 11;
            ultraGridColumn15.Hidden = true;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15});
            this._grid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this._grid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Dotted;
            this._grid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this._grid.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this._grid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this._grid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Dotted;
            this._grid.DisplayLayout.GroupByBox.Hidden = true;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this._grid.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this._grid.DisplayLayout.MaxColScrollRegions = 1;
            this._grid.DisplayLayout.MaxRowScrollRegions = 1;
            this._grid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this._grid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Solid;
            this._grid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            this._grid.DisplayLayout.Override.CardAreaAppearance = appearance5;
            appearance6.BorderColor = System.Drawing.Color.Silver;
            appearance6.TextTrimming = Infragistics.Win.TextTrimming.EllipsisWord;
            this._grid.DisplayLayout.Override.CellAppearance = appearance6;
            this._grid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this._grid.DisplayLayout.Override.CellPadding = 0;
            appearance7.BackColor = System.Drawing.SystemColors.Control;
            appearance7.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance7.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            appearance7.BorderColor = System.Drawing.SystemColors.Window;
            this._grid.DisplayLayout.Override.GroupByRowAppearance = appearance7;
            appearance8.TextHAlignAsString = "Left";
            this._grid.DisplayLayout.Override.HeaderAppearance = appearance8;
            this._grid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this._grid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            appearance9.BorderColor = System.Drawing.Color.Silver;
            this._grid.DisplayLayout.Override.RowAppearance = appearance9;
            this._grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this._grid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance10.BackColor = System.Drawing.SystemColors.ControlLight;
            this._grid.DisplayLayout.Override.TemplateAddRowAppearance = appearance10;
            this._grid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this._grid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this._grid.DisplayLayout.SortIndicatorAscendingImage = ((System.Drawing.Image)(resources.GetObject("_grid.DisplayLayout.SortIndicatorAscendingImage")));
            this._grid.DisplayLayout.SortIndicatorDescendingImage = ((System.Drawing.Image)(resources.GetObject("_grid.DisplayLayout.SortIndicatorDescendingImage")));
            this._grid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this._grid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this._grid.Location = new System.Drawing.Point(3, 3);
            this._grid.Name = "_grid";
            this._grid.Size = new System.Drawing.Size(1000, 200);
            this._grid.TabIndex = 0;
            this._grid.Text = "toleranceGrid1";
            // 
            // _buttonDetails
            // 
            this._buttonDetails.Location = new System.Drawing.Point(4, 4);
            this._buttonDetails.Name = "_buttonDetails";
            this._buttonDetails.Size = new System.Drawing.Size(197, 23);
            this._buttonDetails.TabIndex = 1;
            this._buttonDetails.Text = "Choose Details and sorting";
            this._buttonDetails.Click += new System.EventHandler(this.OnButtonDetailsClick);
            // 
            // _panelGrid
            // 
            // 
            // _panelGrid.ClientArea
            // 
            this._panelGrid.ClientArea.Controls.Add(this._grid);
            this._panelGrid.Location = new System.Drawing.Point(4, 34);
            this._panelGrid.Name = "_panelGrid";
            this._panelGrid.Size = new System.Drawing.Size(1010, 207);
            this._panelGrid.TabIndex = 2;
            // 
            // TabPageProcessResultTolerance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._panelGrid);
            this.Controls.Add(this._buttonDetails);
            this.Name = "TabPageProcessResultTolerance";
            this.Size = new System.Drawing.Size(1022, 249);
            ((System.ComponentModel.ISupportInitialize)(this._grid)).EndInit();
            this._panelGrid.ClientArea.ResumeLayout(false);
            this._panelGrid.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
