using EvmeVan.Db.Services;
using EvmeVan.EntityModel;

namespace EvmeVan.Db.DataAccess
{
    public interface IDatabaseAdministration
    {
        /// <exception cref="DataAccessException"> in error case.</exception>
        void DisableDataAcquisition();

        /// <exception cref="DataAccessException"> in error case.</exception>
        ConnectionStateStatusEntry GetConnectionStateStatus(PressControl pressControl);

        PressControlConfiguration LoadCurrentPressControlConfiguration();

        /// <exception cref="DataAccessException"> in error case.</exception>
        void SaveCurrentPressControlConfiguration(PressControlConfiguration pressControlConfiguration);
    }
}
