/*
 * Keeps the schema of the productive database template as constant SQL strings, one script per
 * step: tables, trigger functions, indexes, search views and privileges. The steps build on each
 * other, since indexes and views name tables created earlier. PostgreSQL's GRANT ON ALL TABLES or
 * ALL SEQUENCES covers only objects that exist when it runs, so the privileges must come last.
 * GrantPrivileges receives the productive role through {0}. Its sequence grant lets that role
 * insert into serial columns, whose defaults call nextval. Column names form a contract, since
 * PgDatabasePresetQueryAdapter reads v_preset_project by name.
 */
namespace EvmeVan.Db.DataAccess.Sql
{
    /// <summary>
    /// The SQL scripts that build the schema of the productive database template (<c>prcdb_template</c>).
    /// Each script runs as one command. Nothing in this code base needs the work of a trigger, so the trigger
    /// scripts hold no statement.
    /// </summary>
    internal static class Resources
    {
        internal const string PRCDBApplicationName = "PRCDB";

        /// <summary>
        /// Each table is created after every table it references: controller comes before
        /// controller_property and project; project before dataset, axis and parameter; result
        /// before curve, supervision and observer_value. Reordering breaks the REFERENCES clauses,
        /// which point at the target's primary key. The parameter choice arrays match the int[],
        /// double[] and string[] arguments of the choice helpers. tolerance.type holds the class
        /// names CreateTolerance matches, and its logic and relevance texts must be enum names for
        /// Enum.Parse. The parallel arrays in result and supervision keep list values per row
        /// without extra tables.
        /// </summary>
        internal const string CreateTable = @"
CREATE TABLE about (application text NOT NULL, version text NOT NULL, created timestamptz NOT NULL DEFAULT now(), archived timestamptz);
CREATE TABLE controller (controller_id serial PRIMARY KEY, name text NOT NULL UNIQUE, active boolean NOT NULL DEFAULT true,
  data_acquisition boolean NOT NULL DEFAULT false, simulation boolean NOT NULL DEFAULT false, connection_status boolean NOT NULL DEFAULT false,
  data_acquisition_status boolean NOT NULL DEFAULT false, acquire_all boolean NOT NULL DEFAULT false,
  last_configuration_update timestamptz, last_status_update timestamptz, prcdb_timestamp timestamptz);
CREATE TABLE controller_property (controller_property_id serial PRIMARY KEY, controller_id int NOT NULL REFERENCES controller,
  property_name text NOT NULL, property_value text, point_in_time timestamptz, synchronised boolean NOT NULL DEFAULT false);
CREATE TABLE controller_property_event (controller_property_event_id serial PRIMARY KEY, controller_id int REFERENCES controller,
  property_name text, property_value text, point_in_time timestamptz);
CREATE TABLE controller_property_range (controller_property_range_id serial PRIMARY KEY, controller_id int REFERENCES controller,
  property_name text, property_value text, valid_from timestamptz, valid_until timestamptz);
CREATE TABLE system_event (system_event_id serial PRIMARY KEY, controller_id int NOT NULL REFERENCES controller, event text NOT NULL,
  detail text, last_update timestamptz NOT NULL DEFAULT now(), point_in_time timestamptz);
CREATE TABLE prip_event (prip_event_id serial PRIMARY KEY, controller_id int NOT NULL REFERENCES controller, event text,
  point_in_time timestamptz, synchronised boolean NOT NULL DEFAULT false, created timestamptz NOT NULL DEFAULT now());
CREATE TABLE project (project_id serial PRIMARY KEY, controller_id int NOT NULL REFERENCES controller, name text NOT NULL,
  active boolean NOT NULL DEFAULT true, archive_file int, created timestamptz NOT NULL DEFAULT now(), valid_until timestamptz);
CREATE TABLE dataset (dataset_id serial PRIMARY KEY, project_id int NOT NULL REFERENCES project, name text NOT NULL, description text,
  active boolean NOT NULL DEFAULT true, created timestamptz NOT NULL DEFAULT now(), valid_until timestamptz);
CREATE TABLE system_dataset (system_dataset_id serial PRIMARY KEY, project_id int NOT NULL REFERENCES project,
  dataset_id int NOT NULL REFERENCES dataset);
CREATE TABLE axis (axis_id serial PRIMARY KEY, project_id int NOT NULL REFERENCES project, index int NOT NULL, tolerance_file int,
  tolerance_file_name text);
CREATE TABLE parameter (parameter_id serial PRIMARY KEY, project_id int NOT NULL REFERENCES project, axis_id int REFERENCES axis,
  id int NOT NULL, name text, min_value float8, max_value float8, unit text, value float8, choice_index int[], choice_value float8[],
  choice_text text[], changed_by_user boolean NOT NULL DEFAULT false);
CREATE TABLE tolerance (tolerance_id serial PRIMARY KEY, axis_id int NOT NULL REFERENCES axis, type text NOT NULL, id int NOT NULL,
  active boolean, deleted boolean NOT NULL DEFAULT false, flag boolean NOT NULL DEFAULT false, left_limit float8, right_limit float8,
  top_limit float8, bottom_limit float8, attribute int, description text, logic text, relevance text);
CREATE TABLE setting (setting_id serial PRIMARY KEY, project_id int NOT NULL REFERENCES project, axis_id int REFERENCES axis,
  name text NOT NULL, value text);
CREATE TABLE observer (observer_id serial PRIMARY KEY, project_id int NOT NULL REFERENCES project, axis_id int REFERENCES axis,
  id int NOT NULL, name text, unit text, type text, has_minimum boolean, has_maximum boolean);
CREATE TABLE product_information (product_information_id serial PRIMARY KEY, ident_1 text NOT NULL DEFAULT '',
  ident_2 text NOT NULL DEFAULT '', ident_3 text NOT NULL DEFAULT '', ident_4 text NOT NULL DEFAULT '');
CREATE TABLE result_parameter_set (result_parameter_set_id serial PRIMARY KEY, parameter_id int[] NOT NULL,
  parameter_value float8[] NOT NULL);
CREATE TABLE result (result_id serial PRIMARY KEY, controller_id int NOT NULL REFERENCES controller,
  project_id int NOT NULL REFERENCES project, dataset_id int NOT NULL REFERENCES dataset,
  product_information_id int REFERENCES product_information, result_parameter_set_id int REFERENCES result_parameter_set,
  point_in_time timestamptz, press_result boolean NOT NULL, summarized_quality_observer text NOT NULL, total_quality text NOT NULL,
  controller_property_name text[], controller_property_value text[], created timestamptz NOT NULL DEFAULT now());
CREATE TABLE curve (curve_id serial PRIMARY KEY, result_id int NOT NULL REFERENCES result, axis_id int REFERENCES axis,
  creation_time timestamptz, id text, file_name text, curve_file int);
CREATE TABLE supervision (supervision_id serial PRIMARY KEY, result_id int NOT NULL REFERENCES result, axis_id int REFERENCES axis,
  classification text, work_integral float8, max_force float8, force_max_stroke float8, max_stroke float8, stroke_max_force float8,
  offset_tolerance float8, tolerance_identifier int[], tolerance_average_intersection float8[], tolerance_overflow boolean[],
  tolerance_underflow boolean[], tolerance_file int, tolerance_file_name text, tol_id int[], tol_type text[], tol_logic text[],
  tol_relevance text[], tol_top_limit float8[], tol_bottom_limit float8[], tol_right_limit float8[], tol_left_limit float8[],
  tol_attribute int[], tol_description text[], tol_active boolean[]);
CREATE TABLE observer_value (observer_value_id serial PRIMARY KEY, result_id int NOT NULL REFERENCES result,
  observer_id int NOT NULL REFERENCES observer, value float8, min_value float8, max_value float8, quality_observer text);
CREATE TABLE value_log (value_log_id serial PRIMARY KEY, controller_id int REFERENCES controller, table_name text, row_id int,
  old_value text, new_value text, point_in_time timestamptz DEFAULT now());";

