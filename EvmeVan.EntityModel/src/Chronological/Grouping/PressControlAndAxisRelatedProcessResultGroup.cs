/*
 * Builds a tree of process result groups keyed first by press control, then by press control plus
 * axis. The public constructor takes a whole history and splits it recursively. At each level,
 * every result goes into the child whose filter key matches, or into a new child when none does;
 * then the children are sorted and split further. Each group can also hold a second grouping of
 * its own results by product information, built on request or on first access.
 */
using System.Runtime.Serialization;
using EvmeVan.EntityModel.ProcessResult;

namespace EvmeVan.EntityModel.Chronological.Grouping
{
    [DataContract]
    public class PressControlAndAxisRelatedProcessResultGroup : ProcessResultGroup<PressControlAndAxisRelatedProcessResultGroup, PressControlAndAxisFilter>
    {
        [DataMember(Name = "SecondLayerGroupingRoot")]
        private ProductInformationRelatedProcessResultGroup _secondLayerGroupingRoot;

        public override void ApplySecondLayerGrouping()
        {
            // Regroups this group's own results by product information with second-layer options.
            // Children are regrouped too, unless the options defer it; then each child builds its
            // own when its SecondLayerGroupingRoot is first read.
            _secondLayerGroupingRoot = ProcessResultHistory.GroupProcessResultsByProductInformation(Options.CreateSecondLayerOptions());
            if (Options.SecondLayerChildrenGroupingOnDemand)
            {
                return;
            }
            foreach (PressControlAndAxisRelatedProcessResultGroup pressControlAndAxisRelatedProcessResultGroup in Children)
            {
                pressControlAndAxisRelatedProcessResultGroup.ApplySecondLayerGrouping();
            }
        }

        public ProductInformationRelatedProcessResultGroup SecondLayerGroupingRoot 
        { 
            get
            {
                // Built on first read only; later reads return the stored root.
                if (_secondLayerGroupingRoot == null)
                {
                    ApplySecondLayerGrouping();
                }
                return _secondLayerGroupingRoot;
            }
        }

        internal PressControlAndAxisRelatedProcessResultGroup(Options options, PressControlAndAxisFilter pressControlAndAxisFilter, ProcessResultHistory processResultHistory) : base(options, pressControlAndAxisFilter, processResultHistory)
        {
            // Children are built at once, so the whole first-layer tree exists when this
            // constructor returns.
            CreateChildren();
        }

        /// <summary>
        /// Used for child groups, which start with an empty history that the parent's
        /// CreateChildren fills before their own children are built.
        /// </summary>
        private PressControlAndAxisRelatedProcessResultGroup(Options options, PressControlAndAxisFilter pressControlAndAxisFilter) : base(options, pressControlAndAxisFilter)
        {
        }

        private void CreateChildren()
        {
            // Recursion stops at level 2, the filter's deepest level.
            if (Filter.HasMaxLevel)
            {
                return;
            }
            foreach (ProcessResultBase processResult in ProcessResultHistory.ProcessResults)
            {
                PressControl pressControl = processResult.PressControl;
                Axis axis = null;
                var pressResultPackage = processResult as PressResultPackage;
                if (pressResultPackage != null)
                {
                    axis = pressResultPackage.Axis;
                }

                bool isAdded = false;
                // A linear search over existing children. Keys are unique among siblings, so the
                // first match is the only one, and results with equal keys always end up together.
                foreach (PressControlAndAxisRelatedProcessResultGroup pressControlAndAxisRelatedProcessResultGroup in Children)
                {
                    if (pressControlAndAxisRelatedProcessResultGroup.Filter.PressControlAndAxisMatchesTheFilter(pressControl, axis))
                    {
                        pressControlAndAxisRelatedProcessResultGroup.ProcessResultHistory.AddProcessResult(processResult);
                        isAdded = true;
                        break;
                    }
                }
                if (!isAdded)
                {
                    PressControlAndAxisFilter newFilter = new PressControlAndAxisFilter(Filter, pressControl, axis);
                    PressControlAndAxisRelatedProcessResultGroup newGroup = new PressControlAndAxisRelatedProcessResultGroup(Options, newFilter);
                    AddChild(newGroup);
                    newGroup.ProcessResultHistory.AddProcessResult(processResult);
                }
            }
            // Sorting happens before recursion, so the children at each level are in ordinal key
            // order, for example "<key>::Axis_1" before "<key>::Axis_2".
            SortChildren();
            foreach (PressControlAndAxisRelatedProcessResultGroup pressControlAndAxisRelatedProcessResultGroup in Children)
            {
                // A child's period is computed only after all its results are added, because child
                // histories start empty.
                pressControlAndAxisRelatedProcessResultGroup.ProcessResultHistory.CalculatePeriod();
                // Only level 1 groups take stored decrease information from the options.
                pressControlAndAxisRelatedProcessResultGroup.TryMergeDecreaseInfoForPressControl();
                pressControlAndAxisRelatedProcessResultGroup.CreateChildren();
            }
        }

        private void TryMergeDecreaseInfoForPressControl()
        {
            if (Filter.FilterLevel == 1)
            {
                // If the options hold decrease information for this press control, its original
                // size replaces the history's; the current size is left unchanged.
                DecreaseInfo decreaseInfo = Options.TryGetDecreaseInfoForPressControl(Filter.PressControlForFilterLevel);
                if (decreaseInfo != null)
                {
                    ProcessResultHistory.DecreaseInfo.ApplyOriginalSize(decreaseInfo.OriginalSize);
                }
            }
        }
    }
}
