/*
 * Seeds the productive PostgreSQL test database through Npgsql, connecting as the prcuser role so
 * that the large objects the inserts create belong to that role. InsertPresets has to run first.
 * Result's statement looks up the press's project, data set and axis by press name, so without the
 * presets it stores no result. Each InsertResult call runs one chain of data-modifying CTEs for
 * one result. The chain writes a parameter set and product information, then the result, then a
 * curve and a supervision row only when press_result is true, and finally one observer value for
 * each observer of the project.
 */
using System;
using Npgsql;

namespace EvmeVan.Tests.DataAccess
{
    /// <summary>
    /// Rows for the queries, inserted as the productive role (the owner of the large objects): press controls
    /// press1 (project Gear) and press2 (Shaft), each project as a variant, each with a data set, axis 0, parameters Speed and
    /// Mode (choice off/on), observer Depth, and results with curve and tolerance file.
    /// </summary>
    internal static class QueryTestData
    {
        /// <summary>
        /// Each statement after the controllers takes its rows from the tables filled before it, so
        /// the order matters. Both projects get parameters with ids 1 and 2, which is the order
        /// Result relies on when it pairs :speed and :mode. The data set name is the part of the
        /// project name before '/', so a project named 'Gear/…' gets the data set 'DS_Gear'.
        /// </summary>
        private const string Presets = @"
INSERT INTO controller (name) VALUES ('press1'), ('press2');
INSERT INTO project (controller_id, name, created)
  SELECT controller_id, CASE name WHEN 'press1' THEN 'Gear' ELSE 'Shaft' END || '/0f8fad5b-d9cb-469f-a165-70867728950e', '2020-01-01' FROM controller;
INSERT INTO dataset (project_id, name, created) SELECT project_id, 'DS_' || split_part(name, '/', 1), '2020-01-01' FROM project;
INSERT INTO axis (project_id, index) SELECT project_id, 0 FROM project;
INSERT INTO parameter (project_id, id, name, min_value, max_value, unit) SELECT project_id, 1, 'Speed', 0, 100, 'mm/s' FROM project;
INSERT INTO parameter (project_id, id, name, min_value, max_value, unit, choice_index, choice_value, choice_text)
  SELECT project_id, 2, 'Mode', 0, 1, '', '{0,1}', '{0,1}', '{off,on}' FROM project;
INSERT INTO observer (project_id, id, name, unit, type, has_minimum, has_maximum)
  SELECT project_id, 1, 'Depth', 'mm', 'WorkPieceRelated', true, true FROM project;
INSERT INTO controller_property (controller_id, property_name, property_value) SELECT controller_id, 'LoggedInUserName', 'anna' FROM controller;";

