namespace EvmeVan.Db.Services.Configuration
{
    /// <summary>
    /// Provides information on the current application mode.
    /// </summary>
    public enum ApplicationMode
    {
        /// <summary>
        /// Application works in normal mode (clients and server installation).
        /// </summary>
        Normal,

        /// <summary>
        /// Application works in client only mode (docker suite).
        /// </summary>
        Client
    }
}
