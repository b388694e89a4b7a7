/*
 * Callback for process result query execution, receiving the query result and a
 * DataAccessException.
 */
using EvmeVan.Db.DataQueryModel;

namespace EvmeVan.Db.DataAccess
{
    public delegate void ProcessResultQueryExecutionFinished(ProcessResultQueryResult processResultQueryResult, DataAccessException dataAccessException);
}
