/*
 * Lets the user limit a process result query by project in one of three modes: all projects,
 * projects ticked in a grid, or a name search pattern. Three one-item option sets act as one radio
 * group, and their shared handler writes the choice into the Use and UsePattern flags of
 * QueryDefinition.SearchCriteriaProject, which LoadDataToControls reads back to restore the page.
 * HasDataChanged compares that criteria with the one in the template clone. A forced subordinate
 * search builds a project query from the press control and date criteria and starts it with
 * progress and finish callbacks. OnSubordinateQueryFinished then marshals to the UI thread, marks
 * the returned projects visible and refills the grid.
 */
using System;
using System.Globalization;
using EvmeVan.Db.DataAccess;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Db.Frontend.Help;
using EvmeVan.Db.Frontend.UI.Controls;

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages
{
    /// <summary>
    /// The page is built in code with a database connection, so it is hidden from the designer
    /// toolbox.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class TabPageProcessPresetProject : Base.WizardTabPageProcessQueryBase
    {
        #region fields

        /// <summary>
        /// One logger is shared by every instance and is assigned once in the static constructor.
        /// </summary>
        private static log4net.ILog Logger { get; set; }

        #endregion

        #region constructor

        static TabPageProcessPresetProject()
        {
            Logger = log4net.LogManager.GetLogger(typeof(TabPageProcessPresetProject));
        }

        /// <summary>
        /// The controls must exist before InitControl sets their texts and handlers, so
        /// InitializeComponent has to run first.
        /// </summary>
        public TabPageProcessPresetProject(DatabaseConnection localDatabaseConnection)
        {
            LocalDatabaseConnection = localDatabaseConnection;
            InitializeComponent();
            InitControl();
        }

        #endregion

        #region methods

        /// <summary>
        /// Returns true at the first difference it finds, checking the whole criteria first, then
        /// the item count, then each item by name. For example, if both sides hold three items and
        /// one item of the same name differs in any compared field, the inner Equals fails and the
        /// method returns true.
        /// </summary>
        public override bool HasDataChanged()
        {
            var referenceQueryDefinition = QueryDefinitionData.ProcessResultQueryTemplateClone.ProcessResultQueryDefinition;
            // A difference at the criteria level decides the result before any item is compared.
            if (!(QueryDefinition.SearchCriteriaProject).Equals(referenceQueryDefinition.SearchCriteriaProject))
            {
                return true;
            }

            var systemItems = QueryDefinition.SearchCriteriaProject.GetSearchItems();
            var localItems = referenceQueryDefinition.SearchCriteriaProject.GetSearchItems();

            // With 4 items on the page and 5 in the template, the counts differ, so the method
            // returns true without matching names.
            if (!systemItems.Length.Equals(localItems.Length))
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(string.Format(CultureInfo.CurrentCulture, "Project: Item size has changed from {0} to {1}", systemItems.Length, localItems.Length));
                }
                return true;
            }

            // Each template item must find a same-named page item that is equal to it. If a name
            // is found more than once, every match is compared, and any unequal match returns
            // true.
            foreach (var localItem in localItems)
            {
                var foundIt = false;

                foreach (var systemItem in systemItems)
                {
                    if (localItem.Name.Equals(systemItem.Name))
                    {
                        foundIt = true;
                        if (!systemItem.Equals(localItem))
                        {
                            return true;
                        }
                    }
                }

                // A template item whose name has no match on the page counts as a change.
                if (!foundIt)
                {
                    return true;
                }
            }

            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("No changes between original and Frontend data found.");
            }

            return false;
        }

        public override bool IsNeedSubordinateQuery()
        {
            // A subordinated query is necessary only if the radio button "choose Project" is activated.
            return _radioButtonChoice.CheckedIndex == 0;
        }

        /// <summary>
        /// Null arguments are logged and ignored, so no subordinate query starts.
        /// </summary>
        public override void OnForceSubordinateSearchEventHandler(object sender, ForceSubordinateSearchEventArgs e)
        {
            if (e == null)
            {
                Logger.Error("The ForceSubordinateSearchEventArgs is null.");
                return;
            }

            // The subordinate search must be started for the Project table, depending on the conditions from the press control and the daterange control
            SubordinateProjectQuery(e.SearchCriteriaPressControl, e.SearchCriteriaDateTime);
        }
        
        /// <summary>
        /// The grid and pattern control are filled first, and then exactly one option set is
        /// marked. Use false selects All, Use with UsePattern selects Search, and Use without
        /// UsePattern selects Choice.
        /// </summary>
        protected override void LoadDataToControls()
        {
            _grid.FillData(QueryDefinition.SearchCriteriaProject);
            _searchPatternInputControl.FillData(QueryDefinition.SearchCriteriaProject);

            if (QueryDefinition.SearchCriteriaProject.Use)
            {
                if (QueryDefinition.SearchCriteriaProject.UsePattern)
                {
                    _radioButtonAll.CheckedIndex = -1;
                    _radioButtonChoice.CheckedIndex = -1;
                    _radioButtonSearch.CheckedIndex = 0;
                }
                else
                {
                    _radioButtonAll.CheckedIndex = -1;
                    _radioButtonChoice.CheckedIndex = 0;
                    _radioButtonSearch.CheckedIndex = -1;
                }
            }
            else
            {
                _radioButtonAll.CheckedIndex = 0;
                _radioButtonChoice.CheckedIndex = -1;
                _radioButtonSearch.CheckedIndex = -1;
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Handlers are registered before the default selection is set, and the All set is
        /// preselected.
        /// </summary>
        private void InitControl()
        {
            HelpKey = OnlineHelpKey.TabPageProcessResultQueryDefinitionPresetProject;
            Text = Resources.StrTabTitleProject;

            Dock = System.Windows.Forms.DockStyle.Fill;
            AutoScroll = true;

            // set Texts
            _radioButtonAll.Items[0].DisplayText = Resources.StrProjectAll;
            _radioButtonChoice.Items[0].DisplayText = Resources.StrProjectChoice;
            _radioButtonSearch.Items[0].DisplayText = Resources.StrProjectSearch;
            
            // Register event handler.
            _radioButtonAll.ValueChanged += OnRadioProjectValueChanged;
            _radioButtonChoice.ValueChanged += OnRadioProjectValueChanged;
            _radioButtonSearch.ValueChanged += OnRadioProjectValueChanged;
            
            // Project is selected as default
            _radioButtonAll.CheckedIndex = 0;

            // set event handler for the Project gird.
            _grid.GridDataChanged += OnGridGridDataChanged;

            // Search pattern input control
            _searchPatternInputControl.SetPlaceholderText(Resources.StrProjectName);
            _searchPatternInputControl.ControlDataChanged += OnSearchPatternInputControlControlDataChanged;
        }

        /// <summary>
        /// Grid edits are forwarded as a plain content change without a changed flag.
        /// </summary>
        private void OnGridGridDataChanged(object sender, GridControlDataChangedEventArgs e)
        {
            OnControlContentChanged(sender, new EventArgs());
        }

        /// <summary>
        /// This does nothing beyond re-posting itself to the UI thread when called from another
        /// thread. Any exception raised while posting is logged and not passed back to the caller.
        /// </summary>
        private void OnQueryProgress(string title, string message, int percent, bool show)
        {
            try
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new Common.ProgressMessageNotification(OnQueryProgress), title, message, percent, show);
                    return;
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        /// <summary>
        /// Each set acts only when its own index is 0, meaning selected. A call where the set was
        /// cleared to -1 changes nothing, so clearing the other two sets cannot undo the current
        /// choice. All disables both inputs and clears Use. Choice enables the grid with Use true
        /// and UsePattern false. Search enables the pattern control with both flags true.
        /// </summary>
        private void OnRadioProjectValueChanged(object sender, EventArgs e)
        {
            if (sender == _radioButtonAll)
            {
                if (_radioButtonAll.CheckedIndex >= 0)
                {
                    _grid.Enabled = false;
                    _searchPatternInputControl.Enabled = false;

                    QueryDefinition.SearchCriteriaProject.Use = false;
                    QueryDefinition.SearchCriteriaProject.UsePattern = false;

                    if (_radioButtonChoice != null)
                    {
                        _radioButtonChoice.CheckedIndex = -1;
                    }
                    if (_radioButtonSearch != null)
                    {
                        _radioButtonSearch.CheckedIndex = -1;
                    }
                }
            }
            else if (sender == _radioButtonChoice)
            {
                if (_radioButtonChoice.CheckedIndex >= 0)
                {
                    _grid.Enabled = true;
                    _searchPatternInputControl.Enabled = false;

                    QueryDefinition.SearchCriteriaProject.Use = true;
                    QueryDefinition.SearchCriteriaProject.UsePattern = false;

                    if (_radioButtonAll != null)
                    {
                        _radioButtonAll.CheckedIndex = -1;
                    }
                    if (_radioButtonSearch != null)
                    {
                        _radioButtonSearch.CheckedIndex = -1;
                    }
                }
            }
            else if (sender == _radioButtonSearch)
            {
                if (_radioButtonSearch.CheckedIndex >= 0)
                {
                    _grid.Enabled = false;
                    _searchPatternInputControl.Enabled = true;

                    QueryDefinition.SearchCriteriaProject.Use = true;
                    QueryDefinition.SearchCriteriaProject.UsePattern = true;

                    if (_radioButtonAll != null)
                    {
                        _radioButtonAll.CheckedIndex = -1;
                    }
                    if (_radioButtonChoice != null)
                    {
                        _radioButtonChoice.CheckedIndex = -1;
                    }
                }
            }

            // A content change is raised on every call, including calls for deselections.
            OnControlContentChanged(sender, e);
        }

        private void OnSearchPatternInputControlControlDataChanged(object sender, ControlDataChangedEventArgs e)
        {
            // Unlike the grid path, the pattern path computes HasDataChanged and passes the result
            // with the event.
            OnControlContentChanged(sender, new ControlDataChangedEventArgs(HasDataChanged()));
        }

        /// <summary>
        /// The finish callback may arrive from another thread. In that case it re-posts itself
        /// through BeginInvoke and handles the result only on the UI thread.
        /// </summary>
        private void OnSubordinateQueryFinished(SubordinateProjectQueryResult subordinateProjectQueryResult, DataAccessException dataAccessException)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new SubordinateProjectQueryExecutionFinished(OnSubordinateQueryFinished), subordinateProjectQueryResult, dataAccessException);
                return;
            }

            try
            {
                // An error is shown, but processing continues, so the grid is still refilled
                // below.
                if (dataAccessException != null)
                {
                    ModalMessageBox.ShowErrorMessage(this, dataAccessException.Message, Resources.AppName);
                }

                if (subordinateProjectQueryResult != null)
                {
                    // Receiving all Projects from the subordinate query
                    QueryDefinition.SearchCriteriaProject.SetVisible(subordinateProjectQueryResult.GetProjectList(), true);
                }
                else
                {
                    // Nothing is been found
                    Logger.Error("The Subordinate Project Query finish has no  Result.");
                    // The cast selects the string array overload of SetVisible. The null list is
                    // passed on with the visible flag still true.
                    QueryDefinition.SearchCriteriaProject.SetVisible((string[])null, true);
                }
                // The grid is refilled from the criteria in both branches, so it always reflects
                // the latest visibility.
                _grid.FillData(QueryDefinition.SearchCriteriaProject);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// The subordinate query copies both Use flags, only the press items whose Set is true, and
        /// the start and end of the date range. Any exception while building or starting it is
        /// logged and routed to the finish handler with a null result.
        /// </summary>
        private void SubordinateProjectQuery(SearchCriteriaSelectList searchCriteriaPressControl, SearchCriteriaDateTime searchCriteriaDateTime)
        {
            Logger.Debug("Start Subordinate query for Project.");
            try
            {
                var frontDb = LocalDatabaseConnection.DatabaseConfigurationService.RequestQueryAccessToDatabase(LocalDatabaseConnection.ActiveDatabase);
                // Subordinated query for the dependant values of the Project table
                var projectQueryDefinition = frontDb.CreateNewSubordinateProjectQuery();

                projectQueryDefinition.SearchCriteriaPressControl.Use = searchCriteriaPressControl.Use;
                projectQueryDefinition.SearchCriteriaDateTime.Use = searchCriteriaDateTime.Use;

                foreach (var changedItem in searchCriteriaPressControl.GetAllSearchItems())
                {
                    if (changedItem.Set)
                    {
                        projectQueryDefinition.SearchCriteriaPressControl.Set(changedItem.Name, changedItem.Set);
                    }
                }

                // From and To are read through Value. If building the range throws, the catch
                // below handles it.
                projectQueryDefinition.SearchCriteriaDateTime.PeriodStart = searchCriteriaDateTime.ToTimespan().From.Value;
                projectQueryDefinition.SearchCriteriaDateTime.PeriodEnd = searchCriteriaDateTime.ToTimespan().To.Value;

                frontDb.StartQueryExecution(projectQueryDefinition, OnQueryProgress, OnSubordinateQueryFinished);
            }
            catch (Exception e)
            {
                Logger.Error(e);
                var dataAccessException = e as DataAccessException;
                // Errors other than DataAccessException are shown here. A DataAccessException is
                // passed to the finish handler, which shows it there, so each error is shown once.
                if (dataAccessException == null)
                {
                    ModalMessageBox.ShowErrorMessage(this, e.Message, Resources.AppName);
                }
                // The finish handler is called directly, so the grid is refilled even though no
                // query ran.
                OnSubordinateQueryFinished(null, dataAccessException);
            }
        }

        #endregion

        #region Form Desinger

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer builds three option sets with one item each. The grid gets a checkbox
        /// column, an image column and a name column, in that order.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("colCheckbox");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("colImage");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabPageProcessPresetProject));
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("itemName");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            this._grid = new Controls.ProjectGrid();
            this._radioButtonAll = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this._radioButtonChoice = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this._radioButtonSearch = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this._searchPatternInputControl = new EvmeVan.Db.Frontend.UI.Controls.SearchPatternInputControl();
            ((System.ComponentModel.ISupportInitialize)(this._grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonChoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonSearch)).BeginInit();
            this.SuspendLayout();
            // 
            // _grid
            // 
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this._grid.DisplayLayout.Appearance = appearance13;
            this._grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            ultraGridColumn3.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
            ultraGridColumn3.Header.Caption = "";
            ultraGridColumn3.Header.VisiblePosition = 0;
            ultraGridColumn2.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance18.Image = ((object)(resources.GetObject("appearance13.Image")));
            appearance18.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            appearance18.ImageHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn2.CellAppearance = appearance18;
            ultraGridColumn2.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridColumn2.Header.Caption = "";
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn6.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridColumn6.Header.Caption = "Project Name";
            ultraGridColumn6.Header.VisiblePosition = 2;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn3,
            ultraGridColumn2,
            ultraGridColumn6});
            this._grid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this._grid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this._grid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance1.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.BorderColor = System.Drawing.SystemColors.Window;
            this._grid.DisplayLayout.GroupByBox.Appearance = appearance1;
            appearance2.ForeColor = System.Drawing.SystemColors.GrayText;
            this._grid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance2;
            this._grid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this._grid.DisplayLayout.GroupByBox.Hidden = true;
            appearance3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance3.BackColor2 = System.Drawing.SystemColors.Control;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this._grid.DisplayLayout.GroupByBox.PromptAppearance = appearance3;
            this._grid.DisplayLayout.MaxColScrollRegions = 1;
            this._grid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance4.BackColor = System.Drawing.SystemColors.Window;
            appearance4.ForeColor = System.Drawing.SystemColors.ControlText;
            this._grid.DisplayLayout.Override.ActiveCellAppearance = appearance4;
            appearance5.BackColor = System.Drawing.SystemColors.Highlight;
            appearance5.ForeColor = System.Drawing.SystemColors.HighlightText;
            this._grid.DisplayLayout.Override.ActiveRowAppearance = appearance5;
            this._grid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this._grid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this._grid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance6.BackColor = System.Drawing.SystemColors.Window;
            this._grid.DisplayLayout.Override.CardAreaAppearance = appearance6;
            appearance7.BorderColor = System.Drawing.Color.Silver;
            appearance7.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this._grid.DisplayLayout.Override.CellAppearance = appearance7;
            this._grid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            this._grid.DisplayLayout.Override.CellPadding = 0;
            appearance8.BackColor = System.Drawing.SystemColors.Control;
            appearance8.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance8.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            appearance8.BorderColor = System.Drawing.SystemColors.Window;
            this._grid.DisplayLayout.Override.GroupByRowAppearance = appearance8;
            appearance9.TextHAlignAsString = "Left";
            this._grid.DisplayLayout.Override.HeaderAppearance = appearance9;
            this._grid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this._grid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance10.BackColor = System.Drawing.SystemColors.Window;
            appearance10.BorderColor = System.Drawing.Color.Silver;
            this._grid.DisplayLayout.Override.RowAppearance = appearance10;
            this._grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance11.BackColor = System.Drawing.SystemColors.ControlLight;
            this._grid.DisplayLayout.Override.TemplateAddRowAppearance = appearance11;
            this._grid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this._grid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this._grid.DisplayLayout.SortIndicatorAscendingImage = ((System.Drawing.Image)(resources.GetObject("_grid.DisplayLayout.SortIndicatorAscendingImage")));
            this._grid.DisplayLayout.SortIndicatorDescendingImage = ((System.Drawing.Image)(resources.GetObject("_grid.DisplayLayout.SortIndicatorDescendingImage")));
            this._grid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this._grid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this._grid.Location = new System.Drawing.Point(32, 72);
            this._grid.Name = "_grid";
            this._grid.Size = new System.Drawing.Size(550, 160);
            this._grid.TabIndex = 2;
            this._grid.Text = "projectGrid1";
            // 
            // _radioButtonAll
            // 
            this._radioButtonAll.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem1.DataValue = false;
            valueListItem1.DisplayText = "All Projects";
            this._radioButtonAll.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1});
            this._radioButtonAll.Location = new System.Drawing.Point(14, 10);
            this._radioButtonAll.Name = "_radioButtonAll";
            this._radioButtonAll.Size = new System.Drawing.Size(280, 25);
            this._radioButtonAll.TabIndex = 0;
            // 
            // _radioButtonChoice
            // 
            this._radioButtonChoice.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem2.DataValue = false;
            valueListItem2.DisplayText = "Choose Project";
            this._radioButtonChoice.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem2});
            this._radioButtonChoice.Location = new System.Drawing.Point(14, 40);
            this._radioButtonChoice.Name = "_radioButtonChoice";
            this._radioButtonChoice.Size = new System.Drawing.Size(280, 25);
            this._radioButtonChoice.TabIndex = 1;
            // 
            // _radioButtonSearch
            // 
            this._radioButtonSearch.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem3.DataValue = false;
            valueListItem3.DisplayText = "Project search";
            this._radioButtonSearch.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem3});
            this._radioButtonSearch.Location = new System.Drawing.Point(14, 245);
            this._radioButtonSearch.Name = "_radioButtonSearch";
            this._radioButtonSearch.Size = new System.Drawing.Size(280, 25);
            this._radioButtonSearch.TabIndex = 3;
            // 
            // _searchPatternInputControl
            // 
            this._searchPatternInputControl.AutoSize = true;
            this._searchPatternInputControl.Location = new System.Drawing.Point(33, 270);
            this._searchPatternInputControl.Name = "_searchPatternInputControl";
            this._searchPatternInputControl.Size = new System.Drawing.Size(246, 80);
            this._searchPatternInputControl.TabIndex = 4;
            // 
            // TabPageProcessPresetProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._radioButtonSearch);
            this.Controls.Add(this._radioButtonChoice);
            this.Controls.Add(this._radioButtonAll);
            this.Controls.Add(this._grid);
            this.Controls.Add(this._searchPatternInputControl);
            this.Name = "TabPageProcessPresetProject";
            this.Size = new System.Drawing.Size(660, 406);
            ((System.ComponentModel.ISupportInitialize)(this._grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonChoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._radioButtonSearch)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private SearchPatternInputControl _searchPatternInputControl;
        private ProjectGrid _grid;
        /// <summary>
        /// Each of the three option sets holds a single item. CheckedIndex 0 means chosen and -1
        /// means not chosen, and the handler keeps only one of them chosen at a time.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraOptionSet _radioButtonAll;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet _radioButtonChoice;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet _radioButtonSearch;

        #endregion
    }
}
