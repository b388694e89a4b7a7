using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using EvmeVan.Db.Common;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.Chronological.Grouping;

namespace EvmeVan.Db.DataQueryModel
{
    [DataContract]
    public class ProcessResultQueryResult
    {
        private List<PressControlResultHistory> _pressControlResultHistories;

        /// <summary>
        /// Initializes the query result object.
        /// </summary>
        public ProcessResultQueryResult()
        {
            _pressControlResultHistories = new List<PressControlResultHistory>();
            DecreaseInfo = new DecreaseInfo();
            PressControlResultHistories = new PressControlResultHistory[0];
        }


        public void AddPressControlHistories(PressControlResultHistory[] histories)
        {
            if (histories == null)
            {
                throw new ArgumentNullException("histories");
            }

            foreach (PressControlResultHistory pressControlResultHistory in histories)
            {
                var mergingSuccessful = false;
                foreach (PressControlResultHistory history in _pressControlResultHistories)
                {
                    if (history.MergeWith(pressControlResultHistory))
                    {
                        mergingSuccessful = true;
                    }
                }
                if (!mergingSuccessful)
                {
                    _pressControlResultHistories.Add(pressControlResultHistory);
                }
            }

            CalculatePeriod(this._pressControlResultHistories);
            UpdateDecreaseInfo(this._pressControlResultHistories);
            this.PressControlResultHistories = this._pressControlResultHistories.ToArray();
        }

        /// <summary>
        /// Iterates over all the histories in this result and lets each of them back up
        /// and clear its per-instance parameter information.
        /// </summary>
        public void BackupAndClearPressResultParameters()
        {
            foreach (PressControlResultHistory historyForSinglePressControl in GetPressControlResultHistories())
            {
                historyForSinglePressControl.BackupAndClearPressResultParameters();
            }
        }

        public void RestoreParameters()
        {
            foreach (PressControlResultHistory historyForSinglePressControl in GetPressControlResultHistories())
            {
                historyForSinglePressControl.RestorePressResultParameters();
            }
        }

        /// <summary>
        /// Iterates over all the objects in this result and stores the per-instance tolerance range information in a temporary location
        /// Afterwards the in-memory tolerance range information will be cleared
        /// This is used for exchanging result data to avoid duplicate tolerance ranges
        /// </summary>
        public void BackupAndClearPressResultTolerances()
        {
            foreach (PressControlResultHistory historyForSinglePressControl in GetPressControlResultHistories())
            {
                historyForSinglePressControl.BackupAndClearPressResultTolerances();
            }
        }

        public void RestorePressResultTolerances()
        {
            foreach (PressControlResultHistory historyForSinglePressControl in GetPressControlResultHistories())
            {
                historyForSinglePressControl.RestorePressResultTolerances();
            }
        }

        /// <summary>
        /// See <see cref="BackupAndClearPressResultParameters"/> for more information
        /// </summary>
        public void BackupAndClearPressResultObservers()
        {
            foreach (PressControlResultHistory historyForSinglePressControl in GetPressControlResultHistories())
            {
                historyForSinglePressControl.BackupAndClearPressResultObservers();
            }
        }

        /// <summary>
        /// See <see cref="BackupAndClearPressResultParameters"/> for more information
        /// </summary>
        public void RestorePressResultObservers()
        {
            foreach (PressControlResultHistory historyForSinglePressControl in GetPressControlResultHistories())
            {
                historyForSinglePressControl.RestorePressResultObservers();
            }
        }

        /// <summary>
        /// Converts this result to a <see cref="ProcessResultHistory"/> object.
        /// </summary>
        /// <param name="groupingOptions">The <see cref="Options">grouping options</see> which will provide information about the grouping of this data.</param>
        /// <returns>A <see cref="ProcessResultHistory"/> object containing the same information than this result.</returns>
        public ProcessResultHistory ConvertToProcessResultHistory(Options groupingOptions)
        {
            if (groupingOptions == null)
            {
                throw new ArgumentNullException("groupingOptions");
            }

            ProcessResultHistory result = new ProcessResultHistory();
            foreach (PressControlResultHistory historyOfSinglePressControl in GetPressControlResultHistories())
            {
                groupingOptions.BufferDecreaseInfoForPressControl(historyOfSinglePressControl.PressControl,
                                                                  historyOfSinglePressControl.DecreaseInfo);
                result.AddProcessResultsForPressControl(historyOfSinglePressControl.PressControl,
                                                        historyOfSinglePressControl.GetProcessResults());
            }
            result.CalculatePeriod();
            result.DecreaseInfo.ApplyOriginalSize(DecreaseInfo.OriginalSize);

            return result;
        }

