/*
 * An event saying a named data set was activated; the constructor fills the inherited reason and
 * timestamp.
 */
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.Chronological.Events
{
    [DataContract]
    public class DataSetActivated : DataSetEvent
    {
        public DataSetActivated(string eventReason, Timestamp timestamp, string dataSetName)
        {
            Event = eventReason;
            Timestamp = timestamp;
            DataSetName = dataSetName;
        }
    }
}
