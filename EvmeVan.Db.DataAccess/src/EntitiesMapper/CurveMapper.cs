/*
 * Stores one curve file of a process result. The binary content is written first as a separate
 * object, then a curve row links that object to its result and axis. The lookup and update hooks
 * return null.
 */
using System;
using Npgsql;
using EvmeVan.EntityModel.ProcessResult;

namespace EvmeVan.Db.DataAccess.EntitiesMapper
{
    internal class CurveMapper : BaseDataMapper
    {
        public CurveMapper()
        {
            SequenceName = "curve_curve_id_seq";
        }

        public Int64 AxisId { get; set; }

        public CurveFile CurveFile { get; set; }

        public Int64 ResultId { get; set; }

        /// <summary>
        /// Set only by StoreRow from the binary write, and read by InsertCommand for the curve_file
        /// column.
        /// </summary>
        private Int64 CurveFileId { get; set; }

        public Int64 StoreRow(NpgsqlConnection connection)
        {
            // Must run before base.StoreRow, since InsertCommand takes CurveFileId from this
            // write; the other order would insert whatever id was held before.
            CurveFileId = WriteObject(connection, CurveFile.GetBinaryContent());
            return base.StoreRow(connection);
        }

        #region Implementation of BaseDataMapper

        protected override NpgsqlCommand FindIdCommand(NpgsqlCommand command)
        {
            return null;
        }

        protected override NpgsqlCommand InsertCommand(NpgsqlCommand insertCommand)
        {
            insertCommand.CommandText =
                @"INSERT INTO curve (creation_time,  id,  file_name,  curve_file,  result_id,  axis_id) 
                  VALUES           (:creation_time, :id, :file_name, :curve_file, :result_id, :axis_id)";
            // A missing creation time is passed as null rather than as a default date.
            DateTime? creationTime = null;
            if (CurveFile.CreationTime != null)
            {
                creationTime = CurveFile.CreationTime.Value;
            }
            insertCommand.Parameters.AddWithValue("creation_time", creationTime);
            insertCommand.Parameters.AddWithValue("id", CurveFile.Id);
            insertCommand.Parameters.AddWithValue("file_name", CurveFile.FileName);
            insertCommand.Parameters.AddWithValue("curve_file", CurveFileId);
            insertCommand.Parameters.AddWithValue("result_id", ResultId);
            insertCommand.Parameters.AddWithValue("axis_id", AxisId);

            return insertCommand;
        }

        protected override NpgsqlCommand UpdateCommand(NpgsqlCommand updateCommand)
        {
            return null;
        }

        #endregion
    }
}
