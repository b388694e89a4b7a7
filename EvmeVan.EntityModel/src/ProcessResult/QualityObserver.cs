namespace EvmeVan.EntityModel.ProcessResult {
    /// <summary>
    /// Quality reported by an observer.
    /// </summary>
    public enum QualityObserver {
        IsOk,


        IsNotOk,


        IsNotAvailable
    }
}
