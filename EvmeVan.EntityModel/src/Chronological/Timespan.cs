using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;


namespace EvmeVan.EntityModel.Chronological {
    /// <summary>
    /// Defines a time span.
    /// Normally, SPC ZENTANOR produces press results where the time of the measurement is defined by
    /// the sensor sampling rate. This means, that the data packages (carrying the
    /// measured values, not processed values) only represents a timestamp
    /// since the measured values are taken from one timestamp to the next timestamp.
    /// So finally, the ZENTANOR produces a timestamp of a PressResult.
    /// 
    /// There are some other data (i. e. the curve file) that has a from- and to timestamp
    /// (end resp. beginning of a press operation). In cases like this, a timespan is used.
    /// 
    /// If <tt>From</tt> and <tt>To</tt> are equal, the timespan represents a timestamp!
    /// <br></br>
    /// <b>Immutable Object</b>
    /// </summary>
    [DataContract]
    public class Timespan {
        public static Timespan ExtendCurrentPeriod(Timespan currentTimespan, Timespan extendingTimespan) {
            if(extendingTimespan == null) {
                return currentTimespan;
            }
            if(currentTimespan == null) {
                return extendingTimespan;
            }
            Timestamp from = currentTimespan.From;
            Timestamp to = currentTimespan.To;
            // find minimum of from timestamps
            if(extendingTimespan.From < from) {
                from = extendingTimespan.From;
            }
            // find maximum of to timestamps
            if(extendingTimespan.To > to) {
                to = extendingTimespan.To;
            }
            return new Timespan(from, to);
        }


        public static Timespan FindCoveredPeriod(ReadOnlyCollection <Timespan> timespanList) {
            if(timespanList == null) {
                throw new ArgumentNullException("timespanList");
            }
            if(timespanList.Count == 0) {
                throw new InvalidOperationException("List must contain at least one timespan.");
            }

            // set it to the leftmost
            Timestamp from = Timestamp.Maximum;
            // set it to the righttmost
            Timestamp to = Timestamp.Minimum;
            
            foreach(Timespan timespan in timespanList) {
                if(timespan.From < from) {
                    from = timespan.From;
                }
                if(timespan.To > to) {
                    to = timespan.To;
                }
            }

            return new Timespan(from, to);
        }


        public static Timespan FindCoveredPeriod(ReadOnlyCollection<Timestamp> timestampList) {
            if (timestampList == null) {
                throw new ArgumentNullException("timestampList");
            }
            if (timestampList.Count == 0) {
                throw new InvalidOperationException("List must contain at least one timestamp.");
            }


            // set it to the leftmost
            Timestamp from = Timestamp.Maximum;
            // set it to the righttmost
            Timestamp to = Timestamp.Minimum;
            foreach (Timestamp timestamp in timestampList) {
                if (timestamp < from) {
                    from = timestamp;
                }
                if (timestamp > to) {
                    to = timestamp;
                }
            }

            return new Timespan(from, to);
        }


        /// <summary>
        /// Gets the <tt>From</tt> timestamp of this timespan instance.
        /// </summary>
        [DataMember]
        public Timestamp From { get; private set; }


        /// <summary>
        /// Gets a value that indicates whether the current timespan instance represents a timestamp.
        /// </summary>
        [DataMember]
        public bool RepresentsTimestamp { get; private set; }


        /// <summary>
        /// Gets the <tt>To</tt> timestamp of this timespan instance.
        /// </summary>
        [DataMember]
        public Timestamp To { get; private set; }


        /// <summary>
        /// Initializes a new <tt>Timespan</tt> instance.
        /// </summary>
        /// <param name="from">The start of the timespan.</param>
        /// <param name="to">The end of the timespan.</param>
        public Timespan(Timestamp from, Timestamp to) {
            this.From = from;
            this.To = to;

            this.RepresentsTimestamp = From.Value.Equals(To.Value);
        }


        /// <summary>
        /// Initializes a new <tt>Timespan</tt> instance that represents a timestamp.
        /// </summary>
        /// <param name="value">A <tt>Timestamp</tt> instance.</param>
        public Timespan(Timestamp value) {
            this.From = value;
            this.To = value;

            this.RepresentsTimestamp = true;
        }
    }
}
