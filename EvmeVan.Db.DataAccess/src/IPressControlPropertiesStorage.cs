/*
 * Stores a PressControlProperties snapshot at a Timestamp, either normally or through a separate
 * synchronization variant; both throw DataAccessException on error.
 */
using EvmeVan.EntityModel;
using EvmeVan.EntityModel.Chronological;

namespace EvmeVan.Db.DataAccess
{
    public interface IPressControlPropertiesStorage
    {
        /// <exception cref="DataAccessException">In error case.</exception>
        void StorePressControlProperties(PressControlProperties pressControlProperties, Timestamp timestamp);

        /// <exception cref="DataAccessException">In error case.</exception>
        void StorePressControlPropertiesForSynchronization(PressControlProperties pressControlProperties, Timestamp timestamp);
    }
}
