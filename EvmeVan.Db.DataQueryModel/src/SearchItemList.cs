using System.Collections.Generic;
using System.Linq;

namespace EvmeVan.Db.DataQueryModel
{
    /// <summary>
    /// The select list operations shared by <see cref="SearchCriteriaSelectList"/> and <see cref="SearchCriteriaSelectListPattern"/>.
    /// </summary>
    internal static class SearchItemList
    {
        /// <summary>
        /// Adds the items whose names are not in the list yet.
        /// </summary>
        internal static void AddItems(this List<SearchItem> searchItems, IEnumerable<SearchItem> itemsToAdd)
        {
            foreach (var item in itemsToAdd)
            {
                if (!searchItems.Any(existing => existing.Name == item.Name))
                {
                    searchItems.Add(item);
                }
            }
        }

        /// <summary>
        /// Returns the names to search for: those of the set items if the criteria is in use, else those of all items.
        /// </summary>
        internal static string[] SearchValues(this List<SearchItem> searchItems, bool use)
        {
            return searchItems.Where(item => !use || item.Set).Select(item => item.Name).ToArray();
        }

        internal static SearchItem[] VisibleItems(this List<SearchItem> searchItems)
        {
            return searchItems.Where(item => item.Visible).ToArray();
        }

        /// <summary>
        /// Gives the named items the given visibility and all others the opposite one; with no names, all items get it.
        /// </summary>
        internal static void SetVisible(this List<SearchItem> searchItems, string[] names, bool visible)
        {
            foreach (var item in searchItems)
            {
                item.Visible = names == null || names.Contains(item.Name) ? visible : !visible;
            }
        }
    }
}
