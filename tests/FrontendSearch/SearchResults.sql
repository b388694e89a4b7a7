-- Process results of two press controls, as the service's database holds them: PRESS01 (project Alpha, axes 0 and 1)
-- and PRESS02 (project Beta, axis 0). Times are relative to now; result 5 is five days old, result 6 is axis-independent.
INSERT INTO controller (controller_id, name) VALUES (1, 'PRESS01'), (2, 'PRESS02');
INSERT INTO project (project_id, controller_id, name, created) VALUES
  (1, 1, 'Alpha/6f1c2d3e-4b5a-4c6d-8e7f-901a2b3c4d5e', now() - interval '30 days'), (2, 2, 'Beta/7a8b9c0d-1e2f-4a3b-9c4d-5e6f7a8b9c0d', now() - interval '30 days');
INSERT INTO dataset (dataset_id, project_id, name, created) VALUES
  (1, 1, 'DataSetA', now() - interval '30 days'), (2, 2, 'DataSetB', now() - interval '30 days');
INSERT INTO axis (axis_id, project_id, index) VALUES (1, 1, 0), (2, 1, 1), (3, 2, 0);
INSERT INTO parameter (parameter_id, project_id, axis_id, id, name, min_value, max_value, unit, value, choice_index, choice_value, choice_text) VALUES
  (1, 1, NULL, 1, 'Speed', 0, 100, 'mm/s', 50, NULL, NULL, NULL),
  (2, 1, 1, 2, 'Depth', 0, 10, 'mm', 5, NULL, NULL, NULL),
  (3, 1, NULL, 3, 'Mode', 0, 1, '', 0, '{0,1}', '{0,1}', '{Off,On}');
INSERT INTO observer (observer_id, project_id, axis_id, id, name, unit, type, has_minimum, has_maximum) VALUES
  (1, 1, NULL, 1, 'Temperature', 'C', 'TimeRelated', true, true),
  (2, 2, NULL, 1, 'Pressure', 'bar', 'PressOperationRelated', true, true);
INSERT INTO product_information (product_information_id, ident_1, ident_2) VALUES
  (1, 'PART-1', 'LOT-A'), (2, 'PART-2', 'LOT-A'), (3, 'PART-3', 'LOT-B');
INSERT INTO result_parameter_set (result_parameter_set_id, parameter_id, parameter_value) VALUES
  (1, '{1,2,3}', '{40,5,1}'), (2, '{1,2,3}', '{80,7,0}');
INSERT INTO result (result_id, controller_id, project_id, dataset_id, product_information_id, result_parameter_set_id, point_in_time,
                    press_result, summarized_quality_observer, total_quality) VALUES
  (1, 1, 1, 1, 1, 1, now() - interval '3 hours', true, 'IsOk', 'IsOk'),
  (2, 1, 1, 1, 2, 2, now() - interval '2 hours', true, 'IsNotOk', 'IsNotOk'),
  (3, 1, 1, 1, 3, 1, now() - interval '1 hour', true, 'IsOk', 'IsOk'),
  (4, 2, 2, 2, 1, NULL, now() - interval '90 minutes', true, 'IsOk', 'IsOk'),
  (5, 1, 1, 1, 1, 1, now() - interval '5 days', true, 'IsOk', 'IsOk'),
  (6, 1, 1, 1, 2, NULL, now() - interval '30 minutes', false, 'IsOk', 'IsOk');
-- The curve and tolerance files are large objects of the productive role, as the service stores them.
SET ROLE prcuser;
INSERT INTO curve (result_id, axis_id, creation_time, id, file_name, curve_file)
  SELECT r, a, now() - interval '1 hour', 'CRV' || r, 'Curve' || r || '.crv', lo_from_bytea(0, convert_to('curve of result ' || r, 'UTF8'))::int
  FROM (VALUES (1, 1), (2, 1), (3, 2), (4, 3), (5, 1)) AS c (r, a);
INSERT INTO supervision (result_id, axis_id, classification, work_integral, max_force, force_max_stroke, max_stroke, stroke_max_force,
                         offset_tolerance, tolerance_identifier, tolerance_average_intersection, tolerance_overflow, tolerance_underflow,
                         tolerance_file, tolerance_file_name, tol_id, tol_type, tol_logic, tol_relevance, tol_top_limit, tol_bottom_limit,
                         tol_right_limit, tol_left_limit, tol_attribute, tol_description, tol_active)
  SELECT r, a, q, 10 * r, 100 * r, 5 + r, 20 + r, 90 * r, 0, '{1}', '{2.5}', '{false}', ARRAY[q = 'IsNotOk'],
         lo_from_bytea(0, convert_to('tolerance of result ' || r, 'UTF8'))::int, 'Tolerance' || r || '.tol',
         '{1}', '{ForceTolerance}', '{Normal}', '{Always}', '{120}', '{80}', '{30}', '{10}', '{0}', '{Window}', '{true}'
  FROM (VALUES (1, 1, 'IsOk'), (2, 1, 'IsNotOk'), (3, 2, 'IsOk'), (4, 3, 'IsOk'), (5, 1, 'IsOk')) AS s (r, a, q);
RESET ROLE;
INSERT INTO observer_value (result_id, observer_id, value, min_value, max_value, quality_observer) VALUES
  (1, 1, 21.5, 10, 30, 'IsOk'), (2, 1, 35, 10, 30, 'IsNotOk'), (3, 1, 25, 10, 30, 'IsOk'), (4, 2, 4, 1, 6, 'IsOk'),
  (6, 1, 22, 10, 30, 'IsOk');
