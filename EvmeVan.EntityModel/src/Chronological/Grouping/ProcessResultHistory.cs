/*
 * Collects process results in a list and keeps a running total quality as each one is added,
 * counting every addition in the inherited DecreaseInfo. Results arrive one at a time or in bulk
 * for a press control, and the bulk path stamps that control onto every result first.
 * CalculatePeriod sets the inherited Period from the results' timestamps. Each grouping method
 * passes this history, a freshly built filter and the options to a new group object. The KnownType
 * list lets the data contract serializer resolve the derived result, tolerance and parameter types
 * found in the serialized list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using EvmeVan.EntityModel.ProcessPreset;
using EvmeVan.EntityModel.ProcessResult;

namespace EvmeVan.EntityModel.Chronological.Grouping
{
    [DataContract]
    [KnownType(typeof(StrokeTolerance))]
    [KnownType(typeof(ChoiceParameterDefinition))]
    [KnownType(typeof(HistoryBase))]
    [KnownType(typeof(AxisIndependentResultPackage))]
    [KnownType(typeof(PressResultPackage))]
    [KnownType(typeof(ParameterDefinition))]
    [KnownType(typeof(ChoiceParameterValue))]
    [KnownType(typeof(ForceToleranceSupervisionResult))]
    [KnownType(typeof(ForceTolerance))]
    [KnownType(typeof(StrokeToleranceSupervisionResult))]
    public class ProcessResultHistory : HistoryBase
    {
        #region private fields

        /// <summary>
        /// Serialized under the name ProcessResults; the constructor creates it empty and
        /// deserialization fills it from the stream.
        /// </summary>
        [DataMember(Name = "ProcessResults")]
        private readonly List<ProcessResultBase> _processResults;

        #endregion

        /// <summary>
        /// Starts as IsNotAvailable and is changed only by UpdateTotalQualityForHistory; it is
        /// serialized so the aggregate survives a round trip without re-adding results.
        /// </summary>
        [DataMember]
        public ProcessResultQuality TotalQualityOfHistory { get; protected set; }

        #region constructors

        public ProcessResultHistory()
        {
            this._processResults = new List<ProcessResultBase>();
            this.TotalQualityOfHistory = ProcessResultQuality.IsNotAvailable;
        }

        #endregion

        #region public methods

        public void AddProcessResult(ProcessResultBase processResult)
        {
            if (processResult == null)
            {
                throw new ArgumentNullException("processResult");
            }


            this._processResults.Add(processResult);
            // Each call counts one result towards the inherited size bookkeeping.
            this.DecreaseInfo.AddSize(1);
            this.UpdateTotalQualityForHistory(processResult);
        }

        public void AddProcessResultsForPressControl(PressControl pressControl, IEnumerable<ProcessResultBase> processResults)
        {
            if (pressControl == null)
            {
                throw new ArgumentNullException("pressControl");
            }
            if (processResults == null)
            {
                throw new ArgumentNullException("processResults");
            }

            // Results before a failing element stay added. A null element fails at the
            // PressControl assignment, before AddProcessResult can check it.
            foreach (var pr in processResults)
            {
                // Overwrites whatever press control the result carried, so the caller's object is
                // modified.
                pr.PressControl = pressControl;
                AddProcessResult(pr);
            }
        }

        public void BackupAndClearPressResultParameters()
        {
            foreach (var processResult in this._processResults)
            {
                var pressResult = processResult as PressResultPackage;
                if (pressResult != null)
                {
                    pressResult.BackupAndClearParameters();
                }
            }
        }

        public void CalculatePeriod()
        {
            // Replaces Period instead of extending it; with no results the base method sets Period
            // to null.
            this.CalculatePeriodForProcessResults(this._processResults.ToArray());
        }

        public PressControlAndAxisRelatedProcessResultGroup GroupProcessResultsByPressControlAndAxis(Options options)
        {
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            var newlyGroupedFilter = new PressControlAndAxisFilter();
            // The group is given this history as its source together with the filter and the
            // options.
            var newlyGroupedProcessResultHistory = new PressControlAndAxisRelatedProcessResultGroup(
                options,
                newlyGroupedFilter,
                this);
            return newlyGroupedProcessResultHistory;
        }

        public ProductInformationRelatedProcessResultGroup GroupProcessResultsByProductInformation(Options options)
        {
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            // The filter takes its ordering from options.IdentFilterOrder.
            var newlyGroupedFilter = new ProductInformationFilter(options.IdentFilterOrder);
            var newlyGroupedProcessResultHistory = new ProductInformationRelatedProcessResultGroup(
                options,
                newlyGroupedFilter,
                this);
            return newlyGroupedProcessResultHistory;
        }


        #endregion

        #region public properties

        public IEnumerable<ProcessResultBase> ProcessResults
        {
            get { return this._processResults; }
        }

        #endregion

        #region other methods

        /// <summary>
        /// Quality only gets worse: IsNotAvailable becomes IsOk on the first OK result, IsOk or
        /// IsNotAvailable becomes IsNotOk on the first NotOk result, and IsNotOk never changes.
        /// IsNotAvailable results leave the total alone, and any other enum value throws. Example:
        /// results Ok, NotAvailable, NotOk, Ok give totals Ok, Ok, NotOk, NotOk.
        /// </summary>
        private void UpdateTotalQualityForHistory(ProcessResultBase processResult)
        {
            switch (processResult.TotalQuality)
            {
                case ProcessResultQuality.IsOk:
                    if (this.TotalQualityOfHistory.Equals(ProcessResultQuality.IsNotAvailable))
                    {
                        this.TotalQualityOfHistory = ProcessResultQuality.IsOk;
                    }
                    break;
                case ProcessResultQuality.IsNotOk:
                    if (this.TotalQualityOfHistory.Equals(ProcessResultQuality.IsNotAvailable) ||
                        this.TotalQualityOfHistory.Equals(ProcessResultQuality.IsOk))
                    {
                        this.TotalQualityOfHistory = ProcessResultQuality.IsNotOk;
                    }
                    break;
                default: throw new InvalidOperationException();
                case ProcessResultQuality.IsNotAvailable: break;
            }
        }

        #endregion
    }
}
