/*
 * An immutable pair of a name and a numeric value, serialized by data contract; the private
 * setters are used only by the constructor and by deserialization.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using EvmeVan.EntityModel.Chronological.Grouping;

namespace EvmeVan.EntityModel.Chronological
{
    [DataContract]
    public class ObserverResult
    {
        public ObserverResult(string name, double value)
        {
            this.Name = name;
            this.Value = value;
        }

        [DataMember]
        public string Name { get; private set; }

        [DataMember]
        public double Value { get; private set; }
    }
}
