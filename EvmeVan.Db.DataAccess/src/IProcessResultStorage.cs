using EvmeVan.EntityModel.ProcessResult;

namespace EvmeVan.Db.DataAccess
{
    public interface IProcessResultStorage
    {
        /// <exception cref="DataAccessException"> in error case.</exception>
        void StoreAxisIndependentResultPackage(AxisIndependentResultPackage axisIndependentResultPackage);

        /// <exception cref="DataAccessException"> in error case.</exception>
        void StorePressResultPackage(PressResultPackage pressResultPackage);
    }
}
