/*
 * Stores a named setting value per project and optional axis in the setting table, inserting when
 * no row matches that key and otherwise updating its value. No SequenceName is set, so StoreRow
 * returns 0 after an insert and the found id after an update.
 */
namespace EvmeVan.Db.DataAccess.EntitiesMapper
{
    using Npgsql;


    internal class SettingMapper : BaseDataMapper
    {
        /// <summary>
        /// Null stands for a setting that belongs to no axis.
        /// </summary>
        public long? AxisId { get; set; }

        public string Name { get; set; }

        public long ProjectId { get; set; }

        public string Value { get; set; }

        protected override NpgsqlCommand FindIdCommand(NpgsqlCommand command)
        {
            // Both sides of the axis test go through COALESCE, so a null AxisId finds a row with
            // NULL axis_id; an AxisId of 0 matches that same row.
            command.CommandText = @"SELECT setting_id
                                    FROM   setting
                                    WHERE  name                 = :name
                                      AND  COALESCE(axis_id, 0) =  COALESCE(:axis_id, 0)
                                      AND  project_id           = :project_id";

            command.Parameters.AddWithValue("name", Name);
            command.Parameters.AddWithValue("axis_id", AxisId);
            command.Parameters.AddWithValue("project_id", ProjectId);

            return command;
        }

        protected override NpgsqlCommand InsertCommand(NpgsqlCommand insertCommand)
        {
            insertCommand.CommandText = @"INSERT INTO setting (name,   value,  axis_id,  project_id)
                                                       VALUES (:name, :value, :axis_id, :project_id)";

            insertCommand.Parameters.AddWithValue("name", Name);
            insertCommand.Parameters.AddWithValue("value", Value);
            insertCommand.Parameters.AddWithValue("axis_id", AxisId);
            insertCommand.Parameters.AddWithValue("project_id", ProjectId);

            return insertCommand;
        }

        protected override NpgsqlCommand UpdateCommand(NpgsqlCommand updateCommand)
        {
            // Only value is updated; name, axis and project form the key, the same as in the
            // lookup.
            updateCommand.CommandText = @"UPDATE setting
                                          SET    value = :value
                                          WHERE  name                 = :name
                                            AND  COALESCE(axis_id, 0) =  COALESCE(:axis_id, 0)
                                            AND  project_id           = :project_id";

            updateCommand.Parameters.AddWithValue("value", Value);
            updateCommand.Parameters.AddWithValue("name", Name);
            updateCommand.Parameters.AddWithValue("axis_id", AxisId);
            updateCommand.Parameters.AddWithValue("project_id", ProjectId);
            
            return updateCommand;
        }
    }
}
