/*
 * Builds a grid listing one row per tolerance supervision result taken from press result packages.
 * The constructor calls InitControl, which registers the typed columns on DataSourceGrid.
 * OnGridControlBaseInitializeLayout later gives those columns captions, order and visibility. Data
 * enters through one of the FillData overloads. The history overload clears the rows and hands
 * each entry's process results to the private array overload, which appends through FillData(item,
 * false). The public single-result overload clears the grid by default before appending. Stroke
 * and force results fill different value columns, and each maps its relevance and logic enums to
 * resource strings.
 */
using System;
using System.ComponentModel;
using EvmeVan.EntityModel.ProcessPreset;
using EvmeVan.EntityModel.ProcessResult;

namespace EvmeVan.Db.Frontend.UI.Controls.Result
{
    /// <summary>
    /// Control which provides a basic grid control.
    /// </summary>
    [ToolboxItem(true)]
    internal class GridToleranceResult : GridControlTabResultBase
    {
        #region xxxColumn - Constants

        /// <summary>
        /// Column keys shared by InitControl, FillData and the layout handler. A key used in one
        /// place must exist exactly as written in the others, or lookups by that key fail.
        /// </summary>
        private const string StrIdColumnAverage = "average";
        private const string StrIdColumnBottom = "bottom";
        private const string StrIdColumnId = "id";
        private const string StrIdColumnIntersection = "intersection";
        private const string StrIdColumnLeft = "left";
        private const string StrIdColumnLogic = "logic";
        private const string StrIdColumnOverrun = "overrun";
        private const string StrIdColumnRelevance = "relevance";
        private const string StrIdColumnRight = "right";
        private const string StrIdColumnTop = "top";
        private const string StrIdColumnType = "type";
        private const string StrIdColumnUnderrun = "underrun";

        #endregion xxxColumn - Constants

        /// <summary>
        /// Runs once per type, so every instance shares the same logger.
        /// </summary>
        static GridToleranceResult()
        {
            Logger = log4net.LogManager.GetLogger(typeof(GridToleranceResult));
        }

        /// <summary>
        /// Initialize a new instance of the <see cref="GridToleranceResult"/> class.
        /// </summary>
        public GridToleranceResult()
        {
            // Columns must exist before FillData or the layout event address them by key, so they
            // are registered here at construction.
            InitControl();
        }

        private static log4net.ILog Logger { get; set; }

