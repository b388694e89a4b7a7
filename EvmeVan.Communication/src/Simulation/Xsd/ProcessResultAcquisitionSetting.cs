/*
 * Acquisition modes read from the simulation XML; Settings.ToEntity converts each value to the
 * entity-model enum by name through Enum.Parse, so every name here must also exist there.
 */
namespace EvmeVan.Communication.Simulation.Xsd
{
    public enum ObserverValueAcquisitionSetting
    {
        None,
        OnPressResultAvailable
    }

    public enum ProcessResultAcquisitionSetting
    {
        None,
        OnResultComplete,
        OnResultCompleteWithSupervision,
        OnResultCompleteWithoutSupervision
    }

    public enum CurveFileAcquisitionSetting
    {
        None,
        OnPressResultAvailable,
        OnPressResultAvailableWithFlowCurveRemoval,
        OnProcessCycleEnd
    }
}
