/*
 * Looks up the texts for the data acquisition state and press control registration by key. Every
 * getter asks the one shared ResourceManager on each call, which uses the current UI culture.
 */
using System.Resources;

namespace EvmeVan.Db.Services.Configuration
{
    /// <summary>
    /// The texts of Resources.resx.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The base name has to match the embedded resources' name, or the lookups throw
        /// MissingManifestResourceException.
        /// </summary>
        private static readonly ResourceManager ResourceManager = new ResourceManager("EvmeVan.Db.Services.Configuration.Resources", typeof(Resources).Assembly);

        internal static string DataAcquisitionDisabled { get { return ResourceManager.GetString("DataAcquisitionDisabled"); } }

        internal static string DataAcquisitionEnabled { get { return ResourceManager.GetString("DataAcquisitionEnabled"); } }

        internal static string PressControlRegistered { get { return ResourceManager.GetString("PressControlRegistered"); } }

        internal static string PressControlUnregistered { get { return ResourceManager.GetString("PressControlUnregistered"); } }
    }
}
