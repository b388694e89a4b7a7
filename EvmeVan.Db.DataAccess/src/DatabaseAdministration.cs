/*
 * Wraps a PgDatabaseStoreAdapter for the administration interface. The constructor creates the
 * adapter and reads its administration settings once, and each method then forwards to that
 * adapter. DisableDataAcquisition is a read-modify-write: it loads the whole configuration, clears
 * the acquisition flag of every entry, and saves the result back.
 */
using EvmeVan.Db.Services;
using EvmeVan.EntityModel;

namespace EvmeVan.Db.DataAccess
{
    /// <summary>
    /// The press-control configuration and connection state, kept in the controller administration file of the
    /// common data folder.
    /// </summary>
    internal class DatabaseAdministration : IDatabaseAdministration
    {
        private readonly PgDatabaseStoreAdapter _databaseStoreAdapter;

        internal DatabaseAdministration()
        {
            _databaseStoreAdapter = new PgDatabaseStoreAdapter();
            // Runs once, before any method of this class can reach the adapter.
            _databaseStoreAdapter.ReadSettings_For_Administration();
        }

        public void DisableDataAcquisition()
        {
            PressControlConfiguration pressControlConfiguration = LoadCurrentPressControlConfiguration();
            // Entries are changed in place on the loaded object, which is then saved as a whole.
            foreach (PressControlConfigurationEntry entry in pressControlConfiguration.Entries)
            {
                entry.IsDataAcquisitionEnabled = false;
            }
            SaveCurrentPressControlConfiguration(pressControlConfiguration);
        }

        public ConnectionStateStatusEntry GetConnectionStateStatus(PressControl pressControl)
        {
            return _databaseStoreAdapter.GetConnectionStateStatus(pressControl);
        }

        public PressControlConfiguration LoadCurrentPressControlConfiguration()
        {
            // Wraps the adapter's raw result in a new PressControlConfiguration on every call, so
            // nothing is cached.
            return new PressControlConfiguration(_databaseStoreAdapter.LoadPressControlConfiguration_NT());
        }

        public void SaveCurrentPressControlConfiguration(PressControlConfiguration pressControlConfiguration)
        {
            _databaseStoreAdapter.SavePressControlConfiguration_NT(pressControlConfiguration);
        }
    }
}
