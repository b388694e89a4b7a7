namespace EvmeVan.Utilities
{
    /// <summary>
    /// Interface representing managed data
    /// </summary>
    /// <typeparam name="T">Managed data type.</typeparam>
    public interface IDataMigration<out T>
    {
        /// <summary>
        /// Determines whether or not managed data type (managed data file) needs to be updated to current version
        /// (in case of data change, applying new database schema, changes in DataContract..)
        /// </summary>
        /// <returns>true - if adjustment is needed<br/>false - otherwise</returns>
        bool NeedsUpdateToCurrentVersion();
        /// <summary>
        /// Shouldn't be invoked directly. Port adjustment happens when managed data object is instantiated/deserialized.
        /// For this to happen managed data type should adopt convention that supports loading from existing file, old structure etc.
        /// If adjustment was needed the new managed data object should be properly saved. At that point ProcessPass and
        /// ProcessFail class instances will no longer need adjustment.
        /// </summary>
        /// <returns>Instance of updated managed data type.</returns>
        T UpdateToCurrentVersion();
        /// <summary>
        /// Gets flag determining whether or not instance was updated to current version.
        /// </summary>
        bool WasUpdatedToCurrentVersion { get; }
    }
}
