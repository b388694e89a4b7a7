/*
 * Maps an axis of a project to a row of the axis table, identified by the axis's zero-based number
 * and the project id. A direct query returns an existing row id. The overridden command hooks fill
 * the lookup and insert statements, and the update hook supplies no command.
 */
using System;
using Npgsql;

namespace EvmeVan.Db.DataAccess.EntitiesMapper
{
    internal class AxisMapper : BaseDataMapper
    {
        public AxisMapper()
        {
            SequenceName = "axis_axis_id_seq";
        }

        /// <summary>
        /// Its ZeroBasedNumber becomes the index column; for example, the first axis is stored with
        /// index 0.
        /// </summary>
        public EntityModel.Axis Axis { get; set; }

        /// <summary>
        /// Both Axis and ProjectId must be set before calling. Returns 0 when no row matches,
        /// because ExecuteScalar then yields null.
        /// </summary>
        public Int64 FindAxis(NpgsqlConnection connection)
        {
            var command = connection.CreateCommand();

            command.CommandText =
                @"SELECT axis_id
                  FROM   axis
                  WHERE  index      = :index
                    AND  project_id = :project_id";
            command.Parameters.AddWithValue("index", Axis.ZeroBasedNumber);
            command.Parameters.AddWithValue("project_id", ProjectId);

            var o = command.ExecuteScalar();

            return o == null? 0 : (int)o;
        }

        public Int64 ProjectId { get; set; }

        #region Implementation of BaseDataMapper

        protected override NpgsqlCommand FindIdCommand(NpgsqlCommand command)
        {
            command.CommandText =
                @"SELECT axis_id
                  FROM   axis
                  WHERE  index      = :index
                    AND  project_id = :project_id";
            command.Parameters.AddWithValue(":index", Axis.ZeroBasedNumber);
            command.Parameters.AddWithValue(":project_id", ProjectId);
            return command;
        }

        protected override NpgsqlCommand InsertCommand(NpgsqlCommand insertCommand)
        {
            insertCommand.CommandText =
                @"INSERT INTO axis (index, project_id)
                          VALUES (:index, :project_id)";
            insertCommand.Parameters.AddWithValue(":index", Axis.ZeroBasedNumber);
            insertCommand.Parameters.AddWithValue(":project_id", ProjectId);
            return insertCommand;
        }

        protected override NpgsqlCommand UpdateCommand(NpgsqlCommand updateCommand)
        {
            // Returns null instead of a command, so this mapper builds no update statement for
            // axis rows.
            return null;
        }

        #endregion Implementation of BaseDataMapper
    }
}
