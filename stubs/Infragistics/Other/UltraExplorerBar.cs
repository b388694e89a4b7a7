// Stand-in for the suite's explorer bar (Infragistics.Win.UltraWinExplorerBar): a panel with one captioned
// block per group and one link per item, over System.Windows.Forms FlowLayoutPanel / Label / LinkLabel.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    public enum UltraExplorerBarAction { ActiveItemClick }

    public class AppearancesSmall
    {
        public Appearance Appearance { get; } = new Appearance();
    }

    public class AppearancesLarge
    {
        public Appearance Appearance { get; } = new Appearance();
    }

    public class UltraExplorerBarItemSettings
    {
        private readonly Action _changed;
        private DefaultableBoolean _enabled;

        internal UltraExplorerBarItemSettings(Action changed) { _changed = changed; }

        public DefaultableBoolean Enabled
        {
            get { return _enabled; }
            set { _enabled = value; _changed(); }
        }

        /// <summary>
        /// Only the small set's image reaches the links here, through Rebuild. Its colours, font
        /// and alignment, and all of the large set, go unused, whereas the suite draws items with
        /// them.
        /// </summary>
        public AppearancesSmall AppearancesSmall { get; } = new AppearancesSmall();

        public AppearancesLarge AppearancesLarge { get; } = new AppearancesLarge();
    }

    public class ItemEventArgs : EventArgs
    {
        public ItemEventArgs(UltraExplorerBarItem item) { Item = item; }

        public UltraExplorerBarItem Item { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemEventArgs e);

    /// <summary>An item (a link) of a group.</summary>
    public class UltraExplorerBarItem
    {
        public UltraExplorerBarItem(string key)
        {
            Key = key;
            Settings = new UltraExplorerBarItemSettings(() => Group?.ExplorerBar?.Rebuild());
        }

        public string Key { get; }

        public string Text { get; set; }

        public object Tag { get; set; }

        public UltraExplorerBarItemSettings Settings { get; }

        public UltraExplorerBarGroup Group { get; internal set; }

        /// <summary>Whether the item is the bar's active item.</summary>
        public bool Active
        {
            get { return Group?.ExplorerBar?.ActiveItem == this; }
            set { if (Group?.ExplorerBar != null) Group.ExplorerBar.ActiveItem = value ? this : null; }
        }
    }

    public class UltraExplorerBarItemsCollection : IEnumerable<UltraExplorerBarItem>
    {
        private readonly List<UltraExplorerBarItem> _items = new List<UltraExplorerBarItem>();
        private readonly UltraExplorerBarGroup _group;

        internal UltraExplorerBarItemsCollection(UltraExplorerBarGroup group) { _group = group; }

        public int Count => _items.Count;

        public UltraExplorerBarItem this[int index] => _items[index];

        public UltraExplorerBarItem Add(UltraExplorerBarItem item)
        {
            item.Group = _group;
            _items.Add(item);
            _group.ExplorerBar?.Rebuild();
            return item;
        }

        public IEnumerator<UltraExplorerBarItem> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A group of items with a caption.</summary>
    public class UltraExplorerBarGroup
    {
        private bool _enabled = true;

        public UltraExplorerBarGroup(string key)
        {
            Key = key;
            Items = new UltraExplorerBarItemsCollection(this);
        }

        public string Key { get; }

        public string Text { get; set; }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; ExplorerBar?.Rebuild(); }
        }

        public UltraExplorerBarItemsCollection Items { get; }

        internal UltraExplorerBar ExplorerBar { get; set; }
    }

    public class UltraExplorerBarGroupsCollection : IEnumerable<UltraExplorerBarGroup>
    {
        private readonly List<UltraExplorerBarGroup> _groups = new List<UltraExplorerBarGroup>();
        private readonly UltraExplorerBar _bar;

        internal UltraExplorerBarGroupsCollection(UltraExplorerBar bar) { _bar = bar; }

        public int Count => _groups.Count;

        public UltraExplorerBarGroup this[int index] => _groups[index];

        public UltraExplorerBarGroup this[string key] => _groups.FirstOrDefault(g => g.Key == key);

        public UltraExplorerBarGroup Add(UltraExplorerBarGroup group)
        {
            group.ExplorerBar = _bar;
            _groups.Add(group);
            _bar.Rebuild();
            return group;
        }

        public IEnumerator<UltraExplorerBarGroup> GetEnumerator() => _groups.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The explorer bar: groups of clickable items, one below the other.</summary>
    public class UltraExplorerBar : FlowLayoutPanel, System.ComponentModel.ISupportInitialize
    {
        public UltraExplorerBar()
        {
            Groups = new UltraExplorerBarGroupsCollection(this);
            FlowDirection = FlowDirection.TopDown;
            WrapContents = false;
            AutoScroll = true;
        }

        public UltraExplorerBarGroupsCollection Groups { get; }

        /// <summary>
        /// In this stub this is a plain property: setting it does not redraw or mark the link,
        /// whereas the suite shows the active item in a look of its own.
        /// </summary>
        public UltraExplorerBarItem ActiveItem { get; set; }

        /// <summary>Raised when the user clicks an item (or the active item is clicked by <see cref="PerformAction"/>).</summary>
        public event ItemClickEventHandler ItemClick;

        /// <summary>The items with the key, or null where there is none.</summary>
        public UltraExplorerBarItem[] GetItemsByKey(string key)
        {
            var items = Groups.SelectMany(g => g.Items).Where(i => i.Key == key).ToArray();
            return items.Length == 0 ? null : items;
        }

        public bool PerformAction(UltraExplorerBarAction action)
        {
            if (action != UltraExplorerBarAction.ActiveItemClick || ActiveItem == null || !IsEnabled(ActiveItem)) return false;
            ItemClick?.Invoke(this, new ItemEventArgs(ActiveItem));
            return true;
        }

        public void BeginInit() { }

        public void EndInit() { }

        private static bool IsEnabled(UltraExplorerBarItem item) =>
            item.Settings.Enabled != DefaultableBoolean.False && (item.Group == null || item.Group.Enabled);

        private const string ItemIndent = "       ";

        /// <summary>
        /// Every group is laid out expanded with all of its items, because this stub has no
        /// collapsing or expanding of groups as the suite's bar has. Each change throws away all
        /// labels and links and creates them again.
        /// </summary>
        internal void Rebuild()
        {
            SuspendLayout();
            Controls.Clear();
            int width = Math.Max(50, ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 6);
            foreach (var group in Groups)
            {
                Controls.Add(new Label
                {
                    Text = group.Text,
                    Font = new Font(Font, FontStyle.Bold),
                    Width = width,
                    Height = Font.Height + 10,
                    TextAlign = ContentAlignment.MiddleLeft,
                    BackColor = SystemColors.ControlDark,
                    ForeColor = SystemColors.ControlLightLight,
                    Enabled = group.Enabled
                });
                foreach (var item in group.Items)
                {
                    var link = new LinkLabel
                    {
                        // Leading blanks (not Padding, which Mono's LinkLabel clips the text by twice) keep the text clear of the image.
                        Text = ItemIndent + item.Text,
                        LinkArea = new LinkArea(ItemIndent.Length, (item.Text ?? string.Empty).Length),
                        Width = width,
                        Height = Math.Max(Font.Height, 16) + 8,
                        Image = item.Settings.AppearancesSmall.Appearance.GetImage(),
                        ImageAlign = ContentAlignment.MiddleLeft,
                        TextAlign = ContentAlignment.MiddleLeft,
                        Enabled = IsEnabled(item),
                        Tag = item
                    };
                    link.LinkClicked += (sender, e) =>
                    {
                        ActiveItem = item;
                        PerformAction(UltraExplorerBarAction.ActiveItemClick);
                    };
                    Controls.Add(link);
                }
            }
            ResumeLayout();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (Groups != null && Groups.Count > 0) Rebuild();
        }
    }
}
