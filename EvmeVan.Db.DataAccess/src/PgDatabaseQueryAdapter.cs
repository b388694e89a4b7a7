using System;
using System.Collections.Generic;
using System.Globalization;
using Npgsql;
using log4net;
using EvmeVan.Db.Common;
using EvmeVan.Db.DataQueryModel;
using EvmeVan.Db.DataQueryModel.SystemEvents;
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.Chronological;
using EvmeVan.EntityModel.ProcessPreset;


namespace EvmeVan.Db.DataAccess
{
    /// <summary>
    /// <para>
    /// Low level adapter to storage system like database which focus on read result
    /// data from a data source.
    /// </para>
    /// </summary>
    /// 
    internal class PgDatabaseQueryAdapter
    {

        #region Class Attributes

        private readonly string _connectionString;
        #endregion Class Attributes


        #region Class Properties

        /// <summary>
        /// Excluisve Property shared between all instances of type <see cref="PgDatabaseQueryAdapter"/>.
        /// </summary>
        private static ILog Logger { get; set; }
		#endregion Class Properties

        #region Class Methods

        /// <summary>
        /// Return a string array containing all available press controls. If no entries where found
        /// an empty string array is returned.
        /// </summary>
        /// <param name="connectionString">The connection string used to make the connection to the database.</param>
        /// <returns>A string array containing all available press controls. If no entries where found
        /// an empty string array is returned.</returns>
        /// <exception cref="DataAccessException">
        /// Thrown if the read action failed.  The root cause is always wrapped by
        /// an <see cref="Exception"/> instance.
        /// </exception>
        internal static string[] GetPressControlList(string connectionString)
        {
            using (var connection = new NpgsqlConnection(connectionString))
            {
                try
                {
                    connection.Open();

                    var pressControlNameList = new List<string>();

                    NpgsqlCommand cmd = connection.CreateCommand();
                    cmd.CommandText = "SELECT DISTINCT name FROM controller WHERE name IS NOT NULL";

                    NpgsqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        pressControlNameList.Add(reader.GetString(0));
                    }
                    reader.Close();

                    return pressControlNameList.ToArray();

                }
                catch (Exception cause)
                {
                    string message = string.Format(CultureInfo.InvariantCulture, Resources.E_GetPressControlList, cause.Message);
                    Logger.Error(message);
                    throw new DataAccessException(message, cause);
                }
            }
        }

        /// <summary>
        /// Create a new intance to work with the given database account.
        /// </summary>
        /// <param name="databaseAccount">The account providing database connection.</param>
        internal PgDatabaseQueryAdapter(AccountDescription databaseAccount)
        {
            _connectionString = databaseAccount.ConnectionString;
            Logger = LogManager.GetLogger(typeof(PgDatabaseQueryAdapter));
        }

        /// <summary>
        /// Return a search item choice array of all available choice parameters. If no entry was found,
        /// an empty array is returned.
        /// </summary>
        /// <returns>An array of all matching search item choice instances.</returns>
        /// <exception cref="DataAccessException">
        /// Thrown if retrieving the search items choice failed. The root cause is alway envelope into the
        /// given cause.
        /// </exception>
        internal SearchItemChoice[] GetChoiceParameterList()
        {
            using (var connection = new NpgsqlConnection(_connectionString))
            {

                try
                {
                    connection.Open();

                    List<SearchItemChoice> choiceParameterList = new List<SearchItemChoice>();

                    NpgsqlCommand cmd = connection.CreateCommand();
                    cmd.CommandText = @"SELECT   name, array_agg(text), array_agg(index), array_agg(value)
                          FROM    (
                                   SELECT DISTINCT name AS name,
                                          unnest(choice_text) AS text, unnest(choice_index) AS index, unnest(choice_value) AS value
                                   FROM   parameter
                                   WHERE  choice_index IS NOT NULL) choice_parameter
                          GROUP BY name";

                    NpgsqlDataReader reader = cmd.ExecuteReader();

                    object[] values = new object[reader.FieldCount];
                    while (reader.Read())
                    {
                        reader.GetValues(values);

                        string name = PgDatabaseAdapterUtil.GetValue(values[0],string.Empty);
                        string[] textList = PgDatabaseAdapterUtil.GetValue(values[1],new string[0]);
                        int[] indexList = PgDatabaseAdapterUtil.GetValue(values[2],new int[0]);
                        double[] valueList = PgDatabaseAdapterUtil.GetValue(values[3],new double[0]);

                        List<ChoiceEntry> choiceEntryList = new List<ChoiceEntry>();
                        for (int i = 0; i < textList.Length; i++)
                        {
                            string text = textList[i];
                            int index = indexList.Length > i ? indexList[i] : -1;
                            double value = valueList.Length > i ? valueList[i] : 0;

                            //NOTE The ordinal attribute of ChoiceEntry is not filled, but we do not need it so far.
                            choiceEntryList.Add(new ChoiceEntry(index, value, text));
                        }

                        SearchItemChoice searchItem = new SearchItemChoice { Name = name, Visible = true };
                        searchItem.AddChoiceItems(choiceEntryList.ToArray());
                        choiceParameterList.Add(searchItem);
                    }
                    reader.Close();

                    return choiceParameterList.ToArray();
                }
                catch (Exception cause)
                {
                    string message = string.Format(CultureInfo.InvariantCulture, Resources.E_GetParameterList, cause.Message);
                    Logger.Error(message);
                    throw new DataAccessException(message, cause);
                }
            }
        }

