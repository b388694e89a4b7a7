/*
 * Contract for a page that can reset its settings to standard.
 */
namespace EvmeVan.Db.Frontend.UI.Wizard.Base
{
    public interface IResetablePage
    {
        void ResetToStandard ();
    }
}
