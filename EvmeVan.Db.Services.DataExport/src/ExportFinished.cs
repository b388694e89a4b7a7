namespace EvmeVan.Db.Services.DataExport
{
    /// <summary>
    /// Called when an export has finished; <paramref name="dataExportException"/> is null on success.
    /// </summary>
    public delegate void ExportFinished(DataExportException dataExportException);
}