        /// <summary>
        /// Return an array of choice parameter matching the given search criteria. If no entry could be found
        /// an empty array is returned. If a search criteria is disabled, it will be dropped.
        /// </summary>
        /// <param name="searchCriteriaPressControl">Search criteria related to <see cref="PressControl"/>  instances.</param>
        /// <param name="searchCriteriaDateTime">Search criteria related to time stamps.</param>
        /// <returns>An array of choice parameters matching the given search criteria.</returns>
        /// <exception cref="DataAccessException">
        /// Thrown if retrieving the choice parameters failed. The root cause is alway envelope into the
        /// given cause.
        /// </exception>
        internal SearchItemChoice[] GetChoiceParameterList(SearchCriteriaSelectList searchCriteriaPressControl, SearchCriteriaDateTime searchCriteriaDateTime)
        {
            using (var connection = new NpgsqlConnection(_connectionString)) 
            {
                try
                {
                    DateTime startExecutionTime = DateTime.Now;

                    connection.Open();

                    var results = new List<SearchItemChoice>();


                    string[] filterList = new string[] { "%"};

                    if (searchCriteriaPressControl.Use)
                    {
                        filterList = searchCriteriaPressControl.SearchValues();
                    }
                    
                    var pointInTimeStart = DateTime.MinValue;
                    var pointInTimeEnd = DateTime.MaxValue;
                    if (searchCriteriaDateTime.Use)
                    {
                        pointInTimeStart = searchCriteriaDateTime.ToTimespan().From.Value;
                        pointInTimeEnd = searchCriteriaDateTime.ToTimespan().To.Value;
                    }

                    NpgsqlCommand cmd = connection.CreateCommand();
                    cmd.CommandText = @"SELECT   name, array_agg(text), array_agg(index), array_agg(value)
                          FROM    (
	                               SELECT DISTINCT p.name AS name,
                                          unnest(choice_text) AS text, unnest(choice_index) AS index, unnest(choice_value) AS value
	                               FROM   parameter p,
	                                      v_preset_project vpp
	                               WHERE  p.choice_index IS NOT NULL
	                                 AND  p.project_id = vpp.project_id
	                                 AND  vpp.project IS NOT NULL
	                                 AND  COALESCE(vpp.valid_until, now()) >= :point_in_time_start
	                                 AND  vpp.point_in_time                <= :point_in_time_end
	                                 AND  vpp.controller LIKE ANY (:press_control_list)) choice_parameter
                          GROUP BY name";

                    cmd.Parameters.AddWithValue("point_in_time_start", pointInTimeStart);
                    cmd.Parameters.AddWithValue("point_in_time_end", pointInTimeEnd);
                    cmd.Parameters.AddWithValue("press_control_list", filterList);

                    NpgsqlDataReader reader = cmd.ExecuteReader();

                    object[] values = new object[reader.FieldCount];
                    while (reader.Read())
                    {
                        reader.GetValues(values);

                        string name = PgDatabaseAdapterUtil.GetValue(values[0], string.Empty);
						string[] textList = PgDatabaseAdapterUtil.GetValue(values[1], new string[0]);
						int[] indexList = PgDatabaseAdapterUtil.GetValue(values[2], new int[0]);
						double[] valueList = PgDatabaseAdapterUtil.GetValue(values[3], new double[0]);

                        var choiceEntryList = new List<ChoiceEntry>();
                        for (int i = 0; i < textList.Length; i++)
                        {
                            string text = textList[i];
                            int index = indexList.Length > i ? indexList[i] : -1;
                            double value = valueList.Length > i ? valueList[i] : 0;

                            //NOTE The ordinal attribute of ChoiceEntry is not filled, but we do not need it so far.
                            choiceEntryList.Add(new ChoiceEntry(index, value, text));
                        }

                        SearchItemChoice searchItem = new SearchItemChoice { Name = name, Visible = true };
                        searchItem.AddChoiceItems(choiceEntryList.ToArray());
                        results.Add(searchItem);
                    }
                    reader.Close();

                    DateTime stopExecutionTime = DateTime.Now;
                    Logger.Debug("GetChoiceParameterList: " + (stopExecutionTime.Ticks - startExecutionTime.Ticks)/10000L + " milliseconds for " + results.Count + " returned results");

                    return results.ToArray();
                }
                catch (Exception cause)
                {
                    string message = string.Format(CultureInfo.InvariantCulture, Resources.E_GetParameterList, cause.Message);
                    Logger.Error(message);
                    throw new DataAccessException(message, cause);
                }
            }
        }

