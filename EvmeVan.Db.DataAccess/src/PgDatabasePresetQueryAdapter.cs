/*
 * Builds preset entities from column values and reads, for each press control, the history of its
 * projects. The static Create helpers turn raw values into ParameterDefinition, Parameter and
 * Tolerance objects, choosing the choice variants when choice arrays are present.
 * LoadPressControlHistory uses the connection string taken at construction and opens one
 * connection. It runs one query on v_preset_project per press control and returns one
 * PressControlPresetHistory per name, in the order of the names. Only project names and validity
 * times are filled; the event and sub-history arrays stay empty.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using log4net;
using Npgsql;
using EvmeVan.Db.Common;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.Chronological.Events;
using EvmeVan.EntityModel.ProcessPreset;

namespace EvmeVan.Db.DataAccess
{
    /// <summary>
    /// An adapter for PostgreSQL preset queries; its helpers create the preset entities of the rows read.
    /// </summary>
    internal class PgDatabasePresetQueryAdapter
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(PgDatabasePresetQueryAdapter));

        private readonly string _connectionString;

        internal PgDatabasePresetQueryAdapter(AccountDescription databaseAccount)
        {
            // Only the string is kept, so later changes to the account do not reach this adapter.
            _connectionString = databaseAccount.ConnectionString;
        }

        internal static ParameterDefinition CreateParameterDefinition(int id, string name, double minValue, double maxValue, string unit,
            int[] choiceIndices, double[] choiceValues, string[] choiceTexts)
        {
            // A non-empty index array makes a choice parameter. A null or empty one gives a plain
            // parameter, and the value and text arrays are then ignored.
            if (choiceIndices != null && choiceIndices.Length > 0)
            {
                return new ChoiceParameterDefinition(id, name, minValue, maxValue, unit,
                    CreateChoiceEntries(choiceIndices, choiceValues, choiceTexts));
            }
            return new ParameterDefinition(id, name, minValue, maxValue, unit);
        }

        /// <summary>
        /// Follows the same choice rule as CreateParameterDefinition and passes the pointer, scale,
        /// data group and symbol through unchanged.
        /// </summary>
        internal static ParameterDefinition CreateParameterDefinition_1(int id, string name, double minValue, double maxValue, string unit,
            int pointer, double scale, int dataGroup, string symbol, int[] choiceIndices, double[] choiceValues, string[] choiceTexts)
        {
            if (choiceIndices != null && choiceIndices.Length > 0)
            {
                return new ChoiceParameterDefinition(id, name, minValue, maxValue, unit, pointer, scale, dataGroup, symbol,
                    CreateChoiceEntries(choiceIndices, choiceValues, choiceTexts));
            }
            return new ParameterDefinition(id, name, minValue, maxValue, unit, pointer, scale, dataGroup, symbol);
        }

        internal static Parameter CreateParameter(ParameterDefinition parameterDefinition, double value)
        {
            var choiceParameterDefinition = parameterDefinition as ChoiceParameterDefinition;
            if (choiceParameterDefinition != null)
            {
                // Exact double equality picks the entry, and with duplicate choice values the
                // first one wins. With no match, for example 2.5 against choice values 1.0 and
                // 2.0, the index is -1.
                ChoiceEntry selected = choiceParameterDefinition.GetChoiceEntries().FirstOrDefault(c => c.ChoiceValue == value);
                return new Parameter(parameterDefinition,
                    new ChoiceParameterValue(parameterDefinition.Id, value, selected != null ? selected.ChoiceIndex : -1));
            }
            return new Parameter(parameterDefinition, new ParameterValue(parameterDefinition.Id, value));
        }

        /// <summary>
        /// Creates the tolerance named by <paramref name="typeName"/> (ForceTolerance or StrokeTolerance), else null.
        /// </summary>
        internal static Tolerance CreateTolerance(string typeName, int id, double top, double left, double bottom, double right,
            bool active, int attribute, string description, string logicText, string relevanceText)
        {
            // A null or empty text falls back to Normal or Always. Enum.Parse here is
            // case-sensitive and throws ArgumentException for an unknown name.
            ToleranceLogic logic = string.IsNullOrEmpty(logicText)
                ? ToleranceLogic.Normal
                : (ToleranceLogic)Enum.Parse(typeof(ToleranceLogic), logicText);
            ToleranceRelevance relevance = string.IsNullOrEmpty(relevanceText)
                ? ToleranceRelevance.Always
                : (ToleranceRelevance)Enum.Parse(typeof(ToleranceRelevance), relevanceText);
            // typeName must equal the bare class name exactly and case-sensitively. Any other name
            // yields null, which callers must handle.
            if (typeName == typeof(ForceTolerance).Name)
            {
                return new ForceTolerance(id, top, left, bottom, right, active, attribute, description, logic, relevance);
            }
            if (typeName == typeof(StrokeTolerance).Name)
            {
                return new StrokeTolerance(id, top, left, bottom, right, active, attribute, description, logic, relevance);
            }
            return null;
        }

        /// <summary>
        /// Reads for each chosen press control the projects valid in the chosen period.
        /// </summary>
        internal PressControlPresetHistory[] LoadPressControlHistory(ProcessPresetQueryDefinition processPresetQueryDefinition,
            ProgressMessageNotification progressMessageNotification)
        {
            // Without a press-control criterion, every press control in the database is read. The
            // name list is fetched before the connection opens.
            string[] pressControlNames = processPresetQueryDefinition.SearchCriteriaPressControl.Use
                ? processPresetQueryDefinition.SearchCriteriaPressControl.SearchValues()
                : PgDatabaseQueryAdapter.GetPressControlList(_connectionString);
            var histories = new List<PressControlPresetHistory>();
            using (var connection = new NpgsqlConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    foreach (string pressControlName in pressControlNames)
                    {
                        // A new command is created per press control, so parameters from the
                        // previous round do not carry over.
                        NpgsqlCommand command = connection.CreateCommand();
                        command.CommandText = "SELECT project, point_in_time, valid_until FROM v_preset_project WHERE controller = :controller";
                        command.Parameters.AddWithValue("controller", pressControlName);
                        if (processPresetQueryDefinition.SearchCriteriaDateTime.Use)
                        {
                            // This is an overlap test: a project qualifies if it started by the
                            // period end and is still valid at the period start. A null
                            // valid_until becomes period_end, which means open-ended. For example,
                            // a project created on day 1 with no valid_until, queried for days 5
                            // to 10, passes because 1 ≤ 10 and 10 ≥ 5.
                            command.CommandText += " AND point_in_time <= :period_end AND COALESCE(valid_until, :period_end) >= :period_start";
                            // Both bounds must be set when the date criterion is in use. Value on
                            // a missing bound throws, and the catch below turns that into a
                            // DataAccessException.
                            command.Parameters.AddWithValue("period_start", processPresetQueryDefinition.SearchCriteriaDateTime.ToTimespan().From.Value);
                            command.Parameters.AddWithValue("period_end", processPresetQueryDefinition.SearchCriteriaDateTime.ToTimespan().To.Value);
                        }
                        // The helper's returned command replaces the local one before ORDER BY is
                        // appended, so the ordering clause stays last.
                        command = PgDatabaseAdapterUtil.AppendConditionForProjectVariants(command, "AND", "project",
                            processPresetQueryDefinition.SearchCriteriaProject);
                        command.CommandText += " ORDER BY point_in_time";

                        var projectHistories = new List<ProjectHistory>();
                        using (NpgsqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var projectHistory = new ProjectHistory
                                                     {
                                                         ProjectName = reader.GetString(0),
                                                         Added = new Timestamp(reader.GetDateTime(1)),
                                                         Deleted = reader.IsDBNull(2) ? null : new Timestamp(reader.GetDateTime(2))
                                                     };
                                // This query supplies only the name and times, so the four
                                // collections are set to empty arrays rather than left unset.
                                projectHistory.SetProjectEvents(new ProjectEvent[0]);
                                projectHistory.SetDataSetEvents(new DataSetEvent[0]);
                                projectHistory.SetParameterHistories(new ParameterHistory[0]);
                                projectHistory.SetToleranceHistories(new ToleranceHistory[0]);
                                projectHistories.Add(projectHistory);
                            }
                        }
                        var history = new PressControlPresetHistory { PressControl = new PressControl(pressControlName) };
                        history.SetProjectHistories(projectHistories.ToArray());
                        histories.Add(history);
                    }
                }
                catch (Exception e)
                {
                    string message = string.Format(CultureInfo.InvariantCulture, Resources.E_GetProjectPreset, string.Join(", ", pressControlNames),
                        e.Message);
                    Logger.Error(message);
                    throw new DataAccessException(message, e);
                }
            }
            return histories.ToArray();
        }

        private static ChoiceEntry[] CreateChoiceEntries(int[] choiceIndices, double[] choiceValues, string[] choiceTexts)
        {
            // The result has one entry per choice index. A shorter or null value or text array is
            // padded with 0.0 or the empty string. For example, indices [0,1,2] with values [5.0]
            // give the values 5.0, 0.0 and 0.0.
            var choiceEntries = new ChoiceEntry[choiceIndices.Length];
            for (int i = 0; i < choiceIndices.Length; i++)
            {
                choiceEntries[i] = new ChoiceEntry(choiceIndices[i],
                    choiceValues != null && i < choiceValues.Length ? choiceValues[i] : 0.0,
                    choiceTexts != null && i < choiceTexts.Length ? choiceTexts[i] : string.Empty);
            }
            return choiceEntries;
        }
    }
}
