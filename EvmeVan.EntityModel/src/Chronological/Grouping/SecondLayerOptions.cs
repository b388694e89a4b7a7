/*
 * Adds nothing to Options; it only passes both settings on and starts with its own empty decrease
 * store.
 */
namespace EvmeVan.EntityModel.Chronological.Grouping
{
    public class SecondLayerOptions : Options
    {
        public SecondLayerOptions(IdentFilterOrder identFilterOrder, bool secondLayerChildrenGroupingOnDemand)
            : base(identFilterOrder, secondLayerChildrenGroupingOnDemand)
        {
        }
    }
}
