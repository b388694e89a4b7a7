/*
 * Context menu for a TreeBaseProcessResult that offers recursive expand and collapse of the node
 * under the mouse and a toggle for the tree's total-quality column. The items are created once.
 * Each Popup decides which items are visible, selects the node under the cursor and stores it in
 * _clickedTreeNode, which the expand and collapse handlers then act on. The quality items only set
 * the tree's IsTotalQualityColumnVisible property.
 */
using Infragistics.Win.UltraWinTree;
using EvmeVan.Db.Frontend.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvmeVan.Db.Frontend.UI.Controls.Result
{

    /// <summary>
    /// Klasse reagiert auf MouseDown Events, bestimmt den TreeNode, selektiert ihn und bietet Expand und Collapse ContexMenu an.
    /// </summary>
    internal class ContextMenuTreeProcessResult : ContextMenu
    {
        #region Constructor

        /// <summary>
        /// Constructor which initializes the private members and binds the toggle quality column event handler.
        /// </summary>
        public ContextMenuTreeProcessResult(TreeBaseProcessResult associatedTreeControl)
            : base()
        {
            if (associatedTreeControl == null)
            {
                throw new ArgumentNullException("associatedTreeControl");
            }

            // The tree is used on every popup to read the quality state, to hit-test the cursor
            // and to change the selection.
            _associatedTreeControl = associatedTreeControl;

            this.InitializeContextMenuItems();
        }

        #endregion

        #region Private code

        private MenuItem _menuItemCollapseNodeRecursive = null;
        private MenuItem _menuItemExpandNodeRecursive = null;
        /// <summary>
        /// Node found at the last popup; it is null when the menu opened over empty space, and the
        /// expand and collapse handlers check for that.
        /// </summary>
        private Infragistics.Win.UltraWinTree.UltraTreeNode _clickedTreeNode = null;
        private MenuItem _menuItemHideQuality = null;
        private MenuItem _menuItemShowQuality = null;
        private MenuItem _menuSeparator = null;
        private readonly TreeBaseProcessResult _associatedTreeControl = null;

        /// <summary>
        /// Collapses the clicked node and every node below it; does nothing when there is no
        /// clicked node.
        /// </summary>
        protected void OnCollapseNodeRecursively(object sender, EventArgs e)
        {
            if (this._clickedTreeNode != null)
            {
                this._clickedTreeNode.CollapseAll();
            }
        }

        protected void OnExpandNodeRecursively(object sender, EventArgs e)
        {
            if (this._clickedTreeNode != null)
            {
                this._clickedTreeNode.ExpandAll();
            }
        }

        protected void OnHideColumnTotalQuality(object sender, EventArgs e)
        {
            this._associatedTreeControl.IsTotalQualityColumnVisible = false;
        }

        /// <summary>
        /// Runs before the menu shows. Exactly one of the show and hide quality items is visible,
        /// matching the tree's current state. Expand and collapse appear only for a node under the
        /// cursor that has children. Because one quality item is always visible, the separator ends
        /// up visible exactly when expand and collapse are.
        /// </summary>
        protected void OnPopup(object sender, EventArgs e)
        {
            if (this._associatedTreeControl.IsTotalQualityColumnVisible)
            {
                this._menuItemShowQuality.Visible = false;
                this._menuItemHideQuality.Visible = true;
            }
            else
            {
                this._menuItemShowQuality.Visible = true;
                this._menuItemHideQuality.Visible = false;
            }

            // Refreshed on every popup so that the handlers act on the node under the cursor now,
            // not on one from an earlier opening.
            this._clickedTreeNode = this.GetClickedTreeNodeAndAdjustSelection();

            if (this._clickedTreeNode != null)
            {
                if (this._clickedTreeNode.Nodes != null
                    && (this._clickedTreeNode.Nodes.Count > 0))
                {
                    this._menuItemExpandNodeRecursive.Visible = true;
                    this._menuItemCollapseNodeRecursive.Visible = true;
                }
                else
                {
                    this._menuItemExpandNodeRecursive.Visible = false;
                    this._menuItemCollapseNodeRecursive.Visible = false;
                }
            }
            else
            {
                this._menuItemExpandNodeRecursive.Visible = false;
                this._menuItemCollapseNodeRecursive.Visible = false;
            }
            if (_menuItemHideQuality.Visible || _menuItemShowQuality.Visible)
            {
                if (_menuItemExpandNodeRecursive.Visible || _menuItemCollapseNodeRecursive.Visible)
                {
                    _menuSeparator.Visible = true;
                    return;
                }
            }

            _menuSeparator.Visible = false;
        }

        protected void OnShowColumnTotalQuality(object sender, EventArgs e)
        {
            this._associatedTreeControl.IsTotalQualityColumnVisible = true;
        }

        /// <summary>
        /// Get the TreeNode where the user has clicked with the right mouse button and select it.
        /// http://windowsclient.net/articles/custom-context-menu-for-treeview.aspx
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private UltraTreeNode GetClickedTreeNodeAndAdjustSelection()
        {
            // Get the client mouse position and convert it to a TreeView-relative point.
            Point sp_client = Cursor.Position;
            Point p = this._associatedTreeControl.PointToClient(sp_client);
            UltraTreeNode node = this._associatedTreeControl.GetNodeFromPoint(p);

            // It is necessary to change the selection for multiselect TreeViews or else
            // the popup is shown for all selected Nodes)
            if (node != null)
            {
                UltraTreeNode selectedNode = null;
                // A single selected node that is the clicked one is left as it is. In every other
                // case, including no selection or several selected nodes, the clicked node is
                // marked selected.
                if ((this._associatedTreeControl.SelectedNodes != null) && (this._associatedTreeControl.SelectedNodes.Count == 1))
                {
                    selectedNode = this._associatedTreeControl.SelectedNodes[0];
                }

                if (selectedNode != null)
                {
                    if (!node.Equals(selectedNode))
                    {
                        node.Selected = true;
                    }
                }
                else
                {
                    node.Selected = true;
                }
            }

            // Null when no node lies under the cursor; the selection is then left unchanged.
            return node;
        }

        /// <summary>
        /// Adds the items in display order: expand, collapse, separator, show quality, hide
        /// quality. Each handler is passed to its MenuItem constructor, and OnPopup is attached
        /// last to set visibility each time the menu opens.
        /// </summary>
        private void InitializeContextMenuItems()
        {
            {
                this._menuItemExpandNodeRecursive = new MenuItem(Resources.StrTreeContextMenuExpandNodeRecursively, this.OnExpandNodeRecursively);
                this.MenuItems.Add(this._menuItemExpandNodeRecursive);
            }

            {
                this._menuItemCollapseNodeRecursive = new MenuItem(Resources.StrTreeContextMenuCollapseNodeRecursively, this.OnCollapseNodeRecursively);
                this.MenuItems.Add(this._menuItemCollapseNodeRecursive);
            }

            {
                // A caption of "-" makes WinForms draw the item as a separator line.
                this._menuSeparator = new MenuItem("-");
                this.MenuItems.Add(_menuSeparator);
            }

            {
                this._menuItemShowQuality = new MenuItem(Resources.StrTreeContextMenuShowQualityColumn, this.OnShowColumnTotalQuality);
                this.MenuItems.Add(this._menuItemShowQuality);
            }

            {
                this._menuItemHideQuality = new MenuItem(Resources.StrTreeContextMenuHideQualityColumn, this.OnHideColumnTotalQuality);
                this.MenuItems.Add(this._menuItemHideQuality);
            }

            this.Popup += this.OnPopup;
        }

        #endregion
    }
}
