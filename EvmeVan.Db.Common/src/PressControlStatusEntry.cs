using EvmeVan.EntityModel;

namespace EvmeVan.Db.Services
{
    /// <summary>
    /// A status of one press control.
    /// </summary>
    public abstract class PressControlStatusEntry
    {
        protected PressControlStatusEntry(PressControl pressControl)
        {
            PressControl = pressControl;
        }

        public PressControl PressControl { get; private set; }
    }
}
