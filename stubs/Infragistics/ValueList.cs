// Stand-in for Infragistics.Win.ValueList, ValueListItem and their collections: lists of data value /
// display text pairs that the combo editor, the option set and grid columns show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>One data value with the text (and image) shown for it.</summary>
    public class ValueListItem
    {
        private string _displayText;

        public ValueListItem() { }

        public ValueListItem(object dataValue, string displayText)
        {
            DataValue = dataValue;
            _displayText = displayText;
        }

        public object DataValue { get; set; }

        public string DisplayText
        {
            get { return _displayText ?? (DataValue == null ? string.Empty : DataValue.ToString()); }
            set { _displayText = value; Owner?.OnChanged(); }
        }

        public CheckState CheckState { get; set; }

        public Appearance Appearance { get; set; } = new Appearance();

        internal ValueListItemsCollection Owner { get; set; }

        public override string ToString() => DisplayText;
    }

    /// <summary>The items of a value list, combo editor or option set.</summary>
    public class ValueListItemsCollection : IEnumerable<ValueListItem>
    {
        private readonly List<ValueListItem> _items = new List<ValueListItem>();

        /// <summary>Raised when items are added, removed or their text changes.</summary>
        internal event EventHandler Changed;

        public int Count => _items.Count;

        public ValueListItem this[int index] => _items[index];

        public ValueListItem Add(ValueListItem item)
        {
            item.Owner = this;
            _items.Add(item);
            OnChanged();
            return item;
        }

        public ValueListItem Add(object dataValue) => Add(new ValueListItem(dataValue, dataValue == null ? string.Empty : dataValue.ToString()));

        public ValueListItem Add(object dataValue, string displayText) => Add(new ValueListItem(dataValue, displayText));

        public void AddRange(ValueListItem[] items)
        {
            foreach (var item in items)
            {
                item.Owner = this;
                _items.Add(item);
            }
            OnChanged();
        }

        public void Clear()
        {
            _items.Clear();
            OnChanged();
        }

        public int IndexOf(ValueListItem item) => _items.IndexOf(item);

        /// <summary>The index of the first item whose data value equals the value, else -1.</summary>
        internal int IndexOfDataValue(object value) => _items.FindIndex(i => Equals(i.DataValue, value));

        internal void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        public IEnumerator<ValueListItem> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A keyed list of items that a grid column maps its cell values through.</summary>
    public class ValueList
    {
        public ValueList() { }

        public ValueList(int contextId) { }

        public string Key { get; set; }

        public ValueListDisplayStyle DisplayStyle { get; set; }

        public ValueListItemsCollection ValueListItems { get; } = new ValueListItemsCollection();

        /// <summary>The item whose data value equals the value, else null.</summary>
        internal ValueListItem Find(object value)
        {
            int index = ValueListItems.IndexOfDataValue(value);
            if (index < 0 && value != null)
            {
                index = ValueListItems.ToList().FindIndex(i => i.DataValue != null && i.DataValue.ToString() == value.ToString());
            }
            return index < 0 ? null : ValueListItems[index];
        }
    }

    /// <summary>The value lists of a grid layout, by key.</summary>
    public class ValueListsCollection : IEnumerable<ValueList>
    {
        private readonly List<ValueList> _lists = new List<ValueList>();

        public int Count => _lists.Count;

        public ValueList this[int index] => _lists[index];

        public ValueList this[string key] => _lists.FirstOrDefault(l => l.Key == key);

        public ValueList Add(string key)
        {
            var list = new ValueList { Key = key };
            _lists.Add(list);
            return list;
        }

        public void AddRange(ValueList[] lists) => _lists.AddRange(lists);

        public IEnumerator<ValueList> GetEnumerator() => _lists.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
