/*
 * Keeps toolbar buttons under two indexes: by ToolBarKey, and in a SortedDictionary keyed by
 * Location.X, which lists the buttons from left to right. ActivateToolBarIcons and EnableButtons
 * show or enable exactly the listed keys and hide or disable the rest. ShrinkToolBar then swaps
 * the buttons' locations so that the visible buttons take the leftmost slots. It counts hidden
 * buttons when it is called, so visibility should be set before it runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using log4net;

using EvmeVan.Db.Frontend.UI.Wizard;

namespace EvmeVan.Db.Frontend.UI.ToolBar
{
    internal class ToolBarManager : IDisposable
    {
        /// <summary>
        /// Provides abilities to manage ToolBar Icons
        /// </summary>
        private readonly SortedDictionary<int, Infragistics.Win.Misc.UltraButton> _iconLocations = new SortedDictionary<int, Infragistics.Win.Misc.UltraButton>();

        /// <summary>
        /// Dictionary to manage all ToolBar Icons with a Key-Value Pair.
        /// The Key is the ToolBarKey.
        /// The Value is the UltraButton.
        /// </summary>
        private readonly Dictionary<ToolBarKey, Infragistics.Win.Misc.UltraButton> _toolBarIcons = new Dictionary<ToolBarKey, Infragistics.Win.Misc.UltraButton>();


        static ToolBarManager()
        {
            // Runs once per type, so every instance writes to the same log named after
            // ToolBarManager.
            Logger = LogManager.GetLogger(typeof (ToolBarManager));
        }

        private static ILog Logger { get; set; }

        /// <summary>
        /// Updates the specified Icons.
        /// Make specified Icons visible and hide others.
        /// The Location of the Icons won't change.
        /// </summary>
        /// <param name="keys">The specified Icons.</param>
        [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", Justification = "The Events of Icons how call one of this methods are explicitly assigned ")]
        public void ActivateToolBarIcons(IList<ToolBarKey> keys)
        {
            // A null list is rejected up front; an empty list is allowed and hides every
            // registered button.
            if (keys == null)
            {
                throw new ArgumentNullException("keys");
            }



            // The key list is joined into a string only when debug output is on, so other runs
            // skip that work.
            if (Logger.IsDebugEnabled)
            {
                var iconList = keys.ToList();
                var iconNames = string.Join(",", iconList.ToArray());
                Logger.Debug("Activate ToolBar Icons: " + iconNames);
            }

            // Listed keys that were never registered are logged and skipped, so one of them does
            // not stop the rest of the update.
            foreach (var key in keys)
            {
                try
                {
                    _toolBarIcons[key].Visible = true;
                }
                catch (KeyNotFoundException)
                {
                    Logger.Debug(String.Format(CultureInfo.CurrentCulture, "ToolBar Icon Key '{0}' not found.", key));
                }
            }

            // Every registered key missing from the list is hidden; keys.Contains is a linear
            // search, and a key listed twice has no extra effect.
            foreach (var key in _toolBarIcons.Keys)
            {
                if (!keys.Contains(key))
                {
                    try
                    {
                        _toolBarIcons[key].Visible = false;
                    }
                    catch (KeyNotFoundException)
                    {
                        Logger.Debug(String.Format(CultureInfo.CurrentCulture, "ToolBar Icon Key '{0}' not found.", key));
                    }
                }
            }
        }

        /// <summary>
        /// Registers the button under both indexes; a key already added, or a second button at the
        /// same Location.X, makes Add throw.
        /// </summary>
        public void AddIcon(ToolBarKey key, Infragistics.Win.Misc.UltraButton icon)
        {
            if (icon == null)
            {
                Logger.Debug("Icon is null. Don't add this ToolBar Key.");
                return;
            }

            var iconLocation = icon.Location;

            _iconLocations.Add(iconLocation.X, icon);
            _toolBarIcons.Add(key, icon);
        }

        public void EnableAllButtons(bool enable)
        {
            foreach (var key in _toolBarIcons)
            {
                key.Value.Enabled = enable;
            }
        }

        /// <summary>
        /// Does what ActivateToolBarIcons does, but on Enabled. The list must not be null, since it
        /// is not checked here.
        /// </summary>
        public void EnableButtons(IList<ToolBarKey> keys)
        {
            foreach (var key in keys)
            {
                try
                {
                    _toolBarIcons[key].Enabled = true;
                }
                catch (KeyNotFoundException)
                {
                    Logger.Debug(String.Format(CultureInfo.CurrentCulture, "ToolBar Icon Key '{0}' not found.", key));
                }
            }

            foreach (var key in _toolBarIcons.Keys)
            {
                if (!keys.Contains(key))
                {
                    try
                    {
                        _toolBarIcons[key].Enabled = false;
                    }
                    catch (KeyNotFoundException)
                    {
                        Logger.Debug(String.Format(CultureInfo.CurrentCulture, "ToolBar Icon Key '{0}' not found.", key));
                    }
                }
            }
        }

        /// <summary>
        /// Shrink the ToolBar Icons to best Fit.
        /// </summary>
        public void ShrinkToolBar()
        {
            // The count is fixed before any move, so the loop runs once per hidden button.
            // Example: A at X=0, B at X=30 hidden, C at X=60; one pass moves B to the end, giving
            // A at 0, C at 30 and B at 60.
            var hiddenCount = _iconLocations.Values.Count(icon => !icon.Visible);

            for (var i = 0; i < hiddenCount; i++)
            {
                var firstNotVisibleItem = GetFirstNotVisibleItem();

                MoveToLast(firstNotVisibleItem);
            }
        }

        /// <summary>
        /// Returns the leftmost hidden button. ShrinkToolBar calls this only while a hidden button
        /// exists, so it does not reach the fallback to the rightmost entry.
        /// </summary>
        private KeyValuePair<int, Infragistics.Win.Misc.UltraButton> GetFirstNotVisibleItem()
        {
            foreach (var iconLocation in _iconLocations)
            {
                var icon = iconLocation.Value;

                if (icon.Visible == false)
                {
                    return iconLocation;
                }
            }

            return _iconLocations.Last();
        }

        /// <summary>
        /// Keeps the same slot positions in ascending X and hands them out again in the old order,
        /// with the given button taken out and appended. It lands in the rightmost slot, and each
        /// button after it shifts one slot left.
        /// </summary>
        private void MoveToLast(KeyValuePair<int, Infragistics.Win.Misc.UltraButton> item)
        {
            var positions = _iconLocations.Values.Select(icon => icon.Location).ToList();
            var icons = _iconLocations.Values.Where(icon => icon != item.Value).ToList();
            icons.Add(item.Value);

            // The index is rebuilt from scratch because its keys are the X values, which change
            // for every button that moves.
            _iconLocations.Clear();
            for (var i = 0; i < icons.Count; i++)
            {
                icons[i].Location = positions[i];
                _iconLocations.Add(positions[i].X, icons[i]);
            }
        }

        public void Dispose()
        {
            if (_toolBarIcons != null)
            {
                _toolBarIcons.GetEnumerator().Dispose();
            }

            if (_iconLocations != null)
            {
                _iconLocations.GetEnumerator().Dispose();
            }
        }
    }
}
