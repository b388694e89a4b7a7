using EvmeVan.EntityModel;

namespace EvmeVan.Db.Services
{
    /// <summary>
    /// Whether the data acquisition of a press control is active.
    /// </summary>
    public class DataAcquisitionStateStatusEntry : PressControlStatusEntry
    {
        public DataAcquisitionStateStatusEntry(PressControl pressControl, bool isDataAcquisitionActive)
            : base(pressControl)
        {
            IsDataAcquisitionActive = isDataAcquisitionActive;
        }

        public bool IsDataAcquisitionActive { get; private set; }
    }
}
