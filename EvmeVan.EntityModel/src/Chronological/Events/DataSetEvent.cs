/*
 * Base for data set events, adding the serialized data set name.
 */
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.Chronological.Events
{
    [DataContract]
    public class DataSetEvent : EventBase
    {
        [DataMember]
        public string DataSetName { get; set; }
    }
}
