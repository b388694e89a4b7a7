// Stand-in for the suite's tabbed MDI manager (Infragistics.Win.UltraWinTabbedMdi, UltraWinTabs close button):
// a tab strip (System.Windows.Forms.TabControl without page bodies) docked over the MDI area of the form it is
// given, one tab per MDI child, each tab with a close button. The close button is a TabCloseButtonUIElement
// that a creation filter may replace; clicking it runs the button's OnClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.ImageAndTextUIElement;
using Infragistics.Win.UltraWinTabbedMdi;

namespace Infragistics.Win.UltraWinTabs
{
    /// <summary>The close button of a tab.</summary>
    public class TabCloseButtonUIElement : UIElement
    {
        public TabCloseButtonUIElement(UIElement parent) : base(parent) { }

        /// <summary>Closes the tab's form.</summary>
        protected virtual void OnClick()
        {
            (GetContext(typeof(MdiTab)) as MdiTab)?.Close();
        }

        internal void PerformClick() => OnClick();
    }
}

namespace Infragistics.Win.UltraWinTabbedMdi
{
    using Infragistics.Win.UltraWinTabs;

    /// <summary>The tab of one MDI child form.</summary>
    public class MdiTab
    {
        internal MdiTab(Form form) { Form = form; }

        public Form Form { get; }

        public bool IsFormActive => Form.MdiParent != null && Form.MdiParent.ActiveMdiChild == Form;

        public void Close() => Form.Close();
    }

    /// <summary>Settings of the tab group.</summary>
    public class MdiTabGroupSettings
    {
        private readonly Action _changed;
        private TabOrientation _tabOrientation;

        internal MdiTabGroupSettings(Action changed) { _changed = changed; }

        public TabOrientation TabOrientation
        {
            get { return _tabOrientation; }
            set { _tabOrientation = value; _changed(); }
        }
    }

    /// <summary>Shows the MDI children of <see cref="MdiParent"/> as tabs.</summary>
    public class UltraTabbedMdiManager : Component
    {
        private const int CloseButtonSize = 14;
        private Form _mdiParent;
        private TabControl _strip;
        private readonly Dictionary<Form, MdiTab> _tabs = new Dictionary<Form, MdiTab>();

        public UltraTabbedMdiManager()
        {
            TabGroupSettings = new MdiTabGroupSettings(ApplyOrientation);
        }

        public UltraTabbedMdiManager(IContainer container) : this()
        {
            container?.Add(this);
        }

        public MdiTabGroupSettings TabGroupSettings { get; }

        /// <summary>Changes the elements of each tab (its close button).</summary>
        public IUIElementCreationFilter CreationFilter { get; set; }

        /// <summary>The MDI container whose children get tabs.</summary>
        public Form MdiParent
        {
            get { return _mdiParent; }
            set
            {
                if (_mdiParent != null) _mdiParent.MdiChildActivate -= OnMdiChildActivate;
                _strip?.Dispose();
                _strip = null;
                _mdiParent = value;
                if (_mdiParent == null) return;
                _mdiParent.IsMdiContainer = true;
                // Unlike the suite's manager, this stub has a single strip: tabs cannot be dragged
                // or split into several tab groups. The TabPages stay empty because the MDI area
                // shows the forms.
                _strip = new TabControl { DrawMode = TabDrawMode.OwnerDrawFixed, Padding = new Point(CloseButtonSize + 6, 3) };
                _strip.DrawItem += OnDrawTab;
                _strip.MouseDown += OnStripMouseDown;
                _strip.SelectedIndexChanged += (sender, e) => (_strip.SelectedTab?.Tag as MdiTab)?.Form.Activate();
                ApplyOrientation();
                _mdiParent.Controls.Add(_strip);
                _mdiParent.MdiChildActivate += OnMdiChildActivate;
            }
        }

        private void ApplyOrientation()
        {
            if (_strip == null) return;
            // Only the top or bottom half of the orientation is used. Left and right orientations
            // give a strip at the top, and TopRight or BottomRight do not align the tabs to the
            // right.
            bool bottom = TabGroupSettings.TabOrientation == TabOrientation.BottomLeft || TabGroupSettings.TabOrientation == TabOrientation.BottomRight;
            _strip.Dock = bottom ? DockStyle.Bottom : DockStyle.Top;
            _strip.Alignment = bottom ? TabAlignment.Bottom : TabAlignment.Top;
            _strip.Height = _strip.ItemSize.Height + 4;
        }

