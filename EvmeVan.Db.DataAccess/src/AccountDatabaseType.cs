/*
 * Classifies an account's database as productive, productive template, archive, system or unknown.
 */
namespace EvmeVan.Db.DataAccess
{
    internal enum AccountDatabaseType
    {
        Unknown,
        Productive,
        ProductiveTemplate,
        Archive,
        System
    }
}
