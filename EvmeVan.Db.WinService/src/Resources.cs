/*
 * Exposes two texts, each looked up by key from the embedded resource set on every property
 * access.
 */
using System.Resources;

namespace EvmeVan.Db.WinService
{
    /// <summary>
    /// The texts of Resources.resx.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The base name and assembly must match the embedded resources, or each lookup throws.
        /// </summary>
        private static readonly ResourceManager ResourceManager = new ResourceManager("EvmeVan.Db.WinService.Resources", typeof(Resources).Assembly);

        internal static string DatabaseNeedsArchivingWillNotStart { get { return ResourceManager.GetString("DatabaseNeedsArchivingWillNotStart"); } }

        internal static string DatabaseNeedsArchivingWillStop { get { return ResourceManager.GetString("DatabaseNeedsArchivingWillStop"); } }
    }
}
