using System.Runtime.Serialization;
using EvmeVan.EntityModel.Chronological.Events;
using EvmeVan.EntityModel.ProcessPreset;

namespace EvmeVan.EntityModel.Chronological
{
    /// <summary>
    /// Represents tolerance data for process reports
    /// </summary>
    [DataContract]
    [KnownType(typeof(HistoryBase))]
    [KnownType(typeof(Tolerance))]
    [KnownType(typeof(ForceTolerance))]
    [KnownType(typeof(StrokeTolerance))]
    [KnownType(typeof(ToleranceAdded))]
    [KnownType(typeof(ToleranceChanged))]
    [KnownType(typeof(ToleranceDeleted))]
    public class ToleranceHistory : HistoryBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ToleranceHistory"/> class.
        /// </summary>
        /// <param name="tolerance">The initial tolerance state.</param>
        /// <param name="axis">Axis to which the tolerance is applied.</param>
        public ToleranceHistory(Tolerance tolerance, Axis axis)
        {
            InitialToleranceState = tolerance;
            Axis = axis;
        }

        /// <summary>
        /// Gets the the axis to which the tolerance is applied.
        /// </summary>
        [DataMember]
        public Axis Axis { get; private set; }

        /// <summary>
        /// Returns all tolerance change events.
        /// </summary>
        public ToleranceEvent[] GetToleranceEvents()
        {
            return ToleranceEvents;
        }

        /// <summary>
        /// Gets the the initial tolerance state.
        /// </summary>
        [DataMember]
        public Tolerance InitialToleranceState { get; private set; }

        /// <summary>
        /// Sort and truncate tolerance events.
        /// </summary>
        /// <param name="toleranceEvents">All tolerance change events.</param>
        public void SetToleranceEvents(ToleranceEvent[] toleranceEvents)
        {
            // sort events by time
            Sort(toleranceEvents);
            // truncate events if needed
            ToleranceEvents = Truncate(toleranceEvents);
            // set time of validity (period of incoming or outgoing event, so a model provider can filter progress events according to this time)
            CalculatePeriodOfEvents(ToleranceEvents);
        }

        /// <summary>
        /// Gets or sets the the tolerance events that occured within the process.
        /// </summary>
        [DataMember]
        ToleranceEvent[] ToleranceEvents { get; set; }
    }
}
