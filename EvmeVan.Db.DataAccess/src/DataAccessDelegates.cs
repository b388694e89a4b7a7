/*
 * Declares callback signatures that pair a query result with a data access exception for finished
 * queries.
 */
using EvmeVan.Db.DataQueryModel;

namespace EvmeVan.Db.DataAccess
{
    public delegate void SystemEventQueryExecutionFinished(SystemEventQueryResult systemEventQueryResult, DataAccessException dataAccessException);
    public delegate void SubordinateProjectQueryExecutionFinished(SubordinateProjectQueryResult subordinateProjectQueryResult, DataAccessException dataAccessException);
}
