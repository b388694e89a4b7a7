/*
 * Extends an Infragistics UltraGrid so that a saved column layout and sort state can be applied to
 * its first band, and so that user changes to that layout are reported through
 * UpdateGridConfiguration. EnabledGridChangeHandler and DisabledGridChangeHandler attach or detach
 * three handlers together. A sort change first runs a three-state cycle, which drops a column
 * whose sort leaves descending, and then raises the event. A column move raises the event
 * directly, while a column-region resize only logs. Each column's Tag keeps its last sort
 * indicator from one sort change to the next.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using EvmeVan.Db.Frontend.Utility;
using EvmeVan.Db.QueryTemplateModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using log4net;

namespace EvmeVan.Db.Frontend.UI.Controls.Result
{
    /// <summary>
    /// Specialized base control for grid implementation.
    /// </summary>
    [ToolboxItem(false)]
    public class GridControlResultBase : UltraGrid
    {
        /// <summary>
        /// Assigns the shared Logger once for this type, before any instance or static member can
        /// use it.
        /// </summary>
        static GridControlResultBase()
        {
            Logger = LogManager.GetLogger(typeof(GridControlResultBase));
        }

        /// <summary>
        /// Gets a list containing all columns that shall not be displayed.
        /// </summary>
        public IList<string> ColumnsDontShow
        {
            get { return _listColumnsDontShow; }
        }

        /// <summary>
        /// Disables the Grid handler for changing the Grid configuration.
        /// Should be used before setting a new configurations to avoid wrong configurations.
        /// </summary>
        public void DisabledGridChangeHandler()
        {
            // Removing a handler that is not attached does nothing, so this can be called even
            // when the handlers were never enabled.
            AfterSortChange -= OnGridControlTabResultBaseAfterSortChange;
            AfterColPosChanged -= OnGridControlTabResultBaseAfterColPosChanged;
            AfterColRegionSize -= OnGridControlTabResultBaseAfterColRegionSize;
        }

        /// <summary>
        /// Enables the Grid handler for changing the Grid configuration.
        /// </summary>
        public void EnabledGridChangeHandler()
        {
            // Each call adds one more subscription per event, so calling this twice without
            // DisabledGridChangeHandler in between makes every handler run twice per change.
            AfterSortChange += OnGridControlTabResultBaseAfterSortChange;
            AfterColPosChanged += OnGridControlTabResultBaseAfterColPosChanged;
            AfterColRegionSize += OnGridControlTabResultBaseAfterColRegionSize;
        }

        /// <summary>
        /// Sets the grid configuration (column settings) according to the given data container.
        /// </summary>
        /// <param name="config">The grid configuration.</param>
        public void SetGridConfiguration(GridSortCriteriaData config)
        {
            // A null configuration leaves the current columns and sorting untouched and only logs
            // a warning.
            if (config == null)
            {
                Logger.Warn("No grid configuration is given.");
                return;
            }

            foreach (var columnVisible in config.ColumVisibleList)
            {
                string columnName = columnVisible.ColumnName;
                // Saved entries whose column name is not in the first band are skipped, so a
                // configuration saved for other columns is applied only where the names match.
                if (!DisplayLayout.Bands[0].Columns.Exists(columnName))
                {
                    continue;
                }
                UltraGridColumn column = DisplayLayout.Bands[0].Columns[columnName];
                column.Width = columnVisible.Width;
                column.Header.VisiblePosition = columnVisible.Position;
                column.Hidden = (columnVisible.Visible == false);
            }

            // Existing sort columns are cleared first so that only the saved sort entries remain
            // afterwards; without this, earlier sorting would mix with the new indicators.
            Rows.Band.ResetSortedColumns();
            foreach (var columnSortOrder in config.ColumnSortOrderList)
            {
                string columnName = columnSortOrder.ColumnName;
                if (!DisplayLayout.Bands[0].Columns.Exists(columnName))
                {
                    continue;
                }
                SortIndicator sortIndicator = SortOrderConverter.ConvertToSortIndicator(columnSortOrder.SortOrderType);
                UltraGridColumn column = DisplayLayout.Bands[0].Columns[columnName];
                column.SortIndicator = sortIndicator;
            }
            // The count includes entries skipped at the name check, so the re-sort runs whenever
            // the saved list is non-empty, even if no column matched.
            if (config.ColumnSortOrderList.Count > 0)
            {
                Rows.Band.SortedColumns.RefreshSort(true);
            }
        }
        /// <summary>
        /// Method that is called when if initializing the was control layout
        /// </summary>
        protected virtual void OnGridControlBaseInitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
        }
        /// <summary>
        /// Raises the event.
        /// </summary>
        protected void OnUpdateGridConfiguration()
        {
            // Subscribers receive this grid as sender; with no subscriber attached, the null check
            // makes the call do nothing.
            var e = new EventArgs();

            if (UpdateGridConfiguration != null)
            {
                UpdateGridConfiguration(this, e);
            }
        }

        private static ILog Logger { get; set; }

        /// <summary>
        /// A column's Tag holds the indicator seen at the previous sort change. Example: a column
        /// goes from None to Ascending to Descending over two header clicks; on the third click the
        /// grid reports Ascending while Tag is still Descending, so the indicator is reset to None
        /// and the sort is removed.
        /// </summary>
        private void OnGridControlBaseAfterSortChange(object sender, BandEventArgs e)
        {
            int i = 0;
            while (i < e.Band.SortedColumns.Count)
            {
                var deletedIndex = true;
                if (e.Band.SortedColumns[i].Tag != null)
                {
                    var oldSortIndicator = (SortIndicator) e.Band.SortedColumns[i].Tag;
                    if (oldSortIndicator != e.Band.SortedColumns[i].SortIndicator
                        && oldSortIndicator == SortIndicator.Descending)
                    {
                        e.Band.SortedColumns[i].Tag = SortIndicator.None;
                        e.Band.SortedColumns[i].SortIndicator = SortIndicator.None;
                        // The index is not advanced, because setting the indicator to None is
                        // expected to take the column out of SortedColumns and shift the next one
                        // into position i; if the column stays, the next pass sees Tag None and
                        // moves on.
                        deletedIndex = false;
                    }
                }
                if (deletedIndex)
                {
                    i = i + 1;
                }
            }
            // Tags are refreshed for all columns, not only sorted ones, so an unsorted column
            // starts from None at its next sort change.
            foreach (var column in e.Band.Columns)
            {
                column.Tag = column.SortIndicator;
            }
        }

        private void OnGridControlTabResultBaseAfterColPosChanged(object sender, AfterColPosChangedEventArgs e)
        {
            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("PosChanged=" + e.PosChanged);
            }
            OnUpdateGridConfiguration();
        }

        /// <summary>
        /// A resize of the column scroll region is only logged and does not raise
        /// UpdateGridConfiguration.
        /// </summary>
        private void OnGridControlTabResultBaseAfterColRegionSize(object sender, ColScrollRegionEventArgs e)
        {
            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("Width=" + e.ColScrollRegion.Width);
            }
        }

        /// <summary>
        /// The sort cycle runs before the event is raised, so subscribers see the sort state after
        /// any column has been dropped.
        /// </summary>
        private void OnGridControlTabResultBaseAfterSortChange(object sender, BandEventArgs e)
        {
            OnGridControlBaseAfterSortChange(sender, e);

            if (Logger.IsDebugEnabled)
            {
                foreach (var column in e.Band.SortedColumns)
                {
                    Logger.Debug("Key=" + column.Key);
                }
            }
            OnUpdateGridConfiguration();
        }
        /// <summary>
        /// This class only exposes the list; derived layouts add column keys to it.
        /// </summary>
        private readonly IList<string> _listColumnsDontShow = new List<string>();
        /// <summary>
        /// Event handler for configuration update
        /// </summary>
        internal event EventHandler UpdateGridConfiguration;

        /// <summary>
        /// Delegate for the Grid update event
        /// </summary>
        internal delegate void EventHandler(object sender, EventArgs e);
    }
}
