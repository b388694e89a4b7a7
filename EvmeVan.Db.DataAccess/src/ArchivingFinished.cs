/*
 * Callback type passed to IDatabaseArchive.StartArchiving; its only parameter is a
 * DataAccessException.
 */
namespace EvmeVan.Db.DataAccess
{
    public delegate void ArchivingFinished(DataAccessException dataAccessException);
}
