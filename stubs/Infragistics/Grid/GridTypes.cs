// Stand-in for the layout objects, enumerations and event types of the suite's grid (UltraWinGrid):
// layout, override, bands, columns, headers, sorted columns, column filters and value lists that the
// stand-in UltraGrid (over System.Windows.Forms.DataGridView) reads when it shows its data.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace Infragistics.Win.UltraWinGrid
{
    public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }
    public enum CellClickAction { Default, Edit, RowSelect, CellSelect, EditAndSelectText }
    public enum SortIndicator { Default, None, Ascending, Descending, Disabled }
    public enum AutoFitStyle { None, ResizeAllColumns, ExtendLastColumn }
    public enum ViewStyle { MultiBand, SingleBand }
    public enum ViewStyleBand { Vertical, Horizontal, OutlookGroupBy }
    public enum ColumnStyle { Default, Edit, Double, DoubleWithSpin, DropDownList, DateTimeWithoutDropDown, CheckBox }
    public enum HeaderClickAction { Default, Select, SortSingle, SortMulti }
    public enum SelectType { Default, None, Single, Extended }
    public enum ScrollStyle { Default, Immediate, Deferred }
    public enum ScrollBounds { Default, ScrollToLastItem, ScrollToFill }
    public enum LoadStyle { PreloadRows, LoadOnDemand }
    public enum Nullable { Automatic, Null, EmptyString, Disallow, Nothing }
    public enum UltraGridAction { ExitEditMode, SelectRow, RowSelectorHeaderClick, ToggleRowSelection, ToggleBandCheckbox, SortMulti, SortSingle }
    public enum GridEventIds { Any }
    public enum FilterComparisionOperator { Equals, NotEquals, Contains, DoesNotContain }
    public enum HeaderCheckBoxVisibility { Default, Never, WhenUsingCheckEditor, Always }
    public enum HeaderCheckBoxSynchronization { Default, None, RowsCollection, Band }
    public enum AllowColMoving { Default, NotAllowed, WithinBand }
    public enum AllowColSwapping { Default, NotAllowed, WithinBand }
    public enum PosChanged { Moved, Swapped, Sized, HiddenStateChanged }

    public class InitializeLayoutEventArgs : EventArgs
    {
        public InitializeLayoutEventArgs(UltraGridLayout layout) { Layout = layout; }

        public UltraGridLayout Layout { get; }
    }

    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);

    public class InitializeRowEventArgs : EventArgs
    {
        public InitializeRowEventArgs(UltraGridRow row, bool reInitialize)
        {
            Row = row;
            ReInitialize = reInitialize;
        }

        public UltraGridRow Row { get; }

        public bool ReInitialize { get; }
    }

    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);

    public class AfterSelectChangeEventArgs : EventArgs
    {
        public AfterSelectChangeEventArgs(Type type) { Type = type; }

        /// <summary>The kind of item whose selection changed.</summary>
        public Type Type { get; }
    }

    public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);

    public class BandEventArgs : EventArgs
    {
        public BandEventArgs(UltraGridBand band) { Band = band; }

        public UltraGridBand Band { get; }
    }

    public delegate void BandEventHandler(object sender, BandEventArgs e);

    public class CellEventArgs : EventArgs
    {
        public CellEventArgs(UltraGridCell cell) { Cell = cell; }

        public UltraGridCell Cell { get; }
    }

    public delegate void CellEventHandler(object sender, CellEventArgs e);

    public class AfterColPosChangedEventArgs : EventArgs
    {
        public AfterColPosChangedEventArgs(PosChanged posChanged, ColumnHeader[] columnHeaders)
        {
            PosChanged = posChanged;
            ColumnHeaders = columnHeaders;
        }

        public PosChanged PosChanged { get; }

        public ColumnHeader[] ColumnHeaders { get; }
    }

    public delegate void AfterColPosChangedEventHandler(object sender, AfterColPosChangedEventArgs e);

    public class ColScrollRegionEventArgs : EventArgs
    {
        public ColScrollRegionEventArgs(ColScrollRegion region) { ColScrollRegion = region; }

        public ColScrollRegion ColScrollRegion { get; }
    }

    public delegate void ColScrollRegionEventHandler(object sender, ColScrollRegionEventArgs e);

    public class BeforeExitEditModeEventArgs : CancelEventArgs
    {
        public BeforeExitEditModeEventArgs(bool forceExit, bool cancellingEditOperation)
        {
            ForceExit = forceExit;
            CancellingEditOperation = cancellingEditOperation;
        }

        /// <summary>Whether edit mode ends whatever the handler says (cancelling is then ignored).</summary>
        public bool ForceExit { get; }

        /// <summary>Whether the edit is being cancelled (the old value comes back).</summary>
        public bool CancellingEditOperation { get; }
    }

    public delegate void BeforeExitEditModeEventHandler(object sender, BeforeExitEditModeEventArgs e);

    public class BeforeUltraGridPerformActionEventArgs : CancelEventArgs
    {
        public BeforeUltraGridPerformActionEventArgs(UltraGridAction action) { UltraGridAction = action; }

        public UltraGridAction UltraGridAction { get; }
    }

    public delegate void BeforeUltraGridPerformActionEventHandler(object sender, BeforeUltraGridPerformActionEventArgs e);

    /// <summary>Switches the grid's events off and on.</summary>
    public class GridEventManager
    {
        private bool _enabled = true;

        /// <summary>
        /// The event ids are ignored: this one flag switches every event of the grid off or on
        /// together, whereas UltraGrid's event manager enables or disables each event or group it
        /// is given on its own.
        /// </summary>
        public void SetEnabled(GridEventIds eventIds, bool enabled) => _enabled = enabled;

        /// <summary>
        /// Also ignores the event ids and reports the single shared flag, whichever event is asked
        /// about.
        /// </summary>
        public bool IsEnabled(GridEventIds eventIds) => _enabled;
    }

    /// <summary>The horizontally scrolling area of the grid; there is one, as wide as the grid.</summary>
    public class ColScrollRegion
    {
        internal ColScrollRegion(int width) { Width = width; }

        public int Width { get; }
    }

    /// <summary>The group-by box above the grid. The stand-in does not group: it keeps the settings only.</summary>
    public class GroupByBox
    {
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance BandLabelAppearance { get; set; } = new Appearance();
        public Appearance PromptAppearance { get; set; } = new Appearance();
        public UIElementBorderStyle BorderStyle { get; set; }
        public bool Hidden { get; set; }
    }

    /// <summary>Settings that apply to all bands unless a band or column says otherwise.</summary>
    public class UltraGridOverride
    {
        private readonly Action _changed;

        internal UltraGridOverride(Action changed) { _changed = changed; }

        private SelectType _selectTypeRow;
        private CellClickAction _cellClickAction;
        private HeaderClickAction _headerClickAction;
        private DefaultableBoolean _rowSelectors;
        private AllowColMoving _allowColMoving;
        private DefaultableBoolean _allowDelete;
        private Appearance _cellAppearance = new Appearance();
        private Appearance _rowAppearance = new Appearance();
        private Appearance _headerAppearance = new Appearance();
        private Appearance _activeRowAppearance = new Appearance();
        private Appearance _activeCellAppearance = new Appearance();

        public SelectType SelectTypeRow { get { return _selectTypeRow; } set { _selectTypeRow = value; _changed(); } }
        public SelectType SelectTypeCell { get; set; }
        public SelectType SelectTypeCol { get; set; }
        public SelectType SelectTypeGroupByRow { get; set; }
        public AllowColMoving AllowColMoving { get { return _allowColMoving; } set { _allowColMoving = value; _changed(); } }
        public AllowColSwapping AllowColSwapping { get; set; }
        public DefaultableBoolean AllowDelete { get { return _allowDelete; } set { _allowDelete = value; _changed(); } }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public CellClickAction CellClickAction { get { return _cellClickAction; } set { _cellClickAction = value; _changed(); } }
        public int CellPadding { get; set; }
        public HeaderClickAction HeaderClickAction { get { return _headerClickAction; } set { _headerClickAction = value; _changed(); } }
        public HeaderStyle HeaderStyle { get; set; }
        public HeaderCheckBoxVisibility HeaderCheckBoxVisibility { get; set; }
        public DefaultableBoolean RowSelectors { get { return _rowSelectors; } set { _rowSelectors = value; _changed(); } }
        public Appearance CellAppearance { get { return _cellAppearance; } set { _cellAppearance = value ?? new Appearance(); _changed(); } }
        public Appearance RowAppearance { get { return _rowAppearance; } set { _rowAppearance = value ?? new Appearance(); _changed(); } }
        public Appearance HeaderAppearance { get { return _headerAppearance; } set { _headerAppearance = value ?? new Appearance(); _changed(); } }
        public Appearance ActiveRowAppearance { get { return _activeRowAppearance; } set { _activeRowAppearance = value ?? new Appearance(); _changed(); } }
        public Appearance ActiveCellAppearance { get { return _activeCellAppearance; } set { _activeCellAppearance = value ?? new Appearance(); _changed(); } }
        public Appearance CardAreaAppearance { get; set; } = new Appearance();
        public Appearance GroupByRowAppearance { get; set; } = new Appearance();
        public Appearance TemplateAddRowAppearance { get; set; } = new Appearance();
    }

    /// <summary>The whole layout of a grid: bands, shared settings, value lists.</summary>
    public class UltraGridLayout
    {
        private AutoFitStyle _autoFitStyle;
        private Appearance _appearance = new Appearance();

        internal UltraGridLayout(UltraGrid grid)
        {
            Grid = grid;
            Bands = new BandsCollection(this);
            Override = new UltraGridOverride(() => Grid?.ApplyLayout());
            BandsSerializer = new BandsSerializer(this);
            UIElement = new UltraGridUIElement(grid);
        }

        internal UltraGrid Grid { get; }

        public BandsCollection Bands { get; }

        public UltraGridOverride Override { get; }

        public GroupByBox GroupByBox { get; } = new GroupByBox();

        public ValueListsCollection ValueLists { get; } = new ValueListsCollection();

        public BandsSerializer BandsSerializer { get; }

        public UltraGridUIElement UIElement { get; }

        public AutoFitStyle AutoFitStyle
        {
            get { return _autoFitStyle; }
            set { _autoFitStyle = value; Grid?.ApplyLayout(); }
        }

        public Appearance Appearance
        {
            get { return _appearance; }
            set { _appearance = value ?? new Appearance(); Grid?.ApplyLayout(); }
        }

        public UIElementBorderStyle BorderStyle { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public ViewStyleBand ViewStyleBand { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public LoadStyle LoadStyle { get; set; }

        /// <summary>Images the grid draws for sorted columns, in place of the plain sort glyph.</summary>
        public Image SortIndicatorAscendingImage { get; set; }

        public Image SortIndicatorDescendingImage { get; set; }
    }

    /// <summary>Takes bands defined ahead of binding (designer code); the binding keeps their column settings.</summary>
    public class BandsSerializer
    {
        private readonly UltraGridLayout _layout;

        internal BandsSerializer(UltraGridLayout layout) { _layout = layout; }

        public void Add(UltraGridBand band) => _layout.Bands.Add(band);
    }

    /// <summary>The bands of a layout; band 0 holds the rows of the bound list.</summary>
    public class BandsCollection : IEnumerable<UltraGridBand>
    {
        private readonly List<UltraGridBand> _bands = new List<UltraGridBand>();
        private readonly UltraGridLayout _layout;

        internal BandsCollection(UltraGridLayout layout) { _layout = layout; }

        public int Count => _bands.Count;

        public UltraGridBand this[int index]
        {
            get
            {
                if (index == 0 && _bands.Count == 0) Add(new UltraGridBand("Band 0", -1));
                return _bands[index];
            }
        }

        public UltraGridBand this[string key] => _bands.FirstOrDefault(b => b.Key == key);

        internal void Add(UltraGridBand band)
        {
            band.Layout = _layout;
            _bands.Add(band);
        }

        public IEnumerator<UltraGridBand> GetEnumerator() => _bands.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A band: the columns, their sort order and filters.</summary>
    public class UltraGridBand
    {
        public UltraGridBand(string key, int parentIndex)
        {
            Key = key;
            Columns = new ColumnsCollection(this);
            SortedColumns = new SortedColumnsCollection(this);
            ColumnFilters = new ColumnFiltersCollection(this);
        }

        public string Key { get; internal set; }

        public int Index => Layout == null ? -1 : Layout.Bands.ToList().IndexOf(this);

        public ColumnsCollection Columns { get; }

        public SortedColumnsCollection SortedColumns { get; }

        public ColumnFiltersCollection ColumnFilters { get; }

        internal UltraGridLayout Layout { get; set; }

        internal UltraGrid Grid => Layout?.Grid;

        /// <summary>Clears the sort: the rows go back to the order of the list.</summary>
        public void ResetSortedColumns()
        {
            foreach (var column in SortedColumns.ToList()) column.SetSortIndicator(SortIndicator.None);
            SortedColumns.Clear();
            Grid?.RefreshRows();
        }
    }

    /// <summary>The columns of a band, by key or position.</summary>
    public class ColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private readonly List<UltraGridColumn> _columns = new List<UltraGridColumn>();
        private readonly UltraGridBand _band;

        internal ColumnsCollection(UltraGridBand band) { _band = band; }

        public int Count => _columns.Count;

        public UltraGridColumn this[int index] => _columns[index];

        /// <summary>
        /// A key that no column has gives null in this stub, unlike UltraGrid, whose keyed
        /// collections throw for an unknown key; Exists is how callers check for a key before
        /// asking for its column there.
        /// </summary>
        public UltraGridColumn this[string key] => _columns.FirstOrDefault(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));

        public bool Exists(string key) => this[key] != null;

        /// <summary>Adds columns defined ahead of binding; those with a sort indicator join the sorted columns.</summary>
        public void AddRange(object[] columns)
        {
            foreach (UltraGridColumn column in columns) Add(column);
            foreach (var column in columns.Cast<UltraGridColumn>().Where(c => c.SortIndicator == SortIndicator.Ascending || c.SortIndicator == SortIndicator.Descending).OrderBy(c => c.SortIndex))
            {
                _band.SortedColumns.AddColumn(column);
            }
        }

        internal void Add(UltraGridColumn column)
        {
            column.Band = _band;
            if (column.Header.VisiblePosition < 0) column.Header.VisiblePosition = _columns.Count;
            _columns.Add(column);
        }

        internal int IndexOf(UltraGridColumn column) => _columns.IndexOf(column);

        public IEnumerator<UltraGridColumn> GetEnumerator() => _columns.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The header of a column.</summary>
    public class ColumnHeader
    {
        private string _caption;
        private int _visiblePosition = -1;
        private Appearance _appearance = new Appearance();

        internal ColumnHeader(UltraGridColumn column) { Column = column; }

        public UltraGridColumn Column { get; }

        public UltraGridBand Band => Column.Band;

        public string Caption
        {
            get { return _caption ?? Column.Key; }
            set { _caption = value; Column.Changed(); }
        }

        public int VisiblePosition
        {
            get { return _visiblePosition; }
            set { _visiblePosition = value; Column.Band?.Grid?.ApplyColumnOrder(); }
        }

        public Appearance Appearance
        {
            get { return _appearance; }
            set { _appearance = value ?? new Appearance(); Column.Changed(); }
        }

        public HeaderCheckBoxVisibility CheckBoxVisibility { get; set; }

        public HeaderCheckBoxSynchronization CheckBoxSynchronization { get; set; }

        internal void SetVisiblePosition(int position) => _visiblePosition = position;
    }

    /// <summary>A column of a band.</summary>
    public class UltraGridColumn : ISelectableItem
    {
        private bool _hidden;
        private int _width = 100;
        private int _minWidth;
        private int _maxWidth;
        private Activation _cellActivation;
        private CellClickAction _cellClickAction;
        private Appearance _cellAppearance = new Appearance();
        private ColumnStyle _style;
        private string _format;
        private IFormatProvider _formatInfo;
        private string _nullText;
        private object _valueList;
        private SortIndicator _sortIndicator;

        public UltraGridColumn(string key) : this(key, -1) { }

        public UltraGridColumn(string key, int index) : this(key, index, 0) { }

        public UltraGridColumn(string key, int index, int contextId)
        {
            Key = key;
            Unbound = index >= 0;
            Header = new ColumnHeader(this);
        }

        /// <summary>A column sorted ahead of binding: <paramref name="sortIndex"/> is its place among the sorted columns.</summary>
        public UltraGridColumn(string key, int index, object valueList, int sortIndex, SortIndicator sortIndicator, bool hidden) : this(key, index)
        {
            _valueList = valueList;
            SortIndex = sortIndex;
            _sortIndicator = sortIndicator;
            _hidden = hidden;
        }

        public string Key { get; }

        public ColumnHeader Header { get; }

        public UltraGridBand Band { get; internal set; }

        public int Index => Band == null ? -1 : Band.Columns.IndexOf(this);

        public object Tag { get; set; }

        /// <summary>The names of the properties that ApplyResources sets (designer code); kept only.</summary>
        public string ForceApplyResources { get; set; }

        public bool Hidden { get { return _hidden; } set { _hidden = value; Changed(); } }

        public int Width { get { return _width; } set { _width = value; Changed(); } }

        public int MinWidth { get { return _minWidth; } set { _minWidth = value; Changed(); } }

        public int MaxWidth { get { return _maxWidth; } set { _maxWidth = value; Changed(); } }

        public Activation CellActivation { get { return _cellActivation; } set { _cellActivation = value; Changed(); } }

        public CellClickAction CellClickAction { get { return _cellClickAction; } set { _cellClickAction = value; Changed(); } }

        public Appearance CellAppearance { get { return _cellAppearance; } set { _cellAppearance = value ?? new Appearance(); Changed(); } }

        public ColumnStyle Style { get { return _style; } set { _style = value; Changed(); } }

        public string Format { get { return _format; } set { _format = value; Changed(); } }

        public IFormatProvider FormatInfo { get { return _formatInfo; } set { _formatInfo = value; Changed(); } }

        public string MaskInput { get; set; }

        public Nullable Nullable { get; set; }

        public string NullText { get { return _nullText; } set { _nullText = value; Changed(); } }

        /// <summary>The type of the values; taken from the bound list where not set.</summary>
        public Type DataType { get; set; }

        /// <summary>The value of the column's cells in rows that the list has no value for.</summary>
        public object DefaultCellValue { get; set; }

        /// <summary>A <see cref="ValueList"/> or <see cref="UltraDropDown"/> that maps cell values to what is shown.</summary>
        public object ValueList { get { return _valueList; } set { _valueList = value; Changed(); } }

        public SortIndicator SortIndicator
        {
            get { return _sortIndicator; }
            set
            {
                SetSortIndicator(value);
                if (Band == null) return;
                if (value == SortIndicator.Ascending || value == SortIndicator.Descending) Band.SortedColumns.AddColumn(this);
                else Band.SortedColumns.RemoveColumn(this);
                Band.Grid?.RefreshRows();
            }
        }

        internal int SortIndex { get; }

        /// <summary>Declared unbound (designer code numbers the unbound columns from 0): shown without a property of the bound list,
        /// whereas a bound column that the bound list lacks is not shown.</summary>
        internal bool Unbound { get; }

        /// <summary>The property of the bound list that holds the column's values; null for an unbound column.</summary>
        internal PropertyDescriptor Property { get; set; }

        internal void SetSortIndicator(SortIndicator value) => _sortIndicator = value;

        internal void Changed() => Band?.Grid?.ApplyColumn(this);
    }

    /// <summary>The columns the rows are sorted by, in order.</summary>
    public class SortedColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private readonly List<UltraGridColumn> _columns = new List<UltraGridColumn>();
        private readonly UltraGridBand _band;

        internal SortedColumnsCollection(UltraGridBand band) { _band = band; }

        public int Count => _columns.Count;

        public UltraGridColumn this[int index] => _columns[index];

        public UltraGridColumn this[string key] => _columns.FirstOrDefault(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));

        /// <summary>Sorts by the column too, descending where <paramref name="descending"/> is true; returns its place among the sorted columns.</summary>
        public int Add(string key, bool descending)
        {
            var column = _band.Columns[key];
            if (column == null) throw new ArgumentException("No column with the key " + key + ".", nameof(key));
            column.SetSortIndicator(descending ? SortIndicator.Descending : SortIndicator.Ascending);
            AddColumn(column);
            _band.Grid?.RefreshRows();
            return _columns.IndexOf(column);
        }

        /// <summary>Sorts the rows again (after their values changed).</summary>
        public void RefreshSort(bool regroup) => _band.Grid?.RefreshRows();

        internal void AddColumn(UltraGridColumn column)
        {
            if (!_columns.Contains(column)) _columns.Add(column);
        }

        internal void RemoveColumn(UltraGridColumn column) => _columns.Remove(column);

        internal void Clear() => _columns.Clear();

        public IEnumerator<UltraGridColumn> GetEnumerator() => _columns.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The filters of a band, one per column (created when first asked for).</summary>
    public class ColumnFiltersCollection : IEnumerable<ColumnFilter>
    {
        private readonly Dictionary<string, ColumnFilter> _filters = new Dictionary<string, ColumnFilter>(StringComparer.OrdinalIgnoreCase);
        private readonly UltraGridBand _band;

        internal ColumnFiltersCollection(UltraGridBand band) { _band = band; }

        public ColumnFilter this[string key]
        {
            get
            {
                if (!_filters.TryGetValue(key, out ColumnFilter filter))
                {
                    filter = new ColumnFilter(_band, key);
                    _filters.Add(key, filter);
                }
                return filter;
            }
        }

        public ColumnFilter this[UltraGridColumn column] => this[column.Key];

        public IEnumerator<ColumnFilter> GetEnumerator() => _filters.Values.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The conditions a column's values must meet for a row to be shown.</summary>
    public class ColumnFilter
    {
        private readonly UltraGridBand _band;

        internal ColumnFilter(UltraGridBand band, string key)
        {
            _band = band;
            Key = key;
            FilterConditions = new FilterConditionsCollection(band);
        }

        internal string Key { get; }

        public UltraGridColumn Column => _band.Columns[Key];

        public FilterConditionsCollection FilterConditions { get; }

        public void ClearFilterConditions()
        {
            FilterConditions.Clear();
            _band.Grid?.RefreshRows();
        }

        /// <summary>Whether the value meets every condition.</summary>
        internal bool Accepts(object value) => FilterConditions.All(c => c.Accepts(value));
    }

    /// <summary>One condition: an operator and the value to compare with.</summary>
    public class FilterCondition
    {
        internal FilterCondition(FilterComparisionOperator comparisionOperator, object compareValue)
        {
            ComparisionOperator = comparisionOperator;
            CompareValue = compareValue;
        }

        public FilterComparisionOperator ComparisionOperator { get; }

        public object CompareValue { get; }

        internal bool Accepts(object value)
        {
            switch (ComparisionOperator)
            {
                case FilterComparisionOperator.Equals: return AreEqual(value, CompareValue);
                case FilterComparisionOperator.NotEquals: return !AreEqual(value, CompareValue);
                case FilterComparisionOperator.Contains: return Text(value).IndexOf(Text(CompareValue), StringComparison.CurrentCultureIgnoreCase) >= 0;
                case FilterComparisionOperator.DoesNotContain: return Text(value).IndexOf(Text(CompareValue), StringComparison.CurrentCultureIgnoreCase) < 0;
                default: return true;
            }
        }

        private static string Text(object value) => value == null || value is DBNull ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);

        private static bool AreEqual(object a, object b)
        {
            if (a is DBNull) a = null;
            if (b is DBNull) b = null;
            if (a == null || b == null) return a == null && b == null;
            if (a.Equals(b)) return true;
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDouble(a, CultureInfo.InvariantCulture) == Convert.ToDouble(b, CultureInfo.InvariantCulture);
            return string.Equals(Text(a), Text(b), StringComparison.CurrentCultureIgnoreCase);
        }

        private static bool IsNumber(object value) => value is IConvertible c && c.GetTypeCode() >= TypeCode.SByte && c.GetTypeCode() <= TypeCode.Decimal;
    }

    /// <summary>The conditions of a column filter.</summary>
    public class FilterConditionsCollection : IEnumerable<FilterCondition>
    {
        private readonly List<FilterCondition> _conditions = new List<FilterCondition>();
        private readonly UltraGridBand _band;

        internal FilterConditionsCollection(UltraGridBand band) { _band = band; }

        public int Count => _conditions.Count;

        public int Add(FilterComparisionOperator comparisionOperator, object compareValue)
        {
            _conditions.Add(new FilterCondition(comparisionOperator, compareValue));
            _band.Grid?.RefreshRows();
            return _conditions.Count - 1;
        }

        internal void Clear() => _conditions.Clear();

        public IEnumerator<FilterCondition> GetEnumerator() => _conditions.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The grid's own element: finds the element (row, cell) under a point.</summary>
    public class UltraGridUIElement : UIElement
    {
        private readonly UltraGrid _grid;

        internal UltraGridUIElement(UltraGrid grid) : base(null) { _grid = grid; }

        /// <summary>The element of the cell or header under the point (client coordinates), else null.</summary>
        public UIElement ElementFromPoint(Point point) => _grid?.ElementFromPoint(this, point);
    }

    /// <summary>The element that shows a column's sort indicator (the draw filter's hook).</summary>
    public class SortIndicatorUIElement : UIElement
    {
        public SortIndicatorUIElement(UIElement parent) : base(parent) { }
    }
}
