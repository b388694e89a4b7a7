/*
 * Callback for process preset query execution, receiving the query result and a
 * DataAccessException.
 */
using EvmeVan.Db.DataQueryModel;

namespace EvmeVan.Db.DataAccess
{
    public delegate void ProcessPresetQueryExecutionFinished(ProcessPresetQueryResult processPresetQueryResult, DataAccessException dataAccessException);
}
