/*
 * Two choices, All or Any, for a text search.
 */
namespace EvmeVan.Db.Frontend.UI.Controls
{
    enum SearchCriteriaTextSearch
    {
        All,
        Any
    }
}
