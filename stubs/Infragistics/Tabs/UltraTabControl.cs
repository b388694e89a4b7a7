// Stand-in for the suite's tab control (UltraWinTabControl, UltraWinTabs): UltraTabControl over
// System.Windows.Forms.TabControl, each UltraTab's page a TabPage of it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
    public enum TabOrientation { Default, TopLeft, TopRight, BottomLeft, BottomRight, LeftTop, LeftBottom, RightTop, RightBottom }

    public enum MultiRowSelectionStyle { Default, StayInPlace, MRU, ColumnOverRow, JustDraggedTab, AllRows, HighlightTab, HighlightSelectedRow, MultipleSelections, SelectionApplicableForFullTabArea }

    /// <summary>The space around a tab page.</summary>
    public class Margins
    {
        private readonly Action _changed;

        internal Margins(Action changed) { _changed = changed; }

        private int _top, _left, _right, _bottom;

        public int Top { get { return _top; } set { _top = value; _changed(); } }

        public int Left { get { return _left; } set { _left = value; _changed(); } }

        public int Right { get { return _right; } set { _right = value; _changed(); } }

        public int Bottom { get { return _bottom; } set { _bottom = value; _changed(); } }
    }
}

namespace Infragistics.Win.UltraWinTabControl
{
    using Infragistics.Win.UltraWinTabs;

    public class ActiveTabChangedEventArgs : EventArgs
    {
        public ActiveTabChangedEventArgs(UltraTab tab, UltraTab previousActiveTab)
        {
            Tab = tab;
            PreviousActiveTab = previousActiveTab;
        }

        public UltraTab Tab { get; }

        public UltraTab PreviousActiveTab { get; }
    }

    public delegate void ActiveTabChangedEventHandler(object sender, ActiveTabChangedEventArgs e);

    public class SelectedTabChangedEventArgs : EventArgs
    {
        public SelectedTabChangedEventArgs(UltraTab tab, UltraTab previousSelectedTab)
        {
            Tab = tab;
            PreviousSelectedTab = previousSelectedTab;
        }

        public UltraTab Tab { get; }

        public UltraTab PreviousSelectedTab { get; }
    }

    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

    /// <summary>The page of a tab: a <see cref="TabPage"/>.</summary>
    public class UltraTabPageControl : TabPage
    {
        public UltraTab Tab { get; internal set; }
    }

    /// <summary>Controls shown on every page. The frontend places none there; the page is kept but not shown.</summary>
    public class UltraTabSharedControlsPage : Panel
    {
    }

    /// <summary>One tab of an <see cref="UltraTabControl"/>, with its page.</summary>
    public class UltraTab
    {
        private string _text;
        private UltraTabPageControl _tabPage;
        private Appearance _appearance = new Appearance();

        public UltraTab()
        {
            _appearance.ImageChanged += OnAppearanceImageChanged;
        }

        public string Key { get; set; }

        public string Text
        {
            get { return _text; }
            set { _text = value; if (_tabPage != null) _tabPage.Text = value; }
        }

        public UltraTabPageControl TabPage
        {
            get { return _tabPage; }
            set
            {
                _tabPage = value;
                if (_tabPage == null) return;
                _tabPage.Tab = this;
                if (_text != null) _tabPage.Text = _text;
                else _text = _tabPage.Text;
            }
        }

