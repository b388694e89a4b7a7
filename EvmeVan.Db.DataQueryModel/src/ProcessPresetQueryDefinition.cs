/*
 * Holds the four search criteria of a process preset query (press control, time, project and data
 * set), each created with Use set to false, so a new definition restricts nothing until a caller
 * switches a criteria on. Callers change the criteria objects in place through the properties,
 * because none of them has a setter.
 */
using System.Runtime.Serialization;

namespace EvmeVan.Db.DataQueryModel
{
    /// <summary>
    /// Definition of a query for the process presets (projects and data sets) of press controls.
    /// </summary>
    [DataContract]
    public class ProcessPresetQueryDefinition
    {
        /// <summary>
        /// The Order values set the serialized sequence to press control (1), date time (2),
        /// project (10) and data set (11), which differs from the declaration order. Name keeps
        /// each element name fixed whatever the field is called.
        /// </summary>
        [DataMember(Name = "SearchCriteriaDataSet", Order = 11)]
        private readonly SearchCriteriaSelectListPattern _searchCriteriaDataSet = new SearchCriteriaSelectListPattern { Use = false };
        [DataMember(Name = "SearchCriteriaDateTime", Order = 2)]
        private readonly SearchCriteriaDateTime _searchCriteriaDateTime = new SearchCriteriaDateTime { Use = false };
        [DataMember(Name = "SearchCriteriaPressControl", Order = 1)]
        private readonly SearchCriteriaSelectList _searchCriteriaPressControl = new SearchCriteriaSelectList { Use = false };
        [DataMember(Name = "SearchCriteriaProject", Order = 10)]
        private readonly SearchCriteriaSelectListPattern _searchCriteriaProject = new SearchCriteriaSelectListPattern { Use = false };

        /// <summary>
        /// The fields are readonly and there is no setter, so deserialization is the only way these
        /// criteria objects get replaced.
        /// </summary>
        public SearchCriteriaSelectListPattern SearchCriteriaDataSet
        {
            get { return _searchCriteriaDataSet; }
        }

        public SearchCriteriaDateTime SearchCriteriaDateTime
        {
            get { return _searchCriteriaDateTime; }
        }

        public SearchCriteriaSelectList SearchCriteriaPressControl
        {
            get { return _searchCriteriaPressControl; }
        }

        public SearchCriteriaSelectListPattern SearchCriteriaProject
        {
            get { return _searchCriteriaProject; }
        }
    }
}
