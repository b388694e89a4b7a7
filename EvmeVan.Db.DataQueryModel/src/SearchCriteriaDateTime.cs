/*
 * A search criterion that holds a start and an end date-time. Each setter recomputes
 * RepresentsPointInTime from both ends. Equality and hashing cover the base criterion plus both
 * ends, and the values can be turned into Timespan or SystemTimespan objects.
 */
using System.Runtime.Serialization;
using EvmeVan.Db.Common;
using EvmeVan.EntityModel.Chronological;

namespace EvmeVan.Db.DataQueryModel
{
    [DataContract]
    public class SearchCriteriaDateTime : SearchCriteria
    {
        public bool Equals(SearchCriteriaDateTime other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Two criteria are equal only if the base criterion state and both period ends match.
            return base.Equals(other) && other._periodStart.Equals(this._periodStart) && other._periodEnd.Equals(this._periodEnd);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // An object of another type turns into null through the as cast, and the typed
            // overload then returns false.
            return Equals(obj as SearchCriteriaDateTime);
        }

        public override int GetHashCode()
        {
            // Unchecked lets the multiply-and-xor combination wrap on overflow instead of
            // throwing; the factor 397 spreads the base hash before each end is mixed in.
            unchecked
            {
                int result = base.GetHashCode();
                result = (result * 397) ^ _periodStart.GetHashCode();
                result = (result * 397) ^ _periodEnd.GetHashCode();
                return result;
            }
        }

        [DataMember]
        public System.DateTime PeriodEnd
        {
            // The private getter keeps the raw value hidden; outside code reads it through
            // ToOriginalPeriodEnd.
            private get
            {
                return this._periodEnd;
            }
            set
            {
                this._periodEnd = value;
                // Recomputed whichever end is set last: setting start and end both to 10:00 gives
                // true, and then moving the end to 11:00 gives false.
                this.RepresentsPointInTime = value.Equals(this._periodStart);
            }
        }

        [DataMember]
        public System.DateTime PeriodStart
        {
            private get
            {
                return this._periodStart;
            }
            set
            {
                this._periodStart = value;
                // While the end still holds its default DateTime, setting a start yields false
                // unless the start is that same default.
                this.RepresentsPointInTime = value.Equals(this._periodEnd);
            }
        }

        /// <summary>
        /// Gets a bool value indicating whether the TimePeriod represents a point in time instead of a time period.
        /// </summary>
        [DataMember]
        public bool RepresentsPointInTime { get; private set; }

        public System.DateTime ToOriginalPeriodEnd()
        {
            return PeriodEnd;
        }

        public System.DateTime ToOriginalPeriodStart()
        {
            return PeriodStart;
        }

        /// <summary>
        /// Returns a <see cref="SystemTimespan"/> covering the period of this criteria.
        /// </summary>
        /// <returns>The converted Timespan</returns>
        public SystemTimespan ToSystemTimespan()
        {
            // Both conversions read the backing fields directly and wrap each end in the matching
            // timestamp type.
            return new SystemTimespan(new SystemTimestamp(_periodStart), new SystemTimestamp(_periodEnd));
        }

        public Timespan ToTimespan()
        {
            return new Timespan(new Timestamp(_periodStart), new Timestamp(_periodEnd));
        }
        #region Section: private members

        private System.DateTime _periodEnd;
        private System.DateTime _periodStart;

        #endregion


    }
}
