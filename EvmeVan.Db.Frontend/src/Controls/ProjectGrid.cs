/*
 * Shows project search items from a SearchCriteriaSelectListPattern as grid rows with a name and a
 * checkbox, and writes checkbox changes back to the matching items. The public FillData clears the
 * rows, stores the criteria, then passes its items to the private overload, which adds one row per
 * visible item. Checkbox edits arrive through the overridden cell-update handler, which finds
 * items by name in the criteria that FillData stored. Layout setup adds the project icon and the
 * name caption.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using log4net;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Db.Frontend.Properties;
using HAlign = Infragistics.Win.HAlign;

namespace EvmeVan.Db.Frontend.UI.Controls
{
    [ToolboxItem(true)]
    internal class ProjectGrid : GridControlBase
    {
        static ProjectGrid()
        {
            Logger = LogManager.GetLogger(typeof (ProjectGrid));
        }

        public ProjectGrid()
        {
            InitializeComponent();
            InitControl();
        }

        public void FillData(SearchCriteriaSelectListPattern searchCriteria)
        {
            // Rows are cleared before the null check, so a null argument leaves the grid empty
            // while the previously stored criteria stay in place.
            DataSourceGrid.Rows.Clear();

            if (searchCriteria == null)
            {
                if (Logger.IsDebugEnabled) Logger.Debug("Parameter is Nullable.");
                return;
            }

            SearchCriteriaSelectListPattern = searchCriteria;

            FillData(SearchCriteriaSelectListPattern.GetAllSearchItems());
        }

        protected override void OnDataSourceGridCellDataUpdated(object sender, CellDataUpdatedEventArgs e)
        {
            // Only boolean values, as produced by the checkbox column, are copied back to the
            // items; any other edit goes straight to the base handler.
            if (!(e.NewValue is bool))
            {
                base.OnDataSourceGridCellDataUpdated(sender, e);
                return;
            }

            bool isChecked = (bool) e.NewValue;

            object val = e.Row.GetCellValue(StrIdColumnItemName);

            if (val != null)
            {
                // Every item whose Name equals the row's name is updated, so items sharing a name
                // all change together.
                foreach (var item in SearchCriteriaSelectListPattern.GetAllSearchItems())
                {
                    if (val.Equals(item.Name))
                    {
                        item.Set = isChecked;
                    }
                }
            }

            base.OnDataSourceGridCellDataUpdated(sender, e);
        }

        protected override void OnGridControlBaseInitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            UltraGridBand band = e.Layout.Bands[0];
            ColumnsCollection columns = band.Columns;

            columns[StrIdColumnImage].CellAppearance.Image = Resources.Project16;
            columns[StrIdColumnImage].CellAppearance.ImageHAlign = HAlign.Center;

            columns[StrIdColumnItemName].Header.Caption = Resources.StrProjectName;
            columns[StrIdColumnItemName].CellClickAction = CellClickAction.EditAndSelectText;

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

            foreach (SearchItem si in searchItemArray)
            {
                // Hidden items get no row, so they cannot be toggled here and keep their current
                // Set value.
                if (si.Visible)
                {
                    UltraDataRow dataRow = DataSourceGrid.Rows.Add();

                    dataRow.SetCellValue(StrIdColumnItemName, si.Name);
                    dataRow.SetCellValue(StrIdColumnCheckbox, si.Set);
                    dataRow.Tag = si;
                }
                else if (Logger.IsDebugEnabled) Logger.Debug("SearchItem not visible: " + si.Name);
            }
        }

        private void InitControl()
        {
            PropertyName = "SearchCriteriaProject";
            // Subscribing here makes the image and caption settings apply whenever the grid builds
            // its layout.
            InitializeLayout += OnGridControlBaseInitializeLayout;

            // This string column is where FillData writes names and where the update handler reads
            // them back for matching.
            DataSourceGrid.Band.Columns.Add(StrIdColumnItemName, typeof (string));
        }

        private void InitializeComponent()
        {
            BeginInit();
            SuspendLayout();
            //
            // ProjectGrid
            //
            EndInit();
            ResumeLayout(false);
        }

        private const string StrIdColumnItemName = "itemName";
    }
}