        /// <summary>
        /// Holds only an SQL comment. All eleven trigger constants below share this text, so
        /// running any of them creates nothing.
        /// </summary>
        private const string NoTrigger = "-- no trigger";

        internal const string CreateFunctionTriggerProject = NoTrigger;
        internal const string CreateFunctionTriggerDataset = NoTrigger;
        internal const string CreateFunctionTriggerParameter = NoTrigger;
        internal const string CreateFunctionTriggerAxis = NoTrigger;
        internal const string CreateFunctionTriggerTolerance = NoTrigger;
        internal const string CreateFunctionTriggerController = NoTrigger;
        internal const string CreateFunctionTriggerValueLog = NoTrigger;
        internal const string CreateFunctionTriggerSupervision = NoTrigger;
        internal const string CreateFunctionTriggersystemDataset = NoTrigger;
        internal const string CreateFunctionTriggerControllerProperty = NoTrigger;
        internal const string CreateFunctionTriggerResult = NoTrigger;

        /// <summary>
        /// PostgreSQL does not index foreign-key columns on its own. These indexes cover looking up
        /// results per controller, with controller_id leading and point_in_time for ranges or
        /// ordering, and finding a result's curves, supervisions and observer values by result_id.
        /// </summary>
        internal const string CreateIndexes = @"
CREATE INDEX result_controller_time_idx ON result (controller_id, point_in_time);
CREATE INDEX curve_result_idx ON curve (result_id);
CREATE INDEX supervision_result_idx ON supervision (result_id);
CREATE INDEX observer_value_result_idx ON observer_value (result_id);";

        /// <summary>
        /// v_preset_project renames p.created to point_in_time and the controller's name to
        /// controller, the columns LoadPressControlHistory filters on. A null valid_until marks a
        /// project that is still valid. The joined foreign keys are NOT NULL, so the inner joins
        /// drop no row.
        /// </summary>
        internal const string CreateViewsSearchPreset = @"
CREATE VIEW v_preset_project AS SELECT p.project_id, p.name AS project, c.name AS controller, p.created AS point_in_time, p.valid_until
  FROM project p JOIN controller c ON c.controller_id = p.controller_id;
CREATE VIEW v_preset_dataset AS SELECT d.dataset_id, d.name AS dataset, d.active, c.name AS controller, d.created AS point_in_time,
  d.valid_until
  FROM dataset d JOIN project p ON p.project_id = d.project_id JOIN controller c ON c.controller_id = p.controller_id;";

        /// <summary>
        /// Gives one row per observer value, paired with its observer's name. A result with three
        /// observed values gives three rows.
        /// </summary>
        internal const string CreateViewsSearchResult = @"
CREATE VIEW v_result_observer AS SELECT ov.result_id, o.name AS observer, ov.value
  FROM observer_value ov JOIN observer o ON o.observer_id = ov.observer_id;";

        /// <summary>
        /// {0} = the productive role.
        /// </summary>
        internal const string GrantPrivileges = @"
GRANT SELECT, INSERT, UPDATE, DELETE ON ALL TABLES IN SCHEMA public TO {0};
GRANT USAGE, SELECT ON ALL SEQUENCES IN SCHEMA public TO {0};";
    }
}
