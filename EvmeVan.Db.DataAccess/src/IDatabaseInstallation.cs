/*
 * Clears the database or installs the productive database; neither method takes parameters.
 */
namespace EvmeVan.Db.DataAccess
{
    public interface IDatabaseInstallation
    {
        void ClearDatabase();
        void InstallProductiveDatabase();
    }
}
