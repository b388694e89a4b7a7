namespace EvmeVan.Db.Services.Configuration
{
    /// <summary>
    /// Provides indicator to distinct the front end database mode.
    /// </summary>
    public enum FrontendDatabaseMode
    {
        /// <summary>
        /// Indicates that the front end only accesses the current "productive" database.
        /// </summary>
        FrontEndUsesProductiveDatabase,

        /// <summary>
        /// Indicates that the front end only accesses the archived databases.
        /// </summary>
        FrontEndUsesArchives,

        /// <summary>
        /// Indicates that the front end only accesses the current "productive" database and archived databases.
        /// </summary>
        FrontEndUsesProductiveDatabaseAndArchives
    }
}
