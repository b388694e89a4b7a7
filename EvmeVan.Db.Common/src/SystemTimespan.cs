/*
 * Holds an immutable pair of storage-system timestamps and a helper that merges several spans into
 * one span covering all of them.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace EvmeVan.Db.Common
{
    /// <summary>
    /// Time span between two <see cref="SystemTimestamp"/>s.
    /// <b>Immutable Object</b>
    /// </summary>
    [DataContract]
    public class SystemTimespan
    {
        public SystemTimespan(SystemTimestamp from, SystemTimestamp to)
        {
            From = from;
            To = to;
        }

        [DataMember]
        public SystemTimestamp From { get; private set; }

        [DataMember]
        public SystemTimestamp To { get; private set; }

        /// <summary>
        /// Returns the earliest From and the latest To, gaps included: 08:00–09:00 and 11:00–12:00
        /// give 08:00–12:00. A null list throws ArgumentNullException, and an empty one throws
        /// InvalidOperationException.
        /// </summary>
        public static SystemTimespan FindCoveredPeriod(ReadOnlyCollection<SystemTimespan> timespanList)
        {
            if (timespanList == null)
            {
                throw new ArgumentNullException("timespanList");
            }
            if (timespanList.Count == 0)
            {
                throw new InvalidOperationException("List must contain at least one timespan.");
            }

            // The loop starts from the first entry, so on its first pass it compares that entry
            // with itself. Every span's From and To must be non-null, since .Value is read from
            // each.
            SystemTimestamp from = timespanList[0].From;
            SystemTimestamp to = timespanList[0].To;
            foreach (SystemTimespan timespan in timespanList)
            {
                if (timespan.From.Value < from.Value)
                {
                    from = timespan.From;
                }
                if (timespan.To.Value > to.Value)
                {
                    to = timespan.To;
                }
            }

            return new SystemTimespan(from, to);
        }
    }
}