        /// <summary>
        /// Return an array of data set matching the given search criteria. If no entries where found, an empty string
        /// array is returned. If a search criteria is disabled, it will be dropped.
        /// </summary>
        /// <param name="searchCriteriaPressControl">Search criteria related to <see cref="PressControl"/>  instances.</param>
        /// <param name="searchCriteriaDateTime">Search criteria related to time stamps.</param>
        /// <returns>An array of data set names maching the given search criteria.</returns>
        /// <exception cref="DataAccessException">
        /// Thrown if retrieving the data sets failed. The root cause is alway envelope into the
        /// given cause.
        /// </exception>
        internal string[] GetDataSetList(SearchCriteriaSelectList searchCriteriaPressControl, SearchCriteriaDateTime searchCriteriaDateTime)
        {
            using (var connection = new NpgsqlConnection(_connectionString))
            {
                try
                {
                    DateTime startExecutionTime = DateTime.Now;

                    connection.Open();

                    List<string> results = new List<string>();

                    string[] filterList = new string[] { "%" };

                    if (searchCriteriaPressControl.Use)
                    {
                        filterList = searchCriteriaPressControl.SearchValues();
                    }

					var pointInTimeStart = DateTime.MinValue;
					var pointInTimeEnd = DateTime.MaxValue;
                    if (searchCriteriaDateTime.Use)
                    {
                        pointInTimeStart = searchCriteriaDateTime.ToTimespan().From.Value;
                        pointInTimeEnd = searchCriteriaDateTime.ToTimespan().To.Value;
                    }

					NpgsqlCommand cmd = connection.CreateCommand();
                    cmd.CommandText = @"SELECT DISTINCT dataset
                            FROM   v_preset_dataset vpd
                            WHERE  vpd.dataset IS NOT NULL
                              AND  vpd.active                        = TRUE
                              AND  COALESCE(vpd.valid_until, now()) >= :point_in_time_start
                              AND  vpd.point_in_time                <= :point_in_time_end
                              AND  vpd.controller LIKE ANY (:press_control_list)";
					
					cmd.Parameters.AddWithValue("point_in_time_start", pointInTimeStart);
					cmd.Parameters.AddWithValue("point_in_time_end", pointInTimeEnd);
                    cmd.Parameters.AddWithValue("press_control_list", filterList);

                    NpgsqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        results.Add(reader.GetString(0));
                    }

                    DateTime stopExecutionTime = DateTime.Now;
                    Logger.Debug("GetDataSetList: " + (stopExecutionTime.Ticks - startExecutionTime.Ticks)/10000L + " milliseconds for " + results.Count + " returned results");

                    return results.ToArray();
                }
                catch (Exception cause)
                {
                    string message = string.Format(CultureInfo.InvariantCulture, Resources.E_GetDataSetList, cause.Message);
                    Logger.Error(message);
                    throw new DataAccessException(message, cause);
                }
            }
        }

        /// <summary>
        /// Return a string array containing the name of all available data sets. If no entries were found, an empty array
        /// is returned.
        /// </summary>
        /// <returns>An array of available data set names.</returns>
        /// <exception cref="DataAccessException">
        /// Thrown if retrieving the data sets failed. The root cause is alway envelope into the
        /// given cause.
        /// </exception>
        internal string[] GetDataSetList()
        {
            using (var connection = new NpgsqlConnection(_connectionString))
            {
                try
                {
                    connection.Open();

                    List<string> dataSetNameList = new List<string>();

                    NpgsqlCommand cmd = connection.CreateCommand();
                    cmd.CommandText = "SELECT DISTINCT name FROM dataset";

                    NpgsqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        dataSetNameList.Add(reader.GetString(0));
                    }

                    return dataSetNameList.ToArray();
                }
                catch (Exception cause)
                {
                    string message = string.Format(CultureInfo.InvariantCulture, Resources.E_GetDataSetList, cause.Message);
                    Logger.Error(message);
                    throw new DataAccessException(message, cause);
                }
            }
        }

        /// <summary>
        /// Return an array of observer matching the given search criteria. If no entries where found, an empty string
        /// array is returned. If a search criteria is disabled, it will be dropped.
        /// </summary>
        /// <param name="searchCriteriaPressControl">Search criteria related to <see cref="PressControl"/>  instances.</param>
        /// <param name="searchCriteriaDateTime">Search criteria related to time stamps.</param>
        /// <returns>An array of observer names maching the given search criteria.</returns>
        /// <exception cref="DataAccessException">
        /// Thrown if retrieving the observer failed. The root cause is alway envelope into the
        /// given cause.
        /// </exception>
        internal string[] GetObserverList(SearchCriteriaSelectList searchCriteriaPressControl, SearchCriteriaDateTime searchCriteriaDateTime)
        {
            using (var connection = new NpgsqlConnection(_connectionString))
            {
                try
                {
                    DateTime startExecutionTime = DateTime.Now;

                    connection.Open(); var results = new List<string>();

                    string[] filterList = new string[] { "%" };

                    if (searchCriteriaPressControl.Use)
                    {
                        filterList = searchCriteriaPressControl.SearchValues();
                    }


                    var pointInTimeStart = DateTime.MinValue;
                    var pointInTimeEnd = DateTime.MaxValue;
                    if (searchCriteriaDateTime.Use)
                    {
                        pointInTimeStart = searchCriteriaDateTime.ToTimespan().From.Value;
                        pointInTimeEnd = searchCriteriaDateTime.ToTimespan().To.Value;
                    }

                    NpgsqlCommand cmd = connection.CreateCommand();
                    cmd.CommandText = @"SELECT DISTINCT o.name
                          FROM   observer o,
                                 v_preset_project vpp
                          WHERE  o.project_id                      =  vpp.project_id
                            AND  COALESCE(vpp.valid_until, now()) >= :point_in_time_start
                            AND  vpp.point_in_time                <= :point_in_time_end
                            AND  vpp.project IS NOT NULL
                            AND  vpp.controller LIKE ANY (:press_control_list)";

                    cmd.Parameters.AddWithValue("point_in_time_start", pointInTimeStart);
                    cmd.Parameters.AddWithValue("point_in_time_end", pointInTimeEnd);
                    cmd.Parameters.AddWithValue("press_control_list", filterList);

                    NpgsqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        results.Add(reader.GetString(0));
                    }
                    reader.Close();

                    DateTime stopExecutionTime = DateTime.Now;
                    Logger.Debug("GetObserverList: " + (stopExecutionTime.Ticks - startExecutionTime.Ticks)/10000L + " milliseconds for " + results.Count + " returned results");

                    return results.ToArray();
                }
                catch (Exception cause)
                {
                    string message = string.Format(CultureInfo.InvariantCulture, Resources.E_GetObserverList, cause.Message);
                    Logger.Error(message);
                    throw new DataAccessException(message, cause);
                }
            }
        }

        /// <summary>
        /// Return a string array containing all available observer. If no entries where found
        /// an empty string array is returned.
        /// </summary>
        /// <returns>A string array containing all available observer. If no entries where found
        /// the accessor instance has to return an empty string array.</returns>
        /// <exception cref="DataAccessException">
        /// Thrown if the retrieving failed.  The root cause is always wrapped by
        /// an <see cref="Exception"/> instance.
        /// </exception>
        internal string[] GetObserverList()
        {
            using (var connection = new NpgsqlConnection(_connectionString))
            {
                try
                {
                    connection.Open();

                    var observerList = new List<string>();

                    NpgsqlCommand cmd = connection.CreateCommand();
                    cmd.CommandText = "SELECT DISTINCT name FROM observer";

                    NpgsqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        observerList.Add(reader.GetString(0));
                    }
                    reader.Close();

                    return observerList.ToArray();

                }
                catch (Exception cause)
                {
                    string message = string.Format(CultureInfo.InvariantCulture, Resources.E_GetObserverList, cause.Message);
                    Logger.Error(message);
                    throw new DataAccessException(message, cause);
                }
            }
        }

        /// <summary>
        /// Return a string array containing all available press controls. If no entries where found
        /// an empty string array is returned.
        /// </summary>
        /// <returns>A string array containing all available press controls. If no entries where found
        /// an empty string array is returned.</returns>
        /// <exception cref="DataAccessException">
        /// Thrown if the read action failed.  The root cause is always wrapped by
        /// an <see cref="Exception"/> instance.
        /// </exception>
        internal string[] GetPressControlList()
        {
            return PgDatabaseQueryAdapter.GetPressControlList(_connectionString);
        }


        /// <summary>
        /// Return an array of project matching the given search criteria. If no entries where found, an empty string
        /// array is returned. If a search criteria is disabled, it will be dropped.
        /// </summary>
        /// <param name="searchCriteriaPressControl">Search criteria related to <see cref="PressControl"/>  instances.</param>
        /// <param name="searchCriteriaDateTime">Search criteria related to time stamps.</param>
        /// <returns>An array of project names maching the given search criteria.</returns>
        /// <exception cref="DataAccessException">
        /// Thrown if retrieving the project failed. The root cause is alway envelope into the
        /// given cause.
        /// </exception>
        internal string[] GetProjectList(SearchCriteriaSelectList searchCriteriaPressControl, SearchCriteriaDateTime searchCriteriaDateTime)
        {
            using (var connection = new NpgsqlConnection(_connectionString))
            {
                try
                {
                    DateTime startExecutionTime = DateTime.Now;

                    connection.Open();

                    List<string> results = new List<string>();

                    string[] filterList = new string[] { "%" };

                    if (searchCriteriaPressControl.Use)
                    {
                        filterList = searchCriteriaPressControl.SearchValues();
                    }

                    var pointInTimeStart = DateTime.MinValue;
                    var pointInTimeEnd = DateTime.MaxValue;
                    if (searchCriteriaDateTime.Use)
                    {
                        pointInTimeStart = searchCriteriaDateTime.ToTimespan().From.Value;
                        pointInTimeEnd = searchCriteriaDateTime.ToTimespan().To.Value;
                    }

                    NpgsqlCommand cmd = connection.CreateCommand();
                    cmd.CommandText = @"SELECT DISTINCT project
                          FROM   v_preset_project
                          WHERE  project IS NOT NULL
                            AND  COALESCE(valid_until, now()) >= :point_in_time_start
                            AND  point_in_time                <= :point_in_time_end
                            AND  controller LIKE ANY (:press_control_list)";

                    cmd.Parameters.AddWithValue("point_in_time_start", pointInTimeStart);
                    cmd.Parameters.AddWithValue("point_in_time_end", pointInTimeEnd);
                    cmd.Parameters.AddWithValue("press_control_list", filterList);


                    NpgsqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        string fullqualifiedProjectName = reader.GetString(0);
                        string projectName = Project.ExtractProjectName(fullqualifiedProjectName);
                        results.Add(projectName);
                    }
                    reader.Close();

                    DateTime stopExecutionTime = DateTime.Now;
                    Logger.Debug("GetProjectList: " + (stopExecutionTime.Ticks - startExecutionTime.Ticks)/10000L + " milliseconds for " + results.Count + " returned results");

                    return results.ToArray();
                }
                catch (Exception cause)
                {
                    string message = string.Format(CultureInfo.InvariantCulture, Resources.E_GetProjectList, cause.Message);
                    Logger.Error(message);
                    throw new DataAccessException(message, cause);
                }
            }
        }


        /// <summary>
        /// Return a string array containing all available projects. If no entries were found, an empty string
        /// array is returned.
        /// </summary>
        /// <returns>An array containing the names of all known project.</returns>
        /// <exception cref="DataAccessException">
        /// Thrown if the read action failed. The root cause is alway envelope into the
        /// given cause.
        /// </exception>
        internal string[] GetProjectList()
        {
            using (var connection = new NpgsqlConnection(_connectionString))
            {
                try
                {
                    connection.Open();

                    var projectList = new List<string>();

                    NpgsqlCommand cmd = connection.CreateCommand();
                    cmd.CommandText = "SELECT DISTINCT name FROM project";

                    NpgsqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        String fullquallifiedProjectName = reader.GetString(0);
                        String projectName = Project.ExtractProjectName(fullquallifiedProjectName);
                        projectList.Add(projectName);
                    }
                    reader.Close();
                    return projectList.ToArray();
                }
                catch (Exception cause)
                {
                    string message = string.Format(CultureInfo.InvariantCulture, Resources.E_GetProjectList, cause.Message);
                    Logger.Error(message);
                    throw new DataAccessException(message, cause);
                }
            }
        }

        /// <summary>
        /// Return a array of simple parameter search items. If no entries where found
        /// an empty array is returned.
        /// </summary>
        /// <returns>An array of simple parameter search items. If no entries where found
        /// an empty array is returned.</returns>
        /// <exception cref="DataAccessException">
        /// Thrown if retrieving the search items failed. The root cause is alway envelope into the
        /// given cause.
        /// </exception>
        internal SearchItemValueRange[] GetSimpleParameterList()
        {
            using (var connection = new NpgsqlConnection(_connectionString))
            {
                try
                {
                    connection.Open();

                    var simpleParameterList = new List<SearchItemValueRange>();

                    NpgsqlCommand cmd = connection.CreateCommand();
                    cmd.CommandText = "SELECT DISTINCT name FROM parameter WHERE choice_index IS NULL";

                    NpgsqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        string name = reader.GetString(0);

                        simpleParameterList.Add(new SearchItemValueRange
                        {
                             Name = name,
                             MinValue = 0, 
                             MaxValue = 0, 
                             Set = false, 
                             Visible = true
                        });

                    }
                    reader.Close();

                    return simpleParameterList.ToArray();
                }
                catch (Exception cause)
                {
                    string message = string.Format(CultureInfo.InvariantCulture, Resources.E_GetParameterList, cause.Message);
                    Logger.Error(message);
                    throw new DataAccessException(message, cause);
                }
            }
        }

        /// <summary>
        /// Return a array of simple parameter search items. If no entries where found
        /// an empty array is returned. If a search criteria is disabled, it will be dropped.
        /// </summary>
        /// <param name="searchCriteriaPressControl">Search criteria related to <see cref="PressControl"/>  instances.</param>
        /// <param name="searchCriteriaDateTime">Search criteria related to time stamps.</param>
        /// <returns>An array of simple parameter search items. If no entries where found
        /// an empty array is returned.</returns>
        /// <exception cref="DataAccessException">
        /// Thrown if retrieving the search items failed. The root cause is alway envelope into the
        /// given cause.
        /// </exception>
        internal SearchItemValueRange[] GetSimpleParameterList(SearchCriteriaSelectList searchCriteriaPressControl, SearchCriteriaDateTime searchCriteriaDateTime)
        {
            using (var connection = new NpgsqlConnection(_connectionString))
            {
                try
                {
                    connection.Open();

                    var simpleParameterList = new List<SearchItemValueRange>();

                    string[] filterList = new string[] { "%" };

                    if (searchCriteriaPressControl.Use)
                    {
                        filterList = searchCriteriaPressControl.SearchValues();
                    }
                    
					var pointInTimeStart = DateTime.MinValue;
					var pointInTimeEnd = DateTime.MaxValue;
                    if (searchCriteriaDateTime.Use)
                    {
                        pointInTimeStart = searchCriteriaDateTime.ToTimespan().From.Value;
                        pointInTimeEnd = searchCriteriaDateTime.ToTimespan().To.Value;
                    }

                    NpgsqlCommand cmd = connection.CreateCommand();
                    cmd.CommandText = @"SELECT DISTINCT p.name
                            FROM   parameter p,
                                   v_preset_project vpp
                            WHERE  p.choice_index IS NULL
                              AND  p.project_id                      = vpp.project_id
                              AND  COALESCE(vpp.valid_until, now()) >= :point_in_time_start
                              AND  vpp.point_in_time                <= :point_in_time_end
                              AND  vpp.project IS NOT NULL
                              AND  vpp.controller LIKE ANY (:press_control_list)";

					cmd.Parameters.AddWithValue("point_in_time_start", pointInTimeStart);
					cmd.Parameters.AddWithValue("point_in_time_end", pointInTimeEnd);
                    cmd.Parameters.AddWithValue("press_control_list", filterList);

                    NpgsqlDataReader reader = cmd.ExecuteReader();

                    object[] values = new object[reader.FieldCount];
                    while (reader.Read())
                    {
                        reader.GetValues(values);

                        string name = PgDatabaseAdapterUtil.GetValue(values[0], string.Empty);

                        simpleParameterList.Add(new SearchItemValueRange
                        {
                            Name = name,
                            MinValue = 0,
                            MaxValue = 0,
                            Set = false,
                            Visible = true
                        });

                    }
                    reader.Close();

                    return simpleParameterList.ToArray();
                }
                catch (Exception cause)
                {
                    string message = string.Format(CultureInfo.InvariantCulture, Resources.E_GetParameterList, cause.Message);
                    Logger.Error(message);
                    throw new DataAccessException(message, cause);
                }
            }

        }

        /// <summary>
        /// Return an array of <see cref="SystemEventHistory"/> matching the given query definition. Even if no
        /// matching system event histories where found, an empty array would be returned. If there are any system
        /// events matching the query definition based on each press control an <see cref="SystemEventHistory"/>
        /// instance will be returned.
        /// </summary>
        /// <param name="systemEventQueryDefinition">
        /// Query defintion with all search criteria's related to press control, time stamps.
        /// </param>
        /// <returns>
        /// An array of system event histories matching the given search criteria's. If no histories where
        /// found, an empty array is returned.
        /// </returns>
        /// <exception cref="DataAccessException">
        /// Thrown if a problem occured to retrieve the histories. The imported cause is alway envelooped into the
        /// given cause.
        /// </exception>
        internal SystemEventHistory[] LoadSystemEventHistory(SystemEventQueryDefinition systemEventQueryDefinition)
        {
            var histories = new List<SystemEventHistory>();

            if ((null != systemEventQueryDefinition) && (null != systemEventQueryDefinition.SearchCriteriaPressControl))
            {

                // Register each given press control
                string[] filterList = systemEventQueryDefinition.SearchCriteriaPressControl.SearchValues();
                foreach (var pressControl in filterList)
                {
                    var history = ReadPressControlSystemEventHistory(pressControl, systemEventQueryDefinition.SearchCriteriaDateTime);

                    //Only return history which contains system events
                    if (history.GetSystemEvents().Length > 0)
                    {
                        histories.Add(history);
                    }

                }
            }

            return histories.ToArray();
        }


        /// <summary>
        /// Return an instance of <see cref="SystemEventHistory"/> holding all information about all events
        /// caused by the given press control in which are inside the given time span.
        /// </summary>
        /// <param name="hostname">Hostname of the ZENTANOR controller instance.</param>
        /// <param name="searchCriteriaDateTime">
        /// Search criteria related to any time of a system event ("point in time", "last update", "ZENTANOR update time")
        /// </param>
        /// <returns>The system event history of the given press control.</returns>
        private SystemEventHistory ReadPressControlSystemEventHistory(string hostname, SearchCriteriaDateTime searchCriteriaDateTime)
        {
            using (var connection = new NpgsqlConnection(_connectionString))
            {
                try
                {
                    SystemEventHistory result;

                    var pressControl = new PressControl(hostname);

                    result = new SystemEventHistory {PressControl = pressControl};

                    var systemEvents = new List<SystemEvent>();

                    // Calcutate the date time search criteria

                    var pointInTimeStart = DateTime.MinValue;
                    var pointInTimeEnd = DateTime.MaxValue;
                    if (searchCriteriaDateTime.Use)
                    {
                        pointInTimeStart = searchCriteriaDateTime.ToTimespan().From.Value;
                        pointInTimeEnd = searchCriteriaDateTime.ToTimespan().To.Value;
                    }

                    // Open the data source
                    connection.Open();

                    NpgsqlCommand cmd = connection.CreateCommand();
                    cmd.CommandText = @"SELECT se.event, se.detail, se.last_update, se.point_in_time
                                    FROM   system_event se,
                                           controller c
                                    WHERE  se.last_update BETWEEN :search_time_start AND :search_time_end
                                      AND  se.controller_id =  c.controller_id
                                      AND  c.name           = :host_name";
					cmd.Parameters.AddWithValue("search_time_start", pointInTimeStart);
					cmd.Parameters.AddWithValue("search_time_end", pointInTimeEnd);
                    cmd.Parameters.AddWithValue("host_name", hostname);

                    NpgsqlDataReader reader = cmd.ExecuteReader();

                    object[] values = new object[reader.FieldCount];
                    while (reader.Read())
                    {
                        reader.GetValues(values);

                        string systemEventName = PgDatabaseAdapterUtil.GetValue(values[0],string.Empty);
						string systemEventDetail = PgDatabaseAdapterUtil.GetValue(values[1],string.Empty);
						DateTime lastUpdateSystemTime = PgDatabaseAdapterUtil.GetValue(values[2], DateTime.Now);
						Timestamp lastUpdateZentanorTime = null;

                        if (values[3] != DBNull.Value)
                        {
						    DateTime lastUpdateZentanorRawTime = PgDatabaseAdapterUtil.GetValue(values[3],DateTime.Now);
                            lastUpdateZentanorTime = new Timestamp(lastUpdateZentanorRawTime);
                        }

                        SystemEvent systemEvent = null;
                        if ("RegisterController".Equals(systemEventName))
                        {
                            systemEvent = new PressControlRegistered();
                        }
                        else if ("UnregisterController".Equals(systemEventName))
                        {
                            systemEvent = new PressControlUnregistered();
                        }
                        else if (("DataAcquisition".Equals(systemEventName)) && !String.IsNullOrWhiteSpace(systemEventDetail))
                        {
                            if ("Activated".Equals(systemEventDetail))
                            {
                                systemEvent = new DataAcquisitionActivated();
                            }
                            else if ("Deactivated".Equals(systemEventDetail))
                            {
                                systemEvent = new DataAcquisitionDeactivated();
                            }
                            else if ("Started".Equals(systemEventDetail))
                            {
                                systemEvent = new DataAcquisitionStarted();
                            }
                            else if ("Restart".Equals(systemEventDetail))
                            {
                                systemEvent = new DataAcquisitionRestarted();
                            }
                            else if ("Stopped".Equals(systemEventDetail))
                            {
                                systemEvent = new DataAcquisitionStopped();
                            }
                        }
                        else if (("Connection".Equals(systemEventName)) && !String.IsNullOrWhiteSpace(systemEventDetail))
                        {
                            if ("Open".Equals(systemEventDetail))
                            {
                                systemEvent = new ConnectionEstablished();
                            }
                            else if ("Closed".Equals(systemEventDetail))
                            {
                                if (null != lastUpdateZentanorTime)
                                {
                                    systemEvent = new ConnectionTerminated();
                                }
                                else
                                {
                                    systemEvent = new ConnectionDisturbed(); 
                                }
                            }
                            else if ("Restart".Equals(systemEventDetail))
                            {
                                systemEvent = new ConnectionRestarted();
                            }
                        }

                        //In case there is no meaning full classification for a system event of the storage system,
                        //let us take over this events as not classified events.
                        if (null == systemEvent)
                        {
                            var notClassifiedEvent = new NotClassifiedEvent {Event = systemEventName, EventDetail = systemEventDetail};
                            systemEvent = notClassifiedEvent;
                        }
                     
                        systemEvent.SystemTimestamp = new SystemTimestamp(lastUpdateSystemTime);
                        systemEvent.ZentanorTimestamp = lastUpdateZentanorTime;

                        systemEvents.Add(systemEvent);
                    }

                    result.SetSystemEvents(systemEvents.ToArray());

                    return result;

                }
                catch (Exception cause)
                {
                    var values = new object[] { hostname, cause.Message };
                    string message = string.Format(CultureInfo.InvariantCulture, Resources.E_ReadPressControlSystemEventHistory, values);
                    Logger.Error(message);
                    throw new DataAccessException(message, cause);
                }
            }
        }
        #endregion Class Methods
    }
}
