/*
 * Direction of a wizard step, forward or backward.
 */
namespace EvmeVan.Db.Frontend.UI.Wizard.Base
{
    public enum WizardDirection
    {
        Forward,
        Backward
    }
}
