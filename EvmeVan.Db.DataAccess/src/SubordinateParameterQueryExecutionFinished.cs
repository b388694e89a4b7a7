/*
 * Callback for subordinate parameter query execution, receiving its result and a
 * DataAccessException.
 */
using EvmeVan.Db.DataQueryModel;

namespace EvmeVan.Db.DataAccess
{
    public delegate void SubordinateParameterQueryExecutionFinished(
        SubordinateParameterQueryResult subordinateParameterQueryResult, DataAccessException dataAccessException);
}
