/*
 * An event for a deleted tolerance. The constructor passes reason, timestamp, active flag, four
 * bounds and three texts unchanged to ToleranceEvent.
 */
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.Chronological.Events
{
    [DataContract]
    public class ToleranceDeleted : ToleranceEvent
    {
        public ToleranceDeleted(string eventReason, Timestamp timestamp, bool active, double top, double bottom, double left, double right, string description, string logic, string relevance)
            : base(eventReason, timestamp, active, top, bottom, left, right, description, logic, relevance)
        {
        }
    }
}
