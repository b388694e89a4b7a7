using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EvmeVan.Db.DataQueryModel
{
    /// <summary>
    /// Search criteria choosing items of a list (projects, data sets), or, with <see cref="SearchCriteriaPattern.UsePattern"/>,
    /// matching them by a text pattern.
    /// </summary>
    [DataContract]
    [KnownType(typeof(SearchItemValueRange))]
    [KnownType(typeof(SearchItemChoice))]
    public class SearchCriteriaSelectListPattern : SearchCriteriaPattern
    {
        [DataMember(Name = "SearchItems")]
        private List<SearchItem> _searchItems = new List<SearchItem>();

        public void Add(params SearchItem[] searchItems)
        {
            _searchItems.AddItems(searchItems);
        }

        public SearchItem[] GetAllSearchItems()
        {
            return _searchItems.ToArray();
        }

        /// <summary>
        /// Returns the visible items.
        /// </summary>
        public SearchItem[] GetSearchItems()
        {
            return _searchItems.VisibleItems();
        }

        public string[] SearchValues()
        {
            return _searchItems.SearchValues(Use);
        }

        public void SetVisible(string[] names, bool visible)
        {
            _searchItems.SetVisible(names, visible);
        }
    }
}
