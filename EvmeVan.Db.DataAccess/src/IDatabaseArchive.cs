/*
 * Starts archiving into a named database on a given server, reporting progress and completion
 * through two callbacks.
 */
using EvmeVan.Db.Common;
using EvmeVan.Db.Services;

namespace EvmeVan.Db.DataAccess
{
    public interface IDatabaseArchive
    {
        void StartArchiving(DatabaseServerInfo archiveDatabaseServer, string archiveDatabaseName, string commonDataPath
                            , ProgressMessageNotification progressMessageNotification, ArchivingFinished archivingFinished);
    }
}