        /// <summary>
        /// Fills the grid with data
        /// </summary>
        /// <param name="pressControlResultHistory">PressControlResultHistory[]</param>
        public void FillData(EvmeVan.EntityModel.Chronological.PressControlResultHistory[] pressControlResultHistory)
        {
            // clear the data set.
            DataSourceGrid.Rows.Clear();

            // The rows have already been cleared at this point, so a null array leaves an empty
            // grid.
            if (pressControlResultHistory == null)
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("Parameter is Null.");
                }
                return;
            }
            // Each entry's results are appended rather than replacing earlier ones, because the
            // private overload calls FillData(item, false). The grid ends with the rows of all
            // entries combined, while Result holds only the last non-null array.
            foreach (var r in pressControlResultHistory)
            {
                var processResults = r.GetProcessResults();
                FillData(processResults);
            }
        }

        /// <summary>
        /// Pass clearExistingResults as false to add rows to what is already shown. With the
        /// default of true, the grid is cleared even when the argument turns out to be null or is
        /// not a package.
        /// </summary>
        public void FillData(ProcessResultBase processResultBase, bool clearExistingResults = true)
        {
            if (clearExistingResults)
            {
                Logger.Debug("Clear Grid datasource before filling it.");
                ClearGrid();
            }

            if (processResultBase == null)
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("Parameter is Nullable.");
                }
                return;
            }

            // Results that are not a PressResultPackage are skipped without adding a row or
            // logging anything.
            var package = processResultBase as PressResultPackage;
            if (package == null)
            {
                return;
            }

            // One grid row is produced for each tolerance supervision result of the package.
            var toleranceSupervisionResult = package.SupervisionResult.GetToleranceSupervisionResults();
            foreach (var tolerance in toleranceSupervisionResult)
            {
                // Each tolerance gets its own try block, so a failure on one is logged and the
                // loop continues with the next.
                try
                {
                    // The row is added before any cell is set. If an exception occurs later, the
                    // row stays in the grid holding only the cells set so far, for example type
                    // and limits without relevance.
                    var row = DataSourceGrid.Rows.Add();

                    // set references to the result container and processResult item.
                    row.Tag = processResultBase;
                    // Tag and the object-guid cell both point back to the source result. Several
                    // rows from the same package therefore share the same InstanceId and axis
                    // number.
                    row.SetCellValue(StrIdObjectGuid, processResultBase.InstanceId);
                    row.SetCellValue(StrIdColumnAxisId, package.Axis.ZeroBasedNumber);

                    row.SetCellValue(StrIdColumnOverrun, tolerance.Overflow);
                    row.SetCellValue(StrIdColumnUnderrun, tolerance.Underflow);

                    // A stroke result fills the intersection column and a force result fills the
                    // average column. The other value column keeps the value it had when the row
                    // was added. A tolerance of neither type gets only the axis, guid, overrun and
                    // underrun cells.
                    var stroke = tolerance as StrokeToleranceSupervisionResult;

                    if (stroke != null)
                    {
                        row.SetCellValue(StrIdColumnType, Resources.StrStrokeTolerance);
                        row.SetCellValue(StrIdColumnIntersection, stroke.IntersectionValue);

                        row.SetCellValue(StrIdColumnId, stroke.RelatedTolerance.Id);
                        row.SetCellValue(StrIdColumnTop, stroke.RelatedTolerance.Top);
                        row.SetCellValue(StrIdColumnBottom, stroke.RelatedTolerance.Bottom);
                        row.SetCellValue(StrIdColumnLeft, stroke.RelatedTolerance.Left);
                        row.SetCellValue(StrIdColumnRight, stroke.RelatedTolerance.Right);

                        var relevanceValue = stroke.RelatedTolerance.Relevance;
                        // The three known relevance values map to resource text. Any other value
                        // throws, and the catch below logs it and moves on to the next tolerance.
                        switch (relevanceValue)
                        {
                            case ToleranceRelevance.Always:
                                row.SetCellValue(StrIdColumnRelevance, Resources.StrToleranceRelevanceAlways);
                                break;
                            case ToleranceRelevance.ForwardStrokeOnly:
                                row.SetCellValue(StrIdColumnRelevance, Resources.StrToleranceRelevanceForwardStrokeOnly);
                                break;
                            case ToleranceRelevance.BackwardStrokeOnly:
                                row.SetCellValue(StrIdColumnRelevance, Resources.StrToleranceRelevanceBackwardStrokeOnly);
                                break;
                            default:
                                var argIoore = new ArgumentOutOfRangeException(
                                               string.Format(
                                                             System.Globalization.CultureInfo.CurrentCulture,
                                                             "Not Supported Enum Type Value for {0}",
                                                             "Tolerance Relevance"));
                                Logger.Error(argIoore);
                                throw argIoore;
                        }

                        var logicValue = stroke.RelatedTolerance.Logic;
                        // Only Normal and Inverted are mapped. Any other value throws after the
                        // relevance cell has already been written.
                        switch (logicValue)
                        {
                            case ToleranceLogic.Normal:
                                row.SetCellValue(StrIdColumnLogic, Resources.StrToleranceLogicNormal);
                                break;
                            case ToleranceLogic.Inverted:
                                row.SetCellValue(StrIdColumnLogic, Resources.StrToleranceLogicInverted);
                                break;
                            default:
                                var argIoore = new ArgumentOutOfRangeException(
                                               string.Format(
                                                             System.Globalization.CultureInfo.CurrentCulture,
                                                             "Not Supported Enum Type Value for {0}",
                                                             "Tolerance Logic"));
                                Logger.Error(argIoore);
                                throw argIoore;
                        }
                    }

                    var force = tolerance as ForceToleranceSupervisionResult;

                    // Same cell layout as the stroke branch, except that the average value
                    // replaces the intersection value. The relevance and logic mapping is repeated
                    // identically, so a change to one branch has to be mirrored in the other.
                    if (force != null)
                    {
                        row.SetCellValue(StrIdColumnType, Resources.StrForceTolerance);
                        row.SetCellValue(StrIdColumnAverage, force.AverageValue);

                        row.SetCellValue(StrIdColumnId, force.RelatedTolerance.Id);
                        row.SetCellValue(StrIdColumnTop, force.RelatedTolerance.Top);
                        row.SetCellValue(StrIdColumnBottom, force.RelatedTolerance.Bottom);
                        row.SetCellValue(StrIdColumnLeft, force.RelatedTolerance.Left);
                        row.SetCellValue(StrIdColumnRight, force.RelatedTolerance.Right);

                        var relevanceValue = force.RelatedTolerance.Relevance;
                        switch (relevanceValue)
                        {
                            case ToleranceRelevance.Always:
                                row.SetCellValue(StrIdColumnRelevance, Resources.StrToleranceRelevanceAlways);
                                break;
                            case ToleranceRelevance.ForwardStrokeOnly:
                                row.SetCellValue(StrIdColumnRelevance, Resources.StrToleranceRelevanceForwardStrokeOnly);
                                break;
                            case ToleranceRelevance.BackwardStrokeOnly:
                                row.SetCellValue(StrIdColumnRelevance, Resources.StrToleranceRelevanceBackwardStrokeOnly);
                                break;
                            default:
                                var argIoore = new ArgumentOutOfRangeException(
                                               string.Format(
                                                             System.Globalization.CultureInfo.CurrentCulture,
                                                             "Not Supported Enum Type Value for {0}",
                                                             "Tolerance Relevance"));
                                Logger.Error(argIoore);
                                throw argIoore;
                        }

                        var logicValue = force.RelatedTolerance.Logic;
                        switch (logicValue)
                        {
                            case ToleranceLogic.Normal:
                                row.SetCellValue(StrIdColumnLogic, Resources.StrToleranceLogicNormal);
                                break;
                            case ToleranceLogic.Inverted:
                                row.SetCellValue(StrIdColumnLogic, Resources.StrToleranceLogicInverted);
                                break;
                            default:
                                var argIoore = new ArgumentOutOfRangeException(
                                               string.Format(
                                                             System.Globalization.CultureInfo.CurrentCulture,
                                                             "Not Supported Enum Type Value for {0}",
                                                             "Tolerance Logic"));
                                Logger.Error(argIoore);
                                throw argIoore;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A null element reaches here through the NullReferenceException raised when
                    // its Overflow is read. That case is logged without the element's text, and
                    // its row has no cells set after the guid and axis.
                    if (tolerance != null)
                    {
                        Logger.Error("Error at Tolerance = " + tolerance, ex);
                    }
                    else
                    {
                        Logger.Error(ex);
                    }
                }
            } // end foreach tolerance use
        }

        /// <summary>
        /// Initial-Need - column configuration, region description, property add
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">InitializeLayoutEventArgs e </param>
        protected override void OnGridControlBaseInitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            // Without event args there is no layout to configure, so the base handler is not
            // called either.
            if (e == null)
            {
                Logger.Warn("InitializeLayoutEventArgs is Null.");
                return;
            }

            // Only the first band is configured; all columns added in InitControl live there.
            var band = e.Layout.Bands[0];
            var columns = band.Columns;

            // VisiblePosition sets left-to-right order from 0 for the type column up to 12 for the
            // axis column.
            columns[StrIdColumnType].Header.Caption = Resources.StrType;
            columns[StrIdColumnType].Header.VisiblePosition = 0;

            // Average, top and bottom captions carry the newton unit, while intersection, left and
            // right carry the millimetre unit.
            columns[StrIdColumnAverage].Header.Caption = Resources.StrAverageValue + " " + Resources.StrUnit_N;
            columns[StrIdColumnAverage].Header.VisiblePosition = 1;

            columns[StrIdColumnIntersection].Header.Caption = Resources.StrIntersection + " " + Resources.StrUnit_mm;
            columns[StrIdColumnIntersection].Header.VisiblePosition = 2;

            columns[StrIdColumnUnderrun].Header.Caption = Resources.StrRangerUnderrun;
            columns[StrIdColumnUnderrun].Header.VisiblePosition = 3;

            columns[StrIdColumnOverrun].Header.Caption = Resources.StrRangeOverrun;
            columns[StrIdColumnOverrun].Header.VisiblePosition = 4;

            columns[StrIdColumnId].Header.Caption = Resources.StrToleranceId;
            columns[StrIdColumnId].Header.VisiblePosition = 5;
            // Hidden columns still hold their values for code that reads the row; they are only
            // not displayed.
            columns[StrIdColumnId].Hidden = true;

            columns[StrIdColumnTop].Header.Caption = Resources.StrTop + " " + Resources.StrUnit_N;
            columns[StrIdColumnTop].Header.VisiblePosition = 6;

            columns[StrIdColumnBottom].Header.Caption = Resources.StrBottom + " " + Resources.StrUnit_N;
            columns[StrIdColumnBottom].Header.VisiblePosition = 7;

            columns[StrIdColumnLeft].Header.Caption = Resources.StrLeft + " " + Resources.StrUnit_mm;
            columns[StrIdColumnLeft].Header.VisiblePosition = 8;

            columns[StrIdColumnRight].Header.Caption = Resources.StrRight + " " + Resources.StrUnit_mm;
            columns[StrIdColumnRight].Header.VisiblePosition = 9;

            columns[StrIdColumnRelevance].Header.Caption = Resources.StrRelevance;
            columns[StrIdColumnRelevance].Header.VisiblePosition = 10;

            columns[StrIdColumnLogic].Header.Caption = Resources.StrLogic;
            columns[StrIdColumnLogic].Header.VisiblePosition = 11;
            columns[StrIdColumnLogic].Hidden = true;

            columns[StrIdColumnAxisId].Hidden = true;
            columns[StrIdColumnAxisId].Header.VisiblePosition = 12;

            foreach (var column in columns)
            {
                // setting these makes it easier for the user to select rows for process information view
                column.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            }

            // The base handler runs after this class's column settings have been applied.
            base.OnGridControlBaseInitializeLayout(sender, e);
        }

        /// <summary>
        /// Arrange data, fill the 'Result' field and start a recursive function to all inner lists
        /// </summary>
        /// <param name="results">ProcessResultBase[]</param>
        private void FillData(ProcessResultBase[] results)
        {
            // A null array returns before Result is assigned, so Result keeps whatever array was
            // stored earlier.
            if (results == null)
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug("Parameter is Nullable.");
                }
                return;
            }
            // remember results.
            Result = results;
            // Each result is appended without clearing, so the rows of all results in the array
            // accumulate in the grid.
            foreach (var r in Result)
            {
                FillData(r, false);
            }
        }

        /// <summary>
        /// Prepares the data to fill.
        /// </summary>
        private void InitControl()
        {
            // Column types here fix what each cell accepts: integers for the ids, doubles for the
            // measured and limit values, bool for the flags and strings for the resource texts.
            var columns = DataSourceGrid.Band.Columns;

            // int,guid....
            columns.Add(StrIdColumnAxisId, typeof(int));
            columns.Add(StrIdColumnId, typeof(int));
            columns.Add(StrIdColumnType, typeof(string));
            columns.Add(StrIdColumnAverage, typeof(double));
            columns.Add(StrIdColumnIntersection, typeof(double));
            // Underrun and overrun default to false, so a newly added row has a defined flag value
            // before FillData sets it.
            var bul = columns.Add(StrIdColumnUnderrun, typeof(bool));
            bul.DefaultValue = false;
            bul = columns.Add(StrIdColumnOverrun, typeof(bool));
            bul.DefaultValue = false;
            columns.Add(StrIdColumnTop, typeof(double));
            columns.Add(StrIdColumnBottom, typeof(double));
            columns.Add(StrIdColumnLeft, typeof(double));
            columns.Add(StrIdColumnRight, typeof(double));
            columns.Add(StrIdColumnRelevance, typeof(string));
            columns.Add(StrIdColumnLogic, typeof(string));
        }
    }
}
