namespace EvmeVan.Communication {
    /// <summary>
    /// Gets states of the connection between the ZENTANOR and the press control.
    /// </summary>
    public enum ConnectionState {
        /// <summary>
        /// Connected
        /// </summary>
        Connected,
        /// <summary>
        /// Disconnected
        /// </summary>
        Disconnected,
        /// <summary>
        /// Disturbed
        /// </summary>
        Disturbed,
        /// <summary>
        /// Started: data acquisition has started and no connection is made yet
        /// </summary>
        Started,
    }
}