        /// <summary>
        /// c yields one row per press with the presets alone, because they create exactly one
        /// project, data set and axis per controller. The parameter ids are collected ordered by
        /// id, so Speed lines up with :speed and Mode with :mode. cu and sv are filtered on
        /// :press_result, so a result without a press result gets no curve and no supervision.
        /// lo_from_bytea(0, …) creates a new large object under a server-chosen oid, which is cast
        /// to int. The final insert writes :depth for every observer of the project, which is only
        /// Depth with the presets.
        /// </summary>
        private const string Result = @"
WITH c AS (SELECT c.controller_id, p.project_id, d.dataset_id, a.axis_id FROM controller c JOIN project p USING (controller_id)
             JOIN dataset d USING (project_id) JOIN axis a USING (project_id) WHERE c.name = :press),
 ps AS (INSERT INTO result_parameter_set (parameter_id, parameter_value)
          SELECT ARRAY(SELECT parameter_id FROM parameter WHERE project_id = c.project_id ORDER BY id), ARRAY[:speed, :mode]::float8[]
          FROM c RETURNING result_parameter_set_id),
 pi AS (INSERT INTO product_information (ident_1) VALUES ('WP-' || :press) RETURNING product_information_id),
 r AS (INSERT INTO result (controller_id, project_id, dataset_id, product_information_id, result_parameter_set_id, point_in_time,
         press_result, summarized_quality_observer, total_quality, controller_property_name, controller_property_value)
       SELECT c.controller_id, c.project_id, c.dataset_id, pi.product_information_id, ps.result_parameter_set_id, :time, :press_result,
         'IsOk', :quality, '{LoggedInUserName}', '{anna}' FROM c, ps, pi RETURNING result_id),
 cu AS (INSERT INTO curve (result_id, axis_id, creation_time, id, file_name, curve_file)
          SELECT r.result_id, c.axis_id, :time, 'C' || r.result_id, 'curve.crv', lo_from_bytea(0, :curve)::int FROM r, c WHERE :press_result),
 sv AS (INSERT INTO supervision (result_id, axis_id, classification, work_integral, max_force, force_max_stroke, max_stroke,
          stroke_max_force, offset_tolerance, tolerance_identifier, tolerance_average_intersection, tolerance_overflow, tolerance_underflow,
          tolerance_file, tolerance_file_name, tol_id, tol_type, tol_logic, tol_relevance, tol_top_limit, tol_bottom_limit, tol_right_limit,
          tol_left_limit, tol_attribute, tol_description, tol_active)
        SELECT r.result_id, c.axis_id, CASE WHEN :quality = 'IsOk' THEN 'IsOk' ELSE 'IsNotOk' END, 1.5, 10, 2, 3, 1, 0, '{7}', '{0.5}',
          '{false}', '{false}', lo_from_bytea(0, :tolerance_file)::int, 'part.tol', '{7}', '{ForceTolerance}', '{Normal}', '{Always}',
          '{12}', '{8}', '{3}', '{1}', '{0}', '{window}', '{true}' FROM r, c WHERE :press_result)
INSERT INTO observer_value (result_id, observer_id, value, min_value, max_value, quality_observer)
  SELECT r.result_id, o.observer_id, :depth, 0, 10, 'IsOk' FROM r, c, observer o WHERE o.project_id = c.project_id";

        internal static string ConnectionString(string database)
        {
            // The productive role is used for both the presets and the results, so it owns the
            // large objects that lo_from_bytea creates.
            return PgTestServer.ConnectionString(database, user: "prcuser", password: "prcuser");
        }

        internal static void InsertPresets(string database)
        {
            // The braces of the array literals, such as '{0,1}', are doubled before the text goes
            // to ScalarOn. Result goes straight to NpgsqlCommand and keeps its braces single.
            PgTestServer.ScalarOn(ConnectionString(database), Presets.Replace("{", "{{").Replace("}", "}}"));
        }

        /// <summary>
        /// Inserts one result for the named press per call. Setting pressResult to false leaves out
        /// the curve and the supervision rows.
        /// </summary>
        internal static void InsertResult(string database, string press, DateTime time, string quality, double speed, double mode,
            double depth, bool pressResult = true)
        {
            using (var connection = new NpgsqlConnection(ConnectionString(database)))
            {
                connection.Open();
                using (var command = new NpgsqlCommand(Result, connection))
                {
                    command.Parameters.AddWithValue("press", press);
                    command.Parameters.AddWithValue("time", time);
                    command.Parameters.AddWithValue("quality", quality);
                    command.Parameters.AddWithValue("speed", speed);
                    command.Parameters.AddWithValue("mode", mode);
                    command.Parameters.AddWithValue("depth", depth);
                    // The same flag is the WHERE condition of both the curve CTE and the
                    // supervision CTE.
                    command.Parameters.AddWithValue("press_result", pressResult);
                    // These fixed contents become the bytes of the curve and tolerance large
                    // objects.
                    command.Parameters.AddWithValue("curve", new byte[] { 1, 2, 3, 4 });
                    command.Parameters.AddWithValue("tolerance_file", new byte[] { 9, 8, 7 });
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
