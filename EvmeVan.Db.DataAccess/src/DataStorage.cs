/*
 * Hands out one storage channel per press control, matched by host name, and keeps every channel
 * it creates for later calls. All channels share the single PostgreSQL adapter built in the
 * constructor, whose settings are read there before any channel exists.
 */
using System;
using System.Collections.Generic;
using EvmeVan.Db.Services;
using EvmeVan.EntityModel;

namespace EvmeVan.Db.DataAccess
{
    internal class DataStorage : IDataStorage
    {
        /// <summary>
        /// Channels created so far. The list is searched linearly by host name and is only ever
        /// added to.
        /// </summary>
        private readonly List<DataStorageChannel> _dataStorageChannels;
        private readonly PgDatabaseStoreAdapter _databaseStoreAdapter;

        internal DataStorage()
        {
            _dataStorageChannels = new List<DataStorageChannel>();
            _databaseStoreAdapter = new PgDatabaseStoreAdapter();
            _databaseStoreAdapter.ReadSettings_For_DataStorage();
        }

        internal ProductiveDatabaseInfo ProductiveDatabaseInfo { get; private set; }

        #region IDataStorage implementation

        public IDataStorageChannel SelectPressControl(PressControl pressControl)
        {
            if (pressControl == null)
                throw new ArgumentNullException("pressControl");

            foreach (var storageChannel in _dataStorageChannels)
            {
                if (storageChannel.PressControl.HostName.Equals(pressControl.HostName))
                {
                    return storageChannel;
                }
            }
            // No cached channel has this host name, so a new one is built around the shared
            // adapter and cached. The next call with the same host name returns this same
            // instance.
            var newDataStorageChannel = new DataStorageChannel(pressControl, _databaseStoreAdapter);
            _dataStorageChannels.Add(newDataStorageChannel);
            return newDataStorageChannel;
        }
        
        #endregion IDataStorage implementation
    }
}
