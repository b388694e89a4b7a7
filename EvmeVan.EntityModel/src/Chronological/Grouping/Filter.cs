/*
 * Base for grouping filters that form a tree by level. A root is level 0, and each child filter is
 * one level deeper than its parent, up to a limit the subclass chooses. Subclasses set a key once
 * through SetFilterKey. Compare orders filters by that key and puts a null key first.
 */
using System;
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.Chronological.Grouping
{
    [DataContract]
    public abstract class Filter
    {
        [DataMember(Name="FilterKey")]
        private string _filterKey;

        [DataMember(Name="FilterLevel")]
        private readonly int _filterLevel;

        /// <summary>
        /// Not a data member, so only the constructors set it.
        /// </summary>
        private readonly int _maxFilterLevel;

        public string FilterKey
        {
            get { return _filterKey; }
        }

        public int FilterLevel
        {
            get { return _filterLevel; }
        }

        internal Filter(Filter parentFilter, int maxFilterLevel):this(maxFilterLevel)
        {
            if (parentFilter == null)
            {
                throw new ArgumentNullException("parentFilter");
            }
            // The level comes from the parent, so a child of the root gets 1 and its child gets 2.
            // Going past the limit throws; under a limit of 2, a level 3 filter throws.
            _filterLevel = parentFilter._filterLevel + 1;
            if (_filterLevel > _maxFilterLevel)
            {
                throw new InvalidOperationException("Maximum filter level exceeded!");
            }
        }

        internal Filter(int maxFilterLevel)
        {
            _maxFilterLevel = maxFilterLevel;
            _filterLevel = 0;
        }

        /// <summary>
        /// True only at exactly the limit; the group classes use it to stop creating children.
        /// </summary>
        internal bool HasMaxLevel
        {
            get { return (_filterLevel == _maxFilterLevel); }
        }

        protected static int Compare(Filter filter1, Filter filter2)
        {
            if (filter1 == null)
            {
                throw new ArgumentNullException("filter1");
            }
            if (filter2 == null)
            {
                throw new ArgumentNullException("filter2");
            }

            // A null key, which the keyless root has, sorts before any set key. Set keys compare
            // by ordinal character codes, not by culture rules.
            if (filter1.FilterKey == null && filter2.FilterKey == null)
            {
                return 0;
            }

            if (filter1.FilterKey == null)
            {
                return -1;
            }
            if (filter2.FilterKey == null)
            {
                return 1;
            }
            return String.Compare(filter1.FilterKey, filter2.FilterKey, StringComparison.Ordinal);
        }

        protected void SetFilterKey(string filterKey)
        {
            if (filterKey == null)
            {
                throw new ArgumentNullException("filterKey");
            }
            // A key can be set only once, so a filter's key stays fixed after it is first used.
            if (_filterKey != null)
            {
                throw new InvalidOperationException("Filter key already exists.");
            }
            _filterKey = filterKey;
        }
    }
}
