namespace EvmeVan.EntityModel.ProcessResult {
    /// <summary>
    /// Quality of a supervision result.
    /// </summary>
    public enum QualityResult {
        IsOk,


        IsNotOk
    }
}
