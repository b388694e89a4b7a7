/*
 * Records which dataset a project uses as its system dataset, with project_id as the row key:
 * StoreRow finds the row by project, then inserts it or rewrites its dataset_id.
 */
namespace EvmeVan.Db.DataAccess.EntitiesMapper
{
    using Npgsql;

    internal class SystemDataSetMapper : BaseDataMapper
    {
        public SystemDataSetMapper()
        {
            // This lets the base class read the new system_dataset_id with currval after an
            // insert.
            SequenceName = "system_dataset_system_dataset_id_seq";
        }

        public long DatasetId { get; set; }

        public long ProjectId { get; set; }

        protected override NpgsqlCommand FindIdCommand(NpgsqlCommand command)
        {
            // Only the project identifies the row, so storing another DatasetId for the same
            // project replaces the previous one.
            command.CommandText = @"SELECT system_dataset_id FROM system_dataset WHERE project_id = :project_id";
            command.Parameters.AddWithValue(":project_id", ProjectId);

            return command;
        }

        protected override NpgsqlCommand InsertCommand(NpgsqlCommand insertCommand)
        {
            insertCommand.CommandText = @"INSERT INTO system_dataset (project_id,  dataset_id)
                                     VALUES (:project_id, :dataset_id)";

            insertCommand.Parameters.AddWithValue("project_id", ProjectId);
            insertCommand.Parameters.AddWithValue("dataset_id", DatasetId);

            return insertCommand;
        }

        protected override NpgsqlCommand UpdateCommand(NpgsqlCommand updateCommand)
        {
            updateCommand.CommandText =
                @"UPDATE system_dataset
                  SET    dataset_id = :dataset_id
                  WHERE  project_id = :project_id";
          
            updateCommand.Parameters.AddWithValue("dataset_id", DatasetId);
            updateCommand.Parameters.AddWithValue("project_id", ProjectId);

            return updateCommand;
        }
    }
}
