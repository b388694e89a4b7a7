/*
 * Maps process-preset parameters to the parameter table, keyed by the parameter's numeric id, its
 * project and optionally an axis. Assigning either a definition or a value also sets Id, so the
 * mapper needs one of them before any command is built. Inserting writes the definition: range and
 * unit for plain parameters, or three parallel choice arrays for choice parameters. Updating
 * writes either a new value or refreshed definition text and choices, depending on which object is
 * set.
 */
using System;
using Npgsql;
using NpgsqlTypes;
using EvmeVan.Db.DataAccess.Sql;
using EvmeVan.Db.Services;
using EvmeVan.EntityModel.ProcessPreset;

namespace EvmeVan.Db.DataAccess.EntitiesMapper
{
    internal class ParameterMapper : BaseDataMapper
    {
        private ParameterDefinition _parameterDefinition;
        private ParameterValue _parameterValue;

        public ParameterMapper()
        {
            SequenceName = "parameter_parameter_id_seq";
        }

        /// <summary>
        /// Null for parameters that do not belong to an axis; the lookup treats null and 0 alike.
        /// </summary>
        public Int64? AxisId { get; set; }

        /// <summary>
        /// Written on insert and on value updates, but not by the definition update.
        /// </summary>
        public bool ChangedByUser { get; set; }

        public Int32 Id { get; set; }

        /// <summary>
        /// Setting this copies value.Id into Id, so assigning null throws NullReferenceException.
        /// Whichever of this and ParameterValue is assigned last decides Id.
        /// </summary>
        public ParameterDefinition ParameterDefinition
        {
            get { return _parameterDefinition; }
            set
            {
                _parameterDefinition = value;
                Id = value.Id;
            }
        }

        /// <summary>
        /// Takes priority over ParameterDefinition in UpdateCommand when both are set.
        /// </summary>
        public ParameterValue ParameterValue
        {
            get { return _parameterValue; }
            set
            {
                _parameterValue = value;
                Id = value.Id;
            }
        }

        public Int64 ProjectId { get; set; }

        #region Implementation of BaseDataMapper

        protected override NpgsqlCommand FindIdCommand(NpgsqlCommand command)
        {
            command.CommandText =
                @"SELECT parameter_id
                  FROM   parameter
                  WHERE  id                   = :id
                    AND  COALESCE(axis_id, 0) =  COALESCE(:axis_id, 0)
                    AND  project_id           = :project_id";
            command.Parameters.AddWithValue("id", Id);
            command.Parameters.AddWithValue("axis_id", AxisId);
            command.Parameters.AddWithValue("project_id", ProjectId);

            return command;
        }

        protected override NpgsqlCommand InsertCommand(NpgsqlCommand insertCommand)
        {
            insertCommand.CommandText =
                @"INSERT INTO parameter (id,            name,
                                         min_value,     max_value,     unit, 
                                         choice_index,  choice_value,  choice_text,
                                         project_id,    axis_id,       changed_by_user)
                                VALUES (:id,           :name,
                                        :min_value,    :max_value,    :unit,
                                        :choice_index, :choice_value, :choice_text,
                                        :project_id,   :axis_id,      :changed_by_user)";

            // These defaults stay for whichever branch does not apply: choice parameters keep a
            // null range and an empty unit, and plain parameters keep null choice arrays.
            double? minValue = null;
            double? maxValue = null;
            var unit = String.Empty;
            int[] choiceIndex = null;
            string[] choiceText = null;
            double[] choiceValue = null;

            // Insert always reads ParameterDefinition, even when the mapper was filled through
            // ParameterValue.
            var choiceParameterDefinition = ParameterDefinition as ChoiceParameterDefinition;

            if (choiceParameterDefinition != null)
            {
                // The entries are split into three arrays of equal length, with index i in each
                // describing the same choice; for example, three entries give three-element index,
                // text and value arrays.
                var choiceEntries = choiceParameterDefinition.GetChoiceEntries();
                choiceIndex = new int[choiceEntries.Length];
                choiceText = new string[choiceEntries.Length];
                choiceValue = new double[choiceEntries.Length];
                for (var i = 0; i < choiceEntries.Length; ++i)
                {
                    choiceIndex[i] = choiceEntries[i].ChoiceIndex;
                    choiceText[i] = choiceEntries[i].ChoiceText;
                    choiceValue[i] = choiceEntries[i].ChoiceValue;
                }
            }
            else
            {
                minValue = ParameterDefinition.MinimumValue;
                maxValue = ParameterDefinition.MaximumValue;
                unit = ParameterDefinition.DimensionUnit;
            }

