/*
 * Keeps per-grid column visibility and sort settings for system event query results in a
 * string-keyed dictionary, serialized as a data contract.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
namespace EvmeVan.Db.QueryTemplateModel
{
    [DataContract]
    public class SystemEventQueryResultConfiguration
    {
        /// <summary>
        /// Gets the grid sort criteria dictionary.
        /// </summary>
        /// <value>The grid sort criteria dictionary.</value>
        [SuppressMessage("Microsoft.Security", "CA2105:ArrayFieldsShouldNotBeReadOnly"), DataMember]
        public Dictionary<string, GridSortCriteriaData> GridSortCriteriaDictionary { get { return _gridSortData; } private set { _gridSortData = value; } }

        /// <summary>
        /// Starts empty, so a new instance can be filled at once. The private setter means only
        /// deserialization replaces the dictionary.
        /// </summary>
        private Dictionary<string, GridSortCriteriaData> _gridSortData = new Dictionary<string, GridSortCriteriaData>();
    }
}
