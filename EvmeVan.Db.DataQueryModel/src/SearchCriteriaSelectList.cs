using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using EvmeVan.Utilities;

namespace EvmeVan.Db.DataQueryModel
{
    /// <summary>
    /// Search criteria choosing items of a list (press controls, parameters, observers).
    /// If it is not in use, all items are chosen.
    /// </summary>
    [DataContract]
    [KnownType(typeof(SearchItemValueRange))]
    [KnownType(typeof(SearchItemChoice))]
    public class SearchCriteriaSelectList : SearchCriteria
    {
        [DataMember(Name = "SearchItems")]
        private List<SearchItem> _searchItems = new List<SearchItem>();

        public void Add(params SearchItem[] searchItems)
        {
            _searchItems.AddItems(searchItems);
        }

        /// <summary>
        /// Returns a clone in use that chooses the same items as this criteria.
        /// </summary>
        public SearchCriteriaSelectList CloneToInUse()
        {
            var clone = XmlToolkit.Clone(this);
            if (!clone.Use)
            {
                foreach (var item in clone._searchItems)
                {
                    item.Set = true;
                }
                clone.Use = true;
            }
            return clone;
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

        public void Set(string name, bool set)
        {
            foreach (var item in _searchItems)
            {
                if (item.Name == name)
                {
                    item.Set = set;
                }
            }
        }

        /// <summary>
        /// Shows the items with the given names (every item when names is null) and hides the others.
        /// </summary>
        public void Visible(string[] names, bool visible)
        {
            _searchItems.SetVisible(names, visible);
        }

        /// <summary>
        /// Shows the given items, adding those the list doesn't hold yet, and hides the others.
        /// </summary>
        public void Visible(SearchItem[] searchItems, bool visible)
        {
            if (searchItems != null)
            {
                Add(searchItems);
            }
            _searchItems.SetVisible(searchItems == null ? null : searchItems.Select(item => item.Name).ToArray(), visible);
        }
    }
}
