using System;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using log4net;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.EntityModel.ProcessResult;
using EvmeVan.Db.Frontend.Properties;
using EvmeVan.Db.Frontend.Utility;
using EvmeVan.Db.QueryTemplateModel;

namespace EvmeVan.Db.Frontend.UI.Controls.Result
{
    /// <summary>
    /// Specialized base control for grid implementation.
    /// </summary>
    [ToolboxItem(false)]
    internal class GridControlTabResultBase : GridControlResultBase
    {
        /// <summary>
        /// Constant for the domain objects AxisID column heading.
        /// </summary>
        protected const string StrIdColumnAxisId = "axisid";
        /// <summary>
        /// Constant for the domain objects controller column heading.
        /// </summary>
        protected const string StrIdControllerName = "controllername";
        /// <summary>
        /// Constant for the domain objects Guid column heading.
        /// </summary>
        protected const string StrIdObjectGuid = "objectGuid";

        private readonly IContainer _components;

        /// <summary>
        /// Data store for the structure that holds all searchCriteria.
        /// </summary>
        private SearchCriteriaSelectList _searchCriteriaSelectList;
        /// <summary>
        /// Data store for the structure that holds all searchCriteria in form of a pattern.
        /// </summary>
        private SearchCriteriaSelectListPattern _searchCriteriaSelectListPattern;

        static GridControlTabResultBase()
        {
            Logger = LogManager.GetLogger(typeof(GridControlTabResultBase));
        }

        /// <summary>
        /// Resets the grid by clearing all filters.
        /// </summary>
        public void ClearFilter()
        {
            UltraGridBand band = DisplayLayout.Bands[0];
            ColumnFiltersCollection columnFilters = band.ColumnFilters;
            columnFilters[StrIdColumnAxisId].ClearFilterConditions();
            columnFilters[StrIdControllerName].ClearFilterConditions();
            columnFilters[StrIdObjectGuid].ClearFilterConditions();
        }
        /// <summary>
        /// Resets the Grids DataSource
        /// </summary>
        public void ClearGrid()
        {
            Logger.Debug("Clear Grid datasource before filling it.");
            DataSourceGrid.Rows.Clear();
        }
        /// <summary>
        /// Gets the column keys of all sorted columns.
        /// </summary>
        /// <returns>A dictionary containing the column key and sort order as value.</returns>
        public IDictionary<string, SortOrderType> GetSortedColumns()
        {
            IDictionary<string, SortOrderType> sortedColumns = new Dictionary<string, SortOrderType>();
            UltraGridBand columnBand = DisplayLayout.Bands[0];
            foreach (var column in columnBand.SortedColumns)
            {
                SortOrderType sortOrder = SortOrderConverter.ConvertToSortOrder(column.SortIndicator);
                sortedColumns.Add(column.Key, sortOrder);
            }
            return sortedColumns;
        }
        /// <summary>
        /// Sets the grids current state to a given search criterias tree.
        /// </summary>
        public SearchCriteriaSelectList SearchCriteriaSelectList
        {
            get
            {
                return _searchCriteriaSelectList;
            }
            protected set
            {
                Logger.Debug("Clear Grid datasource before filling it.");
                ClearGrid();
                _searchCriteriaSelectList = value;
            }
        }
        /// <summary>
        /// Sets the grids current state to a given search criterias tree pattern.
        /// </summary>
        public SearchCriteriaSelectListPattern SearchCriteriaSelectListPattern
        {
            get
            {
                return _searchCriteriaSelectListPattern;
            }
            protected set
            {
                Logger.Debug("Clear Grid datasource before filling it.");
                ClearGrid();
                _searchCriteriaSelectListPattern = value;
            }
        }

