/*
 * Filter for grouping process results by up to four product idents, one more ident per level. The
 * ident order comes from an IdentFilterOrder shared from the root down. A level n filter's key
 * joins the ident keys of levels 1 to n with "::", and a result matches a child when its own
 * joined key equals that child's key. As a comparer, it orders groups by key. Each filter also
 * keeps its parent and the ident value of its own level.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.Chronological.Grouping
{
    [DataContract]
    public class ProductInformationFilter : Filter, IComparer<ProductInformationRelatedProcessResultGroup>
    {
        internal ProductInformationFilter(ProductInformationFilter parentFilter, ProcessResult.ProductInformation productInformation)
            : base(parentFilter, MaxFilterLevel)
        {
            if (productInformation == null)
            {
                throw new ArgumentNullException("productInformation");
            }
            _parentFilter = parentFilter;
            // Children take the root's order, so every filter in one tree resolves levels the same
            // way.
            _identFilterOrder = parentFilter._identFilterOrder;
            // The base constructor has already set FilterLevel from the parent, and CreateKey
            // needs it.
            SetFilterKey(CreateKey(productInformation));
            int identIndex = _identFilterOrder.GetIdentIndexForFilterLevel(FilterLevel);
            // Stores the ident value for this level only. This is separate from the ident keys
            // joined for matching.
            _identValueForFilterLevel = productInformation.GetIdent(identIndex);
        }

        internal ProductInformationFilter(IdentFilterOrder identFilterOrder)
            : base(MaxFilterLevel)
        {
            if (identFilterOrder == null)
            {
                throw new ArgumentNullException("identFilterOrder");
            }
            _parentFilter = null;
            _identFilterOrder = identFilterOrder;
        }

        public int IdentIndexForFilterLevel
        {
            get
            {
                return _identFilterOrder.GetIdentIndexForFilterLevel(FilterLevel);
            }
        }

        public string IdentValueForFilterLevel
        {
            get
            {
                return _identValueForFilterLevel;
            }
        }

        public ProductInformationFilter ParentFilter
        {
            get
            {
                return _parentFilter;
            }
        }

        public int Compare(ProductInformationRelatedProcessResultGroup x, ProductInformationRelatedProcessResultGroup y)
        {
            if (x == null)
            {
                throw new ArgumentNullException("x");
            }
            if (y == null)
            {
                throw new ArgumentNullException("y");
            }

            return Compare(x.Filter, y.Filter);
        }

        internal bool ProductInformationMatchesTheFilter(ProcessResult.ProductInformation productInformation)
        {
            string key = CreateKey(productInformation);
            if (key == FilterKey)
            {
                return true;
            }
            return false;
        }

        private string CreateKey(ProcessResult.ProductInformation productInformation)
        {
            string key = null;

            // Builds the joined key level by level. At level 2 with order "2,1,3,4", it joins the
            // keys of ident index 1 and then index 0, giving "<key of ident 2>::<key of ident 1>".
            for (int filterLevel = 1; filterLevel <= FilterLevel; filterLevel++)
            {
                int identIndex = _identFilterOrder.GetIdentIndexForFilterLevel(filterLevel);
                string ident = productInformation.GetIdentKey(identIndex);
                if (ident == null)
                {
                    // A missing ident key becomes a one-based placeholder, so index 2 gives "<no
                    // ident3>" and results lacking that ident still group together.
                    ident = string.Format(CultureInfo.InvariantCulture, "<no ident{0}>", identIndex + 1);
                }
                // Adding to the initial null string yields just the ident, so the key never starts
                // with a separator.
                key += ident;
                if (filterLevel < FilterLevel)
                {
                    key += "::";
                }
            }
            return key;
        }

        /// <summary>
        /// Four levels, matching the four entries of IdentFilterOrder.
        /// </summary>
        private const int MaxFilterLevel = 4;

        private readonly IdentFilterOrder _identFilterOrder;

        [DataMember(Name = "IdentValueForFilterLevel")]
        private readonly string _identValueForFilterLevel;

        private readonly ProductInformationFilter _parentFilter;
    }
}
