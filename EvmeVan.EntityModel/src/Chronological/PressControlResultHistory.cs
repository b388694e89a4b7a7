/*
 * Keeps the process results of one press control as an array, with DecreaseInfo tracking the
 * stored count against a maximum and the count before truncation. Histories from the same control
 * can be merged up to that maximum and split into smaller ones. The Backup and Restore methods
 * pass through to every PressResultPackage among the results and skip other result types. Setting
 * or merging results recalculates Period from the result timestamps.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using EvmeVan.EntityModel.ProcessPreset;
using EvmeVan.EntityModel.ProcessResult;

namespace EvmeVan.EntityModel.Chronological
{
    [DataContract]
    [KnownType(typeof(ChoiceParameterValue))]
    [KnownType(typeof(PressResultPackage))]
    [KnownType(typeof(ParameterDefinition))]
    [KnownType(typeof(ChoiceParameterDefinition))]
    [KnownType(typeof(StrokeToleranceSupervisionResult))]
    [KnownType(typeof(ForceToleranceSupervisionResult))]
    [KnownType(typeof(ForceTolerance))]
    [KnownType(typeof(AxisIndependentResultPackage))]
    [KnownType(typeof(StrokeTolerance))]
    [KnownType(typeof(HistoryBase))]
    public class PressControlResultHistory : HistoryBase
    {
        /// <summary>
        /// The max size goes to the base constructor, where values below 1 are treated as no valid
        /// size.
        /// </summary>
        public PressControlResultHistory(int maxHistorySize, PressControl pressControl)
            : base(maxHistorySize)
        {
            if(pressControl == null)
            {
                throw new ArgumentNullException("pressControl");
            }

            this.PressControl = pressControl;
        }

        /// <summary>
        /// All six Backup and Restore methods need SetProcessResults to have run first, because a
        /// null array throws in the loop. Only PressResultPackage entries are touched.
        /// </summary>
        public void BackupAndClearPressResultParameters()
        {
            foreach (var processResult in GetProcessResults())
            {
                var pressResult = processResult as PressResultPackage;
                if (pressResult != null)
                {
                    pressResult.BackupAndClearParameters();
                }
            }
        }

        public void RestorePressResultParameters()
        {
            foreach (var processResult in GetProcessResults())
            {
                var pressResult = processResult as PressResultPackage;
                if (pressResult != null)
                {
                    pressResult.RestoreParameters();
                }
            }
        }

        public void BackupAndClearPressResultTolerances()
        {
            foreach (var processResult in GetProcessResults())
            {
                var pressResult = processResult as PressResultPackage;
                if (pressResult != null)
                {
                    pressResult.BackupAndClearTolerances();
                }
            }
        }

        public void RestorePressResultTolerances()
        {
            foreach (var processResult in GetProcessResults())
            {
                var pressResult = processResult as PressResultPackage;
                if (pressResult != null)
                {
                    pressResult.RestoreTolerances();
                }
            }
        }

        public void BackupAndClearPressResultObservers()
        {
            foreach (var processResult in GetProcessResults())
            {
                var pressResult = processResult as PressResultPackage;
                if (pressResult != null)
                {
                    pressResult.BackupAndClearObservers_1();
                }
            }
        }

        public void RestorePressResultObservers()
        {
            foreach (var processResult in GetProcessResults())
            {
                var pressResult = processResult as PressResultPackage;
                if (pressResult != null)
                {
                    pressResult.RestoreObservers_1();
                }
            }
        }

        /// <summary>
        /// Returns the stored array itself, not a copy.
        /// </summary>
        public ProcessResultBase[] GetProcessResults()
        {
            return this.ProcessResults;
        }

        /// <summary>
        /// Example: the max is 5, this history holds 3 results with original size 3, and the other
        /// holds 4 with original size 4. Two of the other's results are added before the max is
        /// reached, so Size becomes 5 and the original size becomes 7.
        /// </summary>
        public bool MergeWith(PressControlResultHistory otherHistory)
        {
            if (otherHistory == null)
            {
                throw new ArgumentNullException("otherHistory");
            }

            // Unlike the preset history merge, press controls are compared case-insensitively
            // here; a mismatch returns false without any change.
            if (!this.PressControl.EqualsCaseInsensitive(otherHistory.PressControl))
            {
                return false;
            }

            // When this history is already full, only the other history's original size is
            // counted, so the before-truncation total stays correct while no results are added.
            if (this.DecreaseInfo.HasReachedMaxSize)
            {
                this.DecreaseInfo.AddOriginalSize(otherHistory.DecreaseInfo.OriginalSize);
                return true;
            }

            var fusedProcessResults = new List<ProcessResultBase>();

            foreach (var processResult in this.ProcessResults)
            {
                fusedProcessResults.Add(processResult);
            }

            foreach (var processResult in otherHistory.ProcessResults)
            {
                // The loop keeps running after the limit is reached but adds nothing more.
                // DecreaseInfo grows one result at a time so the check stays current.
                if (!this.DecreaseInfo.HasReachedMaxSize)
                {
                    fusedProcessResults.Add(processResult);
                    this.DecreaseInfo.AddSize(1);
                }
                
            }

            this.ProcessResults = fusedProcessResults.ToArray();
            this.DecreaseInfo.AddOriginalSize(otherHistory.DecreaseInfo.OriginalSize);

            // Period is recomputed from the merged results and replaces the previous value.
            this.CalculatePeriodForProcessResults(this.ProcessResults);

            return true;
        }

        [DataMember]
        public PressControl PressControl { get; private set; }

        [DataMember]
        private ProcessResultBase[] ProcessResults { get; set; }

        /// <summary>
        /// Treats the array as untruncated: size and original size both become its length. A null
        /// array throws at Length after ProcessResults has already been assigned.
        /// </summary>
        public void SetProcessResults(ProcessResultBase[] processResults)
        {
            this.ProcessResults = processResults;
            this.DecreaseInfo.ApplySize(this.ProcessResults.Length);
            this.DecreaseInfo.ApplyOriginalSize(this.ProcessResults.Length);
            this.CalculatePeriodForProcessResults(this.ProcessResults);
        }

        /// <summary>
        /// For arrays already cut down elsewhere, so the original count is passed in. For example,
        /// 100 results kept out of 250 gives Size 100 and SizeBeforeTruncation 250.
        /// </summary>
        public void SetProcessResults(ProcessResultBase[] processResults, int originalNumberOfResultsBeforeTruncation)
        {
            this.ProcessResults = processResults;
            this.DecreaseInfo.ApplySize(this.ProcessResults.Length);
            this.DecreaseInfo.ApplyOriginalSize(originalNumberOfResultsBeforeTruncation);
            this.CalculatePeriodForProcessResults(this.ProcessResults);
        }

        /// <summary>
        /// Serialized from DecreaseInfo; this setter and the SizeBeforeTruncation setter ignore
        /// incoming values.
        /// </summary>
        [DataMember]
        public int Size { 
            get { return this.DecreaseInfo.Size; }
            private set {}
        }

        [DataMember]
        public int SizeBeforeTruncation
        {
            get { return this.DecreaseInfo.OriginalSize; }
            private set { }
        }

        /// <summary>
        /// Cuts the results into consecutive chunks of at most n results, each a new history for
        /// the same press control. A chunk closes when index % n equals n - 1 or at the last index:
        /// 7 results with n = 3 close at indexes 2, 5 and 6, giving chunks of 3, 3 and 1. Each
        /// chunk's original size is its own length, and no results gives an empty array.
        /// </summary>
        public PressControlResultHistory[] Split(int maxNumberOfProcessResultsInPartialHistory)
        {
            if(maxNumberOfProcessResultsInPartialHistory <= 0)
            {
                throw new ArgumentOutOfRangeException("maxNumberOfProcessResultsInPartialHistory");
            }

            var listOfHistories = new List<PressControlResultHistory>();
            var processResultsForPartialHistory = new List<ProcessResultBase>();
            for(int index = 0; index < this.ProcessResults.Length; index ++)
            {
                processResultsForPartialHistory.Add(this.ProcessResults[index]);
                bool partialHistoryIsFilled =
                    ((index % maxNumberOfProcessResultsInPartialHistory) == (maxNumberOfProcessResultsInPartialHistory - 1))
                    || (index == (this.ProcessResults.Length - 1));
                if(partialHistoryIsFilled)
                {
                    var partialHistory = new PressControlResultHistory(maxNumberOfProcessResultsInPartialHistory, this.PressControl);
                    partialHistory.SetProcessResults(processResultsForPartialHistory.ToArray());
                    processResultsForPartialHistory.Clear();

                    listOfHistories.Add(partialHistory);
                }
            }

            return listOfHistories.ToArray();
        }


    }
}
