using System.Runtime.Serialization;

namespace EvmeVan.Db.DataQueryModel
{
    /// <summary>
    /// Search criteria for a text pattern: the words of <see cref="SearchValue"/> (quoted parts stay one word)
    /// of which all (<see cref="UseAndRelation"/>) or any must be contained.
    /// </summary>
    [DataContract]
    public class SearchCriteriaPattern : SearchCriteria
    {
        [DataMember]
        public string SearchValue { get; set; }

        [DataMember]
        public bool CaseSensitive { get; set; }

        [DataMember]
        public bool UseAndRelation { get; set; }

        [DataMember]
        public bool UsePattern { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as SearchCriteriaPattern;
            return base.Equals(other) && other.SearchValue == SearchValue && other.CaseSensitive == CaseSensitive
                   && other.UseAndRelation == UseAndRelation && other.UsePattern == UsePattern;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
