/*
 * Task bar group keys: ProcessResult, ProcessPreset and SystemEvent.
 */
namespace EvmeVan.Db.Frontend.UI.TaskBar
{
    public enum TaskBarGroupZentanorDb
    {
        ProcessResult,
        ProcessPreset,
        SystemEvent
    }
}
