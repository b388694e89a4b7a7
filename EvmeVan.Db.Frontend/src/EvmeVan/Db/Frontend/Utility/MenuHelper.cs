using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvmeVan.Db.Frontend.Utility
{
    /// <summary>
    /// A helper class to work with Microsoft ToolStripMenuItems.
    /// </summary>
    public static class MenuHelper
    {
        #region Methods

        /// <summary>
        /// Inserts a new submenu into the given root menu.
        /// </summary>
        /// <param name="rootMenuStrip">The root menu strip.</param>
        /// <param name="menuText">
        /// The menu text or null, if not wanted.
        /// </param>
        /// <param name="eventHandler">
        /// The click event, or null, if not wanted.
        /// </param>
        /// <returns>
        /// Returns the new created ToolStripMenuItem or null, if any of the
        /// parameters are invalid.
        /// </returns>
        public static ToolStripMenuItem InsertMenuItem(ToolStrip rootMenuStrip, string menuText, EventHandler eventHandler)
        {
            ToolStripMenuItem item = InsertMenuItem(rootMenuStrip, menuText);
            if (item != null)
            {
                item.Click += eventHandler;
            }
            return item;
        }

        /// <summary>
        /// Inserts a new submenu into the given root menu, with no target to
        /// react to a click.
        /// </summary>
        /// <param name="rootMenuStrip">The root menu strip.</param>
        /// <param name="menuText">
        /// The menu text or null, if not wanted.
        /// </param>
        /// <returns>
        /// Returns the new created ToolStripMenuItem or null, if any of the
        /// parameters are invalid.
        /// </returns>
        public static ToolStripMenuItem InsertMenuItem(ToolStrip rootMenuStrip, string menuText)
        {
            ToolStripMenuItem item = null;
            if (rootMenuStrip != null && !string.IsNullOrEmpty(menuText))
            {
                // create a new sub menu
                item = new ToolStripMenuItem(menuText);

                // add it to the given root menu
                rootMenuStrip.Items.Add(item);
            }
            return item;
        }

        /// <summary>
        /// Inserts a new submenu into the given root menu.
        /// </summary>
        /// <param name="rootMenu">The root menu.</param>
        /// <param name="menuText">
        /// The menu text or null, if not wanted.
        /// </param>
        /// <param name="image">
        /// The image to display, or null, if not wanted.
        /// </param>
        /// <param name="eventHandler">
        /// The click event, or null, if not wanted.
        /// </param>
        /// <returns>
        /// Returns the new created ToolStripMenuItem or null, if any of the
        /// parameters are invalid.
        /// </returns>
        public static ToolStripMenuItem InsertMenuItem(ToolStripDropDownItem rootMenu, string menuText, Image image, EventHandler eventHandler)
        {
            ToolStripMenuItem item = InsertMenuItem(rootMenu, menuText, eventHandler);
            if (item != null)
            {
                item.Image = image;
            }
            return item;
        }

        /// <summary>
        /// Inserts a new submenu into the given root menu.
        /// </summary>
        /// <param name="rootMenu">The root menu.</param>
        /// <param name="menuText">
        /// The menu text or null, if not wanted.
        /// </param>
        /// <param name="eventHandler">
        /// The click event, or null, if not wanted.
        /// </param>
        /// <returns>
        /// Returns the new created ToolStripMenuItem or null, if any of the
        /// parameters are invalid.
        /// </returns>
        public static ToolStripMenuItem InsertMenuItem(ToolStripDropDownItem rootMenu, string menuText, EventHandler eventHandler)
        {
            ToolStripMenuItem item = InsertMenuItem(rootMenu, menuText);
            if (item != null)
            {
                item.Click += eventHandler;
            }
            return item;
        }

        /// <summary>
        /// Inserts a new submenu into the given root menu.
        /// </summary>
        /// <param name="rootMenu">The root menu.</param>
        /// <param name="menuText">
        /// The menu text or null, if not wanted.
        /// </param>
        /// <returns>
        /// Returns the new created ToolStripMenuItem or null, if any of the
        /// parameters are invalid.
        /// </returns>
        public static ToolStripMenuItem InsertMenuItem(ToolStripDropDownItem rootMenu, string menuText)
        {
            ToolStripMenuItem item = null;
            if (rootMenu != null && !string.IsNullOrEmpty(menuText))
            {
                // create a new sub menu
                item = new ToolStripMenuItem(menuText);

                // add it to the given root menu
                rootMenu.DropDownItems.Add(item);
            }
            return item;
        }
        #endregion
    }
}
