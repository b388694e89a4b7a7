// Stand-in for Infragistics.Win.UltraWinDataSource: an in-memory table (one band of typed columns and rows)
// that WinForms data binding and the stand-in grid read through IListSource / ITypedList / IBindingList,
// like a DataSet: the band's key names the rows list (e.g. "RootBand", "RootBand.Width").
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Infragistics.Win.UltraWinDataSource
{
    public class CellDataUpdatedEventArgs : EventArgs
    {
        public CellDataUpdatedEventArgs(UltraDataRow row, UltraDataColumn column, object newValue)
        {
            Row = row;
            Column = column;
            NewValue = newValue;
        }

        public UltraDataRow Row { get; }

        public UltraDataColumn Column { get; }

        public object NewValue { get; }
    }

    public delegate void CellDataUpdatedEventHandler(object sender, CellDataUpdatedEventArgs e);

    /// <summary>A typed column of the band.</summary>
    public class UltraDataColumn
    {
        internal UltraDataColumn(string key, Type dataType)
        {
            Key = key;
            DataType = dataType ?? typeof(object);
        }

        public string Key { get; }

        public Type DataType { get; }

        public object DefaultValue { get; set; }

        public DefaultableBoolean AllowDBNull { get; set; }

        public DefaultableBoolean ReadOnly { get; set; }
    }

    /// <summary>The columns of the band.</summary>
    public class UltraDataColumnsCollection : IEnumerable<UltraDataColumn>
    {
        private readonly List<UltraDataColumn> _columns = new List<UltraDataColumn>();
        private readonly UltraDataSource _owner;

        internal UltraDataColumnsCollection(UltraDataSource owner) { _owner = owner; }

        public int Count => _columns.Count;

        public UltraDataColumn this[int index] => _columns[index];

        public UltraDataColumn this[string key] => _columns.FirstOrDefault(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));

        public UltraDataColumn Add(string key, Type dataType)
        {
            var column = new UltraDataColumn(key, dataType);
            _columns.Add(column);
            _owner.Rows.OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, -1));
            return column;
        }

        internal int IndexOf(UltraDataColumn column) => _columns.IndexOf(column);

        public IEnumerator<UltraDataColumn> GetEnumerator() => _columns.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The band: the columns, named by <see cref="Key"/>.</summary>
    public class UltraDataBand
    {
        internal UltraDataBand(UltraDataSource owner)
        {
            Columns = new UltraDataColumnsCollection(owner);
        }

        /// <summary>
        /// Only this one band exists here, whereas the suite's band also has child bands for nested
        /// rows.
        /// </summary>
        public string Key { get; set; } = "Band 0";

        public UltraDataColumnsCollection Columns { get; }
    }

    /// <summary>One row: a value per column, and a tag. Binding to a member of the current row (e.g. "RootBand.Width") sees the columns as its properties.</summary>
    public class UltraDataRow : ICustomTypeDescriptor
    {
        private Dictionary<UltraDataColumn, object> _values;
        private readonly UltraDataSource _owner;

        internal UltraDataRow(UltraDataSource owner) { _owner = owner; }

        public object Tag { get; set; }

        public int Index => _owner.Rows.IndexOf(this);

        /// <summary>The value of the column; the column's default value where none was set.</summary>
        public object GetCellValue(string key) => GetCellValue(Column(key));

        public void SetCellValue(string key, object value) => SetCellValue(Column(key), value, false);

        /// <summary>
        /// Values come only from what was set or from the column's defaults. This stub never raises
        /// a CellDataRequested event for a missing value, as the suite's data source can.
        /// </summary>
        internal object GetCellValue(UltraDataColumn column)
        {
            if (_values != null && _values.TryGetValue(column, out object value)) return value;
            if (column.DefaultValue != null) return ConvertTo(column, column.DefaultValue);
            return column.DataType.IsValueType && column.AllowDBNull == DefaultableBoolean.False ? Activator.CreateInstance(column.DataType) : null;
        }

        internal void SetCellValue(UltraDataColumn column, object value, bool fromBinding)
        {
            if (value is DBNull) value = null;
            value = ConvertTo(column, value);
            if (_values == null) _values = new Dictionary<UltraDataColumn, object>();
            _values[column] = value;
            _owner.Rows.OnItemChanged(this);
            if (fromBinding) _owner.OnCellDataUpdated(new CellDataUpdatedEventArgs(this, column, value));
        }

        /// <summary>The value in the column's type where it is convertible (e.g. a float default of a double column).</summary>
        private static object ConvertTo(UltraDataColumn column, object value)
        {
            var type = Nullable.GetUnderlyingType(column.DataType) ?? column.DataType;
            if (value == null || value is DBNull || type.IsInstanceOfType(value) || !(value is IConvertible) || !typeof(IConvertible).IsAssignableFrom(type)) return value;
            return Convert.ChangeType(value, type, System.Globalization.CultureInfo.CurrentCulture);
        }

        private UltraDataColumn Column(string key) =>
            _owner.Band.Columns[key] ?? throw new ArgumentException("No column with the key " + key + ".", nameof(key));

        // ICustomTypeDescriptor: the band's columns are the row's properties.
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() => ((ITypedList)_owner.Rows).GetItemProperties(null);
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes) => ((ITypedList)_owner.Rows).GetItemProperties(null);
        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) => this;
        AttributeCollection ICustomTypeDescriptor.GetAttributes() => TypeDescriptor.GetAttributes(this, true);
        string ICustomTypeDescriptor.GetClassName() => TypeDescriptor.GetClassName(this, true);
        string ICustomTypeDescriptor.GetComponentName() => TypeDescriptor.GetComponentName(this, true);
        TypeConverter ICustomTypeDescriptor.GetConverter() => TypeDescriptor.GetConverter(this, true);
        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() => TypeDescriptor.GetDefaultEvent(this, true);
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() => null;
        object ICustomTypeDescriptor.GetEditor(Type editorBaseType) => TypeDescriptor.GetEditor(this, editorBaseType, true);
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents() => TypeDescriptor.GetEvents(this, true);
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) => TypeDescriptor.GetEvents(this, attributes, true);
    }

    /// <summary>Reads and writes one column of the rows for data binding.</summary>
    internal sealed class UltraDataColumnDescriptor : PropertyDescriptor
    {
        private readonly UltraDataColumn _column;

        public UltraDataColumnDescriptor(UltraDataColumn column) : base(column.Key, null) { _column = column; }

        public override Type ComponentType => typeof(UltraDataRow);

        public override bool IsReadOnly => _column.ReadOnly == DefaultableBoolean.True;

        public override Type PropertyType => _column.DataType;

        public override bool CanResetValue(object component) => false;

        public override object GetValue(object component) => ((UltraDataRow)component).GetCellValue(_column);

        public override void ResetValue(object component) { }

        public override void SetValue(object component, object value) => ((UltraDataRow)component).SetCellValue(_column, value, true);

        public override bool ShouldSerializeValue(object component) => false;
    }

    /// <summary>The rows: a bindable list of <see cref="UltraDataRow"/>s.</summary>
    public class UltraDataRowsCollection : IBindingList, ITypedList, IEnumerable<UltraDataRow>
    {
        private readonly List<UltraDataRow> _rows = new List<UltraDataRow>();
        private readonly UltraDataSource _owner;

        internal UltraDataRowsCollection(UltraDataSource owner) { _owner = owner; }

        public event ListChangedEventHandler ListChanged;

        public int Count => _rows.Count;

        public UltraDataRow this[int index] => _rows[index];

        public UltraDataRow Add()
        {
            var row = new UltraDataRow(_owner);
            _rows.Add(row);
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, _rows.Count - 1));
            return row;
        }

        public void Remove(UltraDataRow row) => ((IList)this).Remove(row);

        public void Clear()
        {
            _rows.Clear();
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        /// <summary>Adds or removes rows at the end until there are <paramref name="count"/>.</summary>
        public void SetCount(int count)
        {
            if (count < _rows.Count) _rows.RemoveRange(count, _rows.Count - count);
            while (_rows.Count < count) _rows.Add(new UltraDataRow(_owner));
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        public int IndexOf(UltraDataRow row) => _rows.IndexOf(row);

        internal void OnItemChanged(UltraDataRow row)
        {
            if (ListChanged == null) return;
            int index = _rows.IndexOf(row);
            if (index >= 0) OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
        }

        internal void OnListChanged(ListChangedEventArgs e) => ListChanged?.Invoke(this, e);

        public IEnumerator<UltraDataRow> GetEnumerator() => _rows.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        // ITypedList: the band's columns.
        PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors) =>
            new PropertyDescriptorCollection(_owner.Band.Columns.Select(c => (PropertyDescriptor)new UltraDataColumnDescriptor(c)).ToArray());

        string ITypedList.GetListName(PropertyDescriptor[] listAccessors) => _owner.Band.Key;

        // IList / IBindingList over the rows.
        object IList.this[int index] { get { return _rows[index]; } set { throw new NotSupportedException(); } }
        bool IList.IsReadOnly => false;
        bool IList.IsFixedSize => false;
        object ICollection.SyncRoot => this;
        bool ICollection.IsSynchronized => false;
        int IList.Add(object value) { throw new NotSupportedException(); }
        bool IList.Contains(object value) => _rows.Contains(value as UltraDataRow);
        int IList.IndexOf(object value) => _rows.IndexOf(value as UltraDataRow);
        void IList.Insert(int index, object value) { throw new NotSupportedException(); }
        void IList.Remove(object value)
        {
            int index = _rows.IndexOf(value as UltraDataRow);
            if (index >= 0) ((IList)this).RemoveAt(index);
        }
        void IList.RemoveAt(int index)
        {
            _rows.RemoveAt(index);
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
        }
        void ICollection.CopyTo(Array array, int index) => ((ICollection)_rows).CopyTo(array, index);
        bool IBindingList.AllowNew => _owner.AllowAdd;
        bool IBindingList.AllowEdit => true;
        bool IBindingList.AllowRemove => _owner.AllowDelete;
        bool IBindingList.SupportsChangeNotification => true;
        bool IBindingList.SupportsSearching => false;
        bool IBindingList.SupportsSorting => false;
        bool IBindingList.IsSorted => false;
        PropertyDescriptor IBindingList.SortProperty => null;
        ListSortDirection IBindingList.SortDirection => ListSortDirection.Ascending;
        object IBindingList.AddNew() => Add();
        void IBindingList.AddIndex(PropertyDescriptor property) { }
        void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction) { throw new NotSupportedException(); }
        int IBindingList.Find(PropertyDescriptor property, object key) { throw new NotSupportedException(); }
        void IBindingList.RemoveIndex(PropertyDescriptor property) { }
        void IBindingList.RemoveSort() { }
    }

    /// <summary>A data source of one band, for grids and other data-bound controls.</summary>
    public class UltraDataSource : Component, IListSource
    {
        private readonly RootList _root;

        public UltraDataSource()
        {
            Band = new UltraDataBand(this);
            Rows = new UltraDataRowsCollection(this);
            _root = new RootList(this);
        }

        public UltraDataSource(IContainer container) : this()
        {
            container?.Add(this);
        }

        public UltraDataBand Band { get; }

        public UltraDataRowsCollection Rows { get; }

        public bool AllowAdd { get; set; }

        public bool AllowDelete { get; set; }

        /// <summary>Raised when a bound control changes a cell's value.</summary>
        public event CellDataUpdatedEventHandler CellDataUpdated;

        internal void OnCellDataUpdated(CellDataUpdatedEventArgs e) => CellDataUpdated?.Invoke(this, e);

        bool IListSource.ContainsListCollection => true;

        IList IListSource.GetList() => _root;

        /// <summary>The list a data source hands to binding: one item whose property named by the band's key is the rows list.</summary>
        private sealed class RootList : List<object>, ITypedList
        {
            private readonly UltraDataSource _owner;

            public RootList(UltraDataSource owner)
            {
                _owner = owner;
                Add(owner);
            }

            public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
            {
                if (listAccessors == null || listAccessors.Length == 0)
                {
                    return new PropertyDescriptorCollection(new PropertyDescriptor[] { new BandDescriptor(_owner) });
                }
                return ((ITypedList)_owner.Rows).GetItemProperties(null);
            }

            public string GetListName(PropertyDescriptor[] listAccessors) => _owner.Band.Key;
        }

        /// <summary>The property named by the band's key: the rows list.</summary>
        private sealed class BandDescriptor : PropertyDescriptor
        {
            private readonly UltraDataSource _owner;

            public BandDescriptor(UltraDataSource owner) : base(owner.Band.Key, null) { _owner = owner; }

            public override Type ComponentType => typeof(UltraDataSource);

            public override bool IsReadOnly => true;

            public override Type PropertyType => typeof(UltraDataRowsCollection);

            public override bool CanResetValue(object component) => false;

            public override object GetValue(object component) => _owner.Rows;

            public override void ResetValue(object component) { }

            public override void SetValue(object component, object value) { }

            public override bool ShouldSerializeValue(object component) => false;
        }
    }
}
