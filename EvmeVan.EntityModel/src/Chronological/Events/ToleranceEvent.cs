/*
 * Records a tolerance as event data: an active flag, top, bottom, left and right bounds as
 * doubles, and description, logic and relevance texts. The constructor sets every field.
 * Afterwards only Logic and Relevance stay publicly settable.
 */
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.Chronological.Events
{
    [DataContract]
    public class ToleranceEvent : EventBase
    {
        /// <summary>
        /// Arguments are stored without checks, so the bounds need not be ordered and the texts may
        /// be null.
        /// </summary>
        public ToleranceEvent(string eventReason, Timestamp timestamp, bool active, double top, double bottom, double left, double right, string description, string logic, string relevance)
        {
            Event = eventReason;
            Timestamp = timestamp;
            Active = active;
            Top = top;
            Bottom = bottom;
            Left = left;
            Right = right;
            Description = description;
            Logic = logic;
            Relevance = relevance;
        }

        [DataMember]
        public bool Active { get; private set; }

        [DataMember]
        public double Bottom { get; private set; }

        [DataMember]
        public string Description { get; private set; }

        [DataMember]
        public double Left { get; private set; }

        [DataMember]
        public string Logic { get; set; }

        [DataMember]
        public string Relevance { get; set; }

        [DataMember]
        public double Right { get; private set; }

        [DataMember]
        public double Top { get; private set; }
    }
}
