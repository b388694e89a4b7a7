/*
 * Operations a wizard host offers: adding pages, stepping backward and forward, cancel, help,
 * reset, template saving and choosing the start page.
 */
namespace EvmeVan.Db.Frontend.UI.Wizard.Base
{
    public interface IWizardSheet
    {
        void AddPage (IWizardPage page);

        void Backward ();

        void Cancel ();

        void Forward ();

        void Help ();

        void ResetToStandard ();

        void SaveTemplate ();
     
        void SetStartPage (int index);
    }
}
