/*
 * Builds the insert for one row of the result table. The row links a process result to its
 * controller, project and dataset, and optionally to product information, by id. Callers fill the
 * properties before InsertCommand is built. Optional values become nulls before binding, and the
 * creation time comes from the database clock.
 */
using System;

using EvmeVan.Db.Common;
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.ProcessResult;

using Npgsql;

namespace EvmeVan.Db.DataAccess.EntitiesMapper
{
	/// <summary>
	/// ResultMapper
	/// </summary>
	internal class ResultMapper : BaseDataMapper
	{
		/// <summary>
		/// ResultMapper
		/// </summary>
		public ResultMapper()
		{
      SequenceName = "result_result_id_seq";
		}

    /// <summary>
    /// ControllerId
    /// </summary>
    public long ControllerId { get; set; }

    /// <summary>
    /// DatasetId
    /// </summary>
    public long DatasetId { get; set; }

    /// <summary>
    /// PressResult
    /// </summary>
    public bool PressResult { get; set; }

    /// <summary>
    /// ProductInformationId
    /// </summary>
    public long ProductInformationId { get; set; }

    /// <summary>
    /// ProjectId
    /// </summary>
    public long ProjectId { get; set; }

    /// <summary>
    /// QualityObserver
    /// </summary>
    public QualityObserver SummarizedQualityObserver { get; set; }

    /// <summary>
    /// Timestamp
    /// </summary>
    public Timestamp Timestamp { get; set; }

    /// <summary>
    /// ProcessResultQuality
    /// </summary>
    public ProcessResultQuality TotalQuality { get; set; }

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
      // created is set by now() on the database server, so it records the insertion time
      // independently of the caller's point_in_time.
      insertCommand.CommandText = @"INSERT INTO result (point_in_time,  controller_id,  project_id,  dataset_id,  product_information_id,  press_result,  summarized_quality_observer,  total_quality, created)
                             VALUES (:point_in_time, :controller_id, :project_id, :dataset_id, :product_information_id, :press_result, :summarized_quality_observer, :total_quality, now())";

      // A null Timestamp binds a null point_in_time instead of failing on Timestamp.Value.
      DateTime? point_in_time = null;
      if(Timestamp != null)
      {
        point_in_time = Timestamp.Value;
      }

      long? product_information_id = null;
      // An id of zero or below means no product information. For example, ProductInformationId 0
      // binds null, while 42 binds 42. The other ids are bound as they are, even when they are 0.
      if(ProductInformationId > 0)
        product_information_id = ProductInformationId;

      insertCommand.Parameters.AddWithValue("point_in_time",                   point_in_time);
      insertCommand.Parameters.AddWithValue("controller_id",                   ControllerId);
      insertCommand.Parameters.AddWithValue("project_id",                      ProjectId);
      insertCommand.Parameters.AddWithValue("dataset_id",                      DatasetId);
      insertCommand.Parameters.AddWithValue("product_information_id",          product_information_id);
      insertCommand.Parameters.AddWithValue("press_result",                    PressResult);
      // Both quality values are stored as the text their ToString produces.
      insertCommand.Parameters.AddWithValue("summarized_quality_observer",     SummarizedQualityObserver.ToString());
      insertCommand.Parameters.AddWithValue("total_quality",                   TotalQuality.ToString());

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
