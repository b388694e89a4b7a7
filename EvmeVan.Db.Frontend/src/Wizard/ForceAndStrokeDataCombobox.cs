/*
 * Value choices for the stroke combo box and the force combo box.
 */
namespace EvmeVan.Db.Frontend.UI.Wizard
{
    enum StrokeComboboxValue
    {
        Smax,
        SFmax
    }

    enum ForceComboboxValue
    {
        Fmax,
        FSmax
    }
}
