/*
 * An event saying a named data set was loaded, carrying reason, timestamp and data set name.
 */
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.Chronological.Events
{
    [DataContract]
    public class DataSetLoaded : DataSetEvent
    {
        public DataSetLoaded(string eventReason, Timestamp timestamp, string dataSetName)
        {
            Event = eventReason;
            Timestamp = timestamp;
            DataSetName = dataSetName;
        }
    }
}
