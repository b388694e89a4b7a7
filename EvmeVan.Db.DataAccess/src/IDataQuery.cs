/*
 * Callers get a query definition from one of the factory methods, fill it in, and pass it to the
 * matching StartQueryExecution overload. Each of the seven overloads pairs one definition type
 * with its own finished delegate. That delegate receives the typed query result together with a
 * DataAccessException. Every overload also takes a ProgressMessageNotification for progress
 * messages while the query runs.
 */
using EvmeVan.Db.Common;
using EvmeVan.Db.DataQueryModel;

namespace EvmeVan.Db.DataAccess
{
    public interface IDataQuery
    {
        /// <summary>
        /// Three query kinds have both an Empty and a New factory; the four subordinate kinds have
        /// only a New factory.
        /// </summary>
        ProcessPresetQueryDefinition CreateEmptyProcessPresetQuery();
        ProcessResultQueryDefinition CreateEmptyProcessResultQuery();
        SystemEventQueryDefinition CreateEmptySystemEventQuery();
        ProcessPresetQueryDefinition CreateNewProcessPresetQuery();
        ProcessResultQueryDefinition CreateNewProcessResultQuery();
        SubordinateDataSetQueryDefinition CreateNewSubordinateDataSetQuery();
        SubordinateObserverQueryDefinition CreateNewSubordinateObserverQuery();
        SubordinateParameterQueryDefinition CreateNewSubordinateParameterQuery();
        SubordinateProjectQueryDefinition CreateNewSubordinateProjectQuery();
        SystemEventQueryDefinition CreateNewSystemEventQuery();

        /// <summary>
        /// The overloads return void, so results and any DataAccessException reach the caller only
        /// through the finished delegate. The definition's static type decides which overload
        /// applies and so which delegate type must be passed.
        /// </summary>
        void StartQueryExecution(ProcessPresetQueryDefinition processPresetQueryDefinition,
                                 ProgressMessageNotification progressMessageNotification,
                                 ProcessPresetQueryExecutionFinished processPresetQueryExecutionFinished);

        void StartQueryExecution(ProcessResultQueryDefinition processResultQueryDefinition,
                                 ProgressMessageNotification progressMessageNotification,
                                 ProcessResultQueryExecutionFinished processResultQueryExecutionFinished);

        void StartQueryExecution(SystemEventQueryDefinition systemEventQueryDefinition,
                                 ProgressMessageNotification progressMessageNotification,
                                 SystemEventQueryExecutionFinished systemEventQueryExecutionFinished);

        void StartQueryExecution(SubordinateObserverQueryDefinition subordinateObserverQueryDefinition,
                                 ProgressMessageNotification progressMessageNotification,
                                 SubordinateObserverQueryExecutionFinished subordinateObserverQueryExecutionFinished);

        void StartQueryExecution(SubordinateProjectQueryDefinition subordinateProjectQueryDefinition,
                                 ProgressMessageNotification progressMessageNotification,
                                 SubordinateProjectQueryExecutionFinished subordinateProjectQueryExecutionFinished);

        void StartQueryExecution(SubordinateDataSetQueryDefinition subordinateDataSetQueryDefinition,
                                 ProgressMessageNotification progressMessageNotification,
                                 SubordinateDataSetQueryExecutionFinished subordinateDataSetQueryExecutionFinished);

        void StartQueryExecution(SubordinateParameterQueryDefinition subordinateParameterQueryDefinition,
                                 ProgressMessageNotification progressMessageNotification,
                                 SubordinateParameterQueryExecutionFinished subordinateParameterQueryExecutionFinished);
    }
}
