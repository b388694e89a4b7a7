/*
 * Adds a context menu with a single item that opens the GridSortCriteria dialog for the grid it
 * was built for. The public constructor first runs the private one, which creates the menu item.
 * It then stores the grid and builds the id that is passed to the dialog.
 */
using Infragistics.Win.UltraWinGrid;

namespace EvmeVan.Db.Frontend.UI.Controls
{
    using System;
    using System.Windows.Forms;

    using EvmeVan.Db.Frontend.UI.Dialog;

    internal class ContextMenuGridConfigure : ContextMenu
    {
        private readonly UltraGrid _gridControl;

        private string _gridId;

        public ContextMenuGridConfigure(UltraGrid gridControl)
            : this()
        {
            _gridControl = gridControl;
            // The id is the menu's Name, a dot, then the grid's Name (empty when the grid is
            // null), so a grid named "grid1" gives Name + ".grid1".
            _gridId = Name + "." + (_gridControl != null ? _gridControl.Name : string.Empty);
        }

        protected void OnItemOpenConfigClick(object sender, EventArgs e)
        {
            // The dialog is modal and is disposed as soon as it closes.
            using (var dialogGridSortCriterias = new GridSortCriteria(_gridControl, _gridId, null))
            {
                dialogGridSortCriterias.ShowDialog();
            }
        }

        private ContextMenuGridConfigure()
        {
            InitControl();
        }

        private void InitControl()
        {
            MenuItem miItem = null;
            try
            {
                miItem = new MenuItem(Resources.ContextMenuTitleOpenConfig);
                miItem.Click += OnItemOpenConfigClick;
                MenuItems.Add(miItem);
            }
            catch (Exception)
            {
                // If building or adding the item fails, the item is disposed and the error is
                // dropped, which leaves the menu empty.
                miItem?.Dispose();
            }
        }
    }
}
