namespace EvmeVan.Db.Common
{
    /// <summary>
    /// Custom command codes of the Windows service (the custom command range of the service control manager is 128..255).
    /// The frontend's names are aliases of the service's commands.
    /// </summary>
    public enum WinServiceCommandCode
    {
        StopDataAcquisition = 128,
        StartDataAcquisition = 129,
        RestartDataAcquisition = 130,
        SetCurrentDatabase = 131,
        StopDataAcquisition_OnePressControl = 132,
        SoftReset = 133,
        GetProductData = 202,
        SetProductData = 203,

        FxDataAcquisition_Start = StartDataAcquisition,
        Restart = RestartDataAcquisition,
        FxDataAcquisition_Restart = RestartDataAcquisition,
        DatabaseInfoChanged = SetCurrentDatabase,
        DownloadProcessPresetData = GetProductData,
        MakemanualExport_202 = GetProductData,
        UploadProcessPresetData = SetProductData,
        MakemanualImport_203 = SetProductData
    }
}
