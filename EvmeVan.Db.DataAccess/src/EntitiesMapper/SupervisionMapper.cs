/*
 * Inserts a supervision row tied to one result and one axis. The row holds the classification,
 * work integral, force and stroke extremes, tolerance offset and per-tolerance outcomes. The
 * per-tolerance outcomes are flattened into four parallel arrays bound to array columns, so index
 * i in each array describes the same tolerance. A missing SupervisionResult still yields a row
 * linking ResultId and AxisId, with every measured column set to NULL.
 */
using EvmeVan.Db.Common;
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.ProcessResult;

using Npgsql;

namespace EvmeVan.Db.DataAccess.EntitiesMapper
{
	/// <summary>
	/// SupervisionMapper
	/// </summary>
	internal class SupervisionMapper : BaseDataMapper
	{
		/// <summary>
		/// SupervisionMapper
		/// </summary>
		public SupervisionMapper()
		{
      SequenceName = "supervision_supervision_id_seq";
		}

    /// <summary>
    /// AxisId
    /// </summary>
    public long AxisId { get; set; }

    /// <summary>
    /// ResultId
    /// </summary>
    public long ResultId { get; set; }

    /// <summary>
    /// SupervisionResult
    /// </summary>
    public SupervisionResult SupervisionResult { get; set; }

		#region BaseDataMapper implementation

		/// <summary>
		/// FindIdCommand
		/// </summary>
		/// <param name="command"></param>
		/// <returns></returns>
		protected override NpgsqlCommand FindIdCommand(NpgsqlCommand command)
		{
      return null;
		}

		/// <summary>
		/// InsertCommand
		/// </summary>
		/// <param name="insertCommand"></param>
		/// <returns></returns>
		protected override NpgsqlCommand InsertCommand(NpgsqlCommand insertCommand)
		{
      // Both branches below bind every placeholder named in this statement.
      insertCommand.CommandText = @"INSERT INTO supervision(classification, work_integral,
                                          max_force, force_max_stroke, max_stroke, stroke_max_force,
                                          offset_tolerance,
                                          tolerance_identifier,
                                          tolerance_average_intersection,
                                          tolerance_overflow,
                                          tolerance_underflow,
                                          result_id, axis_id)
                  VALUES                (:classification, :work_integral,
                                          :max_force, :force_max_stroke, :max_stroke, :stroke_max_force,
                                          :offset_tolerance,
                                          :tolerance_identifier,
                                          :tolerance_average_intersection,
                                          :tolerance_overflow,
                                          :tolerance_underflow,
                                          :result_id, :axis_id)";

      if(SupervisionResult != null)
      {
        // The classification is stored as the ToString text of QualityResult.
        insertCommand.Parameters.AddWithValue("classification",     SupervisionResult.QualityResult.ToString());
        insertCommand.Parameters.AddWithValue("work_integral",      SupervisionResult.WorkIntegral);
        insertCommand.Parameters.AddWithValue("offset_tolerance",   SupervisionResult.ToleranceOffset);

        insertCommand.Parameters.AddWithValue("max_force",          SupervisionResult.MaxForce);
        insertCommand.Parameters.AddWithValue("force_max_stroke",   SupervisionResult.ForceAtMaxStroke);
        insertCommand.Parameters.AddWithValue("max_stroke",         SupervisionResult.MaxStroke);
        insertCommand.Parameters.AddWithValue("stroke_max_force",   SupervisionResult.StrokeAtMaxForce);

        // The four arrays stay null when the tolerance results are missing or empty, so such a
        // case binds null arrays rather than empty ones.
        int[] tolerance_identifier          = null;
        double[] average_intersection_value = null;
        bool[] overflow                     = null;
        bool[] underflow                    = null;
        if(SupervisionResult.GetToleranceSupervisionResults() != null && SupervisionResult.GetToleranceSupervisionResults().Length > 0)
        {
          tolerance_identifier         = new int[SupervisionResult.GetToleranceSupervisionResults().Length];
          average_intersection_value   = new double[SupervisionResult.GetToleranceSupervisionResults().Length];
          overflow                     = new bool[SupervisionResult.GetToleranceSupervisionResults().Length];
          underflow                    = new bool[SupervisionResult.GetToleranceSupervisionResults().Length];
          // Fills position i of all four arrays from the same element, which keeps them aligned.
          // For example, with two results, stroke then force, index 0 holds the stroke tolerance's
          // id, intersection value and flags, and index 1 the force tolerance's id, average value
          // and flags.
          for(int i = 0; i < SupervisionResult.GetToleranceSupervisionResults().Length; i++)
          {
            // Each element is tried as a stroke result and as a force result. An element of any
            // other type leaves its slot at the defaults 0, 0.0, false and false.
            StrokeToleranceSupervisionResult stroke_result = SupervisionResult.GetToleranceSupervisionResults()[i] as StrokeToleranceSupervisionResult;
            ForceToleranceSupervisionResult force_result   = SupervisionResult.GetToleranceSupervisionResults()[i] as ForceToleranceSupervisionResult;

            if(stroke_result != null)
            {
              tolerance_identifier[i]         = stroke_result.RelatedTolerance.Id;
              // Stroke results contribute IntersectionValue and force results contribute
              // AverageValue to the same tolerance_average_intersection column. The meaning of an
              // entry therefore depends on the tolerance kind at that index.
              average_intersection_value[i]   = stroke_result.IntersectionValue;
              overflow[i]                     = stroke_result.Overflow;
              underflow[i]                    = stroke_result.Underflow;
            }
            else if(force_result != null)
            {
              tolerance_identifier[i]         = force_result.RelatedTolerance.Id;
              average_intersection_value[i]   = force_result.AverageValue;
              overflow[i]                     = force_result.Overflow;
              underflow[i]                    = force_result.Underflow;
            }
          }
        }

        insertCommand.Parameters.AddWithValue("tolerance_identifier",          tolerance_identifier);
        insertCommand.Parameters.AddWithValue("tolerance_average_intersection",average_intersection_value);
        insertCommand.Parameters.AddWithValue("tolerance_overflow",            overflow);
        insertCommand.Parameters.AddWithValue("tolerance_underflow",           underflow);
      }
      else
      {
        // Binds DBNull for each measured column so that every SQL placeholder still resolves. Only
        // result_id and axis_id then carry values.
        foreach(string name in new[] { "classification", "work_integral", "offset_tolerance", "max_force", "force_max_stroke", "max_stroke", "stroke_max_force",
                                       "tolerance_identifier", "tolerance_average_intersection", "tolerance_overflow", "tolerance_underflow" })
          insertCommand.Parameters.AddWithValue(name, System.DBNull.Value);
      }
      // Bound after either branch, so the row links to its result and axis even without a
      // SupervisionResult.
      insertCommand.Parameters.AddWithValue("result_id",       ResultId);
      insertCommand.Parameters.AddWithValue("axis_id",         AxisId);

			return insertCommand;
		}

		/// <summary>
		/// UpdateCommand
		/// </summary>
		/// <param name="updateCommand"></param>
		/// <returns></returns>
		protected override NpgsqlCommand UpdateCommand(NpgsqlCommand updateCommand)
		{
      return null;
		}

		#endregion
	}
}
