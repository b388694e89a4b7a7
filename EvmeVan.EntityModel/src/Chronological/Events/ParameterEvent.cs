/*
 * Base for parameter events, adding a serialized detail text and the parameter's new value as a
 * double.
 */
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.Chronological.Events
{
    [DataContract]
    public class ParameterEvent : EventBase
    {
        [DataMember]
        public string EventDetails { get; set; }

        [DataMember]
        public double NewValue { get; set; }
    }
}
