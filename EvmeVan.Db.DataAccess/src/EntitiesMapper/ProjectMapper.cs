/*
 * Maps a controller's project to the project table, looked up by name and controller id. New rows
 * are inserted as active with an optional archive file reference, and a separate query returns the
 * controller's active project. Updates are rejected with an exception.
 */
using System;
using Npgsql;

namespace EvmeVan.Db.DataAccess.EntitiesMapper
{
    internal class ProjectMapper : BaseDataMapper
    {
        public ProjectMapper()
        {
            SequenceName = "project_project_id_seq";
        }

        /// <summary>
        /// Nullable; the value goes unchanged into archive_file on insert.
        /// </summary>
        public Int32? ArchiveFile { get; set; }

        public Int64 ControllerId { get; set; }

        /// <summary>
        /// Requires ControllerId. Returns 0 when the controller has no active project; with several
        /// active rows, the first one returned is used.
        /// </summary>
        public Int64 FindActiveProject(NpgsqlConnection connection)
        {
            var command = connection.CreateCommand();

            command.CommandText =
                @"SELECT project_id
                  FROM   project
                  WHERE  active        = 'true'
                    AND  controller_id = :controller_id";
            command.Parameters.AddWithValue("controller_id", ControllerId);

            var o = command.ExecuteScalar();

            return o == null ? 0 : (int) o;
        }

        public string ProjectName { get; set; }

        #region Implementation of BaseDataMapper
        protected override NpgsqlCommand FindIdCommand(NpgsqlCommand command)
        {
            command.CommandText =
                @"SELECT project_id
                  FROM   project
                  WHERE  name          = :name
                    AND  controller_id = :controller_id";
            // The project name is matched exactly, together with the controller.
            command.Parameters.AddWithValue("name", ProjectName);
            command.Parameters.AddWithValue("controller_id", ControllerId);
            return command;
        }

        protected override NpgsqlCommand InsertCommand(NpgsqlCommand insertCommand)
        {
            insertCommand.CommandText =
                @"INSERT INTO project (name, active, controller_id, archive_file) 
                  VALUES              (:name, 'true', :controller_id, :archive_file)";
            insertCommand.Parameters.AddWithValue("name", ProjectName);
            insertCommand.Parameters.AddWithValue("controller_id", ControllerId);
            insertCommand.Parameters.AddWithValue("archive_file", ArchiveFile);
            return insertCommand;
        }

        protected override NpgsqlCommand UpdateCommand(NpgsqlCommand updateCommand)
        {
            // Throws on every call, so existing project rows are never modified through this
            // mapper.
            throw new InvalidOperationException(
                "Update for project not supported any more. (Instead a new project variant should be stored)");
        }

        #endregion
    }
}
