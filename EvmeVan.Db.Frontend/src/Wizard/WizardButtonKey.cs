/*
 * Wizard button keys, as pages return them from GetWizardButtons.
 */
namespace EvmeVan.Db.Frontend.UI.Wizard
{
    public enum WizardButtonKey
    {
        Backward,
        Search,
        Close,
        Export,
        Reset        
    }
}
