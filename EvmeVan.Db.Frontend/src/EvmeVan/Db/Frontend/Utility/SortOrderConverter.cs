/*
 * Static mappings between the grid's SortIndicator and the query model's SortOrderType, used when
 * grid sorts are read and written; Ascending, Descending and None map one to one.
 */
using SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator;
using SortOrderType = EvmeVan.Db.QueryTemplateModel.SortOrderType;

namespace EvmeVan.Db.Frontend.Utility
{
    internal class SortOrderConverter
    {
        #region Public methods

        public static SortIndicator ConvertToSortIndicator(SortOrderType sortOrder)
        {
            switch (sortOrder)
            {
                case SortOrderType.Ascending:
                    return SortIndicator.Ascending;
                case SortOrderType.Descending:
                    return SortIndicator.Descending;
                case SortOrderType.None:
                    return SortIndicator.None;
                // Any other sort order becomes SortIndicator.Disabled, which SetSortedColumns does
                // not add to the sort.
                default:
                    return SortIndicator.Disabled;
            }
        }

        public static SortOrderType ConvertToSortOrder(SortIndicator sortIndicator)
        {
            switch (sortIndicator)
            {
                case SortIndicator.Ascending:
                    return SortOrderType.Ascending;
                case SortIndicator.Descending:
                    return SortOrderType.Descending;
                case SortIndicator.None:
                    return SortOrderType.None;
                default:
                    // Any other indicator, such as Disabled, becomes SortOrderType.Disabled.
                    return SortOrderType.Disabled;
            }
        }

        #endregion
    }
}
