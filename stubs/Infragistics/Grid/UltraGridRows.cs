// Stand-in for the rows, cells and selection of the suite's grid (UltraWinGrid): a row wraps one object of
// the bound list (its ListObject); cells read and write the list's properties, or keep values of their own
// in columns that the list does not have.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>One row of the grid: an object of the bound list.</summary>
    public class UltraGridRow : ISelectableItem
    {
        private readonly Dictionary<UltraGridColumn, UltraGridCell> _cells = new Dictionary<UltraGridColumn, UltraGridCell>();

        internal UltraGridRow(UltraGrid grid, UltraGridBand band, object listObject)
        {
            Grid = grid;
            Band = band;
            ListObject = listObject;
            Cells = new CellsCollection(this);
        }

        internal UltraGrid Grid { get; }

        public UltraGridBand Band { get; }

        public object ListObject { get; }

        public CellsCollection Cells { get; }

        public Appearance Appearance { get; set; } = new Appearance();

        /// <summary>The place of the row among all rows of the band, in their shown order.</summary>
        public int Index => Grid.IndexOfRow(this);

        public bool Selected
        {
            get { return Grid.IsSelected(this); }
            set { Grid.SetSelected(this, value); }
        }

        public bool Activated
        {
            get { return Grid.ActiveRow == this; }
            set { if (value) Grid.ActiveRow = this; else if (Grid.ActiveRow == this) Grid.ActiveRow = null; }
        }

        /// <summary>Whether InitializeRow was raised since the row's values last changed.</summary>
        internal bool Initialized { get; set; }

        internal bool EverInitialized { get; set; }

        internal UltraGridCell GetCell(UltraGridColumn column)
        {
            if (!_cells.TryGetValue(column, out UltraGridCell cell))
            {
                cell = new UltraGridCell(this, column);
                _cells.Add(column, cell);
            }
            return cell;
        }

        internal bool HasCell(UltraGridColumn column, out UltraGridCell cell) => _cells.TryGetValue(column, out cell);
    }

    /// <summary>The cells of a row, by column key, position or column.</summary>
    public class CellsCollection : IEnumerable<UltraGridCell>
    {
        private readonly UltraGridRow _row;

        internal CellsCollection(UltraGridRow row) { _row = row; }

        public int Count => _row.Band.Columns.Count;

        public UltraGridCell this[int index] => _row.GetCell(_row.Band.Columns[index]);

        public UltraGridCell this[string key]
        {
            get
            {
                var column = _row.Band.Columns[key];
                return column == null ? null : _row.GetCell(column);
            }
        }

        public UltraGridCell this[UltraGridColumn column] => _row.GetCell(column);

        public IEnumerator<UltraGridCell> GetEnumerator() => _row.Band.Columns.Select(c => _row.GetCell(c)).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>One cell: the value of a column in a row.</summary>
    public class UltraGridCell : ISelectableItem
    {
        private object _ownValue;
        private bool _hasOwnValue;
        private Appearance _appearance;
        private object _valueList;

        internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
        {
            Row = row;
            Column = column;
        }

        public UltraGridRow Row { get; }

        public UltraGridColumn Column { get; }

        public Appearance Appearance
        {
            get { return _appearance ?? (_appearance = new Appearance()); }
            set { _appearance = value; Row.Grid.InvalidateRow(Row); }
        }

        internal bool HasAppearance => _appearance != null;

        /// <summary>A <see cref="ValueList"/> or <see cref="UltraDropDown"/> for this cell only.</summary>
        public object ValueList
        {
            get { return _valueList; }
            set { _valueList = value; Row.Grid.ApplyCellValueList(this); }
        }

        /// <summary>The value: the list object's property, or the cell's own value in an unbound column.</summary>
        public object Value
        {
            get
            {
                if (Column.Property != null)
                {
                    object value = Column.Property.GetValue(Row.ListObject);
                    return value ?? Column.DefaultCellValue;
                }
                return _hasOwnValue ? _ownValue : Column.DefaultCellValue;
            }
            set
            {
                if (Column.Property != null)
                {
                    Column.Property.SetValue(Row.ListObject, value ?? (Column.Property.PropertyType.IsValueType ? null : value));
                }
                else
                {
                    _ownValue = value;
                    _hasOwnValue = true;
                }
                Row.Grid.OnCellValueSet(this);
            }
        }

        /// <summary>The value as shown (through the value list and format).</summary>
        public string Text => Row.Grid.FormatCellText(this);

        /// <summary>Drops the edit in progress; the cell keeps its old value.</summary>
        public void CancelUpdate() => Row.Grid.CancelCellUpdate(this);
    }

    /// <summary>The rows of the band, in their shown order (rows that the filters hide included).</summary>
    public class RowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly UltraGrid _grid;

        internal RowsCollection(UltraGrid grid) { _grid = grid; }

        public int Count => _grid.RowCountAll;

        public UltraGridRow this[int index] => _grid.RowAt(index);

        public UltraGridBand Band => _grid.DisplayLayout.Bands[0];

        /// <summary>The first row that is shown.</summary>
        public UltraGridRow FirstVisibleCardRow => _grid.FirstShownRow();

        /// <summary>The rows that the column filters let through.</summary>
        public UltraGridRow[] GetFilteredInNonGroupByRows() => _grid.ShownRows().ToArray();

        /// <summary>Moves the row to another place in the shown order.</summary>
        public void Move(UltraGridRow row, int index) => _grid.MoveRow(row, index);

        public IEnumerator<UltraGridRow> GetEnumerator()
        {
            for (int i = 0; i < Count; i++) yield return this[i];
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>What is selected in the grid.</summary>
    public class Selected
    {
        internal Selected(UltraGrid grid) { Rows = new SelectedRowsCollection(grid); }

        public SelectedRowsCollection Rows { get; }
    }

    /// <summary>The selected rows, in their shown order.</summary>
    public class SelectedRowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly UltraGrid _grid;

        internal SelectedRowsCollection(UltraGrid grid) { _grid = grid; }

        public int Count => _grid.SelectedRowList().Count;

        public UltraGridRow this[int index] => _grid.SelectedRowList()[index];

        public int Add(UltraGridRow row)
        {
            if (row == null) return -1;
            row.Selected = true;
            return _grid.SelectedRowList().IndexOf(row);
        }

        public void Clear() => _grid.ClearSelectedRows();

        public IEnumerator<UltraGridRow> GetEnumerator() => _grid.SelectedRowList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
