using EvmeVan.Db.Common;

namespace EvmeVan.Db.Services.Configuration
{
    /// <summary>
    /// Interface definition for the Windows service manager.
    /// </summary>
    public interface IWindowsServiceManager
    {
        /// <summary>
        /// Enables the invocation of a custom command on the service.
        /// </summary>
        /// <param name="command">The command code pointed to a custom service command.</param>
        void SendCommandToService(WinServiceCommandCode command);
    }
}
