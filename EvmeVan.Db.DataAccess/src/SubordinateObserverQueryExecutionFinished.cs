/*
 * Callback for subordinate observer query execution, receiving its result and a
 * DataAccessException.
 */
using EvmeVan.Db.DataQueryModel;

namespace EvmeVan.Db.DataAccess
{
    public delegate void SubordinateObserverQueryExecutionFinished(
        SubordinateObserverQueryResult subordinateObserverQueryResult, DataAccessException dataAccessException);
}
