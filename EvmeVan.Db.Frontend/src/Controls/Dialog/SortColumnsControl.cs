/*
 * Lets the user edit how the first band of an UltraGrid is sorted. SetGridControlToConfigure fills
 * an internal DataGridView with one row per grid column. The currently sorted columns come first,
 * in the grid's column order, followed by the rest with None, skipping keys passed to
 * SetColumnsDontShow beforehand. The user picks a direction per row and reorders the rows with Up
 * and Down. The instance GetConfiguration then reads the rows top to bottom as the sort priority.
 * The static GetConfiguration builds the same kind of list straight from the grid's sort
 * indicators.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using EvmeVan.Db.Frontend.Utility;
using EvmeVan.Db.QueryTemplateModel;

namespace EvmeVan.Db.Frontend.UI.Controls.Dialog
{
    /// <summary>
    /// Edits the sort order of the columns of a grid: each column with its sort direction, the
    /// sorted columns in their priority order (moved with Up and Down).
    /// </summary>
    [ToolboxItem(false)]
    public class SortColumnsControl : UserControl
    {
        /// <summary>
        /// The hidden Id column holds the UltraGrid column key that GetConfiguration returns, while
        /// Name shows only the header caption.
        /// </summary>
        private const string KeyColumnId = "Id";
        private const string KeyColumnName = "Name";
        private const string KeyColumnSort = "Sort";

        private readonly DataGridView _gridColumns = new DataGridView();
        private readonly Button _buttonUp = new Button();
        private readonly Button _buttonDown = new Button();
        /// <summary>
        /// AddRow reads this only while filling, so a change takes effect at the next
        /// SetGridControlToConfigure.
        /// </summary>
        private IList<string> _columnsDontShow = new List<string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SortColumnsControl"/> class.
        /// </summary>
        public SortColumnsControl()
        {
            _gridColumns.Dock = DockStyle.Fill;
            _gridColumns.AllowUserToAddRows = false;
            _gridColumns.AllowUserToDeleteRows = false;
            _gridColumns.RowHeadersVisible = false;
            _gridColumns.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _gridColumns.MultiSelect = false;
            _gridColumns.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _gridColumns.Columns.Add(new DataGridViewTextBoxColumn { Name = KeyColumnId, Visible = false });
            _gridColumns.Columns.Add(new DataGridViewTextBoxColumn { Name = KeyColumnName, HeaderText = Resources.GridSortCriteriaColumnName, ReadOnly = true });
            // Using the enum as both the value type and the items lets each cell hold a
            // SortOrderType, so GetConfiguration can cast the cell value directly.
            var sortColumn = new DataGridViewComboBoxColumn { Name = KeyColumnSort, HeaderText = Resources.StrTabTitleSort, ValueType = typeof(SortOrderType) };
            sortColumn.Items.AddRange(SortOrderType.None, SortOrderType.Ascending, SortOrderType.Descending);
            _gridColumns.Columns.Add(sortColumn);

            _buttonUp.Text = Resources.ButtonUp;
            _buttonUp.Dock = DockStyle.Top;
            _buttonUp.Click += (sender, e) => MoveSelectedRow(-1);
            _buttonDown.Text = Resources.ButtonDown;
            _buttonDown.Dock = DockStyle.Top;
            _buttonDown.Click += (sender, e) => MoveSelectedRow(1);

            var panelButtons = new Panel { Dock = DockStyle.Right, Width = 90, Padding = new Padding(6, 0, 0, 0) };
            // Both buttons dock to the top, and the one added last docks first, so Up ends up
            // above Down.
            panelButtons.Controls.Add(_buttonDown);
            panelButtons.Controls.Add(_buttonUp);
            // The fill-docked grid is added before the right-docked panel because later controls
            // dock first. The panel therefore takes its strip and the grid fills what remains.
            Controls.Add(_gridColumns);
            Controls.Add(panelButtons);
            Size = new System.Drawing.Size(478, 406);
        }

        /// <summary>
        /// Returns the sorted columns of the grid.
        /// </summary>
        public static IList<GridColumnSortOrder> GetConfiguration(UltraGrid grid)
        {
            // Only band 0 is read. A missing grid, layout or band is reported as a destroyed grid.
            if (grid == null || grid.DisplayLayout == null || grid.DisplayLayout.Bands[0] == null)
            {
                throw new ZentanorDbGridDestroyedException();
            }

            var list = new List<GridColumnSortOrder>();
            foreach (UltraGridColumn column in grid.DisplayLayout.Bands[0].Columns)
            {
                SortOrderType sortOrder = SortOrderConverter.ConvertToSortOrder(column.SortIndicator);
                if (sortOrder == SortOrderType.Ascending || sortOrder == SortOrderType.Descending)
                {
                    list.Add(new GridColumnSortOrder(column.Key, sortOrder));
                }
            }
            return list;
        }

        /// <summary>
        /// Returns the sort order chosen in the control, in priority order.
        /// </summary>
        public IList<GridColumnSortOrder> GetConfiguration()
        {
            var list = new List<GridColumnSortOrder>();
            foreach (DataGridViewRow row in _gridColumns.Rows)
            {
                // Rows come only from AddRow, which always stores a SortOrderType, and the combo
                // box offers nothing else, so the direct cast holds.
                var sortOrder = (SortOrderType)row.Cells[KeyColumnSort].Value;
                if (sortOrder != SortOrderType.None)
                {
                    // The key comes from the hidden Id cell, not the caption, and rows are read in
                    // the order the user arranged them.
                    list.Add(new GridColumnSortOrder((string)row.Cells[KeyColumnId].Value, sortOrder));
                }
            }
            return list;
        }

        /// <summary>
        /// Sets the column keys that are not offered.
        /// </summary>
        public void SetColumnsDontShow(IList<string> columnsDontShow)
        {
            // Null becomes an empty list so AddRow can call Contains without a check.
            _columnsDontShow = columnsDontShow ?? new List<string>();
        }

        /// <summary>
        /// Fills the control from the columns of the grid: the sorted columns first.
        /// </summary>
        public void SetGridControlToConfigure(UltraGrid gridControl)
        {
            // Rows are cleared before the null check, so a null grid leaves the control empty.
            _gridColumns.Rows.Clear();
            if (gridControl == null)
            {
                return;
            }

            IList<GridColumnSortOrder> sorted = GetConfiguration(gridControl);
            foreach (GridColumnSortOrder sortOrder in sorted)
            {
                // Example: columns A, B and C, with B descending and C ascending, give the rows B,
                // C, then A with None.
                AddRow(gridControl.DisplayLayout.Bands[0].Columns[sortOrder.ColumnName], sortOrder.SortOrderType);
            }
            foreach (UltraGridColumn column in gridControl.DisplayLayout.Bands[0].Columns)
            {
                SortOrderType sortOrder = SortOrderConverter.ConvertToSortOrder(column.SortIndicator);
                // This is the static method's test negated, so each column lands in exactly one of
                // the two passes.
                if (sortOrder != SortOrderType.Ascending && sortOrder != SortOrderType.Descending)
                {
                    AddRow(column, SortOrderType.None);
                }
            }
        }

        private void AddRow(UltraGridColumn column, SortOrderType sortOrder)
        {
            if (!_columnsDontShow.Contains(column.Key))
            {
                _gridColumns.Rows.Add(column.Key, column.Header.Caption, sortOrder);
            }
        }

        private void MoveSelectedRow(int offset)
        {
            if (_gridColumns.CurrentRow == null)
            {
                return;
            }
            int index = _gridColumns.CurrentRow.Index;
            int newIndex = index + offset;
            // Up passes -1 and Down passes +1. A move past the first or last row does nothing.
            if (newIndex < 0 || newIndex >= _gridColumns.Rows.Count)
            {
                return;
            }
            DataGridViewRow row = _gridColumns.Rows[index];
            // The row is removed and reinserted at the new index, and then made current again so
            // repeated clicks keep moving it. The visible Name cell is used because a hidden cell
            // cannot become the current cell.
            _gridColumns.Rows.RemoveAt(index);
            _gridColumns.Rows.Insert(newIndex, row);
            _gridColumns.CurrentCell = row.Cells[KeyColumnName];
        }
    }
}
