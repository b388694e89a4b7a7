/*
 * Maps a project's system data set to the dataset table, finding rows by name within a project.
 * Inserts create the row already active. The update hook only reactivates an existing row of the
 * same name and leaves its description as stored. A separate query returns the active data set of
 * a project.
 */
using System;
using Npgsql;
using EvmeVan.EntityModel.ProcessPreset;

namespace EvmeVan.Db.DataAccess.EntitiesMapper
{
    internal class DataSetMapper : BaseDataMapper
    {
        public DataSetMapper()
        {
            SequenceName = "dataset_dataset_id_seq";
        }


        /// <summary>
        /// Requires ProjectId. Returns 0 when the project has no active data set; if several rows
        /// are active, ExecuteScalar takes the first one the database returns.
        /// </summary>
        public Int64 FindActiveDataset(NpgsqlConnection connection)
        {
            var command = connection.CreateCommand();

            command.CommandText =
                @"SELECT dataset_id
                  FROM   dataset
                  WHERE  active     = 'true'
                    AND  project_id = :project_id";
            command.Parameters.AddWithValue("project_id", ProjectId);

            var o = command.ExecuteScalar();

            return o == null ? 0 : (int) o;
        }

        public Int64 ProjectId { get; set; }

        /// <summary>
        /// Its Name identifies the row, together with ProjectId, in lookup, insert and update.
        /// Description is written only on insert.
        /// </summary>
        public SystemDataSet SystemDataSet { get; set; }

        #region Overrides of BaseDataMapper

        protected override NpgsqlCommand FindIdCommand(NpgsqlCommand command)
        {
            command.CommandText =
                "SELECT dataset_id FROM dataset WHERE name = :name AND project_id = :project_id";
            command.Parameters.AddWithValue(":name", SystemDataSet.Name);
            command.Parameters.AddWithValue(":project_id", ProjectId);
            return command;
        }

        protected override NpgsqlCommand InsertCommand(NpgsqlCommand insertCommand)
        {
            insertCommand.CommandText =
                @"INSERT INTO dataset (name,  description,  active, project_id)
                          VALUES     (:name, :description, 'true', :project_id)";
            insertCommand.Parameters.AddWithValue("name", SystemDataSet.Name);
            insertCommand.Parameters.AddWithValue("description", SystemDataSet.Description);
            insertCommand.Parameters.AddWithValue("project_id", ProjectId);
            return insertCommand;
        }

        protected override NpgsqlCommand UpdateCommand(NpgsqlCommand updateCommand)
        {
            // This statement sets only this data set's flag; it never clears the flag of other
            // data sets in the project.
            updateCommand.CommandText =
                @"UPDATE dataset
                  SET    active = 'true'
                  WHERE  name       = :name
                    AND  project_id = :project_id";
            updateCommand.Parameters.AddWithValue("name", SystemDataSet.Name);
            updateCommand.Parameters.AddWithValue("project_id", ProjectId);
            return updateCommand;
        }

        #endregion
    }
}
