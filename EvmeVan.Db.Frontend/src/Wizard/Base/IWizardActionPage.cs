/*
 * Contract for a page carrying a settable, parameterless action delegate.
 */
namespace EvmeVan.Db.Frontend.UI.Wizard.Base
{
    public delegate void DoWizardAction();

    public interface IWizardActionPage
    {
        DoWizardAction ActionDelegate { get; set; }
    }
}
