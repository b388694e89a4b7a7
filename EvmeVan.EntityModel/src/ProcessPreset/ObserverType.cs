namespace EvmeVan.EntityModel.ProcessPreset {
    /// <summary>
    /// Index of process observers.
    /// </summary>
    public enum ObserverType {
        /// <summary>
        /// Unknown observer index.
        /// </summary>
        None,


        /// <summary>
        /// Press operation observer.
        /// </summary>
        PressOperationRelated,


        /// <summary>
        /// Work piece observer.
        /// </summary>
        WorkPieceRelated,


        /// <summary>
        /// Timer observer.
        /// </summary>
        TimeRelated
    }
}
