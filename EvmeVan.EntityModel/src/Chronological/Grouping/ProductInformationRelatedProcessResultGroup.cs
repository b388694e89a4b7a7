/*
 * Builds a tree of process result groups keyed by product idents, one ident deeper per level, down
 * to level 4. The public constructor takes a whole history and splits it recursively. Each result
 * goes into the child whose joined ident key matches, or into a new child when none does; then the
 * children are sorted and each is split further. A second grouping of a group's results by press
 * control and axis can be built at once or on first access.
 */
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.Chronological.Grouping
{
    [DataContract]
    public class ProductInformationRelatedProcessResultGroup : ProcessResultGroup<ProductInformationRelatedProcessResultGroup, ProductInformationFilter>
    {
        [DataMember(Name = "SecondLayerGroupingRoot")]
        private PressControlAndAxisRelatedProcessResultGroup _secondLayerGroupingRoot;

        public override void ApplySecondLayerGrouping()
        {
            // Regroups this group's own results by press control and axis with second-layer
            // options. Children get their own second layer now, unless the options defer it to
            // each child's first SecondLayerGroupingRoot read.
            _secondLayerGroupingRoot = ProcessResultHistory.GroupProcessResultsByPressControlAndAxis(Options.CreateSecondLayerOptions());
            if (Options.SecondLayerChildrenGroupingOnDemand)
            {
                return;
            }
            foreach (ProductInformationRelatedProcessResultGroup productInformationRelatedProcessResultGroup in Children)
            {
                productInformationRelatedProcessResultGroup.ApplySecondLayerGrouping();
            }
        }

        public PressControlAndAxisRelatedProcessResultGroup SecondLayerGroupingRoot 
        { 
            get
            {
                // Built only once; later reads return the stored root.
                if (_secondLayerGroupingRoot == null)
                {
                    ApplySecondLayerGrouping();
                }
                return _secondLayerGroupingRoot;
            }
        }

        /// <summary>
        /// Children are built at once, so the whole product ident tree exists when this constructor
        /// returns.
        /// </summary>
        internal ProductInformationRelatedProcessResultGroup(Options options, ProductInformationFilter productInformationFilter, ProcessResultHistory processResultHistory)
            : base(options, productInformationFilter, processResultHistory)
        {
            CreateChildren();
        }

        /// <summary>
        /// Used for child groups, which start empty and are filled by the parent's CreateChildren.
        /// </summary>
        private ProductInformationRelatedProcessResultGroup(Options options, ProductInformationFilter productInformationFilter) : base(options, productInformationFilter)
        {
        }

        private void CreateChildren()
        {
            // Level 4 groups are leaves.
            if (Filter.HasMaxLevel)
            {
                return;
            }

            foreach (ProcessResult.ProcessResultBase processResult in ProcessResultHistory.ProcessResults)
            {
                // A result whose product information is null cannot be grouped here: matching
                // against an existing child or creating a new child filter throws.
                ProcessResult.ProductInformation productInformation = processResult.ProductInformation;

                bool isAdded = false;
                // Keys are unique among children, so the first match is the only one.
                foreach (ProductInformationRelatedProcessResultGroup productInformationRelatedProcessResultGroup in Children)
                {
                    if (productInformationRelatedProcessResultGroup.Filter.ProductInformationMatchesTheFilter(productInformation))
                    {
                        productInformationRelatedProcessResultGroup.ProcessResultHistory.AddProcessResult(processResult);
                        isAdded = true;
                        break;
                    }
                }
                if (!isAdded)
                {
                    // The new filter is one level deeper than this group's filter, and its key
                    // comes from the result that caused it.
                    ProductInformationFilter newFilter = new ProductInformationFilter(Filter, productInformation);
                    ProductInformationRelatedProcessResultGroup newGroup = new ProductInformationRelatedProcessResultGroup(Options, newFilter);
                    AddChild(newGroup);
                    newGroup.ProcessResultHistory.AddProcessResult(processResult);
                }
            }
            // Children are put in key order before recursion.
            SortChildren();
            foreach (ProductInformationRelatedProcessResultGroup productInformationRelatedProcessResultGroup in Children)
            {
                // Each child's period is computed once the child holds all its results; unlike the
                // press control grouping, no decrease information is merged here.
                productInformationRelatedProcessResultGroup.ProcessResultHistory.CalculatePeriod();
                productInformationRelatedProcessResultGroup.CreateChildren();
            }
        }
    }
}
