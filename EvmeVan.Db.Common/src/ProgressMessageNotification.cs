namespace EvmeVan.Db.Common
{
    /// <summary>
    /// Reports the progress of a long running job (query, export, archiving).
    /// </summary>
    /// <param name="title">the title to show</param>
    /// <param name="message">the status message to show</param>
    /// <param name="percent">percent complete</param>
    /// <param name="show">flag that demands showing</param>
    public delegate void ProgressMessageNotification(string title, string message, int percent, bool show);
}
