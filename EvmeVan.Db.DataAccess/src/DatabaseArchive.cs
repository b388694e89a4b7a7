/*
 * Copies the productive database into an archive database on a background thread, allowing one run
 * at a time across the whole process. StartArchiving checks the source and target, claims the
 * static running flag under SyncRoot, and starts the thread. Archive makes a local copy when the
 * target is the productive server itself and a remote one through commonDataPath otherwise, both
 * as super user. Whatever the outcome, the flag is cleared. archivingFinished then receives null
 * on success or the DataAccessException on failure.
 */
using System;
using System.Globalization;
using System.Threading;
using log4net;
using EvmeVan.Db.Common;
using EvmeVan.Db.Services;

namespace EvmeVan.Db.DataAccess
{
    /// <summary>
    /// Archives the productive database in a thread of its own: renamed on its own server, or dumped and restored
    /// on another archive server.
    /// </summary>
    internal class DatabaseArchive : IDatabaseArchive
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(DatabaseArchive));
        /// <summary>
        /// SyncRoot and _archivingIsRunning are static, so the one-run rule holds across all
        /// instances rather than per object.
        /// </summary>
        private static readonly object SyncRoot = new object();
        private static bool _archivingIsRunning;

        private readonly ProductiveDatabaseInfo _productiveDatabaseInfo;

        internal DatabaseArchive(ProductiveDatabaseInfo productiveDatabaseInfo)
        {
            _productiveDatabaseInfo = productiveDatabaseInfo;
        }

        public void StartArchiving(DatabaseServerInfo archiveDatabaseServer, string archiveDatabaseName, string commonDataPath,
            ProgressMessageNotification progressMessageNotification, ArchivingFinished archivingFinished)
        {
            // These checks run on the caller's thread. Bad input therefore throws before any
            // thread starts and leaves the running flag untouched.
            if (_productiveDatabaseInfo == null || !_productiveDatabaseInfo.IsValid)
            {
                throw new DataAccessException(string.Format(CultureInfo.InvariantCulture, Resources.E_NoValidArchiveSourceDatabase,
                    _productiveDatabaseInfo));
            }
            if (archiveDatabaseServer == null || !archiveDatabaseServer.IsValid || string.IsNullOrEmpty(archiveDatabaseName))
            {
                throw new DataAccessException(string.Format(CultureInfo.InvariantCulture, Resources.E_NoValidArchiveTargetDatabase,
                    archiveDatabaseServer + " " + archiveDatabaseName));
            }
            // The check and the set happen inside one lock. Of two concurrent callers, exactly one
            // gets the flag and the other receives E_ArchivingAlreadyIsRunning.
            lock (SyncRoot)
            {
                if (_archivingIsRunning)
                {
                    throw new DataAccessException(Resources.E_ArchivingAlreadyIsRunning);
                }
                _archivingIsRunning = true;
            }

            var thread = new Thread(() => Archive(archiveDatabaseServer, archiveDatabaseName, commonDataPath,
                progressMessageNotification, archivingFinished));
            // A background thread does not keep the process alive, so a running archive ends when
            // the process ends.
            thread.IsBackground = true;
            thread.Name = "DatabaseArchive";
            thread.Start();
        }

        private void Archive(DatabaseServerInfo archiveDatabaseServer, string archiveDatabaseName, string commonDataPath,
            ProgressMessageNotification progressMessageNotification, ArchivingFinished archivingFinished)
        {
            DataAccessException dataAccessException = null;
            DateTime start = DateTime.Now;
            try
            {
                DatabaseServerInfo productiveServer = _productiveDatabaseInfo.ServerInfo;
                var adapter = new PgDatabaseAdministrationAdapter(SuperUserAccountDescription.CreateForProductiveDatabase(productiveServer));
                if (string.Equals(productiveServer.Host, archiveDatabaseServer.Host, StringComparison.OrdinalIgnoreCase) &&
                    productiveServer.Port == archiveDatabaseServer.Port)
                {
                    adapter.ArchiveDatabaseLocal(archiveDatabaseName, progressMessageNotification);
                }
                else
                {
                    adapter.ArchiveDatabaseRemote(
                        SuperUserAccountDescription.CreateForArchiveDatabase(archiveDatabaseServer, archiveDatabaseName),
                        commonDataPath, progressMessageNotification);
                }
                Logger.Info(string.Format(CultureInfo.InvariantCulture, Resources.ArchiveDatabaseCreated, archiveDatabaseName,
                    (int)(DateTime.Now - start).TotalSeconds));
            }
            catch (DataAccessException e)
            {
                dataAccessException = e;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                dataAccessException = new DataAccessException(e.Message, e);
            }
            finally
            {
                // Cleared in finally, so a failed run still frees the slot for the next
                // StartArchiving.
                lock (SyncRoot)
                {
                    _archivingIsRunning = false;
                }
            }

            // Called after the flag is cleared, so the callback can start a new archiving at once.
            // It runs on the archive thread, not on the caller's.
            if (archivingFinished != null)
            {
                archivingFinished(dataAccessException);
            }
        }
    }
}
