/*
 * Adds one typed search value to a criteria. Two criteria are equal when their Use flags and
 * values match.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EvmeVan.Db.DataQueryModel
{
    /// <summary>
    /// Search criteria with a single search value.
    /// </summary>
    [DataContract]
    public class SearchCriteriaValue<T> : SearchCriteria
    {
        [DataMember]
        public T SearchValue { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as SearchCriteriaValue<T>;
            // The default comparer of T handles null values and value types alike.
            return base.Equals(other) && EqualityComparer<T>.Default.Equals(other.SearchValue, SearchValue);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
