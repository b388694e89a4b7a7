namespace EvmeVan.EntityModel.ProcessPreset {
    /// <summary>
    /// The relevance controls the slash intersection period in which the tolerance is relevant.
    /// </summary>
    public enum ToleranceRelevance {
        /// <summary>
        /// Tolerance is always relevant.
        /// </summary>
        Always,


        /// <summary>
        /// Tolerance is only relevant in forward stroke direction.
        /// </summary>
        ForwardStrokeOnly,


        /// <summary>
        /// Tolerance is only relevant in backward stroke direction.
        /// </summary>
        BackwardStrokeOnly
    }
}
