/*
 * Callback for subordinate project query execution, receiving its result and a
 * DataAccessException.
 */
using EvmeVan.Db.DataQueryModel;

namespace EvmeVan.Db.DataAccess
{
    public delegate void SubordinateProjectQueryExecutionFinished(
        SubordinateProjectQueryResult subordinateProjectQueryResult, DataAccessException dataAccessException);
}
