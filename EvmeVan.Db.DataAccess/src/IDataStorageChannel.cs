/*
 * A channel exposes three sub-stores: press control properties, process presets and process
 * results. It also stores configuration and status entries itself, each stamped with a
 * SystemTimestamp; one status overload also takes a Timestamp.
 */
using EvmeVan.Db.Common;
using EvmeVan.Db.Services;
using EvmeVan.EntityModel.Chronological;

namespace EvmeVan.Db.DataAccess
{
    public interface IDataStorageChannel
    {
        /// <summary>
        /// Reports its outcome as a DatabaseAccessResult value, whereas the Store methods are
        /// documented to throw DataAccessException.
        /// </summary>
        DatabaseAccessResult Check();
        IPressControlPropertiesStorage PressControlPropertiesStorage { get; }
        IProcessPresetStorage ProcessPresetStorage { get; }
        IProcessResultStorage ProcessResultStorage { get; }

        /// <exception cref="DataAccessException"> in error case.</exception>
        void StoreConfigurationEntry_(PressControlConfigurationEntry pressControlConfigurationEntry, SystemTimestamp systemTimestamp);

        /// <exception cref="DataAccessException"> in error case.</exception>
        void StoreStatusEntry(PressControlStatusEntry pressControlStatusEntry, SystemTimestamp systemTimestamp);

        /// <exception cref="DataAccessException"> in error case.</exception>
        void StoreStatusEntry(PressControlStatusEntry pressControlStatusEntry, SystemTimestamp systemTimestamp, Timestamp timestamp);
    }
}
