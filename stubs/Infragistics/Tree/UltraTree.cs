// Stand-in for the suite's tree control (Infragistics.Win.UltraWinTree): UltraTree over
// System.Windows.Forms.TreeView, UltraTreeNode over TreeNode; the text column is the node text, further
// columns (cells) are drawn to the right of the nodes, node images come from the appearances.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    public enum ViewStyle { Default, Standard, OutlookExpress }
    public enum SelectType { Default, None, Single, Extended }
    public enum HideExpansionIndicators { Default, None, Always }
    public enum AutoFitColumns { None, ResizeAllColumns }

    /// <summary>Settings of the tree or of one node.</summary>
    public class Override
    {
        /// <summary>
        /// SelectionType is stored but never applied: the TreeView selects one node at a time
        /// whatever the value, whereas Extended lets the suite's tree select several nodes.
        /// </summary>
        public SelectType SelectionType { get; set; }

        public Appearance NodeAppearance { get; } = new Appearance();
    }

    /// <summary>The minimum size of a column's cells.</summary>
    public class UltraTreeNodeLayoutInfo
    {
        public Size MinimumCellSize { get; set; }
    }

    /// <summary>A column of the tree's column set.</summary>
    public class UltraTreeNodeColumn
    {
        private bool _visible = true;

        internal UltraTreeNodeColumn(UltraTreeColumnSet columnSet, string key)
        {
            ColumnSet = columnSet;
            Key = key;
            Text = key;
        }

        internal UltraTreeColumnSet ColumnSet { get; }

        public string Key { get; }

        public string Text { get; set; }

        public Type DataType { get; set; } = typeof(string);

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; ColumnSet.Tree?.Invalidate(); }
        }

        public DefaultableBoolean CanShowExpansionIndicator { get; set; }

        public Appearance CellAppearance { get; } = new Appearance();

        public UltraTreeNodeLayoutInfo LayoutInfo { get; } = new UltraTreeNodeLayoutInfo();

        internal int Width { get; set; } = 80;

        /// <summary>Makes the column as wide as its widest cell.</summary>
        public void PerformAutoResize()
        {
            var tree = ColumnSet.Tree;
            int width = Math.Max(LayoutInfo.MinimumCellSize.Width, 20);
            if (tree != null)
            {
                using (var graphics = tree.CreateGraphics())
                {
                    foreach (var node in tree.AllNodes())
                    {
                        if (!node.HasCell(Key, out UltraTreeNodeCell cell)) continue;
                        int cellWidth = (int)Math.Ceiling(graphics.MeasureString(cell.DisplayText, tree.Font).Width) + (cell.Appearance.GetImage() != null ? 20 : 0) + 6;
                        width = Math.Max(width, cellWidth);
                    }
                }
                tree.Invalidate();
            }
            Width = width;
        }
    }

    /// <summary>The columns of a column set.</summary>
    public class UltraTreeNodeColumnsCollection : IEnumerable<UltraTreeNodeColumn>
    {
        private readonly List<UltraTreeNodeColumn> _columns = new List<UltraTreeNodeColumn>();
        private readonly UltraTreeColumnSet _columnSet;

        internal UltraTreeNodeColumnsCollection(UltraTreeColumnSet columnSet) { _columnSet = columnSet; }

        public int Count => _columns.Count;

        public UltraTreeNodeColumn this[int index] => _columns[index];

        public UltraTreeNodeColumn this[string key] => _columns.FirstOrDefault(c => c.Key == key);

        public UltraTreeNodeColumn Add(string key)
        {
            var column = new UltraTreeNodeColumn(_columnSet, key);
            _columns.Add(column);
            return column;
        }

        public IEnumerator<UltraTreeNodeColumn> GetEnumerator() => _columns.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The columns the nodes show: one of them is the node text.</summary>
    public class UltraTreeColumnSet
    {
        internal UltraTreeColumnSet(UltraTree tree)
        {
            Tree = tree;
            Columns = new UltraTreeNodeColumnsCollection(this);
        }

        internal UltraTree Tree { get; }

        public UltraTreeNodeColumnsCollection Columns { get; }

        public UltraTreeNodeColumn NodeTextColumn { get; set; }

        /// <summary>
        /// AllowColMoving and AllowSorting are only stored; this tree draws no column headers, so
        /// its columns can't be moved or sorted, unlike the suite's.
        /// </summary>
        public Layout.GridBagLayoutAllowMoving AllowColMoving { get; set; }

        public DefaultableBoolean AllowSorting { get; set; }

        public Appearance CellAppearance { get; } = new Appearance();
    }

    /// <summary>The column settings of the tree.</summary>
    public class UltraTreeColumnSettings
    {
        internal UltraTreeColumnSettings(UltraTree tree) { RootColumnSet = new UltraTreeColumnSet(tree); }

        public UltraTreeColumnSet RootColumnSet { get; }

        /// <summary>
        /// AutoFitColumns is only stored and columns keep their own widths, where ResizeAllColumns
        /// in the suite fits them to the tree.
        /// </summary>
        public AutoFitColumns AutoFitColumns { get; set; }
    }

    /// <summary>The value of a column in a node.</summary>
    public class UltraTreeNodeCell
    {
        private readonly UltraTreeNode _node;
        private object _value;

        internal UltraTreeNodeCell(UltraTreeNode node, string key)
        {
            _node = node;
            Key = key;
            Appearance.ImageChanged += (sender, e) => _node.UpdateImage();
        }

        internal string Key { get; }

        public Appearance Appearance { get; } = new Appearance();

        public object Value
        {
            get { return _value; }
            set
            {
                _value = value;
                if (_node.IsTextColumn(Key)) _node.Text = DisplayText;
                _node.TreeView?.Invalidate();
            }
        }

        internal string DisplayText => _value == null ? string.Empty : Convert.ToString(_value, CultureInfo.CurrentCulture);
    }

    /// <summary>The cells of a node, by column key.</summary>
    public class UltraTreeNodeCellsCollection
    {
        private readonly UltraTreeNode _node;

        internal UltraTreeNodeCellsCollection(UltraTreeNode node) { _node = node; }

        public UltraTreeNodeCell this[string key] => _node.GetCell(key);
    }

    /// <summary>A node of the tree: a <see cref="TreeNode"/> with a key, cells and its own settings.</summary>
    public class UltraTreeNode : TreeNode
    {
        private readonly Dictionary<string, UltraTreeNodeCell> _cells = new Dictionary<string, UltraTreeNodeCell>();

        public UltraTreeNode() : this(null, null) { }

        public UltraTreeNode(string key, string text) : base(text ?? string.Empty)
        {
            Key = key;
            Name = key ?? string.Empty;
            Nodes = new TreeNodesCollection(base.Nodes);
            Cells = new UltraTreeNodeCellsCollection(this);
            Override.NodeAppearance.ImageChanged += (sender, e) => UpdateImage();
        }

        public string Key { get; }

        public new TreeNodesCollection Nodes { get; }

        public UltraTreeNodeCellsCollection Cells { get; }

        public Override Override { get; } = new Override();

        public bool Selected
        {
            get { return IsSelected; }
            set
            {
                if (TreeView == null) return;
                if (value) TreeView.SelectedNode = this;
                else if (IsSelected) TreeView.SelectedNode = null;
            }
        }

        public bool Expanded
        {
            get { return IsExpanded; }
            set { if (value) Expand(); else Collapse(true); }
        }

        public void CollapseAll() => Collapse(false);

        /// <summary>Releases the node's references; subclasses drop theirs.</summary>
        public virtual void Dispose()
        {
            Tag = null;
        }

        internal UltraTreeNodeCell GetCell(string key)
        {
            if (!_cells.TryGetValue(key, out UltraTreeNodeCell cell))
            {
                cell = new UltraTreeNodeCell(this, key);
                _cells.Add(key, cell);
            }
            return cell;
        }

        internal bool HasCell(string key, out UltraTreeNodeCell cell)
        {
            if (_cells.TryGetValue(key, out cell)) return true;
            if (!IsTextColumn(key)) return false;
            cell = GetCell(key);
            cell.Value = Text;
            return true;
        }

        internal bool IsTextColumn(string key) => (TreeView as UltraTree)?.ColumnSettings.RootColumnSet.NodeTextColumn?.Key == key;

        /// <summary>Shows the image of the node's appearance, or of its text cell.</summary>
        internal void UpdateImage()
        {
            var tree = TreeView as UltraTree;
            if (tree == null) return;
            string textKey = tree.ColumnSettings.RootColumnSet.NodeTextColumn?.Key;
            var image = Override.NodeAppearance.GetImage()
                ?? (textKey != null && _cells.TryGetValue(textKey, out UltraTreeNodeCell cell) ? cell.Appearance.GetImage() : null);
            ImageKey = SelectedImageKey = tree.ImageKeyOf(image);
        }
    }

    /// <summary>The child nodes of the tree or of a node.</summary>
    public class TreeNodesCollection : IEnumerable<UltraTreeNode>
    {
        private readonly TreeNodeCollection _nodes;

        internal TreeNodesCollection(TreeNodeCollection nodes) { _nodes = nodes; }

        public int Count => _nodes.Count;

        public UltraTreeNode this[int index] => (UltraTreeNode)_nodes[index];

        public UltraTreeNode this[string key] => _nodes.Cast<UltraTreeNode>().FirstOrDefault(n => n.Key == key);

        public UltraTreeNode Add(UltraTreeNode node)
        {
            _nodes.Add(node);
            foreach (var added in Flatten(node)) added.UpdateImage();
            return node;
        }

        public UltraTreeNode Add(string key) => Add(new UltraTreeNode(key, key));

        public UltraTreeNode Add(string key, string text) => Add(new UltraTreeNode(key, text));

        /// <summary>Removes the nodes and disposes them.</summary>
        public void Clear()
        {
            var nodes = _nodes.Cast<UltraTreeNode>().SelectMany(Flatten).ToList();
            _nodes.Clear();
            foreach (var node in nodes) node.Dispose();
        }

        private static IEnumerable<UltraTreeNode> Flatten(UltraTreeNode node) =>
            new[] { node }.Concat(node.Nodes.SelectMany(Flatten));

        public IEnumerator<UltraTreeNode> GetEnumerator() => _nodes.Cast<UltraTreeNode>().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The selected nodes (one at most: the tree selects single nodes).</summary>
    public class SelectedNodesCollection : IEnumerable<UltraTreeNode>
    {
        private readonly UltraTree _tree;

        internal SelectedNodesCollection(UltraTree tree) { _tree = tree; }

        private IList<UltraTreeNode> Nodes => _tree.SelectedNode is UltraTreeNode node ? new[] { node } : new UltraTreeNode[0];

        public int Count => Nodes.Count;

        public UltraTreeNode this[int index] => Nodes[index];

        public IEnumerator<UltraTreeNode> GetEnumerator() => Nodes.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A tree with columns over <see cref="TreeView"/>.</summary>
    public class UltraTree : TreeView, ISupportInitialize
    {
        private Override _override = new Override();
        private HideExpansionIndicators _hideExpansionIndicators;

        public UltraTree()
        {
            Nodes = new TreeNodesCollection(base.Nodes);
            SelectedNodes = new SelectedNodesCollection(this);
            ColumnSettings = new UltraTreeColumnSettings(this);
            ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
            ImageList.Images.Add(string.Empty, new Bitmap(16, 16));
            DrawMode = TreeViewDrawMode.OwnerDrawText;
            FullRowSelect = false;
        }

        public new TreeNodesCollection Nodes { get; }

        public SelectedNodesCollection SelectedNodes { get; }

        public UltraTreeColumnSettings ColumnSettings { get; }

        public new UltraTreeNode TopNode => base.TopNode as UltraTreeNode;

        /// <summary>
        /// The tree-wide Override is only stored: nodes take their image from their own Override
        /// and text cell alone, while in the suite the tree's settings apply to every node.
        /// </summary>
        public Override Override
        {
            get { return _override; }
            set { _override = value ?? new Override(); }
        }

        /// <summary>
        /// ViewStyle is only stored; nodes always draw as a plain tree with cells at the right,
        /// whatever the value, unlike the suite, where it changes the layout.
        /// </summary>
        public ViewStyle ViewStyle { get; set; }

        public HideExpansionIndicators HideExpansionIndicators
        {
            get { return _hideExpansionIndicators; }
            set { _hideExpansionIndicators = value; ShowPlusMinus = value != HideExpansionIndicators.Always; }
        }

        /// <summary>
        /// Scrollable switches both scroll bars, so False here also stops vertical scrolling, which
        /// the suite's property leaves alone.
        /// </summary>
        public DefaultableBoolean AutoScrollHorizontal
        {
            get { return Scrollable ? DefaultableBoolean.True : DefaultableBoolean.False; }
            set { Scrollable = value != DefaultableBoolean.False; }
        }

        public UltraTreeNode GetNodeFromPoint(Point point) => GetNodeAt(point) as UltraTreeNode;

        public void BeginInit() { }

        public void EndInit() { }

        internal IEnumerable<UltraTreeNode> AllNodes()
        {
            var stack = new Stack<UltraTreeNode>(Nodes.Reverse());
            while (stack.Count > 0)
            {
                var node = stack.Pop();
                yield return node;
                foreach (var child in node.Nodes.Reverse()) stack.Push(child);
            }
        }

        internal string ImageKeyOf(Image image)
        {
            if (image == null) return string.Empty;
            string key = image.GetHashCode().ToString(CultureInfo.InvariantCulture);
            if (!ImageList.Images.ContainsKey(key)) ImageList.Images.Add(key, image);
            return key;
        }

        /// <summary>Draws the node text, and the cells of the further visible columns at the right.</summary>
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            base.OnDrawNode(e);
            if (e.Node == null || e.Bounds.IsEmpty) return;
            bool selected = (e.State & TreeNodeStates.Selected) != 0 && (Focused || !HideSelection);
            var textBounds = e.Bounds;
            if (selected) e.Graphics.FillRectangle(SystemBrushes.Highlight, textBounds);
            TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.NodeFont ?? Font, textBounds, selected ? SystemColors.HighlightText : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix);

            var node = e.Node as UltraTreeNode;
            if (node == null) return;
            var columnSet = ColumnSettings.RootColumnSet;
            var columns = columnSet.Columns.Where(c => c.Visible && c != columnSet.NodeTextColumn).ToList();
            int right = ClientSize.Width;
            for (int i = columns.Count - 1; i >= 0; i--)
            {
                var column = columns[i];
                var cellBounds = new Rectangle(right - column.Width, e.Bounds.Top, column.Width, e.Bounds.Height);
                right -= column.Width;
                if (cellBounds.Left < textBounds.Right || !node.HasCell(column.Key, out UltraTreeNodeCell cell)) continue;
                var image = cell.Appearance.GetImage();
                int x = cellBounds.Left;
                if (image != null)
                {
                    int size = Math.Min(16, cellBounds.Height);
                    e.Graphics.DrawImage(image, new Rectangle(x + 2, cellBounds.Top + (cellBounds.Height - size) / 2, size, size));
                    x += size + 4;
                }
                // Only Center is honoured, and only without an image; Right and other values draw
                // left-aligned, and the column set's CellAppearance is not read, while the suite
                // applies both.
                var alignment = column.CellAppearance.TextHAlign == HAlign.Center && image == null ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left;
                TextRenderer.DrawText(e.Graphics, cell.DisplayText, Font, new Rectangle(x, cellBounds.Top, cellBounds.Right - x, cellBounds.Height), ForeColor, TextFormatFlags.VerticalCenter | alignment | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Invalidate();
        }
    }
}