            insertCommand.Parameters.AddWithValue("id", Id);
            insertCommand.Parameters.AddWithValue("name", ParameterDefinition.Name);
            insertCommand.Parameters.AddWithValue("min_value", minValue);
            insertCommand.Parameters.AddWithValue("max_value", maxValue);
            insertCommand.Parameters.AddWithValue("unit", unit);
            insertCommand.Parameters.AddWithValue("choice_index", choiceIndex);
            insertCommand.Parameters.AddWithValue("choice_value", choiceValue);
            insertCommand.Parameters.AddWithValue("choice_text", choiceText);
            insertCommand.Parameters.AddWithValue("project_id", ProjectId);
            insertCommand.Parameters.AddWithValue("axis_id", AxisId);
            insertCommand.Parameters.AddWithValue("changed_by_user", ChangedByUser );

            return insertCommand;
        }

        protected override NpgsqlCommand UpdateCommand(NpgsqlCommand updateCommand)
        {
            // A value update matches on id and project only, so every row with that id in the
            // project gets the value, whatever its axis.
            if (ParameterValue != null)
            {
                updateCommand.CommandText =
                    @"UPDATE parameter
                      SET    value           = :value,
                             changed_by_user = :changed_by_user
                      WHERE  id         = :id
                        AND  project_id = :project_id";
                updateCommand.Parameters.AddWithValue("value", ParameterValue.Value);
                updateCommand.Parameters.AddWithValue("changed_by_user", ChangedByUser);
                updateCommand.Parameters.AddWithValue("id", Id);
                updateCommand.Parameters.AddWithValue("project_id", ProjectId);

                return updateCommand;
            }

            // The definition update rewrites name, unit and choices but not the range. For a plain
            // parameter the cast fails, and the choice arrays are passed as null.
            if (ParameterDefinition != null)
            {
                int[] choiceIndex = null;
                string[] choiceText = null;
                double[] choiceValue = null;

                var choiceParameterDefinition = ParameterDefinition as ChoiceParameterDefinition;

                if (choiceParameterDefinition != null)
                {
                    var choiceEntries = choiceParameterDefinition.GetChoiceEntries();
                    choiceIndex = new int[choiceEntries.Length];
                    choiceText = new string[choiceEntries.Length];
                    choiceValue = new double[choiceEntries.Length];
                    for (var i = 0; i < choiceEntries.Length; ++i)
                    {
                        choiceIndex[i] = choiceEntries[i].ChoiceIndex;
                        choiceText[i] = choiceEntries[i].ChoiceText;
                        choiceValue[i] = choiceEntries[i].ChoiceValue;
                    }
                }
                updateCommand.CommandText =
                    @"UPDATE parameter
                      SET    name         = :name,
                             unit         = :unit,
                             choice_index = :choice_index,
                             choice_text  = :choice_text,
                             choice_value = :choice_value
                      WHERE  id         = :id
                        AND  project_id = :project_id";
                updateCommand.Parameters.AddWithValue("name", ParameterDefinition.Name);
                // Unit is taken from the definition for both kinds, unlike the insert, which uses
                // an empty unit for choice parameters.
                updateCommand.Parameters.AddWithValue("unit", ParameterDefinition.DimensionUnit);
                updateCommand.Parameters.AddWithValue("choice_index", choiceIndex);
                updateCommand.Parameters.AddWithValue("choice_text", choiceText);
                updateCommand.Parameters.AddWithValue("choice_value", choiceValue);
                updateCommand.Parameters.AddWithValue("id", Id);
                updateCommand.Parameters.AddWithValue("project_id", ProjectId);

                return updateCommand;
            }

            // Neither object is set, so no update command is produced.
            return null;
        }

        #endregion Implementation of BaseDataMapper
    }
}
