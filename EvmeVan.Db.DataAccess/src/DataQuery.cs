namespace EvmeVan.Db.DataAccess
{
    #region references
    using System;
    using System.Collections.Generic;
    using System.Threading;

    using EvmeVan.Db.Common;
    using DataQueryModel;
    using EvmeVan.Db.Services;
    using Utilities;

    #endregion references

    /// <summary>
    /// Access to database for queries
    /// </summary>
    internal class DataQuery : IDataQuery
    {
        #region private fields

        private static readonly log4net.ILog Logger =
            log4net.LogManager.GetLogger(typeof(DataQuery));

        /// <summary>
        /// List of <see cref="PgDatabasePresetQueryAdapter"/>.
        /// </summary>
        /// <seealso cref="AccountDescription.CreateForProductiveDatabase"/>
        /// <seealso cref="AccountDescription.CreateForArchiveDatabase"/>
        private readonly List<PgDatabasePresetQueryAdapter> _databasePresetQueryAdapters;

        /// <summary>
        /// List of <see cref="PgDatabaseQueryAdapter"/>.
        /// </summary>
        /// <seealso cref="AccountDescription.CreateForProductiveDatabase"/>
        /// <seealso cref="AccountDescription.CreateForArchiveDatabase"/>
        private readonly List<PgDatabaseQueryAdapter> _databaseQueryAdapters;

        /// <summary>
        /// List of <see cref="PgDatabaseResultQueryAdapter"/>.
        /// </summary>
        /// <seealso cref="AccountDescription.CreateForProductiveDatabase"/>
        /// <seealso cref="AccountDescription.CreateForArchiveDatabase"/>
        private readonly List<PgDatabaseResultQueryAdapter> _databaseResultQueryAdapters;

        #endregion private fields

        /// <summary>
        /// Create empty <see cref="ProcessPresetQueryDefinition"/>.
        /// </summary>
        public ProcessPresetQueryDefinition CreateEmptyProcessPresetQuery()
        {
            return new ProcessPresetQueryDefinition();
        }

        /// <summary>
        /// Create empty <see cref="ProcessResultQueryDefinition"/>.
        /// </summary>
        public ProcessResultQueryDefinition CreateEmptyProcessResultQuery()
        {
            return new ProcessResultQueryDefinition();
        }

        /// <summary>
        /// Create empty <see cref="SystemEventQueryDefinition"/>.
        /// </summary>
        public SystemEventQueryDefinition CreateEmptySystemEventQuery()
        {
            return new SystemEventQueryDefinition();
        }

        /// <summary>
        /// Creates a query definition to query press preset from database.
        /// </summary>
        /// <returns>The created <see cref="ProcessPresetQueryDefinition"/>. If <see cref="DataAccessException"/>
        /// is thrown deep in here, it will be thrown from this method.</returns>
        public ProcessPresetQueryDefinition CreateNewProcessPresetQuery()
        {
            return this.CreateAndPrepareProcessPresetQueryDefinition();
        }

        /// <summary>
        /// Creates a query definition to query process result from database.
        /// </summary>
        /// <returns>The created <see cref="ProcessResultQueryDefinition"/>. If <see cref="DataAccessException"/>
        /// is thrown deep in here, it will be thrown from this method.</returns>
        public ProcessResultQueryDefinition CreateNewProcessResultQuery()
        {
            return this.CreateAndPrepareProcessResultQueryDefinition();
        }

        /// <summary>
        /// Creates a query definition to query data set names from database.
        /// </summary>
        /// <returns>The created <see cref="SubordinateDataSetQueryDefinition"/>.</returns>
        public SubordinateDataSetQueryDefinition CreateNewSubordinateDataSetQuery()
        {
            SubordinateDataSetQueryDefinition queryDefinition = new SubordinateDataSetQueryDefinition();
            this.PrepareSearchCriteriaPressControl(queryDefinition.SearchCriteriaPressControl);
            PrepareSearchCriteriaDateTime(queryDefinition.SearchCriteriaDateTime);
            return queryDefinition;
        }

        /// <summary>
        /// Creates a query definition to query observer from database.
        /// </summary>
        /// <returns>The created <see cref="SubordinateObserverQueryDefinition"/>.</returns>
        public SubordinateObserverQueryDefinition CreateNewSubordinateObserverQuery()
        {
            SubordinateObserverQueryDefinition queryDefinition = new SubordinateObserverQueryDefinition();
            this.PrepareSearchCriteriaPressControl(queryDefinition.SearchCriteriaPressControl);
            PrepareSearchCriteriaDateTime(queryDefinition.SearchCriteriaDateTime);
            return queryDefinition;
        }

        /// <summary>
        /// Creates a query definition to query simple or choice parameter from database.
        /// </summary>
        /// <returns>The created <see cref="SubordinateParameterQueryDefinition"/>.</returns>
        public SubordinateParameterQueryDefinition CreateNewSubordinateParameterQuery()
        {
            SubordinateParameterQueryDefinition queryDefinition = new SubordinateParameterQueryDefinition();
            this.PrepareSearchCriteriaPressControl(queryDefinition.SearchCriteriaPressControl);
            PrepareSearchCriteriaDateTime(queryDefinition.SearchCriteriaDateTime);
            return queryDefinition;
        }

        /// <summary>
        /// Creates a query definition to query project from database.
        /// </summary>
        /// <returns>The created <see cref="SubordinateProjectQueryDefinition"/>.</returns>
        public SubordinateProjectQueryDefinition CreateNewSubordinateProjectQuery()
        {
            SubordinateProjectQueryDefinition queryDefinition = new SubordinateProjectQueryDefinition();
            this.PrepareSearchCriteriaPressControl(queryDefinition.SearchCriteriaPressControl);
            PrepareSearchCriteriaDateTime(queryDefinition.SearchCriteriaDateTime);
            return queryDefinition;
        }

        /// <summary>
        /// Creates a query definition to query system events from database
        /// </summary>
        public SystemEventQueryDefinition CreateNewSystemEventQuery()
        {
            return this.CreateAndPrepareSystemEventQueryDefinition();
        }

        /// <summary>
        /// Starts the asynchronous query execution to load some press preset out of the database.
        /// </summary>
        /// <param name="processPresetQueryDefinition">The definition of the query.</param>
        /// <param name="progressMessageNotification">The <see cref="ProgressMessageNotification"/> callback provides a callback which
        /// is invoked by the query operation to report some progress on the query.</param>
        /// <param name="processPresetQueryExecutionFinished">The <see cref="ProcessPresetQueryExecutionFinished"/> callback provides a 
        /// callback that is invoked when the query operation is about to be finished either successfully or throwing
        /// a <see cref="DataAccessException"/>.</param>
        public void StartQueryExecution(
            ProcessPresetQueryDefinition processPresetQueryDefinition,
            ProgressMessageNotification progressMessageNotification,
            ProcessPresetQueryExecutionFinished processPresetQueryExecutionFinished)
        {
            //
            // Check parameters
            //
            if (processPresetQueryDefinition == null)
            {
                throw new ArgumentNullException("processPresetQueryDefinition");
            }

            if (processPresetQueryExecutionFinished == null)
            {
                throw new ArgumentNullException("processPresetQueryExecutionFinished");
            }

            Thread queryProcessPresetThread = 
                    new Thread(this.QueryProcessPreset)
                    {
                        Name = GetType().FullName + "QueryProcessPresetThread",
                        CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                    };

            queryProcessPresetThread.Start(new Tuple<ProcessPresetQueryDefinition, ProgressMessageNotification, ProcessPresetQueryExecutionFinished>(
                processPresetQueryDefinition,
                progressMessageNotification,
                processPresetQueryExecutionFinished));
        }

        /// <summary>
        /// Starts the asynchronous query execution to load some process results out of the database.
        /// </summary>
        /// <param name="processResultQueryDefinition">The definition of the query.</param>
        /// <param name="progressMessageNotification">The <see cref="ProgressMessageNotification"/> callback provides a callback which
        /// is invoked by the query operation to report some progress on the query.</param>
        /// <param name="processResultQueryExecutionFinished">The <see cref="ProcessResultQueryExecutionFinished"/> callback provides a 
        /// callback that is invoked when the query operation is about to be finished either successfully or throwing
        /// a <see cref="DataAccessException"/>.</param>
        public void StartQueryExecution(
            ProcessResultQueryDefinition processResultQueryDefinition,
            ProgressMessageNotification progressMessageNotification,
            ProcessResultQueryExecutionFinished processResultQueryExecutionFinished)
        {
            //
            // Check parameters
            //
            if (processResultQueryDefinition == null)
            {
                throw new ArgumentNullException("processResultQueryDefinition");
            }

            if (processResultQueryExecutionFinished == null)
            {
                throw new ArgumentNullException("processResultQueryExecutionFinished");
            }

            Thread queryProcessResultThread = 
                        new Thread(this.QueryProcessResult)
                        {
                            Name = GetType().FullName + "QueryProcessResultThread",
                            CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                        };

            queryProcessResultThread.Start(new Tuple<ProcessResultQueryDefinition, ProgressMessageNotification, ProcessResultQueryExecutionFinished>(
                processResultQueryDefinition,
                progressMessageNotification,
                processResultQueryExecutionFinished));
        }

        /// <summary>
        /// Executes the query to load some system events out of the database.
        /// </summary>
        /// <param name="systemEventQueryDefinition">The definition of the query.</param>
        /// <param name="systemEventQueryExecutionFinished">The <see cref="SystemEventQueryExecutionFinished"/> callback provides a 
        /// callback that is invoked when the query operation is about to be finished either successfully or throwing
        /// a <see cref="DataAccessException"/>.</param>
        public void StartQueryExecution(
            SystemEventQueryDefinition systemEventQueryDefinition,
            ProgressMessageNotification progressMessageNotification,
            SystemEventQueryExecutionFinished systemEventQueryExecutionFinished)
        {
            //
            // Check parameters
            //
            if (systemEventQueryDefinition == null)
            {
                throw new ArgumentNullException("systemEventQueryDefinition");
            }

            if (systemEventQueryExecutionFinished == null)
            {
                throw new ArgumentNullException("systemEventQueryExecutionFinished");
            }


            SystemEventQueryResult queryResult = new SystemEventQueryResult();
            if (systemEventQueryDefinition.SearchCriteriaDateTime != null)
                queryResult.SearchPeriod = systemEventQueryDefinition.SearchCriteriaDateTime.ToSystemTimespan();

            try
            {
                foreach (var adapter in this._databaseQueryAdapters)
                    queryResult.AddPressControlHistories(
                        adapter.LoadSystemEventHistory(systemEventQueryDefinition));

                systemEventQueryExecutionFinished(queryResult, null);
            }
            catch (DataAccessException dataAccessException)
            {
                systemEventQueryExecutionFinished(queryResult, dataAccessException);
            }
        }

        /// <summary>
        /// Executes the query to load some observer out of the database.
        /// </summary>
        /// <param name="subordinateObserverQueryDefinition">The definition of the query.</param>
        /// <param name="subordinateObserverQueryExecutionFinished">The <see cref="SubordinateObserverQueryExecutionFinished"/> callback provides a 
        /// callback that is invoked when the query operation is about to be finished either successfully or throwing
        /// a <see cref="DataAccessException"/>.</param>
        public void StartQueryExecution(
            SubordinateObserverQueryDefinition subordinateObserverQueryDefinition,
            ProgressMessageNotification progressMessageNotification,
            SubordinateObserverQueryExecutionFinished subordinateObserverQueryExecutionFinished)
        {
            //
            // Check parameters
            //
            if (subordinateObserverQueryDefinition == null)
            {
                throw new ArgumentNullException("subordinateObserverQueryDefinition");
            }

            if (subordinateObserverQueryExecutionFinished == null)
            {
                throw new ArgumentNullException("subordinateObserverQueryExecutionFinished");
            }

            SubordinateObserverQueryResult subordinateObserverQueryResult = new SubordinateObserverQueryResult();
            try
            {
                subordinateObserverQueryResult.SetObserverList(
                    this.GetObserverList(subordinateObserverQueryDefinition));

                subordinateObserverQueryExecutionFinished(subordinateObserverQueryResult, null);
            }
            catch (DataAccessException dataAccessException)
            {
                subordinateObserverQueryExecutionFinished(subordinateObserverQueryResult, dataAccessException);
            }
        }

        /// <summary>
        /// Executes the query to load some project out of the database.
        /// </summary>
        /// <param name="subordinateProjectQueryDefinition">The definition of the query.</param>
        /// <param name="subordinateProjectQueryExecutionFinished">The <see cref="SubordinateProjectQueryExecutionFinished"/> callback provides 
        /// a callback that is invoked when the query operation is about to be finished either 
        /// successfully or throwing a <see cref="DataAccessException"/>.</param>
        public void StartQueryExecution(
            SubordinateProjectQueryDefinition subordinateProjectQueryDefinition,
            ProgressMessageNotification progressMessageNotification,
            SubordinateProjectQueryExecutionFinished subordinateProjectQueryExecutionFinished)
        {
            //
            // Check parameters
            //
            if (subordinateProjectQueryDefinition == null)
            {
                throw new ArgumentNullException("subordinateProjectQueryDefinition");
            }

            if (subordinateProjectQueryExecutionFinished == null)
            {
                throw new ArgumentNullException("subordinateProjectQueryExecutionFinished");
            }

            SubordinateProjectQueryResult subordinateProjectQueryResult = new SubordinateProjectQueryResult();
            try
            {
                subordinateProjectQueryResult.SetProjectList(
                    this.GetProjectList(subordinateProjectQueryDefinition));

                subordinateProjectQueryExecutionFinished(subordinateProjectQueryResult, null);
            }
            catch (DataAccessException dataAccessException)
            {
                subordinateProjectQueryExecutionFinished(subordinateProjectQueryResult, dataAccessException);
            }
        }

        /// <summary>
        /// Executes the query to load some data set name out of the database.
        /// </summary>
        /// <param name="subordinateDataSetQueryDefinition">The definition of the query.</param>
        /// <param name="subordinateDataSetQueryExecutionFinished">The <see cref="SubordinateDataSetQueryExecutionFinished"/> callback provides 
        /// a callback that is invoked when the query operation is about to be finished either 
        /// successfully or throwing a <see cref="DataAccessException"/>.</param>
        public void StartQueryExecution(
            SubordinateDataSetQueryDefinition subordinateDataSetQueryDefinition,
            ProgressMessageNotification progressMessageNotification,
            SubordinateDataSetQueryExecutionFinished subordinateDataSetQueryExecutionFinished)
        {
            //
            // Check parameters
            //
            if (subordinateDataSetQueryDefinition == null)
            {
                throw new ArgumentNullException("subordinateDataSetQueryDefinition");
            }

            if (subordinateDataSetQueryExecutionFinished == null)
            {
                throw new ArgumentNullException("subordinateDataSetQueryExecutionFinished");
            }

            SubordinateDataSetQueryResult subordinateDataSetQueryResult = new SubordinateDataSetQueryResult();
            try
            {
                subordinateDataSetQueryResult.SetDataSetList(
                    this.GetDataSetList(subordinateDataSetQueryDefinition));

                subordinateDataSetQueryExecutionFinished(subordinateDataSetQueryResult, null);
            }
            catch (DataAccessException dataAccessException)
            {
                subordinateDataSetQueryExecutionFinished(subordinateDataSetQueryResult, dataAccessException);
            }
        }

        /// <summary>
        /// Executes the query to load some simple or choice parameter out of the database.
        /// </summary>
        /// <param name="subordinateParameterQueryDefinition">The definition of the query.</param>
        /// <param name="subordinateParameterQueryExecutionFinished">The <see cref="SubordinateParameterQueryExecutionFinished"/> callback provides 
        /// a callback that is invoked when the query operation is about to be finished either 
        /// successfully or throwing a <see cref="DataAccessException"/>.</param>
        public void StartQueryExecution(
            SubordinateParameterQueryDefinition subordinateParameterQueryDefinition,
            ProgressMessageNotification progressMessageNotification,
            SubordinateParameterQueryExecutionFinished subordinateParameterQueryExecutionFinished)
        {
            //
            // Check parameters
            //
            if (subordinateParameterQueryDefinition == null)
            {
                throw new ArgumentNullException("subordinateParameterQueryDefinition");
            }

            if (subordinateParameterQueryExecutionFinished == null)
            {
                throw new ArgumentNullException("subordinateParameterQueryExecutionFinished");
            }

            SubordinateParameterQueryResult subordinateParameterQueryResult = new SubordinateParameterQueryResult();
            try
            {
                subordinateParameterQueryResult.SetParameterList(
                    this.GetSimpleParameterList(subordinateParameterQueryDefinition));

                subordinateParameterQueryResult.SetChoiceParameterList(
                    this.GetChoiceParameterList(subordinateParameterQueryDefinition));

                subordinateParameterQueryExecutionFinished(subordinateParameterQueryResult, null);
            }
            catch (DataAccessException dataAccessException)
            {
                subordinateParameterQueryExecutionFinished(subordinateParameterQueryResult, dataAccessException);
            }
        }

        #region additional declarations

        /// <summary>
        /// Initializes a new instance of the <see cref="DataQuery"/> class.
        /// </summary>
        /// <param name="combinedDatabaseInfo">
        /// The database(s) to access.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="combinedDatabaseInfo"/> is null.
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// <paramref name="combinedDatabaseInfo"/> is not valid.
        /// </exception>
        internal DataQuery(CombinedDatabaseInfo combinedDatabaseInfo)
        {
            // Check arguments
            if (combinedDatabaseInfo == null)
            {
                throw new ArgumentNullException("combinedDatabaseInfo");
            }
            if (!combinedDatabaseInfo.IsValid)
            {
                throw new InvalidOperationException("Database info is not valid.");
            }

            CombinedDatabaseInfo = combinedDatabaseInfo;

            this._databaseQueryAdapters = new List<PgDatabaseQueryAdapter>();
            this._databasePresetQueryAdapters = new List<PgDatabasePresetQueryAdapter>();
            this._databaseResultQueryAdapters = new List<PgDatabaseResultQueryAdapter>();

            //
            // Create adapter for query database depending on schenario: archive, productive or combined
            //
            if (combinedDatabaseInfo.HasProductiveDatabaseInfo)
            {
                ProductiveDatabaseInfo databaseInfo = combinedDatabaseInfo.ProductiveDatabaseInfo;
                AccountDescription accountDescription = AccountDescription.CreateForProductiveDatabase(databaseInfo.ServerInfo);
                this._databaseQueryAdapters.Add(new PgDatabaseQueryAdapter(accountDescription));
                this._databasePresetQueryAdapters.Add(new PgDatabasePresetQueryAdapter(accountDescription));
                this._databaseResultQueryAdapters.Add(new PgDatabaseResultQueryAdapter(accountDescription));
            }

            if (combinedDatabaseInfo.HasArchiveDatabaseInfo)
            {
                ArchiveDatabaseInfo databaseInfo = combinedDatabaseInfo.ArchiveDatabaseInfo;
                foreach (ArchiveInfo archive in databaseInfo.Archives)
                {
                    if (archive.InUse)
                    {
                        AccountDescription accountDescription =
                            AccountDescription.CreateForArchiveDatabase(databaseInfo.ServerInfo, archive.DatabaseName);
                        this._databaseQueryAdapters.Add(new PgDatabaseQueryAdapter(accountDescription));
                        this._databasePresetQueryAdapters.Add(new PgDatabasePresetQueryAdapter(accountDescription));
                        this._databaseResultQueryAdapters.Add(new PgDatabaseResultQueryAdapter(accountDescription));
                    }
                }
            }
        }

        /// <summary>
        /// Gets the database(s) to access.
        /// </summary>
        internal CombinedDatabaseInfo CombinedDatabaseInfo
        {
            get;
            private set;
        }

        /// <summary>
        /// Prepares the search criteria date time by setting default values for the period start and end.
        /// </summary>
        private static void PrepareSearchCriteriaDateTime(SearchCriteriaDateTime searchCriteriaDateTime)
        {
            searchCriteriaDateTime.PeriodStart = DateTime.MinValue;
            searchCriteriaDateTime.PeriodEnd = DateTime.MaxValue;
        }

        /// <summary>
        /// Creates a query definition to query press preset from database and prepares default values.
        /// </summary>
        /// <returns>The created and prepared <see cref="ProcessPresetQueryDefinition"/>. If <see cref="DataAccessException"/>
        /// is thrown deep in here, it will be thrown from this method.</returns>
        private ProcessPresetQueryDefinition CreateAndPrepareProcessPresetQueryDefinition()
        {
            ProcessPresetQueryDefinition queryDefinition = new ProcessPresetQueryDefinition();

            this.PrepareSearchCriteriaPressControl(queryDefinition.SearchCriteriaPressControl);
            PrepareSearchCriteriaDateTime(queryDefinition.SearchCriteriaDateTime);

            IEnumerable<string> projectList = this.GetProjectList(queryDefinition);
            foreach (string project in projectList)
            {
                queryDefinition.SearchCriteriaProject.Add(new SearchItem
                {
                    Name = project,
                    Set = false,
                    Visible = true
                });
            }

            IEnumerable<string> dataSetList = this.GetDataSetList(queryDefinition);
            foreach (string dataSet in dataSetList)
            {
                queryDefinition.SearchCriteriaDataSet.Add(new SearchItem
                {
                    Name = dataSet,
                    Set = false,
                    Visible = true
                });
            }

            return queryDefinition;
        }

        /// <summary>
        /// Creates a query definition to query process result from database and prepares default values.
        /// </summary>
        /// <returns>The created and prepared <see cref="ProcessResultQueryDefinition"/>. If <see cref="DataAccessException"/>
        /// is thrown deep in here, it will be thrown from this method.</returns>
        private ProcessResultQueryDefinition CreateAndPrepareProcessResultQueryDefinition()
        {
            Logger.Debug("CreateAndPrepareProcessResultQueryDefinition: start");
            ProcessResultQueryDefinition queryDefinition = new ProcessResultQueryDefinition();

            Logger.Debug("CreateAndPrepareProcessResultQueryDefinition: PrepareSearchCriteriaPressControl");
            this.PrepareSearchCriteriaPressControl(queryDefinition.SearchCriteriaPressControl);
            Logger.Debug("CreateAndPrepareProcessResultQueryDefinition: PrepareSearchCriteriaDateTime");
            PrepareSearchCriteriaDateTime(queryDefinition.SearchCriteriaDateTime);

            queryDefinition.SearchCriteriaTotalQualityOk.Use = true;
            queryDefinition.SearchCriteriaTotalQualityNotOk.Use = true;
            queryDefinition.SearchCriteriaTotalQualityNotAvailable.Use = true;

            Logger.Debug("CreateAndPrepareProcessResultQueryDefinition: GetProjectList");
            IEnumerable<string> projectList = this.GetProjectList();
            foreach (string project in projectList)
            {
                queryDefinition.SearchCriteriaProject.Add(new SearchItem
                {
                    Name = project,
                    Set = false,
                    Visible = true
                });
            }

            Logger.Debug("CreateAndPrepareProcessResultQueryDefinition: GetDataSetList");
            IEnumerable<string> dataSetList = this.GetDataSetList();
            foreach (string dataSet in dataSetList)
            {
                queryDefinition.SearchCriteriaDataSet.Add(new SearchItem
                {
                    Name = dataSet,
                    Set = false,
                    Visible = true
                });
            }

            Logger.Debug("CreateAndPrepareProcessResultQueryDefinition: GetSimpleParameterList");
            var simpleParameterList = this.GetSimpleParameterList();
            queryDefinition.SearchCriteriaParameter.Add(simpleParameterList);

            Logger.Debug("CreateAndPrepareProcessResultQueryDefinition: GetChoiceParameterList");
            SearchItemChoice[] choiceParameterList = this.GetChoiceParameterList();
            queryDefinition.SearchCriteriaChoiceParameter.Add(choiceParameterList);

            Logger.Debug("CreateAndPrepareProcessResultQueryDefinition: GetObserverList");
            IEnumerable<string> observerList = this.GetObserverList();
            foreach (string observer in observerList)
            {
                queryDefinition.SearchCriteriaObserver.Add(new SearchItemValueRange
                {
                    Name = observer,
                    MinValue = 0,
                    MaxValue = 0,
                    Visible = true
                });
            }

            Logger.Debug("CreateAndPrepareProcessResultQueryDefinition: end");
            return queryDefinition;
        }

        /// <summary>
        /// Creates a query definition to query system events from database and prepares default values
        /// </summary>
        /// <returns>The created and prepared <see cref="SystemEventQueryDefinition"/>. If <see cref="DataAccessException"/>
        /// is thrown deep in here, it will be thrown from this method.</returns>
        private SystemEventQueryDefinition CreateAndPrepareSystemEventQueryDefinition()
        {
            var queryDefinition = new SystemEventQueryDefinition();

            this.PrepareSearchCriteriaPressControl(queryDefinition.SearchCriteriaPressControl);
            PrepareSearchCriteriaDateTime(queryDefinition.SearchCriteriaDateTime);

            return queryDefinition;
        }

        /// <summary>
        /// Gets the choice parameter list.
        /// </summary>
        /// <returns>The list of choice parameter values.</returns>
        private SearchItemChoice[] GetChoiceParameterList()
        {
            var collectedResult = new List<SearchItemChoice>();
            foreach (PgDatabaseQueryAdapter dbAdapter in this._databaseQueryAdapters)
            {
                collectedResult.AddRange(dbAdapter.GetChoiceParameterList());
            }

            return collectedResult.ToArray();
        }

        /// <summary>
        /// Gets the choice parameter list depending on the given query definition.
        /// </summary>
        /// <returns>The list of choice parameter values.</returns>
        private SearchItemChoice[] GetChoiceParameterList(SubordinateParameterQueryDefinition queryDefinition)
        {
            var collectedResult = new List<SearchItemChoice>();
            foreach (PgDatabaseQueryAdapter dbAdapter in this._databaseQueryAdapters)
            {
                collectedResult.AddRange(dbAdapter.GetChoiceParameterList(
                    queryDefinition.SearchCriteriaPressControl,
                    queryDefinition.SearchCriteriaDateTime));
            }

            return collectedResult.ToArray();
        }

        /// <summary>
        /// Gets the data set list.
        /// </summary>
        /// <returns>The list of data set names.</returns>
        private IEnumerable<string> GetDataSetList(ProcessPresetQueryDefinition queryDefinition)
        {
            var collectedResult = new List<string>();
            foreach (PgDatabaseQueryAdapter dbAdapter in this._databaseQueryAdapters)
            {
                collectedResult.AddRange(dbAdapter.GetDataSetList(
                    queryDefinition.SearchCriteriaPressControl,
                    queryDefinition.SearchCriteriaDateTime));
            }

            return collectedResult;
        }

        /// <summary>
        /// Gets the data set list depending on the given query definition.
        /// </summary>
        /// <returns>The list of data set names.</returns>
        private string[] GetDataSetList(SubordinateDataSetQueryDefinition queryDefinition)
        {
            var collectedResult = new List<string>();
            foreach (PgDatabaseQueryAdapter dbAdapter in this._databaseQueryAdapters)
            {
                collectedResult.AddRange(dbAdapter.GetDataSetList(
                    queryDefinition.SearchCriteriaPressControl,
                    queryDefinition.SearchCriteriaDateTime));
            }

            return collectedResult.ToArray();
        }

        /// <summary>
        /// Gets the data set list.
        /// </summary>
        /// <returns>The list of data set names.</returns>
        private IEnumerable<string> GetDataSetList()
        {
            var collectedResult = new List<string>();
            foreach (PgDatabaseQueryAdapter dbAdapter in this._databaseQueryAdapters)
            {
                collectedResult.AddRange(dbAdapter.GetDataSetList());
            }

            return collectedResult.ToArray();
        }

        /// <summary>
        /// Gets the observer list.
        /// </summary>
        /// <returns>The list of observer names.</returns>
        private IEnumerable<string> GetObserverList()
        {
            var collectedResult = new List<string>();
            foreach (PgDatabaseQueryAdapter dbAdapter in this._databaseQueryAdapters)
            {
                collectedResult.AddRange(dbAdapter.GetObserverList());
            }

            return collectedResult.ToArray();
        }

        /// <summary>
        /// Gets the observer list depending on the given query definition.
        /// </summary>
        /// <returns>The list of observer names.</returns>
        private string[] GetObserverList(SubordinateObserverQueryDefinition queryDefinition)
        {
            var collectedResult = new List<string>();
            foreach (PgDatabaseQueryAdapter dbAdapter in this._databaseQueryAdapters)
            {
                collectedResult.AddRange(dbAdapter.GetObserverList(
                    queryDefinition.SearchCriteriaPressControl,
                    queryDefinition.SearchCriteriaDateTime));
            }

            return collectedResult.ToArray();
        }

        /// <summary>
        /// Gets the press control list.
        /// </summary>
        /// <returns>The list of press control names.</returns>
        private IEnumerable<string> GetPressControlList()
        {
            var collectedResult = new List<string>();
            foreach (PgDatabaseQueryAdapter dbAdapter in this._databaseQueryAdapters)
            {
                collectedResult.AddRange(dbAdapter.GetPressControlList());
            }

            return collectedResult.ToArray();
        }

        /// <summary>
        /// Gets the project list.
        /// </summary>
        /// <returns>The list of project names.</returns>
        private IEnumerable<string> GetProjectList(ProcessPresetQueryDefinition queryDefinition)
        {
            var collectedResult = new List<string>();
            foreach (PgDatabaseQueryAdapter dbAdapter in this._databaseQueryAdapters)
            {
                collectedResult.AddRange(dbAdapter.GetProjectList(
                    queryDefinition.SearchCriteriaPressControl,
                    queryDefinition.SearchCriteriaDateTime));
            }

            return collectedResult;
        }

        /// <summary>
        /// Gets the project list.
        /// </summary>
        /// <returns>The list of project names.</returns>
        private IEnumerable<string> GetProjectList()
        {
            var collectedResult = new List<string>();
            foreach (PgDatabaseQueryAdapter dbAdapter in this._databaseQueryAdapters)
            {
                collectedResult.AddRange(dbAdapter.GetProjectList());
            }

            return collectedResult.ToArray();
        }

        /// <summary>
        /// Gets the project list depending on the given query definition.
        /// </summary>
        /// <returns>The list of project names.</returns>
        private string[] GetProjectList(SubordinateProjectQueryDefinition queryDefinition)
        {
            var collectedResult = new List<string>();
            foreach (PgDatabaseQueryAdapter dbAdapter in this._databaseQueryAdapters)
            {
                collectedResult.AddRange(dbAdapter.GetProjectList(
                    queryDefinition.SearchCriteriaPressControl,
                    queryDefinition.SearchCriteriaDateTime));
            }

            return collectedResult.ToArray();
        }

        /// <summary>
        /// Gets the simple parameter list.
        /// </summary>
        /// <returns>The list of parameter value ranges.</returns>
        private SearchItemValueRange[] GetSimpleParameterList()
        {
            var collectedResult = new List<SearchItemValueRange>();
            foreach (PgDatabaseQueryAdapter dbAdapter in this._databaseQueryAdapters)
            {
                collectedResult.AddRange(dbAdapter.GetSimpleParameterList());
            }

            return collectedResult.ToArray();
        }

        /// <summary>
        /// Gets the simple parameter list depending on the given query definition.
        /// </summary>
        /// <returns>The list of parameter value ranges.</returns>
        private SearchItemValueRange[] GetSimpleParameterList(SubordinateParameterQueryDefinition queryDefinition)
        {
            var collectedResult = new List<SearchItemValueRange>();
            foreach (PgDatabaseQueryAdapter dbAdapter in this._databaseQueryAdapters)
            {
                collectedResult.AddRange(dbAdapter.GetSimpleParameterList(
                    queryDefinition.SearchCriteriaPressControl,
                    queryDefinition.SearchCriteriaDateTime));
            }

            return collectedResult.ToArray();
        }

        /// <summary>
        /// Prepares the default values for the given press control search criteria.
        /// </summary>
        private void PrepareSearchCriteriaPressControl(SearchCriteriaSelectList pressControlCriteria)
        {
            IEnumerable<string> pressControlList = this.GetPressControlList();
            foreach (string pressControl in pressControlList)
            {
                pressControlCriteria.Add(new SearchItem
                {
                    Name = pressControl, 
                    Set = false, 
                    Visible = true
                });
            }
        }

        /// <summary>
        /// Loads the press preset history out of the database.
        /// </summary>
        /// <param name="state">State of the thread is a <see cref="Tuple"/>
        /// whereby the item 1 contains the <see cref="ProcessPresetQueryDefinition"/> with all 
        /// parameters of the press preset history query (e.g. time period, press names, 
        /// project names, data sets names, parameter names, observer names, ...); 
        /// the item 2 contains the <see cref="ProgressMessageNotification"/> callback provides a callback which
        /// is invoked by the query operation to report some progress on the query; and
        /// the item 3 contains the <see cref="ProcessPresetQueryExecutionFinished"/> callback provides a 
        /// callback that is invoked when the query operation is about to be finished either successfully or 
        /// canceled or throwing a <see cref="DataAccessException"/>.</param>
        private void QueryProcessPreset(object state)
        {
            // Extract given parameters
            Tuple<ProcessPresetQueryDefinition, ProgressMessageNotification, ProcessPresetQueryExecutionFinished>
                    threadArguments = (Tuple<
                        ProcessPresetQueryDefinition,
                        ProgressMessageNotification,
                        ProcessPresetQueryExecutionFinished>)state;
            var processPresetQueryDefinition = threadArguments.Item1;
            var progressMessageNotification = threadArguments.Item2;
            var processPresetQueryExecutionFinished = threadArguments.Item3;

            // Query data base
            if (progressMessageNotification != null)
                progressMessageNotification(string.Empty, string.Empty, 10, true);

            ProcessPresetQueryResult queryResult = new ProcessPresetQueryResult();
            if (processPresetQueryDefinition.SearchCriteriaDateTime != null)
                queryResult.SearchPeriod = processPresetQueryDefinition.SearchCriteriaDateTime.ToTimespan();

            try
            {
                foreach (var adapter in this._databasePresetQueryAdapters)
                    queryResult.AddPressControlHistories(
                        adapter.LoadPressControlHistory(processPresetQueryDefinition, progressMessageNotification));

                if (progressMessageNotification != null)
                    progressMessageNotification(string.Empty, string.Empty, 90, true);
                processPresetQueryExecutionFinished(queryResult, null);
            }
            catch (DataAccessException dataAccessException)
            {
                processPresetQueryExecutionFinished(queryResult, dataAccessException);
            }
        }

        /// <summary>
        /// Loads the process result history out of the database.
        /// </summary>
        /// <param name="state">State of the thread is a <see cref="Tuple"/>
        /// whereby the item 1 contains the <see cref="ProcessResultQueryDefinition"/> with all 
        /// parameters of the process result history query (e.g. time period, press names, 
        /// project names, data sets names, parameter names, observer names, ...); 
        /// the item 2 contains the <see cref="ProgressMessageNotification"/> callback provides a callback which
        /// is invoked by the query operation to report some progress on the query; and
        /// the item 3 contains the <see cref="ProcessResultQueryExecutionFinished"/> callback provides a 
        /// callback that is invoked when the query operation is about to be finished either successfully or 
        /// canceled or throwing a <see cref="DataAccessException"/>.</param>
        private void QueryProcessResult(object state)
        {
            // Extract given parameters
            Tuple<ProcessResultQueryDefinition, ProgressMessageNotification, ProcessResultQueryExecutionFinished>
                    threadArguments = (Tuple<
                        ProcessResultQueryDefinition,
                        ProgressMessageNotification,
                        ProcessResultQueryExecutionFinished>)state;
            var processResultQueryDefinition = threadArguments.Item1;
            var progressMessageNotification = threadArguments.Item2;
            var processResultQueryExecutionFinished = threadArguments.Item3;

            // Query data base
            if (progressMessageNotification != null)
                progressMessageNotification(string.Empty, string.Empty, 10, true);
            ProcessResultQueryResult queryResult = new ProcessResultQueryResult();
            if (processResultQueryDefinition.SearchCriteriaDateTime != null)
                queryResult.SearchPeriod = processResultQueryDefinition.SearchCriteriaDateTime.ToTimespan();

            try
            {
                Logger.Debug("Start LoadPressControlResultHistory");
                foreach (var adapter in this._databaseResultQueryAdapters)
                {
                    var histories = adapter.LoadPressControlResultHistory(
                        processResultQueryDefinition, 
                        progressMessageNotification);
                    queryResult.AddPressControlHistories(histories);
                }
                Logger.Debug("End LoadPressControlResultHistory");

                if (progressMessageNotification != null)
                    progressMessageNotification(string.Empty, string.Empty, 90, true);
                processResultQueryExecutionFinished(queryResult, null);
            }
            catch (DataAccessException dataAccessException)
            {
                processResultQueryDefinition.RestoreTemporaryDisabledPressControlsInSearchCriteria();
                processResultQueryExecutionFinished(queryResult, dataAccessException);
            }
        }

        #endregion additional declarations
    }
}
