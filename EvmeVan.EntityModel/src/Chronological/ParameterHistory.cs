/*
 * Tracks one parameter: its starting definition and value, an optional axis, and a sorted,
 * truncated array of change events that widens the inherited Period.
 */
using System.Runtime.Serialization;
using EvmeVan.EntityModel.Chronological.Events;
using EvmeVan.EntityModel.ProcessPreset;

namespace EvmeVan.EntityModel.Chronological
{
    [DataContract]
    [KnownType(typeof(ChoiceParameterValue))]
    [KnownType(typeof(HistoryBase))]
    [KnownType(typeof(ParameterAdded))]
    [KnownType(typeof(ParameterChanged))]
    [KnownType(typeof(ParameterDeleted))]
    [KnownType(typeof(ChoiceEntry))]
    [KnownType(typeof(ChoiceParameterDefinition))]
    public class ParameterHistory : HistoryBase
    {
        /// <summary>
        /// This variant has no axis. Both constructors use the same id for the definition and the
        /// value, so the two stay paired.
        /// </summary>
        public ParameterHistory(
            string name, int id, double value,
            double minValue, double maxValue,
            string unit)
        {
            this.Axis = null;
            this.InitialParameterState = new Parameter(
                new ParameterDefinition(id, name, minValue, maxValue, unit),
                new ParameterValue(id, value));
        }

        public ParameterHistory(int axis, string name, int id,
            double value, double minValue, double maxValue, string unit)
        {
            this.Axis = new Axis(axis);
            this.InitialParameterState = new Parameter(
                new ParameterDefinition(id, name, minValue, maxValue, unit),
                new ParameterValue(id, value));
        }

        [DataMember]
        public Axis Axis { get; private set; }

        /// <summary>
        /// Returns the stored array itself, or null until SetParameterEvents has run.
        /// </summary>
        public ParameterEvent[] GetParameterEvents()
        {
            return this.ParameterEvents;
        }

        [DataMember]
        public Parameter InitialParameterState { get; set; }

        /// <summary>
        /// Sorting comes before Truncate so the kept events are the first in sort order, and the
        /// incoming array is sorted in place. The period is then taken from the truncated events
        /// only.
        /// </summary>
        public void SetParameterEvents(ParameterEvent[] parameterEvents)
        {
            this.Sort(parameterEvents);
            this.ParameterEvents = this.Truncate(parameterEvents);
            this.CalculatePeriodOfEvents(this.ParameterEvents);
        }

        #region private fields

        /// <summary>
        /// Private but serialized, so callers reach it only through the get and set methods.
        /// </summary>
        [DataMember]
        private ParameterEvent[] ParameterEvents { get; set; }

        #endregion
    }
}
