using System.Runtime.Serialization;

namespace EvmeVan.Db.DataQueryModel
{
    /// <summary>
    /// Search criteria for a value between a minimum and a maximum.
    /// </summary>
    [DataContract]
    public class SearchCriteriaValueRange : SearchCriteria
    {
        [DataMember]
        public SearchItemValueRange SearchItemValueRange { get; set; }
    }
}
