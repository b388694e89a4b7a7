/*
 * A small query definition with only a date-time criterion and a press-control criterion, both
 * starting switched off and exposed through getter-only properties.
 * SubordinateDataSetQueryDefinition derives from it and adds nothing.
 */
using System.Runtime.Serialization;

namespace EvmeVan.Db.DataQueryModel
{
    [DataContract]
    public class SubordinateQueryDefinition
    {
        /// <summary>
        /// Initializes the query definition object.
        /// </summary>
        public SubordinateQueryDefinition()
        {
        }

        public SearchCriteriaDateTime SearchCriteriaDateTime
        {
            get { return this._searchCriteriaDateTime; }
        }

        public SearchCriteriaSelectList SearchCriteriaPressControl
        {
            get { return this._searchCriteriaPressControl; }
        }

        #region Section: member values which should be serialized

        /// <summary>
        /// Without a Name, these members are serialized under their field names.
        /// </summary>
        [DataMember]
        private readonly SearchCriteriaDateTime _searchCriteriaDateTime = new SearchCriteriaDateTime { Use = false };
        [DataMember]
        private readonly SearchCriteriaSelectList _searchCriteriaPressControl = new SearchCriteriaSelectList { Use = false };
        #endregion
    }

    /// <remarks>
    /// Left in to be compatible with the database service
    /// </remarks>
    public class SubordinateDataSetQueryDefinition : SubordinateQueryDefinition
    {
        /// <summary>
        /// Adds no members of its own, so it serializes exactly the base definition's criteria.
        /// </summary>
        public SubordinateDataSetQueryDefinition()
        { }
    }
}