        private void OnMdiChildActivate(object sender, EventArgs e)
        {
            var form = _mdiParent.ActiveMdiChild;
            if (form == null) return;
            if (!_tabs.TryGetValue(form, out MdiTab tab))
            {
                tab = new MdiTab(form);
                _tabs.Add(form, tab);
                var page = new TabPage(form.Text) { Tag = tab };
                form.TextChanged += (s, a) => page.Text = form.Text;
                form.FormClosed += (s, a) =>
                {
                    _tabs.Remove(form);
                    _strip.TabPages.Remove(page);
                    page.Dispose();
                };
                _strip.TabPages.Add(page);
                ApplyOrientation(); // the strip's height follows the tab height (ItemSize), which Mono knows once a tab is there
            }
            var current = _strip.TabPages.Cast<TabPage>().FirstOrDefault(p => p.Tag == tab);
            if (current != null && _strip.SelectedTab != current) _strip.SelectedTab = current;
        }

        private Rectangle CloseRect(int index)
        {
            var bounds = _strip.GetTabRect(index);
            return new Rectangle(bounds.Right - CloseButtonSize - 4, bounds.Top + (bounds.Height - CloseButtonSize) / 2, CloseButtonSize, CloseButtonSize);
        }

        private void OnDrawTab(object sender, DrawItemEventArgs e)
        {
            var page = _strip.TabPages[e.Index];
            var bounds = _strip.GetTabRect(e.Index);
            TextRenderer.DrawText(e.Graphics, page.Text, _strip.Font, new Rectangle(bounds.X + 4, bounds.Y, bounds.Width - CloseButtonSize - 8, bounds.Height), SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            var close = CloseRect(e.Index);
            using (var pen = new Pen(SystemColors.ControlDarkDark, 1.5f))
            {
                e.Graphics.DrawLine(pen, close.Left + 3, close.Top + 3, close.Right - 3, close.Bottom - 3);
                e.Graphics.DrawLine(pen, close.Right - 3, close.Top + 3, close.Left + 3, close.Bottom - 3);
            }
        }

        /// <summary>Builds the tab's elements (image part = close button, text part), lets the creation filter change them,
        /// and clicks the close button under the point.</summary>
        private void OnStripMouseDown(object sender, MouseEventArgs e)
        {
            // The creation filter runs only here, when a left click lands in a close rectangle,
            // whereas the suite calls it whenever it creates the tab's elements. Nothing the
            // filter does changes the cross that OnDrawTab paints.
            if (e.Button != MouseButtons.Left) return;
            for (int i = 0; i < _strip.TabPages.Count; i++)
            {
                var close = CloseRect(i);
                if (!close.Contains(e.Location)) continue;
                var tab = (MdiTab)_strip.TabPages[i].Tag;
                var tabElement = new UIElement(null, tab) { Rect = _strip.GetTabRect(i) };
                if (CreationFilter == null || !CreationFilter.BeforeCreateChildElements(tabElement))
                {
                    var button = new TabCloseButtonUIElement(tabElement) { Rect = close };
                    var imagePart = new ImageAndTextDependentImageUIElement(tabElement) { Rect = close };
                    var textPart = new ImageAndTextDependentTextUIElement(tabElement) { Rect = new Rectangle(tabElement.Rect.X, tabElement.Rect.Y, tabElement.Rect.Width - close.Width, tabElement.Rect.Height) };
                    tabElement.ChildElements.Add(imagePart);
                    tabElement.ChildElements.Add(textPart);
                    CreationFilter?.AfterCreateChildElements(imagePart);
                    if (!tabElement.ChildElements.OfType<TabCloseButtonUIElement>().Any())
                    {
                        tabElement.ChildElements.Remove(imagePart);
                        tabElement.ChildElements.Insert(0, button);
                    }
                }
                tabElement.ChildElements.OfType<TabCloseButtonUIElement>().FirstOrDefault()?.PerformClick();
                return;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) MdiParent = null;
            base.Dispose(disposing);
        }
    }
}
