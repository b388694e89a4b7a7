/*
 * Generic base for a grouping tree node that pairs a filter with a list of child groups of the
 * same kind. The filter also serves as the comparer for sorting the children. Both filter and
 * children are data members, serialized filter first.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using EvmeVan.EntityModel.ProcessResult;

namespace EvmeVan.EntityModel.Chronological.Grouping
{
    /// <summary>
    /// KnownType names both filter classes so the serializer can handle either concrete type in the
    /// generic filter field.
    /// </summary>
    [KnownType(typeof(PressControlAndAxisFilter))]
    [KnownType(typeof(ProductInformationFilter))]
    [DataContract]
    public abstract class ProcessResultGroup<TGroup, TFilter> : ProcessResultGroupBase
        where TGroup:ProcessResultGroupBase
        where TFilter:Filter, IComparer<TGroup>
    {
        [DataMember(Name="Children", Order = 2)]
        private readonly List<TGroup> _children;

        [DataMember(Name = "Filter", Order = 1)]
        private readonly TFilter _filter;

        public abstract void ApplySecondLayerGrouping();

        public IEnumerable<TGroup> Children
        {
            get { return _children; }
        }

        public TFilter Filter
        {
            get { return _filter; }
        }

        protected void SortChildren()
        {
            // Sorts in place, using this group's filter as the comparer, which orders the children
            // by their own filter keys.
            _children.Sort(Filter);
        }

        protected ProcessResultGroup(Options options, TFilter filter, ProcessResultHistory processResultHistory) : base(options, processResultHistory)
        {
            _filter = filter;
            _children = new List<TGroup>();
            // With a given history, the period is computed at once; child groups, made by the
            // other constructor, compute it after they are filled.
            ProcessResultHistory.CalculatePeriod();
        }

        protected ProcessResultGroup(Options options, TFilter filter) : base(options)
        {
            _filter = filter;
            _children = new List<TGroup>();
        }

        protected void AddChild(TGroup newChild)
        {
            _children.Add(newChild);
        }
    }
}
