/*
 * Loads press-control process results from a PostgreSQL database through Npgsql and turns each
 * returned row into a result object. LoadPressControlResultHistory walks the selected press
 * controls and reads each controller's properties. It then calls ReadPressControlResultHistory,
 * which builds a filtered, sorted and optionally row-limited query plus a matching count query,
 * and creates one result per row with CreateProcessResult. Filters are added by appending SQL
 * fragments and bound parameters to a command in a fixed order. Subquery criteria go in before the
 * open IN list is closed, and the outer AND conditions go in after it. Parameter sets are read
 * lazily into a static pool shared by all instances, progress goes to an optional callback in
 * percent, and database errors are logged and rethrown as DataAccessException, except in
 * OnDemandLoader, which returns an empty array.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Npgsql;
using log4net;
using EvmeVan.Db.Common;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.ProcessPreset;
using EvmeVan.EntityModel.ProcessResult;
namespace EvmeVan.Db.DataAccess
{
    /// <summary>
    /// Instances hold only a connection string; the row-to-object conversion, the on-demand blob
    /// read and all SQL assembly are static, so CreateProcessResult and OnDemandLoader can be
    /// called without an instance.
    /// </summary>
    internal class PgDatabaseResultQueryAdapter
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(PgDatabaseResultQueryAdapter));

        /// <summary>
        /// Connection string taken from the account at construction; each instance method opens and
        /// disposes its own connection with it rather than keeping one open.
        /// </summary>
        private readonly string _connectionString;
        /// <summary>
        /// Static, so cached parameter sets live as long as the process and are shared by every
        /// instance; the key includes the connection string as well as the ids, so different
        /// databases do not share entries.
        /// </summary>
        private static readonly ResultParameterSetPool ResultParameterSetPool = new ResultParameterSetPool();

        /// <summary>
        /// Builds one result from a row shaped like the select in ReadPressControlResultHistory, so
        /// the row must carry those column names, and the connection must be open because the curve
        /// file is read through it. Rows flagged press_result become a PressResultPackage with
        /// axis, curve, supervision, tolerance file and parameters; all other rows become an
        /// AxisIndependentResultPackage with only the shared fields. Both kinds then get the press
        /// control properties taken from the same row.
        /// </summary>
        internal static ProcessResultBase CreateProcessResult(NpgsqlConnection connection, DataRow dataRow, string hostName)
        {
            ProcessResultBase processResult;
            // A direct cast, so press_result must be a non-null boolean in the row; a DBNull value
            // would raise an InvalidCastException here.
            var pressResult = (bool)dataRow["press_result"];
            // A null time becomes DateTime.MinValue instead of failing.
            var pointInTime = new Timestamp(PgDatabaseAdapterUtil.GetValue(dataRow["point_in_time"], DateTime.MinValue));
            var projectName  = PgDatabaseAdapterUtil.GetValue(dataRow["project_name"], String.Empty);
            var projectVariantName = String.Empty;
            // The variant name is derived only from a non-empty project name; with a null or empty
            // project it stays an empty string.
            if (!String.IsNullOrEmpty(projectName))
            {
                projectVariantName = Project.ExtractProjectName(projectName);
            }
            var datasetName = PgDatabaseAdapterUtil.GetValue(dataRow["dataset_name"], String.Empty);
            var productInformation = PgDatabaseResultQueryModel.CreateProcessResultProductInformation(dataRow);
            var observer = PgDatabaseResultQueryModel.CreateProcessResultObserver(dataRow);
            // A null column falls back to an empty string, which Enum.Parse rejects with an
            // ArgumentException, so both quality columns must hold a member name of their enum;
            // the parse is case-sensitive.
            var summarizedQualityObserverText = PgDatabaseAdapterUtil.GetValue(dataRow["summarized_quality_observer"], String.Empty);
            var summarizedQualityObserver = (QualityObserver)Enum.Parse(typeof(QualityObserver), summarizedQualityObserverText);
            var totalQualityText = PgDatabaseAdapterUtil.GetValue(dataRow["total_quality"], String.Empty);
            var totalQuality  = (ProcessResultQuality)Enum.Parse(typeof(ProcessResultQuality), totalQualityText);

            if (pressResult)
            {
                // A missing axis index becomes -1, the same value the axis filter uses through
                // COALESCE(a.index, -1) for results without an axis.
                var axis = new Axis(PgDatabaseAdapterUtil.GetValue(dataRow["index"], -1));
                var curveFile = PgDatabaseResultQueryModel.CreateProcessResultCurveFile(connection, dataRow);
                // The supervision must exist before the tolerance file is built, because its
                // tolerance supervision results are passed into that file.
                var supervision = PgDatabaseResultQueryModel.CreateProcessResultSupervision(dataRow);
                supervision.ToleranceFile = PgDatabaseResultQueryModel.CreateProcessResultToleranceFile(dataRow, connection.ConnectionString,
                    supervision.GetToleranceSupervisionResults());
                // Both ids fall back to 0 when null. Axis id 0 selects parameters whose definition
                // has no axis, because the parameter query compares COALESCE(pd.axis_id, 0) with
                // the given axis.
                var parameterSetId = PgDatabaseAdapterUtil.GetValue(dataRow["result_parameter_set_id"], 0);
                var axisId = PgDatabaseAdapterUtil.GetValue(dataRow["axis_id"], 0);
                // The first read gets the general parameters (axis 0) and the second those of this
                // row's axis; for a row without axis_id both calls use the same pool key, so the
                // second is answered from the pool.
                Parameter[] parameters = ReadRelatedParameterWithPool(connection.ConnectionString, parameterSetId, 0);
                Parameter[] axisParameters = ReadRelatedParameterWithPool(connection.ConnectionString, parameterSetId, axisId);
                processResult = new PressResultPackage(pointInTime, productInformation,
                    observer, summarizedQualityObserver,
                    axisParameters, parameters,
                    projectVariantName, projectName, datasetName,
                    axis,
                    supervision, curveFile, totalQuality, hostName);
            }
            else
            {
                processResult = new AxisIndependentResultPackage(pointInTime, productInformation,
                    observer, summarizedQualityObserver,
                    totalQuality, projectVariantName, projectName, hostName);
            }

            // add press control properties which are valid for process results of non  process result package or
            // contains the actual press control properties if the process result package 
            processResult.PressControlProperties = PgDatabaseResultQueryModel.CreatePressControlProperties(dataRow);

            return processResult;
        }

        /// <summary>
        /// Reads one stored object blob by id inside its own connection and transaction. An id of
        /// zero or below skips the read and returns null after committing. Any failure is rolled
        /// back, logged and answered with an empty array instead of an exception, so callers see
        /// null for no id, an empty array for a failed read and the blob otherwise.
        /// </summary>
        internal static byte[] OnDemandLoader(string connectionString, int onDemandLoadId)
        {
            using (var connection = new NpgsqlConnection(connectionString))
            {
                // Declared outside the try so the catch block can pass it to TryRollback; it is
                // still null there when Open or BeginTransaction threw.
                NpgsqlTransaction transaction = null;
                try
                {
                    connection.Open();
                    transaction = connection.BeginTransaction();

                    var objectAsBlob = (byte[])null;
                    if (onDemandLoadId > 0)
                    {
                        objectAsBlob = PgDatabaseAdapterUtil.ReadObject(connection, onDemandLoadId);
                    }

                    // The commit runs even when no read took place.
                    transaction.Commit();

                    return objectAsBlob;
                }
                catch (Exception e)
                {
                    // Attempt to roll back the transaction. 
                    PgDatabaseAdapterUtil.TryRollback(transaction);

                    // Log a custom exception here 
                    var dataAccessException = new DataAccessException(string.Format(CultureInfo.InvariantCulture,
                        Resources.E_OnDemandLoader, e.Message), e);

                    // Logged at Fatal level and not rethrown; the original exception is kept as
                    // the inner exception of the logged one.
                    Logger.Fatal(dataAccessException);

                    // return empty result, because required in the On-Demand-Loader interface 
                    return new byte[0];
                }
            }
        }

        /// <summary>
        /// Only the connection string is kept; the account object itself is not stored.
        /// </summary>
        internal PgDatabaseResultQueryAdapter(AccountDescription databaseAccount)
        {
            _connectionString = databaseAccount.ConnectionString;
        }

        /// <summary>
        /// Returns one history per press control that produced at least one result; controls
        /// without results are dropped, so the array can be shorter than the selection or empty. A
        /// null definition throws ArgumentNullException. Progress starts at 20, the next 60 points
        /// are split evenly among the press controls, and the method reports 80 before returning,
        /// leaving the rest to later trend-image work.
        /// </summary>
        internal PressControlResultHistory[] LoadPressControlResultHistory(ProcessResultQueryDefinition processResultQueryDefinition, 
            ProgressMessageNotification progressMessageNotification)
        {
            if (processResultQueryDefinition == null)
            {
                throw new ArgumentNullException("processResultQueryDefinition");
            }

            var pressControlResultHistories = new List<PressControlResultHistory>();

            var progress = 20;
            ProgressMessageNotification(progressMessageNotification, progress);

            // Progress calculate how many processed 
            var processed = 60;
            // get all press controls if all press controls are chosen 
            var selectedPressControls = processResultQueryDefinition.SearchCriteriaPressControl.Use
                ? processResultQueryDefinition.SearchCriteriaPressControl.SearchValues()
                : PgDatabaseQueryAdapter.GetPressControlList(_connectionString);

            // Integer division: with 7 controls each gets 60/7 = 8 points, so progress goes 20,
            // 28, ... up to 76 and the final call jumps to 80. With no controls the guard avoids
            // dividing by zero and the loop does not run; with more than 60 controls each share
            // becomes 0.
            if (selectedPressControls.Length > 0)
            {
                processed = processed/selectedPressControls.Length;
            }

            foreach (var pressControlName in selectedPressControls)
            {
                Logger.Debug("Load press control results for press: " + pressControlName);
                // Each control's properties are read on their own connection before its results
                // and attached to the PressControl that is handed on to the result query.
                var pressControlProperties = ReadPressControlProperties(pressControlName);
                PressControl pressControl = new PressControl(pressControlName);
                pressControl.PressControlProperties = pressControlProperties;
                int overallResultsBeforeTruncation;
                var pressControlHistory = new PressControlResultHistory(processResultQueryDefinition.MaximumResultRows,
                    pressControl);
                // The running progress is passed as the start and this control's share as the
                // span, so the callee reports values between progress and progress + processed.
                var processResults = ReadPressControlResultHistory(pressControl, processResultQueryDefinition, progress, processed,
                    out overallResultsBeforeTruncation, progressMessageNotification);
                // The callee sets -1 when the query was not cut off, so the returned length is
                // then the total. Example: limit 500 and 1200 matching results gives 500 results
                // stored with an overall count of 1200.
                if (overallResultsBeforeTruncation >= 0)
                {
                    // There are more than max result rows results found, the truncated map contains
                    // only the max result rows
                    pressControlHistory.SetProcessResults(processResults, overallResultsBeforeTruncation);
                }
                else
                {
                    pressControlHistory.SetProcessResults(processResults, processResults.Length);
                }
                
                Logger.Debug("Found " + pressControlHistory.GetProcessResults().Length + " press control results for press: " +
                    pressControlName);

                // Only non-empty histories are collected.
                if (pressControlHistory.GetProcessResults().Length > 0)
                {
                    pressControlResultHistories.Add(pressControlHistory);
                }

                // Advances by the integer share whether or not the control produced results.
                progress += processed;
                ProgressMessageNotification(progressMessageNotification, progress);
            }
            // Progress set to 80, because the the last step will create the trend image, which needs unknown time, depending 
            // on the number of results
            ProgressMessageNotification(progressMessageNotification, 80);

            return pressControlResultHistories.ToArray();
        }

        /// <summary>
        /// Appends one INTERSECT branch per set value-range item to a command whose text currently
        /// ends inside the result-id subquery, so every observer condition narrows the remaining
        /// result ids: a result must have each named observer value within its range. The command
        /// is changed in place and returned. Failures are logged and rethrown as
        /// DataAccessException with the search values in the message.
        /// </summary>
        private static NpgsqlCommand AddResultsByObserverExpression(NpgsqlCommand command,
            SearchCriteriaSelectList searchCriteriaObserver)
        {
            try
            {
                if (searchCriteriaObserver.Use)
                {
                    // Observer are always a range
                    foreach (var si in searchCriteriaObserver.GetSearchItems())
                    {
                        // Only value ranges are handled here; items of any other type, or ranges
                        // not set, add nothing.
                        var searchOk = si as SearchItemValueRange;
                        if (searchOk != null && searchOk.Set)
                        {
                            // Three fresh binding names per item keep the bindings apart when
                            // several observers are searched in the same command.
                            var conditionObserverNameVariableName = PgDatabaseAdapterUtil.CreateBindingVariableName();
                            var conditionObserverValueStart = PgDatabaseAdapterUtil.CreateBindingVariableName();
                            var conditionObserverValueEnd = PgDatabaseAdapterUtil.CreateBindingVariableName();

                            // BETWEEN is inclusive at both ends, so values equal to the minimum or
                            // maximum match.
                            command.CommandText += string.Format(CultureInfo.InvariantCulture,
                                    @" INTERSECT
                            SELECT vro.result_id
                            FROM   v_result_observer vro
                            WHERE  vro.observer = :{0}
                              AND  vro.value BETWEEN :{1} AND :{2}",
                                    conditionObserverNameVariableName,
                                    conditionObserverValueStart,
                                    conditionObserverValueEnd);
                            command.Parameters.AddWithValue(conditionObserverNameVariableName, searchOk.Name);
                            command.Parameters.AddWithValue(conditionObserverValueStart, searchOk.MinValue);
                            command.Parameters.AddWithValue(conditionObserverValueEnd, searchOk.MaxValue);
                        }
                    }
                }

                return command;
            }
            catch (Exception e)
            {
                var message = string.Format(CultureInfo.InvariantCulture, Resources.E_QueryProjectsByObserver, String.Join(", ", searchCriteriaObserver.SearchValues()), e.Message);
                Logger.Error(message);
                throw new DataAccessException(message, e);
            }
        }

        /// <summary>
        /// Same INTERSECT pattern as for observers, but against result_parameter_set: a result
        /// qualifies when its parameter set holds a parameter of the given name whose value lies in
        /// the range. Value ranges and choice items are accepted, anything else or any unset item
        /// is skipped by the continue. It is called once for value parameters and once for choice
        /// parameters, so all their conditions combine as AND.
        /// </summary>
        private static NpgsqlCommand AddResultsByParameterExpression(NpgsqlCommand command,
            SearchCriteriaSelectList searchCriteriaParameter)
        {
            try
            {
                if (searchCriteriaParameter.Use)
                {
                    // Parameter can be a range or a set value or both, depends on template definition
                    foreach (var si in searchCriteriaParameter.GetSearchItems())
                    {
                        var name = string.Empty;
                        var minValueRange = 0.0;
                        var maxValueRange = 0.0;
                        var searchOk = si as SearchItemValueRange;
                        var searchNok = si as SearchItemChoice;
                        // The value-range check comes first, so an item is only treated as a
                        // choice when it is not a set value range.
                        if (searchOk != null && searchOk.Set)
                        {
                            name = searchOk.Name;
                            minValueRange = searchOk.MinValue;
                            maxValueRange = searchOk.MaxValue;
                        }
                        else if (searchNok != null && searchNok.Set)
                        {
                            name = searchNok.Name;
                            // A choice has one numeric value, used as both bounds so the BETWEEN
                            // acts as equality; for a choice value of 3 the condition becomes
                            // BETWEEN 3 AND 3.
                            minValueRange = searchNok.SelectChoiceValue;
                            maxValueRange = searchNok.SelectChoiceValue;
                        }
                        else
                        {
                            continue;
                        }

                        var conditionParameterNameVariableName = PgDatabaseAdapterUtil.CreateBindingVariableName();
                        var conditionParameterValueStart = PgDatabaseAdapterUtil.CreateBindingVariableName();
                        var conditionParameterValueEnd = PgDatabaseAdapterUtil.CreateBindingVariableName();

                        // UNNEST of both arrays in one select list pairs parameter_id and
                        // parameter_value by position, so each id is compared only with its own
                        // value. Placeholders {0} and {1} are the value bounds and {2} the name,
                        // matching the order of the format arguments below.
                        command.CommandText += string.Format(CultureInfo.InvariantCulture,
                                @" INTERSECT
                           SELECT result_id
                           FROM   result
                           WHERE  result_parameter_set_id IN (SELECT DISTINCT result_parameter_set_id
                                                              FROM  (SELECT result_parameter_set_id, UNNEST(parameter_id) parameter_id, UNNEST(parameter_value) parameter_value
                                                                     FROM   result_parameter_set) allp
                                                                     WHERE  parameter_value between :{0} and :{1}
                                                                       AND  parameter_id in (SELECT parameter_id
                                                                                             FROM   parameter
                                                                                             WHERE  name = :{2}))",
                                conditionParameterValueStart,
                                conditionParameterValueEnd,
                                conditionParameterNameVariableName);
                        command.Parameters.AddWithValue(conditionParameterNameVariableName, name);
                        command.Parameters.AddWithValue(conditionParameterValueStart, minValueRange);
                        command.Parameters.AddWithValue(conditionParameterValueEnd, maxValueRange);
                    }
                }

                return command;
            }
            catch (Exception e)
            {
                var message = string.Format(CultureInfo.InvariantCulture, Resources.E_QueryProjectsByParameter, String.Join(", ", searchCriteriaParameter.SearchValues()), e.Message);
                Logger.Error(message);
                throw new DataAccessException(message, e);
            }
        }

        /// <summary>
        /// Append conditions to a select which selects results for press
        /// </summary>
        /// <param name="selectPressResult">The current pres result select command</param>
        /// <param name="processResultQueryDefinition">The process result query definition</param>
        /// <returns>The appended press result select command</returns>
        private static NpgsqlCommand AppendPressResultCondition(NpgsqlCommand selectPressResult, ProcessResultQueryDefinition processResultQueryDefinition)
        {
            // These helpers append AND conditions on the aliases p, d, pi, c, sv and a from the
            // FROM clause built in ReadPressControlResultHistory, so this method only fits that
            // query text. Project criteria use the variant-aware helper; the remaining ones use
            // the plain AppendCondition. With debug logging on, the text is logged after each of
            // the first two steps.
            selectPressResult = PgDatabaseAdapterUtil.AppendConditionForProjectVariants(selectPressResult, "AND", "p.name", processResultQueryDefinition.SearchCriteriaProject);
            LogNpgsqlCommand("Npgsql command after appended condition for search criteria project:", selectPressResult);
            selectPressResult = PgDatabaseAdapterUtil.AppendCondition(selectPressResult, "AND", "d.name", processResultQueryDefinition.SearchCriteriaDataSet);
            LogNpgsqlCommand("Npgsql command after appended condition for search criteria data set:", selectPressResult);

            // the total quality condition is only valid, if neither all three nor none of them are active
            var allActive = processResultQueryDefinition.SearchCriteriaTotalQualityOk.Use
                            && processResultQueryDefinition.SearchCriteriaTotalQualityNotOk.Use
                            && processResultQueryDefinition.SearchCriteriaTotalQualityNotAvailable.Use;
            var allInactive = !processResultQueryDefinition.SearchCriteriaTotalQualityOk.Use
                              && !processResultQueryDefinition.SearchCriteriaTotalQualityNotOk.Use
                              && !processResultQueryDefinition.SearchCriteriaTotalQualityNotAvailable.Use;
            // Example: OK and NOT OK selected but NOT AVAILABLE not gives a filter; all three or
            // none selected gives no filter, since in both cases every quality would be accepted.
            var regarded = !allActive && !allInactive;

            if (regarded)
            {
                // Slots of unused criteria stay null, for example [ok value, not-ok value, null];
                // a null element never makes = ANY true, so only the chosen qualities match.
                var score = new string[3];
                if (processResultQueryDefinition.SearchCriteriaTotalQualityOk.Use)
                {
                    score[0] = processResultQueryDefinition.SearchCriteriaTotalQualityOk.SearchValue.ToString();
                }
                if (processResultQueryDefinition.SearchCriteriaTotalQualityNotOk.Use)
                {
                    score[1] = processResultQueryDefinition.SearchCriteriaTotalQualityNotOk.SearchValue.ToString();
                }
                if (processResultQueryDefinition.SearchCriteriaTotalQualityNotAvailable.Use)
                {
                    score[2] = processResultQueryDefinition.SearchCriteriaTotalQualityNotAvailable.SearchValue.ToString();
                }

                // The binding name total_quality is fixed, so this method is applied once per
                // command.
                selectPressResult.CommandText += " AND r.total_quality = ANY (:total_quality)";
                selectPressResult.Parameters.AddWithValue("total_quality", score);
            }

            selectPressResult = PgDatabaseAdapterUtil.AppendCondition(selectPressResult, "AND", "pi.ident_1", processResultQueryDefinition.SearchCriteriaIdent1);
            selectPressResult = PgDatabaseAdapterUtil.AppendCondition(selectPressResult, "AND", "pi.ident_2", processResultQueryDefinition.SearchCriteriaIdent2);
            selectPressResult = PgDatabaseAdapterUtil.AppendCondition(selectPressResult, "AND", "pi.ident_3", processResultQueryDefinition.SearchCriteriaIdent3);
            selectPressResult = PgDatabaseAdapterUtil.AppendCondition(selectPressResult, "AND", "pi.ident_4", processResultQueryDefinition.SearchCriteriaIdent4);
            if (processResultQueryDefinition.SearchCriteriaAxis.Use)
            {
                // A result without an axis has a null a.index, which COALESCE turns into -1 so the
                // search list can include results without an axis; the list itself comes from
                // PrepareSearchAxisList.
                var searchAxisList = PgDatabaseAdapterUtil.PrepareSearchAxisList(processResultQueryDefinition.SearchCriteriaAxis.SearchValue);
                selectPressResult.CommandText += " AND COALESCE(a.index, -1) = ANY (:axis)";
                selectPressResult.Parameters.AddWithValue("axis", searchAxisList);
            }
            selectPressResult = PgDatabaseAdapterUtil.AppendCondition(selectPressResult, "AND", "c.id", processResultQueryDefinition.SearchCriteriaCurve);
            selectPressResult = PgDatabaseAdapterUtil.AppendCondition(selectPressResult, "AND", "sv.max_force", processResultQueryDefinition.SearchCriteriaMaxForce);
            selectPressResult = PgDatabaseAdapterUtil.AppendCondition(selectPressResult, "AND", "sv.max_stroke", processResultQueryDefinition.SearchCriteriaMaxStroke);
            selectPressResult = PgDatabaseAdapterUtil.AppendCondition(selectPressResult, "AND", "sv.stroke_max_force", processResultQueryDefinition.SearchCriteriaStrokeMaxForce);
            selectPressResult = PgDatabaseAdapterUtil.AppendCondition(selectPressResult, "AND", "sv.force_max_stroke", processResultQueryDefinition.SearchCriteriaForceMaxStroke);
            selectPressResult = PgDatabaseAdapterUtil.AppendCondition(selectPressResult, "AND", "sv.work_integral", processResultQueryDefinition.SearchCriteriaWorkIntegral);

            return selectPressResult;
        }

        /// <summary>
        /// Must run while the command text is still inside the open "r.result_id IN (SELECT
        /// result_id FROM result" subquery; the caller closes the parenthesis afterwards. The order
        /// of parameter, choice parameter and observer branches does not change which ids remain,
        /// because INTERSECT is commutative.
        /// </summary>
        private static NpgsqlCommand AppendPressResultConditionSubquery(NpgsqlCommand selectPressResult, ProcessResultQueryDefinition processResultQueryDefinition)
        {
            selectPressResult = AddResultsByParameterExpression(selectPressResult, processResultQueryDefinition.SearchCriteriaParameter);
            selectPressResult = AddResultsByParameterExpression(selectPressResult, processResultQueryDefinition.SearchCriteriaChoiceParameter);
            selectPressResult = AddResultsByObserverExpression(selectPressResult, processResultQueryDefinition.SearchCriteriaObserver);

            return selectPressResult;
        }

        /// <summary>
        /// Writes the SQL text and the parameter names at debug level only. Values are printed only
        /// when they enumerate as strings, such as the total_quality string array; a plain string
        /// enumerates characters, not strings, so scalar values show only their name.
        /// </summary>
        private static void LogNpgsqlCommand(string message, NpgsqlCommand selectPressResult)
        {
            if (Logger.IsDebugEnabled)
            {
                var crlf = Environment.NewLine;
                var parameterMessage = "Parameters: ";
                foreach (NpgsqlParameter parameter in selectPressResult.Parameters)
                {
                    parameterMessage = parameterMessage + parameter.ParameterName + "   ";
                    var traceArray = parameter.Value as IEnumerable<string>;
                    if (traceArray != null)
                    {
                        foreach (var item in traceArray)
                        {
                            parameterMessage = parameterMessage + item + " ";
                        }
                    }
                }

                var message1 = string.Format(CultureInfo.InvariantCulture,
                    "{0}" + crlf + 
                    "==>" + crlf +
                    "{1}" + crlf + 
                    "{2}" + crlf + 
                    "<==", 
                    message, selectPressResult.CommandText, parameterMessage);

                Logger.Debug(message1);
            }
        }

        /// <summary>
        /// Forwards the percent to the callback when one is given; values above 100 are dropped
        /// rather than clamped. The first two callback arguments are always null here.
        /// </summary>
        private static void ProgressMessageNotification(ProgressMessageNotification progressMessageNotification, int percent)
        {
            if (progressMessageNotification != null && percent <= 100)
            {
                progressMessageNotification(null, null, percent, true);
            }
        }

        /// <summary>
        /// Reads the parameters of one stored parameter set that belong to one axis, with 0 meaning
        /// parameters whose definition has no axis. The set stores parallel arrays of parameter ids
        /// and values; unnest turns them into rows that are joined to their parameter definitions.
        /// Null columns fall back to 0, empty strings or empty arrays. Uses the caller's open
        /// connection and wraps any failure in DataAccessException.
        /// </summary>
        private static List<Parameter> ReadRelatedParameter(NpgsqlConnection connection, long parameterSetId, int axis)
        {
            var parameters = new List<Parameter>();

            // pd.* supplies the definition columns read below (id, name, limits, unit, choice
            // arrays); the subquery supplies pv_parameter_id and pv_parameter_value.
            const string selectParameterSQL =
                @"SELECT pd.*, pv.*
                              FROM   parameter pd,
                                    (SELECT unnest(parameter_id) pv_parameter_id, unnest(parameter_value) pv_parameter_value
                                     FROM   result_parameter_set
                                     WHERE  result_parameter_set_id = :id) pv
                              WHERE  COALESCE(pd.axis_id, 0) = :axis
                                AND  pd.parameter_id         = pv.pv_parameter_id";

            try
            {
                // Create Command
                NpgsqlCommand command = connection.CreateCommand();
                command.CommandText = selectParameterSQL;
                command.Parameters.AddWithValue("id", parameterSetId);
                command.Parameters.AddWithValue("axis", axis);

                // Build dataset from command
                using (var dataSet = new DataSet("RelatedParameter"))
                {
                    // Invariant locale so filled values do not depend on the machine culture.
                    dataSet.Locale = CultureInfo.InvariantCulture;
                    using (var dataAdapter = new NpgsqlDataAdapter(command))
                    {
                        dataAdapter.Fill(dataSet, "RelatedParameter");

                        foreach (DataRow dataRow in dataSet.Tables["RelatedParameter"].Rows)
                        {
                            var parameterDefinitionId = PgDatabaseAdapterUtil.GetValue(dataRow["id"], 0);
                            var name = PgDatabaseAdapterUtil.GetValue(dataRow["name"], string.Empty);
                            var minValue = PgDatabaseAdapterUtil.GetValue(dataRow["min_value"], 0.0);
                            var maxValue = PgDatabaseAdapterUtil.GetValue(dataRow["max_value"], 0.0);
                            var unit = PgDatabaseAdapterUtil.GetValue(dataRow["unit"], string.Empty);
                            var value = PgDatabaseAdapterUtil.GetValue(dataRow["pv_parameter_value"], 0.0);

                            // Null choice arrays become empty arrays, giving a definition without
                            // choices.
                            var choiceIndices = PgDatabaseAdapterUtil.GetValue(dataRow["choice_index"], new int[0]);
                            var choiceValues = PgDatabaseAdapterUtil.GetValue(dataRow["choice_value"], new double[0]);
                            var choiceTexts = PgDatabaseAdapterUtil.GetValue(dataRow["choice_text"], new string[0]);
                            // Create Parameter
                            var parameterDefinition = PgDatabasePresetQueryAdapter.CreateParameterDefinition(parameterDefinitionId, name, minValue, maxValue, unit,
                                choiceIndices, choiceValues, choiceTexts);
                            parameters.Add(PgDatabasePresetQueryAdapter.CreateParameter(parameterDefinition, value));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                var message = string.Format(CultureInfo.InvariantCulture, Resources.E_ReadRelatedParameter, e.Message);
                Logger.Error(message);
                throw new DataAccessException(message, e);
            }

            return parameters;
        }

        /// <summary>
        /// Returns the parameters from the static pool when the key of connection string, parameter
        /// set id and axis id is present; otherwise it opens a connection, reads them with
        /// ReadRelatedParameter, stores them under that key and returns them. The shown code only
        /// adds entries to the pool and never removes them.
        /// </summary>
        private static Parameter[] ReadRelatedParameterWithPool(string connectionString, int onDemandResultParameterSet, int onDemandAxis)
        {
            var resultParameterSetKey = new ResultParameterSetKey
            {
                ConnectionString = connectionString,
                ResultParameterSetId = onDemandResultParameterSet,
                AxisId = onDemandAxis,
            };

            if (ResultParameterSetPool.Contains(resultParameterSetKey))
            {
                // its found in the pool
                return ResultParameterSetPool[resultParameterSetKey].Parameters.ToArray();
            }

            // its not in the pool, so load it lazy and add it to the pool
            using (var connection = new NpgsqlConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    // ReadRelatedParameter already logs and wraps its failures, so such an error
                    // is logged and wrapped a second time by the catch below.
                    var parameters = ReadRelatedParameter(connection, onDemandResultParameterSet, onDemandAxis);
                    // An empty list is stored too, so a set without matching parameters is not
                    // queried again for the same key.
                    ResultParameterSetPool.Add(new ResultParameterSetPoolEntry()
                                                   {
                                                       ResultParameterSetKey = resultParameterSetKey,
                                                       Parameters = parameters
                                                   });
                    var message =
                        string.Format(CultureInfo.InvariantCulture, "OnDemandParameterLoader: ResultParameterSet add to pool: {0} AxisId: {1}",
                            onDemandResultParameterSet, onDemandAxis);
                    Logger.Debug(message);

                    return parameters.ToArray();
                }
                catch (Exception e)
                {
                    var message = string.Format(CultureInfo.InvariantCulture, Resources.E_ReadParameterValues, e.Message);
                    Logger.Error(message);
                    throw new DataAccessException(message, e);
                }
            }
        }

        /// <summary>
        /// Opens its own connection and returns the controller's properties, built by
        /// CreatePressControlProperties from an array of property names and an array of values
        /// aggregated in one row.
        /// </summary>
        private PressControlProperties ReadPressControlProperties(string pressControlName)
        {
            // read the press control name from the controller table of the database
            using (var connection = new NpgsqlConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    // define a query which selects all controller properties
                    NpgsqlCommand command = connection.CreateCommand();

                    // build a array of controller properties and there values from the database
                    // to avoid parsing errors in the PressControlProperties class
                    command.CommandText = @"SELECT array_agg(cp.property_name) controller_property_name, array_agg(cp.property_value) controller_property_value
                          FROM   controller_property cp,
                                 controller c  
                          WHERE  cp.controller_id =  c.controller_id
                            AND  c.name           = :name";
                    // The press control name is matched exactly against controller.name.
                    command.Parameters.AddWithValue("name", pressControlName);

                    // bind the result of the query to a npgsql dataset
                    using (var dataSet = new DataSet("PressControlProperties"))
                    {
                        dataSet.Locale = CultureInfo.InvariantCulture;
                        using (var dataAdapter = new NpgsqlDataAdapter(command))
                        {
                            dataAdapter.Fill(dataSet, "PressControlProperties");
                            // Really exact one row, so take the first
                            if (dataSet.Tables["PressControlProperties"].Rows.Count > 0)
                            {
                                // An aggregate without GROUP BY always yields one row; when the
                                // controller has no properties, both arrays in that row are null.
                                return PgDatabaseResultQueryModel.CreatePressControlProperties(dataSet.Tables["PressControlProperties"].Rows[0]);
                            }
                            // No row found, so return press control properties which indicates no properties read from database
                            return new PressControlProperties(String.Empty, string.Empty);
                        }
                    }
                }
                catch (Exception e)
                {
                    string message = String.Format(CultureInfo.InvariantCulture,
                        Resources.E_ReadPressControlProperties, e.Message);
                    Logger.Error(message);
                    throw new DataAccessException(message, e);
                }
            }
        }

        /// <summary>
        /// Runs two statements built from the same FROM and WHERE text: a count of distinct
        /// matching results, and the grouped, ordered select limited to MaximumResultRows when that
        /// is positive. Observers are joined per result and folded into parallel arrays by
        /// array_agg. numberOfRowsBeforeTruncation is -1 unless the count exceeds the limit, and
        /// then holds the full count. Progress is reported from startProgress up to startProgress +
        /// progress.
        /// </summary>
        private ProcessResultBase[] ReadPressControlResultHistory(PressControl pressControl, ProcessResultQueryDefinition processResultQueryDefinition,
            int startProgress, int progress, out int numberOfRowsBeforeTruncation, ProgressMessageNotification progressMessageNotification)
        {
            Logger.Debug("ReadPressControlResultHistory start");
            var start = DateTime.Now;
            // read all the supervision results for a press control
            using (var connection = new NpgsqlConnection(_connectionString))
            {
                try
                {
                    connection.Open();

                    var processResults = new List<ProcessResultBase>();

                    // define a query which selects the results of the press controls
                    NpgsqlCommand selectPressResultSQL = connection.CreateCommand();
                    NpgsqlCommand selectPressCountResultSQL = connection.CreateCommand();
                    NpgsqlCommand subSelectPressResultSQL = connection.CreateCommand();

                    selectPressCountResultSQL.CommandText = @"SELECT COALESCE(COUNT(distinct r.result_id), 0) ";
                    // Each array_agg wraps its column in COALESCE with a placeholder (-1, '',
                    // false, 0), so the observer arrays stay aligned by position and hold no
                    // nulls; a result without observers gets one-element arrays of placeholders.
                    selectPressResultSQL.CommandText =
                        @"SELECT r.point_in_time, a.index, sv.axis_id, r.product_information_id,
                                   pi.ident_1, pi.ident_2, pi.ident_3, pi.ident_4,
                                   c.curve_id, c.creation_time, c.id, c.file_name, c.curve_file,
                                   sv.classification,
                                   sv.work_integral,
                                   sv.max_force, sv.force_max_stroke, sv.max_stroke, sv.stroke_max_force,
                                   sv.offset_tolerance,
                                   sv.tolerance_file, sv.tolerance_file_name,
                                   sv.tol_type, sv.tol_logic, sv.tol_relevance, sv.tolerance_identifier,
                                   sv.tolerance_average_intersection, sv.tolerance_overflow, sv.tolerance_underflow,
                                   sv.tol_top_limit, sv.tol_bottom_limit, sv.tol_right_limit, sv.tol_left_limit,
                                   sv.tol_id, sv.tol_attribute, sv.tol_description, sv.tol_active,
                                   r.press_result, r.result_id, r.result_parameter_set_id,
                                   r.controller_property_name, r.controller_property_value,
                                   r.summarized_quality_observer, r.total_quality,
                                   p.name project_name, d.name dataset_name,
                                   array_agg(COALESCE(o.id, -1)) observer, array_agg(COALESCE(o.name, '')) observer_name,
                                   array_agg(COALESCE(o.unit, '')) observer_unit, array_agg(COALESCE(o.type, '')) observer_type,
                                   array_agg(COALESCE(o.has_minimum, false)) has_minimum, array_agg(COALESCE(o.has_maximum, false)) has_maximum,
                                   array_agg(COALESCE(ov.value, 0)) observer_value,
                                   array_agg(COALESCE(ov.min_value, 0)) observer_min_value,
                                   array_agg(COALESCE(ov.max_value, 0)) observer_max_value,
                                   array_agg(COALESCE(ov.quality_observer, '')) observer_quality_observer";

                    // Left joins keep results that lack product information, curve, supervision,
                    // axis or observers; project, dataset and controller are inner joins through
                    // the WHERE clause. The text ends inside an open IN subquery that the next
                    // steps extend and then close.
                    subSelectPressResultSQL.CommandText =
                        @" FROM   result r LEFT OUTER JOIN product_information pi ON pi.product_information_id = r.product_information_id
                                            LEFT OUTER JOIN curve c ON c.result_id  =  r.result_id  
                                            LEFT OUTER JOIN supervision sv ON sv.result_id =  r.result_id
                                            LEFT OUTER JOIN axis a  ON a.axis_id    =  sv.axis_id
                                            LEFT OUTER JOIN observer_value ov ON ov.result_id = r.result_id
                                            LEFT OUTER JOIN observer o ON o.observer_id = ov.observer_id,
                                   controller con,
                                   project p,
                                   dataset d
                            WHERE  p.project_id      = r.project_id
                              AND  d.dataset_id      = r.dataset_id
                              AND  con.controller_id = r.controller_id
                              AND  r.result_id IN (SELECT   result_id
                                                   FROM     result";

                    // Subquery criteria must be appended before the closing parenthesis and the
                    // outer criteria after it; in the other order the AND conditions would land
                    // inside the subquery, where the aliases p, d, pi and sv are not defined.
                    subSelectPressResultSQL = AppendPressResultConditionSubquery(subSelectPressResultSQL, processResultQueryDefinition);
                    subSelectPressResultSQL.CommandText += ")";

                    subSelectPressResultSQL = AppendPressResultCondition(subSelectPressResultSQL, processResultQueryDefinition);
                    subSelectPressResultSQL.CommandText += " AND con.name = :controller";
                    // The controller is matched by the press control's HostName, the same value
                    // passed to every created result.
                    subSelectPressResultSQL.Parameters.AddWithValue("controller", pressControl.HostName);
                    // BETWEEN makes both ends of the time range inclusive. The count statement
                    // copies the text right after this, before GROUP BY and ORDER BY are added, so
                    // it counts over the plain filtered join.
                    if (processResultQueryDefinition.SearchCriteriaDateTime.Use)
                    {
                        subSelectPressResultSQL.CommandText += " AND r.point_in_time BETWEEN :point_in_time_start AND :point_in_time_end";
                        subSelectPressResultSQL.Parameters.AddWithValue("point_in_time_start", processResultQueryDefinition.SearchCriteriaDateTime.ToTimespan().From.Value);
                        subSelectPressResultSQL.Parameters.AddWithValue("point_in_time_end", processResultQueryDefinition.SearchCriteriaDateTime.ToTimespan().To.Value);
                    }

                    // counting statement
                    selectPressCountResultSQL.CommandText += subSelectPressResultSQL.CommandText;

                    // Eval of sub select condition
                    subSelectPressResultSQL.CommandText += @" GROUP BY r.point_in_time, a.index, sv.axis_id, r.product_information_id,
                                    pi.ident_1, pi.ident_2, pi.ident_3, pi.ident_4,
                                    c.curve_id, c.creation_time, c.id, c.file_name, c.curve_file,
                                    sv.classification,
                                    sv.work_integral,
                                    sv.max_force, sv.force_max_stroke, sv.max_stroke, sv.stroke_max_force,
                                    sv.offset_tolerance,
                                    sv.tolerance_file, sv.tolerance_file_name,
                                    sv.tol_type, sv.tol_logic, sv.tol_relevance, sv.tolerance_identifier,
                                    sv.tolerance_average_intersection, sv.tolerance_overflow, sv.tolerance_underflow,
                                    sv.tol_top_limit, sv.tol_bottom_limit, sv.tol_right_limit, sv.tol_left_limit,
                                    sv.tol_id, sv.tol_attribute, sv.tol_description, sv.tol_active,
                                    r.press_result, r.result_id, r.result_parameter_set_id,
                                    r.controller_property_name, r.controller_property_value,
                                    r.summarized_quality_observer, r.total_quality,
                                    p.name, d.name";

                    // Sort order
                    if (processResultQueryDefinition.NewestFirst)
                    {
                        // result_id breaks ties between results with equal times, so the order,
                        // and with it which rows fall under the limit, is stable across runs.
                        subSelectPressResultSQL.CommandText += " ORDER BY r.point_in_time DESC, r.result_id";
                    }
                    else
                    {
                        subSelectPressResultSQL.CommandText += " ORDER BY r.point_in_time ASC, r.result_id";
                    }
                    // create final statement
                    selectPressResultSQL.CommandText += subSelectPressResultSQL.CommandText;
                    // add parameter
                    foreach (var da in subSelectPressResultSQL.Parameters)
                    {
                        // Each parameter is cloned for both executed commands so each owns its own
                        // objects; the sub-select command is never executed. maximum_rows is added
                        // afterwards to the select only, so the count covers all matches.
                        selectPressResultSQL.Parameters.Add(((NpgsqlParameter)da).Clone());
                        selectPressCountResultSQL.Parameters.Add(((NpgsqlParameter)da).Clone());
                    }
                    // A limit of zero or below fetches every matching row.
                    if (processResultQueryDefinition.MaximumResultRows > 0)
                    {
                        selectPressResultSQL.CommandText += " FETCH FIRST :maximum_rows ROWS ONLY";
                        selectPressResultSQL.Parameters.AddWithValue("maximum_rows", processResultQueryDefinition.MaximumResultRows);
                    }

                    // bind the result of the query to a npgsql dataset

                    using (var dataSet = new DataSet("PressResult"))
                    {
                        dataSet.Locale = CultureInfo.InvariantCulture;

                        Logger.Debug("ReadPressControlResultHistory start execute select count(*)");
                        // COUNT returns a bigint, which arrives boxed as long, so it is unboxed to
                        // long before narrowing to int.
                        var countAllSearchResults = (int)(long)selectPressCountResultSQL.ExecuteScalar();
                        Logger.Debug("ReadPressControlResultHistory end execute select count(*) -> " + countAllSearchResults);

                        var countReturnSearchResults = countAllSearchResults;
                        numberOfRowsBeforeTruncation = -1;

                        Logger.Debug(selectPressResultSQL.CommandText);
                        foreach (var para in selectPressResultSQL.Parameters)
                        {
                            var paramNpgsql = (NpgsqlParameter)para;
                            Logger.Debug(paramNpgsql.ParameterName + " : " + paramNpgsql.Value);
                        }
                        Logger.Debug("ReadPressControlResultHistory start execute select");
                        using (var dataAdapter = new NpgsqlDataAdapter(selectPressResultSQL))
                        {
                            Logger.Debug("ReadPressControlResultHistory end execute select");
                            dataAdapter.Fill(dataSet, "Results");
                            Logger.Debug("ReadPressControlResultHistory end fill data to dataset");

                            // Example: limit 500 and a count of 1200 processes 500 rows and
                            // reports 1200 as the count before truncation. Otherwise the count
                            // itself is used as the number of rows read from the filled table.
                            if (processResultQueryDefinition.MaximumResultRows > 0 && countAllSearchResults > processResultQueryDefinition.MaximumResultRows)
                            {
                                countReturnSearchResults = processResultQueryDefinition.MaximumResultRows;
                                numberOfRowsBeforeTruncation = countAllSearchResults;
                            }

                            // Half of this control's share is reported at once after the query and
                            // the other half spread over the rows. Example: start 20 and share 30
                            // report 35 first, then with 200 rows add 0.075 per row up to 50. With
                            // no rows the step is not a finite number, but the loop does not run.
                            var total = startProgress + progress/2d;
                            var progressStep = progress/2d/countReturnSearchResults;
                            ProgressMessageNotification(progressMessageNotification, (int)total);
                            for (int rowIndex = 0; rowIndex < countReturnSearchResults; rowIndex++)
                            {
                                // The still-open connection is passed because CreateProcessResult
                                // reads the curve file through it.
                                processResults.Add(CreateProcessResult(connection,
                                    dataSet.Tables["Results"].Rows[rowIndex], pressControl.HostName));

                                // calculate progress
                                total += progressStep;
                                ProgressMessageNotification(progressMessageNotification, (int)total);
                            }
                        }
                    }

                    var finished = DateTime.Now;
                    // A tick is 100 nanoseconds, so dividing the tick difference by 10000 gives
                    // milliseconds.
                    Logger.Debug("ReadPressControlResultHistory end: " + ((finished.Ticks - start.Ticks)/10000) + " milliseconds for " +
                        processResults.Count + " returned results");
                    return processResults.ToArray();
                }
                catch (Exception e)
                {
                    // Any failure, including one from building a result, is logged and rethrown as
                    // DataAccessException with the original as inner exception.
                    string message = String.Format(CultureInfo.InvariantCulture,
                        Resources.E_ReadPressControlResultHistory, e.Message);
                    Logger.Error(message);
                    throw new DataAccessException(message, e);
                }
            }
        }
    }
}
