/*
 * Writes a tolerance file reference onto an existing axis row: OId goes into tolerance_file and
 * ToleranceFileName into tolerance_file_name, with the row chosen by AxisId. The id lookup queries
 * the axis table itself, so this mapper works only on axis rows that already exist and adds no
 * rows of its own.
 */
using EvmeVan.Db.Common;
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.ProcessResult;
using NpgsqlTypes;

using Npgsql;


namespace EvmeVan.Db.DataAccess.EntitiesMapper
{
	/// <summary>
	/// AxisToleranceFileMapper
	/// </summary>
	internal class AxisToleranceFileMapper : BaseDataMapper
	{
    public long OId { get; set; }
    public long AxisId { get; set; }
    public string ToleranceFileName { get; set; }

		#region BaseDataMapper implementation

		/// <summary>
		/// FindIdCommand
		/// </summary>
		/// <param name="command"></param>
		/// <returns></returns>
		protected override NpgsqlCommand FindIdCommand(NpgsqlCommand command)
		{
      // Looks the row up by AxisId in axis. The selected axis_id is the same value that was passed
      // in, so the query only confirms that the axis row exists.
      command.CommandText = @"SELECT axis_id
                  FROM   axis
                  WHERE  axis_id = :axis_id";
      command.Parameters.AddWithValue("axis_id", AxisId);
			return command;
		}

		/// <summary>
		/// InsertCommand
		/// </summary>
		/// <param name="insertCommand"></param>
		/// <returns></returns>
		protected override NpgsqlCommand InsertCommand(NpgsqlCommand insertCommand)
		{
      return null;
    }

		/// <summary>
		/// UpdateCommand
		/// </summary>
		/// <param name="updateCommand"></param>
		/// <returns></returns>
		protected override NpgsqlCommand UpdateCommand(NpgsqlCommand updateCommand)
		{
      // tolerance_file is always overwritten with OId. COALESCE keeps the stored file name when
      // the name parameter arrives as SQL NULL, so a reference can change without renaming the
      // file.
      updateCommand.CommandText = @"UPDATE axis
                  SET    tolerance_file = :oid,
                         tolerance_file_name = COALESCE(:tolerance_file_name, tolerance_file_name)
                  WHERE  axis_id = :axis_id";

      updateCommand.Parameters.AddWithValue("oid",                OId);
      updateCommand.Parameters.AddWithValue("tolerance_file_name", ToleranceFileName);
      updateCommand.Parameters.AddWithValue("axis_id",            AxisId);

      return updateCommand;
		}

		#endregion
	}
}