        public Appearance Appearance
        {
            get { return _appearance; }
            set
            {
                _appearance.ImageChanged -= OnAppearanceImageChanged;
                _appearance = value ?? new Appearance();
                _appearance.ImageChanged += OnAppearanceImageChanged;
                OnAppearanceImageChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// AllowMoving and AllowClosing are only stored here, whereas in the suite they set moving
        /// and closing for the single tab.
        /// </summary>
        public DefaultableBoolean AllowMoving { get; set; }

        public DefaultableBoolean AllowClosing { get; set; }

        public UltraTabControl TabControl { get; internal set; }

        public int Index => TabControl == null ? -1 : TabControl.Tabs.IndexOf(this);

        private void OnAppearanceImageChanged(object sender, EventArgs e) => TabControl?.ShowImage(this);
    }

    /// <summary>The tabs of an <see cref="UltraTabControl"/>.</summary>
    public class UltraTabsCollection : IEnumerable<UltraTab>
    {
        private readonly UltraTabControl _owner;
        private readonly List<UltraTab> _tabs = new List<UltraTab>();

        internal UltraTabsCollection(UltraTabControl owner) { _owner = owner; }

        public int Count => _tabs.Count;

        public UltraTab this[int index] => _tabs[index];

        public UltraTab this[string key] => _tabs.FirstOrDefault(t => t.Key == key);

        public UltraTab Add(UltraTab tab)
        {
            _tabs.Add(tab);
            _owner.Attach(tab);
            return tab;
        }

        public UltraTab Add(string key, string text) => Add(new UltraTab { Key = key, Text = text });

        public void AddRange(UltraTab[] tabs)
        {
            foreach (var tab in tabs) Add(tab);
        }

        public int IndexOf(UltraTab tab) => _tabs.IndexOf(tab);

        public IEnumerator<UltraTab> GetEnumerator() => _tabs.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A tab control over <see cref="TabControl"/>.</summary>
    public class UltraTabControl : TabControl, ISupportInitialize
    {
        private UltraTab _selectedTab;
        private int _initializing;

        public UltraTabControl()
        {
            Tabs = new UltraTabsCollection(this);
            TabPageMargins = new Margins(ApplyMargins);
            ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
        }

        public UltraTabsCollection Tabs { get; }

        public UltraTabSharedControlsPage SharedControlsPage { get; set; }

        public Margins TabPageMargins { get; }

        /// <summary>
        /// AllowTabClosing, AllowTabMoving, both spacings and MultiRowSelectionStyle are only
        /// stored and change nothing in this stub, while the suite's control acts on each of them.
        /// </summary>
        public bool AllowTabClosing { get; set; }

        public bool AllowTabMoving { get; set; }

        public DefaultableInteger InterTabSpacing { get; set; }

        public DefaultableInteger InterRowSpacing { get; set; }

        public MultiRowSelectionStyle MultiRowSelectionStyle { get; set; }

        public TabOrientation TabOrientation
        {
            get
            {
                // TabControl has just four alignments, so only the first edge survives a read:
                // BottomRight reads back as BottomLeft, LeftBottom as LeftTop and RightBottom as
                // RightTop, where the suite keeps the orientation that was set.
                switch (Alignment)
                {
                    case TabAlignment.Bottom: return TabOrientation.BottomLeft;
                    case TabAlignment.Left: return TabOrientation.LeftTop;
                    case TabAlignment.Right: return TabOrientation.RightTop;
                    default: return TabOrientation.TopLeft;
                }
            }
            set
            {
                switch (value)
                {
                    case TabOrientation.BottomLeft:
                    case TabOrientation.BottomRight: Alignment = TabAlignment.Bottom; break;
                    case TabOrientation.LeftTop:
                    case TabOrientation.LeftBottom: Alignment = TabAlignment.Left; break;
                    case TabOrientation.RightTop:
                    case TabOrientation.RightBottom: Alignment = TabAlignment.Right; break;
                    default: Alignment = TabAlignment.Top; break;
                }
            }
        }

        /// <summary>The tab whose page is shown.</summary>
        public new UltraTab SelectedTab
        {
            get { return (base.SelectedTab as UltraTabPageControl)?.Tab; }
            set { if (value?.TabPage != null && TabPages.Contains(value.TabPage)) base.SelectedTab = value.TabPage; }
        }

        /// <summary>The tab that has the focus; here the same as <see cref="SelectedTab"/>.</summary>
        public UltraTab ActiveTab
        {
            get { return SelectedTab; }
            set { SelectedTab = value; }
        }

        public event ActiveTabChangedEventHandler ActiveTabChanged;

        public event SelectedTabChangedEventHandler SelectedTabChanged;

        public void BeginInit() => _initializing++;

        public void EndInit()
        {
            if (_initializing > 0) _initializing--;
            if (_initializing == 0) OrderPages();
        }

        protected override Control.ControlCollection CreateControlsInstance() => new TabControlControls(this);

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            var previous = _selectedTab;
            _selectedTab = SelectedTab;
            if (previous == _selectedTab) return;
            ActiveTabChanged?.Invoke(this, new ActiveTabChangedEventArgs(_selectedTab, previous));
            SelectedTabChanged?.Invoke(this, new SelectedTabChangedEventArgs(_selectedTab, previous));
        }

        /// <summary>Gives a new tab its page (a new one where it has none) and shows the page.</summary>
        internal void Attach(UltraTab tab)
        {
            tab.TabControl = this;
            if (tab.TabPage == null) tab.TabPage = new UltraTabPageControl();
            tab.TabPage.Padding = new Padding(TabPageMargins.Left, TabPageMargins.Top, TabPageMargins.Right, TabPageMargins.Bottom);
            ShowImage(tab);
            if (!TabPages.Contains(tab.TabPage)) TabPages.Add(tab.TabPage);
            if (_initializing == 0) OrderPages();
            if (_selectedTab == null) _selectedTab = SelectedTab;
        }

        internal void ShowImage(UltraTab tab)
        {
            if (tab.TabPage == null) return;
            var image = tab.Appearance.GetImage();
            if (image == null)
            {
                tab.TabPage.ImageIndex = -1;
                return;
            }
            string key = image.GetHashCode().ToString(System.Globalization.CultureInfo.InvariantCulture);
            if (!ImageList.Images.ContainsKey(key)) ImageList.Images.Add(key, image);
            tab.TabPage.ImageKey = key;
        }

        /// <summary>Puts the pages in the order of their tabs.</summary>
        private void OrderPages()
        {
            var pages = Tabs.Select(t => t.TabPage).Where(p => p != null).ToList();
            var current = TabPages.Cast<TabPage>().Where(p => !(p is UltraTabPageControl page) || page.Tab != null).ToList();
            if (current.SequenceEqual(pages) && TabPages.Count == pages.Count) return;
            var selected = base.SelectedTab;
            SuspendLayout();
            TabPages.Clear();
            foreach (var page in pages) TabPages.Add(page);
            ResumeLayout();
            if (selected != null && TabPages.Contains(selected)) base.SelectedTab = selected;
        }

        private void ApplyMargins()
        {
            foreach (var tab in Tabs)
            {
                if (tab.TabPage != null) tab.TabPage.Padding = new Padding(TabPageMargins.Left, TabPageMargins.Top, TabPageMargins.Right, TabPageMargins.Bottom);
            }
        }

        /// <summary>The control collection: keeps the shared controls page out of the tab strip.</summary>
        private sealed class TabControlControls : ControlCollection
        {
            public TabControlControls(UltraTabControl owner) : base(owner) { }

            public override void Add(Control value)
            {
                if (value is UltraTabSharedControlsPage) return;
                base.Add(value);
            }
        }
    }
}
