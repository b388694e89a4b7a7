using System.Runtime.Serialization;

namespace EvmeVan.Db.DataQueryModel
{
    /// <summary>
    /// Base of all search criteria of a query definition. A criteria is only regarded by a query if it is in use.
    /// </summary>
    [DataContract]
    public class SearchCriteria
    {
        [DataMember]
        public bool Use { get; set; }

        public bool Equals(SearchCriteria other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return other.Use == Use;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as SearchCriteria);
        }

        public override int GetHashCode()
        {
            return Use.GetHashCode();
        }
    }
}
