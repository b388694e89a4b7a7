/*
 * Common serialized part of every chronological event: a reason text, a signalization and a
 * timestamp. Events order by timestamp, and any event sorts after null.
 */
using System;
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.Chronological.Events
{
    [DataContract]
    public abstract class EventBase : IComparable<EventBase>
    {
        [DataMember]
        public string Event { get; set; }

        [DataMember]
        public Signalization Signalization
        {
            get { return _signalization; }
            set { _signalization = value; }
        }

        [DataMember]
        public Timestamp Timestamp { get; set; }

        public int CompareTo(EventBase other)
        {
            if (other == null)
            {
                return 1;
            }
            return Timestamp.CompareTo(other.Timestamp);
        }

        private Signalization _signalization;
    }
}
