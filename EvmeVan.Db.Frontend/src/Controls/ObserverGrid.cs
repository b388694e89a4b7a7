/*
 * A grid that lists the visible search items of a SearchCriteriaSelectList, one row per item, with
 * a name, a checkbox and, for value-range items, editable from and to numbers. FillData rebuilds
 * the rows and stores each item in its row's Tag. OnDataSourceGridCellDataUpdated writes later
 * edits to the checkbox, from or to cells back to that item before the base raises
 * GridDataChanged. The InitializeLayout handler applies column captions, number formatting and
 * input masks, and edits to the number cells whose text holds no digit are reverted when editing
 * ends.
 */
using System;
using System.ComponentModel;
using System.Globalization;

using EvmeVan.Db.DataQueryModel;

using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;

using log4net;

using EvmeVan.Db.Frontend.Properties;
using EvmeVan.Utilities;

namespace EvmeVan.Db.Frontend.UI.Controls
{
    [ToolboxItem(true)]
    internal class ObserverGrid : GridControlBase
    {
        #region Private constants

        private const string StrIdColumnFrom = "colFrom";
        private const string StrIdColumnItemName = "itemName";
        private const string StrIdColumnTo = "colTo";

        #endregion

        #region Static constructor

        static ObserverGrid()
        {
            // Each grid class keeps its own logger, named after ObserverGrid and separate from the
            // base class's private one.
            Logger = LogManager.GetLogger(typeof(ObserverGrid));
        }

        #endregion

        #region Public constructor

        public ObserverGrid()
        {
            InitializeComponent();
            // Runs after the base constructor, so the name, from and to columns are added after
            // the checkbox and image columns.
            InitControl();
        }

        #endregion

        #region Public methods

        public void FillData(SearchCriteriaSelectList searchCriteria)
        {
            // The rows are cleared even when the argument is null, which leaves an empty grid.
            DataSourceGrid.Rows.Clear();

            if (searchCriteria == null)
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("Parameter is Nullable.");
                }
                
                return; // Observer has no Items.
            }

