/*
 * Callback for subordinate data set query execution, receiving its result and a
 * DataAccessException.
 */
using EvmeVan.Db.DataQueryModel;

namespace EvmeVan.Db.DataAccess
{
    public delegate void SubordinateDataSetQueryExecutionFinished(
        SubordinateDataSetQueryResult subordinateDataSetQueryResult, DataAccessException dataAccessException);
}
