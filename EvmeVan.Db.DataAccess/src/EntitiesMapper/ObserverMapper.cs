/*
 * Maps an observer definition to the observer table, keyed by the definition's Id, an optional
 * axis and the project. ObserverDefinition has to be set before StoreRow, because every command
 * reads from it. No SequenceName is set here, so the base class returns 0 as the id after an
 * insert.
 */
namespace EvmeVan.Db.DataAccess.EntitiesMapper
{
    using Npgsql;

    using EvmeVan.EntityModel.ProcessPreset;

    internal class ObserverMapper : BaseDataMapper
    {
        /// <summary>
        /// Null means the observer has no axis, and it is then written as NULL into axis_id.
        /// </summary>
        public long? AxisId { get; set; }

        public ObserverDefinition ObserverDefinition { get; set; }

        public long ProjectId { get; set; }

        protected override NpgsqlCommand FindIdCommand(NpgsqlCommand command)
        {
            // COALESCE turns a NULL axis_id and a null AxisId into the same value, so axis-less
            // observers can match, which plain = on NULL never does. Example: AxisId null and a
            // row with axis_id NULL both become 0 and match.
            command.CommandText = @"SELECT observer_id
                  FROM   observer
                  WHERE  id                   = :id
                    AND  COALESCE(axis_id, 0) = COALESCE(:axis_id, 0)
                    AND  project_id           = :project_id";

            command.Parameters.AddWithValue("id", ObserverDefinition.Id);
            command.Parameters.AddWithValue("axis_id", AxisId);
            command.Parameters.AddWithValue("project_id", ProjectId);

            return command;
        }

        protected override NpgsqlCommand InsertCommand(NpgsqlCommand insertCommand)
        {
            insertCommand.CommandText = @"INSERT INTO observer (id,  name,  unit,  project_id,  axis_id,  type,  has_minimum,  has_maximum)
                               VALUES (:id, :name, :unit, :project_id, :axis_id, :type, :has_minimum, :has_maximum)";

            insertCommand.Parameters.AddWithValue("id", ObserverDefinition.Id);
            insertCommand.Parameters.AddWithValue("name", ObserverDefinition.Name);
            insertCommand.Parameters.AddWithValue("unit", ObserverDefinition.DimensionUnit);
            insertCommand.Parameters.AddWithValue("project_id", ProjectId);
            insertCommand.Parameters.AddWithValue("axis_id", AxisId);
            // The enum is stored as its name string, which the result model turns back into
            // ObserverType with Enum.Parse.
            insertCommand.Parameters.AddWithValue("type", ObserverDefinition.Type.ToString());
            insertCommand.Parameters.AddWithValue("has_minimum", ObserverDefinition.HasMinimum);
            insertCommand.Parameters.AddWithValue("has_maximum", ObserverDefinition.HasMaximum);

            return insertCommand;
        }

        protected override NpgsqlCommand UpdateCommand(NpgsqlCommand updateCommand)
        {
            // The key columns id, axis_id and project_id are used only to find the row and are
            // never changed.
            updateCommand.CommandText = @"UPDATE observer
                  SET    name        = :name,
                         unit        = :unit,
                         type        = :type,
                         has_minimum = :has_minimum,
                         has_maximum = :has_maximum
                  WHERE  id                    = :id
                    AND  COALESCE(axis_id, -1) = COALESCE(:axis_id, -1)
                    AND  project_id            = :project_id";

            updateCommand.Parameters.AddWithValue("name", ObserverDefinition.Name);
            updateCommand.Parameters.AddWithValue("unit", ObserverDefinition.DimensionUnit);
            updateCommand.Parameters.AddWithValue("type", ObserverDefinition.Type.ToString());
            updateCommand.Parameters.AddWithValue("has_minimum", ObserverDefinition.HasMinimum);
            updateCommand.Parameters.AddWithValue("has_maximum", ObserverDefinition.HasMaximum);
            updateCommand.Parameters.AddWithValue("id", ObserverDefinition.Id);
            updateCommand.Parameters.AddWithValue("axis_id", AxisId);
            updateCommand.Parameters.AddWithValue("project_id", ProjectId);

            return updateCommand;
        }
    }
}
