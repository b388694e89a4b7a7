/*
 * Holds a database name and its size as a plain data pair.
 */
namespace EvmeVan.Db.DataAccess
{
    internal class DatabaseSizeInfo
    {
        internal string DatabaseName { get; set; }

        internal long Size { get; set; }
    }
}
