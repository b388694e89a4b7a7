/*
 * A subordinate query definition for parameters, with no members of its own.
 */
using System.Runtime.Serialization;

namespace EvmeVan.Db.DataQueryModel
{
    [DataContract]
    public class SubordinateParameterQueryDefinition : SubordinateQueryDefinition
    {
        public SubordinateParameterQueryDefinition()
        { }
    }
}
