/*
 * Shows the visible items of a SearchCriteriaSelectList as grid rows, each with a name and a
 * checkbox. When a checkbox changes, the new value is written back to the item's Set flag by
 * matching names. FillData must be called before any edits, because it stores the list that the
 * edit handler later walks. The layout handler sets the image, the caption and the click behavior
 * of the columns.
 */
namespace EvmeVan.Db.Frontend.UI.Controls
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using Infragistics.Win;
    using Infragistics.Win.UltraWinDataSource;
    using Infragistics.Win.UltraWinGrid;

    using log4net;

    using EvmeVan.Db.DataQueryModel;
    using EvmeVan.Db.Frontend.Properties;

    [ToolboxItem(true)]
    internal class ControllersGrid : GridControlBase
    {
        #region Constants and Fields

        /// <summary>
        /// Key of the string column added in InitControl; it holds each item's name and is used to
        /// find the item again after an edit.
        /// </summary>
        protected const string StrIdColumnItemName = "itemName";

        #endregion

        #region Constructors

        static ControllersGrid()
        {
            Logger = LogManager.GetLogger(typeof(ControllersGrid));
        }

        public ControllersGrid()
        {
            InitControl();
        }

        #endregion

        #region Public Methods

        public void FillData(SearchCriteriaSelectList searchCriteria)
        {
            // Rows are cleared before the null check, so a null argument empties the grid but
            // keeps the previously stored list.
            DataSourceGrid.Rows.Clear();

            if (searchCriteria == null)
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("Parameter is Nullable.");
                }

                return;
            }

            SearchCriteriaSelectList = searchCriteria;
            FillData(SearchCriteriaSelectList.GetAllSearchItems());
        }

        #endregion

        #region Methods

        protected override void OnDataSourceGridCellDataUpdated(object sender, CellDataUpdatedEventArgs e)
        {
            // The new value is read as the checkbox state, and the row's name cell is used to find
            // the items it belongs to.
            var flag = (bool)e.NewValue;
            var objName = e.Row.GetCellValue(StrIdColumnItemName);

            if (objName != null)
            {
                // Every item whose name matches gets the flag, including hidden items and
                // duplicate names.
                foreach (var item in SearchCriteriaSelectList.GetAllSearchItems())
                {
                    if (objName.Equals(item.Name))
                    {
                        item.Set = flag;
                    }
                }
            }

            base.OnDataSourceGridCellDataUpdated(sender, e);
        }

        protected override void OnGridControlBaseInitializeLayout(
            object sender,
            InitializeLayoutEventArgs e)
        {
            var band = e.Layout.Bands[0];
            var columns = band.Columns;

            columns[StrIdColumnImage].CellAppearance.Image = Resources.ZentanorSymbol16;
            columns[StrIdColumnImage].CellAppearance.ImageHAlign = HAlign.Center;

            // item column.
            columns[StrIdColumnItemName].Header.Caption = Resources.StrControllerName;
            // Clicking a name selects the whole row instead of editing the text.
            columns[StrIdColumnItemName].CellClickAction = CellClickAction.RowSelect;

            base.OnGridControlBaseInitializeLayout(sender, e);
        }

        private static ILog Logger { get; set; }

        private void FillData(SearchItem[] searchItemArray)
        {
            if (searchItemArray == null)
            {
                Logger.Error("Parameter is Null.");
                return;
            }

            // The dirty flag is reset before loading, so filling the rows does not count as a user
            // change.
            IsDirty = false;

            foreach (var item in searchItemArray)
            {
                // Hidden items get no row: three items with one hidden produce two rows.
                if (!item.Visible)
                {
                    continue;
                }

                var row = DataSourceGrid.Rows.Add();

                row.SetCellValue(StrIdColumnItemName, item.Name);
                row.SetCellValue(StrIdColumnCheckbox, item.Set);
            }
        }

        private void InitControl()
        {
            PropertyName = "SearchCriteriaPressControl";

            this.InitializeLayout += OnGridControlBaseInitializeLayout;

            // This column must exist before FillData writes item names into it.
            DataSourceGrid.Band.Columns.Add(StrIdColumnItemName, typeof(string));
        }

        #endregion
    }
}
