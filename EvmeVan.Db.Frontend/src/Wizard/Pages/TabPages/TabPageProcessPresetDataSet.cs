/*
 * Runs the dataset tab of the process-result query wizard, where the user picks all datasets, a
 * chosen set from a grid, or a name search pattern. Three single-item option sets act as one radio
 * group: checking one clears the other two, enables either the grid or the search control, and
 * writes the Use and UsePattern flags on QueryDefinition.SearchCriteriaDataSet. LoadDataToControls
 * maps those flags back to a checked option, and HasDataChanged compares the criteria with the
 * template clone. A forced subordinate query fetches datasets for the given press and date-time
 * criteria, then marks the result visible and refills the grid on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using log4net;
using EvmeVan.Db.Common;
using EvmeVan.Db.DataAccess;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Db.Frontend.Help;
using EvmeVan.Db.Frontend.UI.Controls;
using EvmeVan.Db.Frontend.UI.Wizard.Base;
using EvmeVan.Db.Frontend.Utility;
using Appearance = Infragistics.Win.Appearance;

namespace EvmeVan.Db.Frontend.UI.Wizard.Pages.TabPages
{
    /// <summary>
    /// Process Preset DataSet
    /// </summary>
    public class TabPageProcessPresetDataSet : WizardTabPageProcessQueryBase
    {
        /// <summary>
        /// Shared by all instances and assigned once by the static constructor.
        /// </summary>
        private static ILog Logger { get; set; }
        private IContainer components;
        private SearchPatternInputControl _searchPatternInputControl;
        private DatasetGrid _grid;
        /// <summary>
        /// Each option set holds one item, so CheckedIndex 0 means selected and -1 means cleared.
        /// </summary>
        private UltraOptionSet _radioButtonAll;
        private UltraOptionSet _radioButtonChoice;
        private UltraOptionSet _radioButtonSearch;

        static TabPageProcessPresetDataSet()
        {
            Logger = LogManager.GetLogger(typeof(TabPageProcessPresetDataSet));
        }

        /// <summary>
        /// Compares the current dataset criteria with the clone of the query template and returns
        /// true on the first difference found.
        /// </summary>
        public override bool HasDataChanged()
        {
            var originalQueryDefinition = QueryDefinitionData.ProcessResultQueryTemplateClone.ProcessResultQueryDefinition;

            SearchCriteriaPattern firstCheck = QueryDefinition.SearchCriteriaDataSet;
            // The pattern-level comparison runs first, and any mismatch there ends the check
            // early.
            if (!firstCheck.Equals(originalQueryDefinition.SearchCriteriaDataSet))
            {
                return true;
            }

            SearchItem[] currentSearchItemArray = QueryDefinition.SearchCriteriaDataSet.GetSearchItems();
            SearchItem[] originalSearchItemArray = originalQueryDefinition.SearchCriteriaDataSet.GetSearchItems();

            // A different item count is a change, even if every shared name matches.
            if (!currentSearchItemArray.Length.Equals(originalSearchItemArray.Length))
                return true;
            bool itemfound;
            // Each original item must have a current item with the same name that compares equal.
            // For example, original {A, B} against current {A, C} finds no B and returns true. The
            // inner loop does not break, so every current item with a matching name is compared.
            foreach (SearchItem origronal in originalSearchItemArray)
            {
                itemfound = false;
                foreach (SearchItem current in currentSearchItemArray)
                {
                    if (origronal.Name.Equals(current.Name))
                    {
                        itemfound = true;
                        if (!current.Equals(origronal))
                        {
                            return true;
                        }
                    }
                }
                if (!itemfound)
                {
                    return true;
                }
            }

            if (Logger.IsDebugEnabled)
                Logger.Debug("No changes between original and Frontend data found.");

            return false;
        }

        /// <summary>
        /// The connection is stored before the controls are built because SubordinateDataSetQuery
        /// reads it later.
        /// </summary>
        public TabPageProcessPresetDataSet(DatabaseConnection localDatabaseConnection)
        {
            LocalDatabaseConnection = localDatabaseConnection;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Runs after InitializeComponent because it configures the controls created there.
            InitControl();
        }

        #region Init Control

        private void InitControl()
        {
            HelpKey = OnlineHelpKey.TabPageProcessResultQueryDefinitionPresetDataSet; 


            Text = Resources.StrTabTitleDataset;
            Dock = DockStyle.Fill;
            AutoScroll = true;


            _radioButtonAll.Items[0].DisplayText = Resources.StrDatasetAll;
            _radioButtonChoice.Items[0].DisplayText = Resources.StrDatasetChose;
            _radioButtonSearch.Items[0].DisplayText = Resources.StrDatasetSearch;

            // All three sets share one handler, which tells them apart by sender.
            _radioButtonAll.ValueChanged += OnRadioDatasetValueChanged;
            _radioButtonChoice.ValueChanged += OnRadioDatasetValueChanged;
            _radioButtonSearch.ValueChanged += OnRadioDatasetValueChanged;

            // The handlers are already attached, so this assignment runs
            // OnRadioDatasetValueChanged and puts the page into the all-datasets state.
            _radioButtonAll.CheckedIndex = 0;

            _grid.GridDataChanged += OnGridGridDataChanged;

            _searchPatternInputControl.SetPlaceholderText(Resources.StrDatasetName);
            _searchPatternInputControl.ControlDataChanged += OnSearchPatternInputControlControlDataChanged;

        }

        #endregion

        #region Control Events

        /// <summary>
        /// Grid edits forward plain EventArgs, while search-pattern edits forward the result of
        /// HasDataChanged.
        /// </summary>
        private void OnGridGridDataChanged(object sender, GridControlDataChangedEventArgs e)
        {
            OnControlContentChanged(sender, new EventArgs());
        }

        private void OnSearchPatternInputControlControlDataChanged(object sender, ControlDataChangedEventArgs e)
        {
            OnControlContentChanged(sender, new ControlDataChangedEventArgs(HasDataChanged()));
        }

        /// <summary>
        /// Maps the selected option to flags: All sets Use=false and UsePattern=false, Choice sets
        /// Use=true and UsePattern=false, Search sets Use=true and UsePattern=true.
        /// </summary>
        private void OnRadioDatasetValueChanged(object sender, EventArgs e)
        {
            var optionSet = sender as UltraOptionSet;
            if (optionSet != null)
            {
                if (optionSet == _radioButtonAll)
                {
                    // Setting the other sets to -1 raises this handler again for them. The >= 0
                    // guard makes those calls skip the state changes, so they cannot undo the
                    // selection just made.
                    if (_radioButtonAll.CheckedIndex >= 0)
                    {
                        _grid.Enabled = false;
                        _searchPatternInputControl.Enabled = false;
                        QueryDefinition.SearchCriteriaDataSet.Use = false;
                        QueryDefinition.SearchCriteriaDataSet.UsePattern = false;
                        if (_radioButtonChoice != null)
                            _radioButtonChoice.CheckedIndex = -1;
                        if (_radioButtonSearch != null)
                            _radioButtonSearch.CheckedIndex = -1;
                    }
                }
                else if (optionSet == _radioButtonChoice)
                {
                    if (_radioButtonChoice.CheckedIndex >= 0)
                    {
                        _grid.Enabled = true;
                        _searchPatternInputControl.Enabled = false;
                        QueryDefinition.SearchCriteriaDataSet.Use = true;
                        QueryDefinition.SearchCriteriaDataSet.UsePattern = false;
                        if (_radioButtonAll != null)
                            _radioButtonAll.CheckedIndex = -1;
                        if (_radioButtonSearch != null)
                            _radioButtonSearch.CheckedIndex = -1;
                    }
                }
                else if (optionSet == _radioButtonSearch && _radioButtonSearch.CheckedIndex >= 0)
                {
                    _grid.Enabled = false;
                    _searchPatternInputControl.Enabled = true;
                    QueryDefinition.SearchCriteriaDataSet.Use = true;
                    QueryDefinition.SearchCriteriaDataSet.UsePattern = true;
                    if (_radioButtonAll != null)
                        _radioButtonAll.CheckedIndex = -1;
                    if (_radioButtonChoice != null)
                        _radioButtonChoice.CheckedIndex = -1;
                }
            }
            // Runs on every value change, including the -1 clears, so a single click can report a
            // content change several times.
            OnControlContentChanged(sender, e);
        }

        #endregion

        #region DataToControl
        /// <summary>
        /// Fills both input controls first, then checks the one option that matches the stored
        /// flags. The handler then writes the same flags back.
        /// </summary>
        protected override void LoadDataToControls()
        {


            _grid.FillData(QueryDefinition.SearchCriteriaDataSet);
            _searchPatternInputControl.FillData(QueryDefinition.SearchCriteriaDataSet);
            // UsePattern is only consulted when Use is true. Use=false always selects All,
            // whatever UsePattern holds.
            if(QueryDefinition.SearchCriteriaDataSet.Use)
            {
                if(QueryDefinition.SearchCriteriaDataSet.UsePattern)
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



        #region Get Has Changes
        /// <summary>
        /// If the dataset choice option is checked
        /// then run Subordinate Query
        /// </summary>
        /// <returns></returns>
        public override bool IsNeedSubordinateQuery()
        {
            // True only while the Choose Dataset option is selected.
            return _radioButtonChoice.CheckedIndex == 0;
        }
        #endregion


        #region Force Subordinate Query

        public override void OnForceSubordinateSearchEventHandler(object sender, ForceSubordinateSearchEventArgs e)
        {
            // A null argument is logged and the request is ignored.
            if (e == null)
            {
                Logger.Error("The ForceSubordinateSearchEventArgs is null.");
                return;
            }
            SubordinateDataSetQuery(e.SearchCriteriaPressControl, e.SearchCriteriaDateTime);
        }

        /// <summary>
        /// Progress callback for query execution. A call from another thread is re-posted to the UI
        /// thread through BeginInvoke, and any exception from that posting is only logged.
        /// </summary>
        private void OnQueryProgress(string title, string message, int percent, bool show)
        {
            try
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new ProgressMessageNotification(OnQueryProgress), new object[] { title, message, percent, show });
                    return;
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
               
            }
        }

        /// <summary>
        /// Subordinate DataSet query
        /// </summary>
        /// <param name="searchCriteriaPressControl"></param>
        /// <param name="searchCriteriaDateTime"></param>
        private void SubordinateDataSetQuery(SearchCriteriaSelectList searchCriteriaPressControl, SearchCriteriaDateTime searchCriteriaDateTime)
        {
            Logger.Debug("Start Subordinate query for DataSet.");

            try
            {
                // Opens query access to the database that is currently active on the stored
                // connection.
                var dataQuery = LocalDatabaseConnection.DatabaseConfigurationService.RequestQueryAccessToDatabase(LocalDatabaseConnection.ActiveDatabase);

                var queryDefinition = dataQuery.CreateNewSubordinateDataSetQuery();
                // Only the Use flags are copied from the caller's criteria. Press items are added
                // below, and the period is derived from ToTimespan.
                queryDefinition.SearchCriteriaPressControl.Use = searchCriteriaPressControl.Use;
                queryDefinition.SearchCriteriaDateTime.Use = searchCriteriaDateTime.Use;

                foreach (var press in searchCriteriaPressControl.GetAllSearchItems())
                {
                    // Only items that are set are copied, so an empty selection sends no press
                    // items.
                    if (press.Set)
                        queryDefinition.SearchCriteriaPressControl.Set(press.Name, press.Set);
                }

                queryDefinition.SearchCriteriaDateTime.PeriodStart = searchCriteriaDateTime.ToTimespan().From.Value;
                queryDefinition.SearchCriteriaDateTime.PeriodEnd = searchCriteriaDateTime.ToTimespan().To.Value;

                // Results come back through the two callbacks. These may run off the UI thread,
                // which is why both check InvokeRequired.
                dataQuery.StartQueryExecution(queryDefinition, OnQueryProgress, OnSubordinateQueryFinished);
            }
            catch (Exception e)
            {
                Logger.Error(e);
                ModalMessageBox.ShowErrorMessage(this, e.Message, Resources.AppName);
                // After a failure the finish handler still runs with nulls, so the grid is
                // refilled through SetVisible(null, true).
                OnSubordinateQueryFinished(null, null);
            }
        }

        /// <summary>
        /// DataSet Subordinate query finished.
        /// Event Handler StartQueryExecution.
        /// </summary>
        /// <param name="subordinateQueryResult"></param>
        /// <param name="dataAccessException"></param>
        private void OnSubordinateQueryFinished(SubordinateDataSetQueryResult subordinateQueryResult, DataAccessException dataAccessException)
        {
            // Re-posts itself to the UI thread before it touches the criteria or the grid.
            if (InvokeRequired)
            {
                BeginInvoke(new SubordinateDataSetQueryExecutionFinished(OnSubordinateQueryFinished), new object[] { subordinateQueryResult, dataAccessException });
                return;
            }

            try
            {
                // The error message does not stop processing, so the grid is refreshed even when
                // the query failed.
                if (dataAccessException != null)
                    ModalMessageBox.ShowErrorMessage(this, dataAccessException.Message, Resources.AppName); 

                // Applies the visibility flag to the datasets the query returned and refills the
                // grid from the updated criteria.
                if (subordinateQueryResult != null)
                    QueryDefinition.SearchCriteriaDataSet.SetVisible(subordinateQueryResult.GetDataSetList(), true);
                else
                {
                    Logger.Error("The Subordinate DataSet Query finish has no Result.");
                    QueryDefinition.SearchCriteriaDataSet.SetVisible(null, true);
                }

                _grid.FillData(QueryDefinition.SearchCriteriaDataSet);
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
        }



        #endregion

        #region Dispose Stuff...

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, never from a
            // finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Appearance appearance1 = new Appearance();
            UltraGridBand ultraGridBand1 = new UltraGridBand("Band 0", -1);
            UltraGridColumn ultraGridColumnCheckbox = new UltraGridColumn("colCheckbox");
            UltraGridColumn ultraGridColumnPressImage = new UltraGridColumn("colImage");
            Appearance appearance2 = new Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabPageProcessPresetDataSet));
            UltraGridColumn ultraGridColumn1 = new UltraGridColumn("itemName");
            Appearance appearance3 = new Appearance();
            Appearance appearance4 = new Appearance();
            Appearance appearance5 = new Appearance();
            Appearance appearance6 = new Appearance();
            Appearance appearance7 = new Appearance();
            Appearance appearance8 = new Appearance();
            Appearance appearance9 = new Appearance();
            Appearance appearance10 = new Appearance();
            Appearance appearance11 = new Appearance();
            Appearance appearance12 = new Appearance();
            Appearance appearance13 = new Appearance();
            ValueListItem valueListItem1 = new ValueListItem();
            ValueListItem valueListItem2 = new ValueListItem();
            ValueListItem valueListItem3 = new ValueListItem();
            _grid = new DatasetGrid();
            _radioButtonAll = new UltraOptionSet();
            _radioButtonChoice = new UltraOptionSet();
            _radioButtonSearch = new UltraOptionSet();
            _searchPatternInputControl = new SearchPatternInputControl();
            ((System.ComponentModel.ISupportInitialize)(_grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_radioButtonAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_radioButtonChoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_radioButtonSearch)).BeginInit();
            SuspendLayout();
            // 
            // _grid
            // 
            appearance1.BackColor = SystemColors.Window;
            appearance1.BorderColor = SystemColors.InactiveCaption;
            _grid.DisplayLayout.Appearance = appearance1;
            _grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            ultraGridColumnCheckbox.CellClickAction = CellClickAction.CellSelect;
            ultraGridColumnCheckbox.Header.Caption = "";
            ultraGridColumnCheckbox.Header.VisiblePosition = 0;
            ultraGridColumnPressImage.CellActivation = Activation.Disabled;
            appearance2.Image = (System.Drawing.Image) (resources.GetObject("appearance1.Image"));
            appearance2.ImageBackgroundStyle = ImageBackgroundStyle.Centered;
            appearance2.ImageHAlign = HAlign.Center;
            ultraGridColumnPressImage.CellAppearance = appearance2;
            ultraGridColumnPressImage.CellClickAction = CellClickAction.RowSelect;
            ultraGridColumnPressImage.Header.Caption = "";
            ultraGridColumnPressImage.Header.VisiblePosition = 1;
            ultraGridColumn1.CellClickAction = CellClickAction.RowSelect;
            ultraGridColumn1.Header.Caption = "Dataset";
            ultraGridColumn1.Header.VisiblePosition = 2;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumnCheckbox,
            ultraGridColumnPressImage,
            ultraGridColumn1});
            _grid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            _grid.DisplayLayout.BorderStyle = UIElementBorderStyle.Solid;
            _grid.DisplayLayout.CaptionVisible = DefaultableBoolean.False;
            appearance3.BackColor = SystemColors.ActiveBorder;
            appearance3.BackColor2 = SystemColors.ControlDark;
            appearance3.BackGradientStyle = GradientStyle.Vertical;
            appearance3.BorderColor = SystemColors.Window;
            _grid.DisplayLayout.GroupByBox.Appearance = appearance3;
            appearance4.ForeColor = SystemColors.GrayText;
            _grid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance4;
            _grid.DisplayLayout.GroupByBox.BorderStyle = UIElementBorderStyle.Solid;
            _grid.DisplayLayout.GroupByBox.Hidden = true;
            appearance5.BackColor = SystemColors.ControlLightLight;
            appearance5.BackColor2 = SystemColors.Control;
            appearance5.BackGradientStyle = GradientStyle.Horizontal;
            appearance5.ForeColor = SystemColors.GrayText;
            _grid.DisplayLayout.GroupByBox.PromptAppearance = appearance5;
            _grid.DisplayLayout.MaxColScrollRegions = 1;
            _grid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance6.BackColor = SystemColors.Window;
            appearance6.ForeColor = SystemColors.ControlText;
            _grid.DisplayLayout.Override.ActiveCellAppearance = appearance6;
            appearance7.BackColor = SystemColors.Highlight;
            appearance7.ForeColor = SystemColors.HighlightText;
            _grid.DisplayLayout.Override.ActiveRowAppearance = appearance7;
            _grid.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            _grid.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.Dotted;
            _grid.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Dotted;
            appearance8.BackColor = SystemColors.Window;
            _grid.DisplayLayout.Override.CardAreaAppearance = appearance8;
            appearance9.BorderColor = Color.Silver;
            appearance9.TextTrimming = TextTrimming.EllipsisCharacter;
            _grid.DisplayLayout.Override.CellAppearance = appearance9;
            _grid.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
            _grid.DisplayLayout.Override.CellPadding = 0;
            appearance10.BackColor = SystemColors.Control;
            appearance10.BackColor2 = SystemColors.ControlDark;
            appearance10.BackGradientAlignment = GradientAlignment.Element;
            appearance10.BackGradientStyle = GradientStyle.Horizontal;
            appearance10.BorderColor = SystemColors.Window;
            _grid.DisplayLayout.Override.GroupByRowAppearance = appearance10;
            appearance11.TextHAlignAsString = "Left";
            _grid.DisplayLayout.Override.HeaderAppearance = appearance11;
            _grid.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            _grid.DisplayLayout.Override.HeaderStyle = HeaderStyle.WindowsXPCommand;
            appearance12.BackColor = SystemColors.Window;
            appearance12.BorderColor = Color.Silver;
            _grid.DisplayLayout.Override.RowAppearance = appearance12;
            _grid.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            appearance13.BackColor = SystemColors.ControlLight;
            _grid.DisplayLayout.Override.TemplateAddRowAppearance = appearance13;
            _grid.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
            _grid.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
            _grid.DisplayLayout.SortIndicatorAscendingImage = ((System.Drawing.Image) (resources.GetObject("_grid.DisplayLayout.SortIndicatorAscendingImage")));
            _grid.DisplayLayout.SortIndicatorDescendingImage = ((System.Drawing.Image) (resources.GetObject("_grid.DisplayLayout.SortIndicatorDescendingImage")));
            _grid.DisplayLayout.ViewStyle = ViewStyle.SingleBand;
            _grid.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
            _grid.Location = new Point(32, 72);
            _grid.Name = "_grid";
            _grid.Size = new Size(550, 160);
            _grid.TabIndex = 2;
            _grid.Text = "datasetGrid1";
            // 
            // _radioButtonAll
            // 
            _radioButtonAll.BorderStyle = UIElementBorderStyle.None;
            valueListItem1.DataValue = false;
            valueListItem1.DisplayText = "All Dataset";
            _radioButtonAll.Items.AddRange(new[] {
            valueListItem1});
            _radioButtonAll.Location = new Point(14, 10);
            _radioButtonAll.Name = "_radioButtonAll";
            _radioButtonAll.Size = new Size(280, 25);
            _radioButtonAll.TabIndex = 0;
            // 
            // _radioButtonChoice
            // 
            _radioButtonChoice.BorderStyle = UIElementBorderStyle.None;
            valueListItem2.DataValue = false;
            valueListItem2.DisplayText = "Choose Dataset";
            _radioButtonChoice.Items.AddRange(new[] {
            valueListItem2});
            _radioButtonChoice.Location = new Point(14, 40);
            _radioButtonChoice.Name = "_radioButtonChoice";
            _radioButtonChoice.Size = new Size(280, 25);
            _radioButtonChoice.TabIndex = 1;
            // 
            // _radioButtonSearch
            // 
            _radioButtonSearch.BorderStyle = UIElementBorderStyle.None;
            valueListItem3.DataValue = false;
            valueListItem3.DisplayText = "Dataset search";
            _radioButtonSearch.Items.AddRange(new[] {
            valueListItem3});
            _radioButtonSearch.Location = new Point(14, 245);
            _radioButtonSearch.Name = "_radioButtonSearch";
            _radioButtonSearch.Size = new Size(280, 25);
            _radioButtonSearch.TabIndex = 3;
            // 
            // _searchPatternInputControl
            // 
            _searchPatternInputControl.AutoSize = true;
            _searchPatternInputControl.Location = new Point(32, 270);
            _searchPatternInputControl.Name = "_searchPatternInputControl";
            _searchPatternInputControl.Size = new Size(246, 80);
            _searchPatternInputControl.TabIndex = 4;
            // 
            // TabPageProcessPresetDataSet
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_radioButtonSearch);
            Controls.Add(_radioButtonChoice);
            Controls.Add(_radioButtonAll);
            Controls.Add(_grid);
            Controls.Add(_searchPatternInputControl);
            Name = "TabPageProcessPresetDataSet";
            Size = new Size(660, 390);
           ((System.ComponentModel.ISupportInitialize)(_grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_radioButtonAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_radioButtonChoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_radioButtonSearch)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
