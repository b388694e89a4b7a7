/*
 * Keeps the tolerance rows of one axis in step with a new set of Tolerance objects, using the flag
 * column as a mark-and-sweep. PreUpdate marks every live tolerance of the axis. Each tolerance
 * written through UpdateCommand or InsertCommand ends with flag FALSE. PostUpdate then turns the
 * marks still set into deleted TRUE. The calls therefore need this order on the same AxisId:
 * PreUpdate, one write per tolerance, then PostUpdate. A tolerance is identified by its runtime
 * class name, its Id and AxisId, not by the generated tolerance_id.
 */
using System;
using EvmeVan.Db.Common;
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.ProcessPreset;

using Npgsql;

namespace EvmeVan.Db.DataAccess.EntitiesMapper
{
	/// <summary>
	/// ToleranceMapper
	/// </summary>
	internal class ToleranceMapper : BaseDataMapper
	{
    /// <summary>
    /// ToleranceMapper
    /// </summary>
    public ToleranceMapper()
		{
      SequenceName = "tolerance_tolerance_id_seq";
		}

    /// <summary>
    /// AxisId
    /// </summary>
    public long AxisId { get; set; }

    /// <summary>
    /// PostUpdate
    /// </summary>
    /// <param name="connection"></param>
    public void PostUpdate(NpgsqlConnection connection)
    {
      // This is the sweep step. In an SQL UPDATE, deleted = flag reads the old flag, so a row
      // still marked (flag TRUE, deleted FALSE) becomes deleted TRUE with flag FALSE. A row
      // rewritten in this pass has flag and deleted both FALSE, so the WHERE skips it.
      using (NpgsqlCommand command = connection.CreateCommand())
      {

      command.CommandText = @"UPDATE tolerance
                  SET    flag    = FALSE,
                         deleted = flag
                  WHERE  deleted <>  flag
                    AND  axis_id  = :axis";

      command.Parameters.AddWithValue(":axis", AxisId);

      command.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// PreUpdate
    /// </summary>
    /// <param name="connection"></param>
    public void PreUpdate(NpgsqlConnection connection)
    {
      // This is the mark step. It sets flag on every non-deleted tolerance of AxisId, so each one
      // must either be rewritten, which clears the mark, or be swept by PostUpdate.
      using (NpgsqlCommand command = connection.CreateCommand())
      {
      command.CommandText = @"UPDATE tolerance
                  SET    flag = TRUE
                  WHERE  deleted =  FALSE
                    AND  axis_id = :axis";

      command.Parameters.AddWithValue(":axis", AxisId);

      command.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Tolerance
    /// </summary>
    public Tolerance Tolerance { get; set; }

		#region BaseDataMapper implementation

		/// <summary>
		/// FindIdCommand
		/// </summary>
		/// <param name="command"></param>
		/// <returns></returns>
		protected override NpgsqlCommand FindIdCommand(NpgsqlCommand command)
		{
      // Matches on the runtime class name, Id and AxisId. Renaming a Tolerance subclass changes
      // the type value, and existing rows would no longer match.
      command.CommandText = @"SELECT tolerance_id
                  FROM   tolerance
                  WHERE  type    = :tolerance_type
                    AND  id      = :id
                    AND  axis_id = :axis_id";
      command.Parameters.AddWithValue("tolerance_type", Tolerance.GetType().Name);
      command.Parameters.AddWithValue("id",             Tolerance.Id);
      command.Parameters.AddWithValue("axis_id",        AxisId);
			return command;
		}

		/// <summary>
		/// InsertCommand
		/// </summary>
		/// <param name="insertCommand"></param>
		/// <returns></returns>
		protected override NpgsqlCommand InsertCommand(NpgsqlCommand insertCommand)
		{
	    // A new row is written live and unmarked, with deleted and flag both FALSE, so PostUpdate
	    // in the same pass leaves it alone.
	    insertCommand.CommandText = @"INSERT INTO tolerance
                             (type, id, active, deleted,
                              left_limit, right_limit, top_limit, bottom_limit,
                              attribute, description,
                              axis_id, flag,
                              logic, relevance)
                  VALUES (:type, :id, :active, FALSE,
                          :left_limit, :right_limit, :top_limit, :bottom_limit,
                          :attribute, :description,
                          :axis_id, FALSE,
                          :logic, :relevance)";

	    insertCommand.Parameters.AddWithValue("type",        Tolerance.GetType().Name);
	    insertCommand.Parameters.AddWithValue("id",          Tolerance.Id);
	    insertCommand.Parameters.AddWithValue("active",      Tolerance.Active);
	    insertCommand.Parameters.AddWithValue("left_limit",  Tolerance.Left);
	    insertCommand.Parameters.AddWithValue("right_limit", Tolerance.Right);
	    insertCommand.Parameters.AddWithValue("top_limit",   Tolerance.Top);
	    insertCommand.Parameters.AddWithValue("bottom_limit",Tolerance.Bottom);
	    insertCommand.Parameters.AddWithValue("attribute",   Tolerance.Attribute);
	    insertCommand.Parameters.AddWithValue("description", Tolerance.Description);
	    insertCommand.Parameters.AddWithValue("axis_id",     AxisId);
	    // Logic and Relevance are stored as their ToString text, and UpdateCommand writes the same
	    // form, so the two stay comparable.
	    insertCommand.Parameters.AddWithValue("logic",       Tolerance.Logic.ToString());
	    insertCommand.Parameters.AddWithValue("relevance",   Tolerance.Relevance.ToString());

			return insertCommand;
		}

		/// <summary>
		/// UpdateCommand
		/// </summary>
		/// <param name="updateCommand"></param>
		/// <returns></returns>
		protected override NpgsqlCommand UpdateCommand(NpgsqlCommand updateCommand)
		{
      // Clearing flag here is what saves a tolerance from the sweep. Setting deleted to FALSE also
      // makes a matching row live again if it was marked deleted.
      updateCommand.CommandText = @"UPDATE tolerance
                  SET    active       = :active,
                         left_limit   = :left_limit,
                         right_limit  = :right_limit,
                         top_limit    = :top_limit,
                         bottom_limit = :bottom_limit,
                         attribute    = :attribute,
                         description  = :description,
                         flag         =  FALSE,
                         deleted      =  FALSE,
                         logic        = :logic,
                         relevance    = :relevance
                  WHERE  type    = :tolerance_type
                    AND  id      = :id
                    AND  axis_id = :axis_id";

      updateCommand.Parameters.AddWithValue("active",           Tolerance.Active);
      updateCommand.Parameters.AddWithValue("left_limit",       Tolerance.Left);
      updateCommand.Parameters.AddWithValue("right_limit",      Tolerance.Right);
      updateCommand.Parameters.AddWithValue("top_limit",        Tolerance.Top);
      updateCommand.Parameters.AddWithValue("bottom_limit",     Tolerance.Bottom);
      updateCommand.Parameters.AddWithValue("attribute",        Tolerance.Attribute);
      updateCommand.Parameters.AddWithValue("description",      Tolerance.Description);
      updateCommand.Parameters.AddWithValue("logic",            Tolerance.Logic.ToString());
      updateCommand.Parameters.AddWithValue("relevance",        Tolerance.Relevance.ToString());
      // These key parameters mirror FindIdCommand, so the update and the lookup address the same
      // row.
      updateCommand.Parameters.AddWithValue("tolerance_type",  Tolerance.GetType().Name);
      updateCommand.Parameters.AddWithValue("id",              Tolerance.Id);
      updateCommand.Parameters.AddWithValue("axis_id",         AxisId);
      return updateCommand;
		}

		#endregion
	}
}
