/*
 * Hands out an IDataStorageChannel for a given PressControl; the channel does the storing.
 */
using EvmeVan.EntityModel;

namespace EvmeVan.Db.DataAccess
{
    public interface IDataStorage
    {
        IDataStorageChannel SelectPressControl(PressControl pressControl);
    }
}
