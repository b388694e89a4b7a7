namespace EvmeVan.Communication {
    /// <summary>
    /// Acquisition state of any data storage in Zentanor.
    /// </summary>
    public enum DataStorageState {
        DataStorageDisconnected,
        DataStorageConnected
    }
}