        /// <summary>
        /// Sets the column filter to the given controllerName and axisNumber.
        /// </summary>
        /// <param name="controllerName"></param>
        /// <param name="axisNumber"></param>
        public void SetFilter(string controllerName, int axisNumber)
        {
            ClearFilter();
            UltraGridBand band = DisplayLayout.Bands[0];
            band.ColumnFilters[StrIdControllerName].FilterConditions.Add(FilterComparisionOperator.Equals, controllerName);
            band.ColumnFilters[StrIdColumnAxisId].FilterConditions.Add(FilterComparisionOperator.Contains, axisNumber);
            SetAxisIndepentendFilter();
        }
        /// <summary>
        /// Sets the column filter to the given controllerName.
        /// </summary>
        /// <param name="controllerName"></param>
        public void SetFilter(string controllerName)
        {
            ClearFilter();
            DisplayLayout.Bands[0].ColumnFilters[StrIdControllerName].FilterConditions.Add(FilterComparisionOperator.Equals, controllerName);
        }
        /// <summary>
        /// Sets the column filter to the given object guid.
        /// </summary>
        /// <param name="value"></param>
        public void SetFilter(Guid value)
        {
            UltraGridBand band = DisplayLayout.Bands[0];
            ColumnFiltersCollection columnFilters = band.ColumnFilters;
            columnFilters[StrIdObjectGuid].ClearFilterConditions();
            columnFilters[StrIdObjectGuid].FilterConditions.Add(FilterComparisionOperator.Equals, value);
            if (columnFilters[StrIdColumnAxisId].FilterConditions.Count > 0)
            {
                SetAxisIndepentendFilter();
            }
        }
        /// <summary>
        /// Sets the sort order for the given columns.
        /// </summary>
        /// <param name="sortedColumnKeys">A dictionary containg the column keys with the desired sort order.</param>
        public void SetSortedColumns(IDictionary<string, SortOrderType> sortedColumnKeys)
        {
            UltraGridBand columnBand = DisplayLayout.Bands[0];
            foreach (var column in sortedColumnKeys)
            {
                if (columnBand.Columns[column.Key] != null)
                {
                    SortIndicator sortIndicator = SortOrderConverter.ConvertToSortIndicator(column.Value);
                    if (sortIndicator.Equals(SortIndicator.Ascending))
                    {
                        columnBand.SortedColumns.Add(column.Key, false);
                    }
                    else if (sortIndicator.Equals(SortIndicator.Descending))
                    {
                        columnBand.SortedColumns.Add(column.Key, true);
                    }
                }
            }
        }
        private ProcessResultBase[] _result = new ProcessResultBase[0];
        /// <summary>
        /// Initializes a new <see cref="GridControlTabResultBase"/> class.
        /// </summary>
        protected GridControlTabResultBase()
        {
            _components = new Container();
            DataSourceGrid = new UltraDataSource(_components);
            DataSourceGrid.AllowDelete = true;
            DataSourceGrid.AllowAdd = true;
            SearchCriteriaSelectList = new SearchCriteriaSelectList();
            SearchCriteriaSelectListPattern = new SearchCriteriaSelectListPattern();
            InitControl();
        }
        protected UltraDataSource DataSourceGrid { get; set; }

        /// <summary>
        /// Method that releases all used resources.
        /// </summary>
        /// <param name="disposing">If set to true, releases both managed and unmanaged resources; false, releases only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _components != null)
            {
                _components.Dispose();
            }

            base.Dispose(disposing);
        }

        protected override void InitLayout()
        {
            base.InitLayout();

            // set some layout settings specific for this control
            DisplayLayout.GroupByBox.Hidden = true;
            DrawFilter = new SortIndicatorDrawFilter(Resources.ZentanorSortAscend16, Resources.ZentanorSortDescend16);
            DisplayLayout.ViewStyle = ViewStyle.SingleBand;

            base.InitLayout();
        }

        /// <summary>
        /// Method that is called when if initializing the was control layout
        /// </summary>
        protected override void OnGridControlBaseInitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            if (e == null)
            {
                Logger.Warn("InitializeLayoutEventArgs is Null.");
                return;
            }
            e.Layout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            e.Layout.Override.AllowDelete = DefaultableBoolean.False;
            e.Layout.Override.SelectTypeRow = SelectType.None;
            e.Layout.Override.ActiveCellAppearance.Reset();
            e.Layout.Override.ActiveRowAppearance.Reset();

            var band = e.Layout.Bands[0];
            var columns = band.Columns;
            foreach (var column in columns)
            {
                column.CellClickAction = CellClickAction.EditAndSelectText;
            }

            columns[StrIdObjectGuid].Header.Caption = string.Empty;
            columns[StrIdControllerName].Header.Caption = Resources.StrControllerName;
            columns[StrIdColumnAxisId].Header.Caption = Resources.StrAxisId;
            columns[StrIdObjectGuid].Hidden = true;
            columns[StrIdControllerName].Hidden = true;
            ColumnsDontShow.Add(StrIdObjectGuid);
            ColumnsDontShow.Add(StrIdControllerName);

            base.OnGridControlBaseInitializeLayout(sender, e);
        }

        /// <summary>
        /// The result for <see cref="GridControlTabResultBase"/> instance.
        /// </summary>
        protected ProcessResultBase[] Result
        {
            get
            {
                return _result;
            }
            set
            {
                _result = value;
            }
        }

        private static ILog Logger { get; set; }

        private void InitControl()
        {
            InitializeLayout+=(OnGridControlBaseInitializeLayout);
            DataSourceGrid.Band.Columns.Add(StrIdObjectGuid, typeof(Guid));
            DataSourceGrid.Band.Columns.Add(StrIdControllerName, typeof(string));
            DataSourceGrid.Rows.SetCount(1000);
            DisplayLayout.LoadStyle = LoadStyle.LoadOnDemand;
            DataSource = DataSourceGrid;
        }

        private void SetAxisIndepentendFilter()
        {
            DisplayLayout.Bands[0].ColumnFilters[StrIdColumnAxisId].FilterConditions.Add(FilterComparisionOperator.Contains, string.Empty);
        }
    }
}
