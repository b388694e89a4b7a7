using System.Runtime.Serialization;

namespace EvmeVan.Db.DataQueryModel
{
    /// <summary>
    /// A named entry of a select list; <see cref="Set"/> tells whether it is chosen,
    /// <see cref="Visible"/> whether it is offered for the current press controls and time range.
    /// </summary>
    [DataContract]
    public class SearchItem
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool Set { get; set; }

        [DataMember]
        public bool Visible { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as SearchItem;
            if (ReferenceEquals(null, other)) return false;
            return other.Name == Name && other.Set == Set && other.Visible == Visible;
        }

        public override int GetHashCode()
        {
            return Name == null ? 0 : Name.GetHashCode();
        }
    }
}
