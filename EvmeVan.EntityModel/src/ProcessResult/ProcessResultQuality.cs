namespace EvmeVan.EntityModel.ProcessResult {
    /// <summary>
    /// Quality of a process result.
    /// </summary>
    public enum ProcessResultQuality {
        IsOk,


        IsNotOk,


        IsNotAvailable
    }
}