            // The setter clears the rows again before storing the list, and the items are then
            // read back from it.
            SearchCriteriaSelectList = searchCriteria;
            FillData(SearchCriteriaSelectList.GetAllSearchItems());
        }

        #endregion

        protected override void OnDataSourceGridCellDataUpdated(object sender, CellDataUpdatedEventArgs e)
        {
            // The row's Tag is the SearchItem set by FillData; only SearchItemValueRange items get
            // their edits written back, and edits on other rows are only logged.
            var ti = e.Row.Tag as SearchItemValueRange;
            if (e.Column.Key.Equals(StrIdColumnCheckbox))
            {
                // The cast relies on the checkbox column being boolean with a default of false.
                var value = (bool) e.NewValue;
                if (ti != null)
                {
                    ti.Set = value;
                }
                else
                {
                    Logger.Warn("ColumnID=" + ti + " SearchItemValueRange shouldn't be null.");
                }
            }

            else if (e.Column.Key.Equals(StrIdColumnFrom))
            {
                if (ti != null)
                {
                    // The From and To columns are typed double, so NewValue unboxes as double
                    // here.
                    ti.MinValue = (double) e.NewValue;
                }
                else
                {
                    Logger.Warn("ColumnID=colFrom SearchItemValueRange shouldn't be null.");
                }
            }

            else if (e.Column.Key.Equals(StrIdColumnTo))
            {
                if (ti != null)
                {
                    ti.MaxValue = (double) e.NewValue;
                }
                else
                {
                    Logger.Warn("ColumnID=colTo SearchItemValueRange shouldn't be null.");
                }
            }

            // Called last, so GridDataChanged fires only after the bound item holds the new value.
            base.OnDataSourceGridCellDataUpdated(sender, e);
        }

        protected override void OnGridControlBaseInitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            UltraGridBand ultraGridBand = e.Layout.Bands[0];
            ColumnsCollection cols = ultraGridBand.Columns;

            cols[StrIdColumnImage].CellAppearance.Image = Properties.Resources.ObserverPressOperationRelated16;
            cols[StrIdColumnImage].CellAppearance.ImageHAlign = HAlign.Center;
          
            cols[StrIdColumnItemName].Header.Caption = Resources.StrObserverName;
            cols[StrIdColumnFrom].Header.Caption = Resources.StrFromUpper;
            cols[StrIdColumnTo].Header.Caption = Resources.StrToUpper;

            cols[StrIdColumnItemName].CellClickAction = CellClickAction.RowSelect;
            cols[StrIdColumnFrom].CellClickAction = CellClickAction.CellSelect;
            cols[StrIdColumnTo].CellClickAction = CellClickAction.CellSelect;
            
            cols[StrIdColumnFrom].Style = ColumnStyle.Double;                        
            cols[StrIdColumnTo].Style = ColumnStyle.Double;

            var ci = CultureInfo.CurrentCulture;
            // Format "N" with the current culture shows group separators and the culture's default
            // number of decimal places, e.g. 1234.5 as 1,234.50 under en-US.
            cols[StrIdColumnFrom].Format = "N";
            cols[StrIdColumnFrom].FormatInfo = ci;
            cols[StrIdColumnFrom].MaskInput = NumericEditorDoubleCustom.MaskDoubleNegativeSixTwo;   

            cols[StrIdColumnTo].Format = "N";
            cols[StrIdColumnTo].FormatInfo = ci;
            cols[StrIdColumnTo].MaskInput = NumericEditorDoubleCustom.MaskDoubleNegativeSixTwo;

            // The base adjustments to the image and checkbox columns and to auto-fit run after
            // these column settings.
            base.OnGridControlBaseInitializeLayout(sender, e);
        }

        #region Private properties

        private static ILog Logger { get; set; }

        #endregion

        #region Private methods

        private void FillData(SearchItem[] searchItemArray)
        {
            if (searchItemArray == null)
            {
                Logger.Error("Parameter is Null.");
                return;
            }

            // Freshly loaded data counts as unchanged.
            IsDirty = false;

            UltraDataRow ultraDataRow;
            SearchItemValueRange searchItemValueRange;
            foreach (SearchItem searchItem in searchItemArray)
            {
                // Hidden items get no row, so the grid can hold fewer rows than the array has
                // items.
                if (searchItem.Visible)
                {
                    ultraDataRow = DataSourceGrid.Rows.Add();
                    ultraDataRow.SetCellValue(StrIdColumnItemName, searchItem.Name);
                    ultraDataRow.SetCellValue(StrIdColumnCheckbox, searchItem.Set);

                    searchItemValueRange = searchItem as SearchItemValueRange;

                    // Items that are not value ranges keep the From and To column defaults.
                    if (searchItemValueRange != null)
                    {
                        ultraDataRow.SetCellValue(StrIdColumnFrom, searchItemValueRange.MinValue);
                        ultraDataRow.SetCellValue(StrIdColumnTo, searchItemValueRange.MaxValue);
                    }

                    // The Tag ties later cell edits back to this item.
                    ultraDataRow.Tag = searchItem;
                }
                else if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("SearchItem not visible: " + searchItem.Name);
                }
            }
        }

        private void InitControl()
        {
            PropertyName = "SearchCriteriaObserver";

            // The base class defines this handler but does not wire it; this grid does, so its
            // layout code runs on InitializeLayout.
            InitializeLayout += OnGridControlBaseInitializeLayout;
            BeforeExitEditMode += OnParameterFromToGridBeforeExitEditMode;
            
            UltraDataColumn dataCol;

            UltraDataColumnsCollection colsFrom = DataSourceGrid.Band.Columns;
            colsFrom.Add(StrIdColumnItemName, typeof(string));
            dataCol = colsFrom.Add(StrIdColumnFrom, typeof(double));
            dataCol.DefaultValue = 0.0f;
            // Null is not allowed in From and To, which keeps the double casts in the cell-update
            // handler valid.
            dataCol.AllowDBNull = DefaultableBoolean.False;

            dataCol = colsFrom.Add(StrIdColumnTo, typeof(double));
            dataCol.DefaultValue = 0.0f;
            dataCol.AllowDBNull = DefaultableBoolean.False;
        }

        private void InitializeComponent()
        {
            ((ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
            ((ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);

        }

        #endregion

        private void OnParameterFromToGridBeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            // Nothing is checked when the user is cancelling the edit anyway.
            if (e.CancellingEditOperation)
            {
                return;
            }

            // Only From and To cells are checked; when StringHelper.HasDigit reports false for the
            // cell text, the pending value is discarded and the cell returns to its previous
            // value.
            if (ActiveCell.Column.Key.Equals(StrIdColumnFrom) || ActiveCell.Column.Key.Equals(StrIdColumnTo))
            {
                if (!StringHelper.HasDigit(ActiveCell.Text))
                {
                    if (e.ForceExit)
                    {
                        ActiveCell.CancelUpdate();
                        return;
                    }

                    // Cancel update - back to previous data value
                    ActiveCell.CancelUpdate();
                }
            }
        }
    }
}
