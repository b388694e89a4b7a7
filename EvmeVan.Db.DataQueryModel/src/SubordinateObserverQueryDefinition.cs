/*
 * A subordinate query definition for observers, with no members of its own.
 */
using System.Runtime.Serialization;

namespace EvmeVan.Db.DataQueryModel
{
    [DataContract]
    public class SubordinateObserverQueryDefinition : SubordinateQueryDefinition
    {
        public SubordinateObserverQueryDefinition()
        { }
    }
}
