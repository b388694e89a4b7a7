namespace EvmeVan.Communication {
    /// <summary>
    /// Acquisition state of any data storage in Zentanor.
    /// </summary>
    public enum DataStorageState {
        DataStorageDisconnected,
        DataStorageConnected,
        /// <summary>
        /// Not yet checked; the press control is told that the data storage is not in operation.
        /// </summary>
        NotInitialized
    }
}
