using System.Runtime.Serialization;

namespace EvmeVan.Db.DataQueryModel
{
    /// <summary>
    /// A select list entry with a value range (observer, simple parameter, press curve characteristic).
    /// </summary>
    [DataContract]
    public class SearchItemValueRange : SearchItem
    {
        [DataMember]
        public double MinValue { get; set; }

        [DataMember]
        public double MaxValue { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as SearchItemValueRange;
            return base.Equals(other) && other.MinValue.Equals(MinValue) && other.MaxValue.Equals(MaxValue);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
