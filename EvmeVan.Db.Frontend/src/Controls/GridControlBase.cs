/*
 * An Infragistics grid base that binds to its own UltraDataSource and seeds it with a boolean
 * checkbox column and an icon column, which subclasses extend with their own columns. The
 * constructor builds the data source, assigns the two search criteria holders (each assignment
 * clears the rows) and wires the sort, cell-update and key-press handlers. Cell edits reach
 * listeners as the GridDataChanged event through OnDataChanged. Sorting is read and written on the
 * first band as a dictionary of column keys, converted by SortOrderConverter. Header clicks cycle
 * a column through ascending, descending and unsorted, and a custom draw filter paints numbered
 * sort indicators.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EvmeVan.Db.DataQueryModel;

using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;

using log4net;

using DataGridView = Infragistics.Win.UltraWinGrid.UltraGrid;

using EvmeVan.Db.Frontend.Utility;

using SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator;
using SortOrderType = EvmeVan.Db.QueryTemplateModel.SortOrderType;

namespace EvmeVan.Db.Frontend.UI.Controls
{
    [ToolboxItem(false)]
    internal class GridControlBase : DataGridView
    {
        #region Public events

        // Public events...
        internal delegate void GridDataChangedDataEventHandler(object sender, GridControlDataChangedEventArgs e);

        /// <summary>
        /// Raised from OnDataChanged, which runs on every cell update of the data source unless a
        /// subclass override skips the base call; handlers always receive arguments built with
        /// true.
        /// </summary>
        internal event GridDataChangedDataEventHandler GridDataChanged;

        #endregion

        #region Protected constants

        // Protected constants...

        protected const string StrIdColumnCheckbox = "colCheckbox";
        protected const string StrIdColumnImage = "colImage";

        #endregion

        #region Private fields

        /// <summary>
        /// Container that owns the UltraDataSource, so the data source is disposed together with
        /// this grid.
        /// </summary>
        private readonly IContainer _components;
        private SearchCriteriaSelectList _searchCriteriaSelectList;
        private SearchCriteriaSelectListPattern _searchCriteriaSelectListPattern;
       
        #endregion

        #region Static constructor

        static GridControlBase()
        {
            Logger = LogManager.GetLogger(typeof(GridControlBase));
        }

        #endregion

        #region Public methods

        /// <returns>
        /// SortedColumn dictionary where key (string) value is Column Key and value (SortOrderType) value is SortOrder (Ascending/Descending/Unknown (SortOrderType.Invalid)).
        /// </returns>  
        public IDictionary<string, SortOrderType> GetSortedColumns()
        {
            // Keys are column keys, so each sorted column yields one entry; an unsorted grid
            // returns an empty dictionary.
            var sortedColumnKeys = new Dictionary<string, SortOrderType>();

            // Only the first band is read, matching the single-band view style set in InitLayout.
            UltraGridBand band = DisplayLayout.Bands[0];

            SortOrderType sortOrder;
            foreach (UltraGridColumn column in band.SortedColumns)
            {
                // Indicators other than Ascending, Descending or None come back as
                // SortOrderType.Disabled.
                sortOrder = SortOrderConverter.ConvertToSortOrder(column.SortIndicator);

                sortedColumnKeys.Add(column.Key, sortOrder);
            }

            return sortedColumnKeys;
        }

        public virtual bool HasDataChanged()
        {
            // Subclasses that need change detection must override this; the base has no rule of
            // its own and throws.
            throw new NotImplementedException("Have to override this Method.");
        }

        #endregion

        #region Public properties

        public SearchCriteriaSelectList SearchCriteriaSelectList
        {
            get
            {
                return _searchCriteriaSelectList;
            }

            protected set
            {
                // The rows are cleared before the new list is stored, so rows built from the old
                // criteria do not remain; ClearGrid only acts while AllowDelete is true.
                ClearGrid();

                _searchCriteriaSelectList = value;
            }
        }

        public SearchCriteriaSelectListPattern SearchCriteriaSelectListPattern
        {
            get
            {
                return _searchCriteriaSelectListPattern;
            }

            protected set
            {
                ClearGrid();

                _searchCriteriaSelectListPattern = value;
            }
        }

        /// <summary>
        /// Sorts the data in the grid by the give column IDs and in the specified sort order.
        /// </summary>
        /// <param name="sortedColumnKeys">
        /// The Keys-values of the columns in key value pairs (KVP). Where KVP Key is ColumnID and KVP Value is SortOrderType (Invalid/Ascending/Descending).
        /// </param>
        public void SetSortedColumns(IDictionary<string, SortOrderType> sortedColumnKeys)
        {
            // Entries are appended to any sort already on the band; existing sorted columns are
            // not removed first.
            UltraGridBand ultraGridBand = DisplayLayout.Bands[0];
            
            foreach (KeyValuePair<string, SortOrderType> keyValuePair in sortedColumnKeys)
            {
                UltraGridColumn ultraGridColumn = ultraGridBand.Columns[keyValuePair.Key];

                // Keys with no matching column are skipped.
                if(ultraGridColumn != null)
                {
                    // The bool passed to Add is the descending flag: Ascending adds with false,
                    // Descending with true, and None or any other value adds nothing, so {A:
                    // Descending, B: None} sorts by A only.
                    SortIndicator sortIndicator = SortOrderConverter.ConvertToSortIndicator(keyValuePair.Value);
                    if (sortIndicator.Equals(SortIndicator.Ascending))
                    {
                        ultraGridBand.SortedColumns.Add(keyValuePair.Key, false);
                    }
                    else if (sortIndicator.Equals(SortIndicator.Descending))
                    {
                        ultraGridBand.SortedColumns.Add(keyValuePair.Key, true);
                    }                                        
                }
            }
        }

        #endregion

        #region Protected constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="GridControlBase"/> class.
        /// </summary>
        protected GridControlBase()
        {
            // The data source must exist before the two property setters below run, because each
            // setter calls ClearGrid, which reads DataSourceGrid.Rows.
            _components = new Container();
            DataSourceGrid = new UltraDataSource(_components);

            // AllowDelete has to be true for ClearGrid to empty the rows on later criteria
            // assignments.
            DataSourceGrid.AllowDelete = true;
            DataSourceGrid.AllowAdd = true;
            SearchCriteriaSelectList = new SearchCriteriaSelectList();
            SearchCriteriaSelectListPattern = new SearchCriteriaSelectListPattern();
            IsDirty = false;

            // Runs before any subclass constructor body, so the checkbox and image columns are
            // added ahead of the subclass's own columns.
            InitControl();
        }

        #endregion

        #region Protected methods

        protected void ClearGrid()
        {
            if (DataSourceGrid.AllowDelete)
            {
                DataSourceGrid.Rows.Clear();
            }
        }

        #endregion

        #region Protected properties

        protected UltraDataSource DataSourceGrid { get; set; }

        /// <summary>
        /// Gets and sets true if the grid was changed by user (resultset inherited), otherwise set false.
        /// </summary> 
        protected bool IsDirty { get; set; }

        protected string PropertyName { get; set; }

        #endregion

        private static ILog Logger { get; set; }

        #region Private methods

        private void InitControl()
        {
            UltraDataColumnsCollection colsFrom = DataSourceGrid.Band.Columns;

            UltraDataColumn colCheckbox = colsFrom.Add(StrIdColumnCheckbox, typeof(bool));
            // A false default keeps the checkbox value of new rows a bool, which the space-bar
            // toggle relies on when it casts the cell value.
            colCheckbox.DefaultValue = false;
  
            colsFrom.Add(StrIdColumnImage, typeof(Icon));

            DataSource = DataSourceGrid;

            // Lets OnGridControlBaseAfterSortChange turn the click after descending into clearing
            // that column's sort.
            AfterSortChange += OnGridControlBaseAfterSortChange;
            
            DataSourceGrid.CellDataUpdated += OnDataSourceGridCellDataUpdated;

            KeyPress += OnControllersGridKeyPress;
        }

        #endregion

        #region Protected methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && _components != null )
            {
                // Disposing the container also disposes the UltraDataSource that was given to it
                // in the constructor.
                _components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Override this method to add custom band and columns.
        /// </summary>
        protected override void InitLayout()
        {
            base.InitLayout();

            // The group-by box is hidden and the view is forced to a single band, which is why the
            // sort helpers only look at Bands[0].
            DisplayLayout.GroupByBox.Hidden = true;

            // The filter replaces the built-in sort arrows with these images plus the column's
            // sort position number.
            DrawFilter = new SortIndicatorDrawFilter(Properties.Resources.ZentanorSortAscend16, Properties.Resources.ZentanorSortDescend16);

            DisplayLayout.ViewStyle = ViewStyle.SingleBand;

            base.InitLayout();
        }

        protected void OnControllersGridKeyPress(object sender, KeyPressEventArgs e)
        {
            if(e == null)
            {
                return;
            }

            if (e.KeyChar.Equals(' '))
            {
                if (ActiveRow == null) // null if EmptyRow is the ActiveRow
                {
                    return;
                }

                // Space toggles the active row's checkbox; the cast assumes that the cell holds a
                // bool, which the column default ensures.
                ActiveRow.Cells[StrIdColumnCheckbox].Value = !(bool)ActiveRow.Cells[StrIdColumnCheckbox].Value;
            }
        }

        protected void OnDataChanged()
        {
            var eventArgs = new GridControlDataChangedEventArgs(true);

            if (GridDataChanged != null)
            {    
                GridDataChanged(this, eventArgs);
            }
        }

        protected virtual void OnDataSourceGridCellDataUpdated(object sender, CellDataUpdatedEventArgs e)
        {
            // Any cell change in the bound data source reports a change; subclass overrides do
            // their own handling and then call this.
            OnDataChanged();
        }

        /// <summary>
        /// Not wired in the base; a subclass hooks it to InitializeLayout, customizes its own
        /// columns and calls this last.
        /// </summary>
        protected virtual void OnGridControlBaseInitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // AutoFitStyle stays off while the columns are adjusted and is switched to
            // ExtendLastColumn at the end, so the last visible column stretches to fill the width.
            e.Layout.AutoFitStyle = AutoFitStyle.None;
    
            e.Layout.Override.AllowDelete = DefaultableBoolean.False;
            
            UltraGridBand ultraGridBand = e.Layout.Bands[0];
            ColumnsCollection cols = ultraGridBand.Columns;
            
            cols[StrIdColumnImage].CellAppearance.ImageBackgroundStyle = ImageBackgroundStyle.Stretched;
            cols[StrIdColumnImage].CellAppearance.ImageHAlign = HAlign.Center;

            cols[StrIdColumnCheckbox].Header.Caption = String.Empty;
            cols[StrIdColumnImage].Header.Caption = String.Empty;

            cols[StrIdColumnCheckbox].CellClickAction = CellClickAction.Edit;
            cols[StrIdColumnImage].CellClickAction = CellClickAction.RowSelect;

            // With activation disabled, the icon cell takes neither focus nor edits, and clicking
            // it selects the row.
            cols[StrIdColumnImage].CellActivation = Activation.Disabled;

            e.Layout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
        }

        private void OnGridControlBaseAfterSortChange(object sender, BandEventArgs e)
        {
            // Tag holds each column's indicator from the previous sort change. For example, a
            // column goes Ascending, then Descending (Tag=Descending); the next click flips it
            // back to Ascending, which differs from a Descending Tag, so the column is reset to
            // None.
            var columnIndex = 0;
            while (columnIndex < e.Band.SortedColumns.Count)
            {
                bool doContinue = true;

                if (e.Band.SortedColumns[columnIndex].Tag != null)
                {
                    var lastSortIndicator = (SortIndicator)e.Band.SortedColumns[columnIndex].Tag;

                    if (lastSortIndicator != e.Band.SortedColumns[columnIndex].SortIndicator
                        && lastSortIndicator == SortIndicator.Descending)
                    {
                        e.Band.SortedColumns[columnIndex].Tag = SortIndicator.None;
                        e.Band.SortedColumns[columnIndex].SortIndicator = SortIndicator.None;
                        // The index is not advanced, because clearing the indicator can take the
                        // column out of SortedColumns and shift the next column into this slot;
                        // its Tag is now None, so the same column cannot trigger the reset again.
                        doContinue = false;
                    }
                }

                if (doContinue)
                {
                    columnIndex++;
                }
            }

            // Every column, sorted or not, records its current indicator for comparison on the
            // next sort change.
            foreach (UltraGridColumn col in e.Band.Columns)
            {
                col.Tag = col.SortIndicator;
            }
        }

        #endregion
    }
}
