/*
 * Toolbar button keys, as pages return them from GetToolBarIconKeys.
 */
namespace EvmeVan.Db.Frontend.UI.ToolBar
{
    public enum ToolBarKey
    {
        Backward,
        Forward,
        Help,
        Save,
        SaveAs
    }
}