        public PressControlResultHistory[] GetPressControlResultHistories()
        {
            return PressControlResultHistories;
        }

        /// <summary>
        /// Returns the period this result <b>really</b> covers. Please note, that the returned period may be shorter than <see cref="SearchPeriod"/>.
        /// This is because the database returns the period where available results are located within the parameter.
        /// If therefore, <see cref="SearchPeriod"/> would be from 0:00 to 23:59 while the results are located between 12:00 and 14:00,
        /// the return object from <see cref="Period"/> would be 12:00 to 14:00.
        /// <para>If you are unsure which value to use, the correct answer is probably <see cref="Period"/>. Use <see cref="SearchPeriod"/>
        /// only if you know what you are doing.</para>
        /// </summary>
        [DataMember]
        public Timespan Period { get; private set; }

        /// <summary>
        /// Returns the search period.
        /// </summary>
        [DataMember(Order = 1)]
        public Timespan SearchPeriod { get; set; }

        /// <summary>
        /// Tells how many results are really found and how the actual size is.
        /// </summary>
        [DataMember]
        public int Size
        {
            get { return DecreaseInfo.Size; }
            private set { }
        }

        /// <summary>
        /// The expected number of items of search result (if not truncated / decreased). 
        /// </summary>
        [DataMember]
        public int SizeBeforeTruncation
        {
            get { return DecreaseInfo.OriginalSize; }
            private set { }
        }

        /// <summary>
        /// Splits this ProcessResultQueryResult into one ProcessResultQueryResult per ProcessResultHistory.
        /// The return value will contain one ProcessResultQueryResult object for each ProcessResultHistory contained in this.
        /// </summary>
        /// <returns>An enumeration of ProcessResultQueryResult objects.</returns>
        public ProcessResultQueryResult[] Split(int maxNumberOfProcessResultsInPartialHistory)
        {
            List<ProcessResultQueryResult> partialProcessResults = new List<ProcessResultQueryResult>();
            foreach (PressControlResultHistory pressControlResultHistory in PressControlResultHistories)
            {
                var splits = pressControlResultHistory.Split(maxNumberOfProcessResultsInPartialHistory);
                foreach (var partialPressControlResult in splits)
                {
                    var partialProcessResult = new ProcessResultQueryResult() { SearchPeriod = SearchPeriod };
                    partialProcessResult.AddPressControlHistories(new[] { partialPressControlResult });
                    partialProcessResults.Add(partialProcessResult);
                }
            }
            return partialProcessResults.ToArray();
        }

        /// <summary>
        /// This flag is set to true by the database if the result has been truncated because a query result was too big.
        /// </summary>
        [DataMember]
        public bool Truncated { get; set; }

        private void CalculatePeriod(ICollection<PressControlResultHistory> pressControlResultHistories)
        {
            if (pressControlResultHistories != null)
            {
                if (pressControlResultHistories.Count > 0)
                {
                    List<Timespan> periods = new List<Timespan>();
                    foreach (PressControlResultHistory history in pressControlResultHistories)
                    {
                        if (history.Period != null)
                        {
                            periods.Add(history.Period);
                        }
                    }

                    if (periods.Count > 0)
                    {
                        Period = Timespan.FindCoveredPeriod(periods.AsReadOnly());
                        return;
                    }
                    // fallback
                    Period = SearchPeriod;
                }
            }
        }

        [OnDeserialized]
        private void InitializeAfterDeserialize(StreamingContext context)
        {
            _pressControlResultHistories = new List<PressControlResultHistory>();
            foreach (PressControlResultHistory pressControlResultHistory in PressControlResultHistories)
            {
                _pressControlResultHistories.Add(pressControlResultHistory);
            }
        }
        [DataMember(Order = 2)]
        private PressControlResultHistory[] PressControlResultHistories { get; set; }

        private void UpdateDecreaseInfo(ICollection<PressControlResultHistory> pressControlResultHistories)
        {
            DecreaseInfo.Clear();

            DecreaseInfo info;
            if (pressControlResultHistories != null)
            {
                if (pressControlResultHistories.Count > 0)
                {
                    foreach (PressControlResultHistory history in pressControlResultHistories)
                    {
                        info = history.DecreaseInfo;
                        DecreaseInfo.AddSize(info.Size);
                        DecreaseInfo.AddOriginalSize(info.OriginalSize);
                    }
                }
            }
        }

        public DecreaseInfo DecreaseInfo { get; private set; }
    }
}
