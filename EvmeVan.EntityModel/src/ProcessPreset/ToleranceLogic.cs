namespace EvmeVan.EntityModel.ProcessPreset {
    /// <summary>
    /// The logic on which side of the tolerance the measuring point may be located.
    /// </summary>
    public enum ToleranceLogic {
        /// <summary>
        /// Measuring point may be inside of the tolerance.
        /// </summary>
        Normal,


        /// <summary>
        /// Measuring point must be outside of the tolerance.
        /// </summary>
        Inverted
    }
}
