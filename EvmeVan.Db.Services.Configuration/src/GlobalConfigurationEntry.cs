namespace EvmeVan.Db.Services.Configuration
{
    /// <summary>
    /// One choice of a threshold of the global configuration: its key, its value and the text shown for it.
    /// </summary>
    public class GlobalConfigurationEntry
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalConfigurationEntry"/> class.
        /// </summary>
        public GlobalConfigurationEntry(int key, int value, string text)
        {
            Key = key;
            Value = value;
            Text = text;
        }

        /// <summary>
        /// Gets the key that the configuration stores.
        /// </summary>
        public int Key { get; private set; }

        /// <summary>
        /// Gets the value: a database size in MB, or a timespan in days.
        /// </summary>
        public int Value { get; private set; }

        /// <summary>
        /// Gets the text shown for the value.
        /// </summary>
        public string Text { get; private set; }
    }
}
