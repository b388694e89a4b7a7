/*
 * Shared base for the histories: it holds the Period a history covers, optional Added and Deleted
 * timestamps that can narrow that period, and a DecreaseInfo that tracks size and truncation.
 * Derived classes call Sort and then Truncate on their element arrays, then one of the
 * CalculatePeriod helpers to set or widen Period from what they stored. Truncated is serialized as
 * a read-only view of DecreaseInfo.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.Chronological
{
    [DataContract]
    public abstract class HistoryBase
    {
        public Timestamp Added { get; set; }

        /// <summary>
        /// Starts from the given span and moves its start to Added and its end to Deleted when
        /// those are set and in the right order. Example: span 08:00 to 18:00 with Added 09:00 and
        /// Deleted 17:00 gives 09:00 to 17:00, while Added 10:00 with Deleted 09:00 keeps 08:00 to
        /// 18:00. A null span leaves Period untouched.
        /// </summary>
        public void AdjustPeriod(Timespan timespanToAdjustTo)
        {
            if (timespanToAdjustTo != null)
            {
                var from = timespanToAdjustTo.From;
                var to = timespanToAdjustTo.To;

                if (Added != null)
                {
                    if (Deleted == null)
                    {
                        from = Added;
                    }
                    else
                    {
                        if (Added.Value < Deleted.Value)
                        {
                            from = Added;
                        }
                    }
                }

                if (Deleted != null)
                {
                    if (Added == null)
                    {
                        to = Deleted;
                    }
                    else
                    {
                        if (Deleted.Value > Added.Value)
                        {
                            to = Deleted;
                        }
                    }
                }

                if (this.Period == null)
                {
                    this.Period = new Timespan(timespanToAdjustTo.From, timespanToAdjustTo.To);
                }
                this.Period = new Timespan(from, to);
            }
        }

        /// <summary>
        /// Both constructors set this to true. The data contract serializer does not run
        /// constructors, so a deserialized instance keeps the default false and Sort returns
        /// without sorting.
        /// </summary>
        private readonly bool _sortHistoryByTimestamp;

        public DecreaseInfo DecreaseInfo { get; private set; }

        /// <summary>
        /// Constructors are skipped during deserialization, so without this DecreaseInfo would be
        /// null and reading Truncated would fail. It gets the same parameterless DecreaseInfo that
        /// a history built without a valid size uses.
        /// </summary>
        [OnDeserializing]
        private void InitializeOnDeserializing(StreamingContext context)
        {
            this.DecreaseInfo = new DecreaseInfo();
        }

        public Timestamp Deleted { get; set; }

        [DataMember]
        public Timespan Period { get; set; }

        [DataMember]
        public bool Truncated
        {
            get { return DecreaseInfo.IsDecreased; }
            // The setter discards its value, so Truncated is always read from DecreaseInfo rather
            // than from the stream.
            private set { }
        }

        protected HistoryBase()
            : this(-1)
        {
        }

        protected HistoryBase(int maxHistorySize)
        {
            // Zero and negative sizes collapse to -1; for example 0 and -5 both end in the
            // parameterless DecreaseInfo.
            if (maxHistorySize < 1)
            {
                maxHistorySize = -1; //don´t let a nonsense size happen
            }

            if (maxHistorySize == -1)
            {
                this.DecreaseInfo = new DecreaseInfo();
            }
            else
            {
                this.DecreaseInfo = new DecreaseInfo(maxHistorySize);
            }
            _sortHistoryByTimestamp = true;
        }

        protected void CalculatePeriodForHistories<THistory>(THistory[] histories) where THistory : HistoryBase
        {
            // Histories with a null Period are skipped; if none remain, Period is left as it was.
            if (histories != null && histories.Length > 0)
            {
                var listOfAllPeriods = new List<Timespan>();
                foreach (var history in histories)
                {
                    if (history.Period != null)
                    {
                        listOfAllPeriods.Add(history.Period);
                    }
                }
                if (listOfAllPeriods.Count > 0)
                {
                    var calculatedPeriod = Timespan.FindCoveredPeriod(listOfAllPeriods.AsReadOnly());
                    // The current Period is passed along so it is extended rather than
                    // overwritten.
                    this.Period = Timespan.ExtendCurrentPeriod(this.Period, calculatedPeriod);
                }
            }
        }

        /// <summary>
        /// Unlike the other two helpers this replaces Period outright, and an empty or null array
        /// sets it to null.
        /// </summary>
        protected void CalculatePeriodForProcessResults(ProcessResult.ProcessResultBase[] listOfResults)
        {
            if (listOfResults != null && listOfResults.Length > 0)
            {
                var listOfTimestamps = new List<Timestamp>();
                foreach (var processResult in listOfResults)
                {
                    listOfTimestamps.Add(processResult.Timestamp);
                }

                this.Period = Timespan.FindCoveredPeriod(listOfTimestamps.AsReadOnly());
            }
            else
            {
                this.Period = null;
            }
        }

        /// <summary>
        /// Empty or null arrays leave Period unchanged; otherwise the events' covered period is
        /// merged into the current one.
        /// </summary>
        protected void CalculatePeriodOfEvents<TEvent>(TEvent[] listOfEvents)
            where TEvent : Events.EventBase
        {
            if (listOfEvents != null && listOfEvents.Length > 0)
            {
                var listOfTimestamps = new List<Timestamp>();
                foreach (var eventBase in listOfEvents)
                {
                    listOfTimestamps.Add(eventBase.Timestamp);
                }
                var calculatedPeriod = Timespan.FindCoveredPeriod(listOfTimestamps.AsReadOnly());
                this.Period = Timespan.ExtendCurrentPeriod(this.Period, calculatedPeriod);
            }
        }

        protected void Sort<T>(T[] historyElements) where T : class
        {
            if (!this._sortHistoryByTimestamp)
            {
                return;
            }

            // The null check comes after the flag test, so a null array passes silently when
            // sorting is off.
            if (historyElements == null)
            {
                throw new ArgumentNullException("historyElements");
            }
            // Array.Sort uses the elements' IComparable implementation and throws
            // InvalidOperationException when they have none.
            Array.Sort(historyElements);
        }

        /// <summary>
        /// Keeps the first MaxSize elements, which after Sort are the first in sort order. Example:
        /// MaxSize 3 with 5 elements returns elements 0 to 2. Arrays at or under the limit, or when
        /// there is no max size, come back as the same instance. DecreaseInfo counts are not
        /// changed here.
        /// </summary>
        protected T[] Truncate<T>(T[] historyElements) where T : class
        {
            if (historyElements == null)
            {
                throw new ArgumentNullException("historyElements");
            }

            if (this.DecreaseInfo.HasMaxSize)
            {
                if (historyElements.Length > this.DecreaseInfo.MaxSize)
                {
                    var resultArray = new T[this.DecreaseInfo.MaxSize];
                    for (int index = 0; index < this.DecreaseInfo.MaxSize; index++)
                    {
                        resultArray[index] = historyElements[index];
                    }
                    return resultArray;
                }
            }
            return historyElements;
        }
    }
}
