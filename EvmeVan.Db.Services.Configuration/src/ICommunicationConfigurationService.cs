using EvmeVan.Communication;

namespace EvmeVan.Db.Services.Configuration
{
    /// <summary>
    /// Interface providing communication access.
    /// </summary>
    public interface ICommunicationConfigurationService
    {
        /// <summary>
        /// Prepares the communication access according to the application configuration settings.
        /// </summary>
        ICommunicationAccess PrepareCommunication();
    }
}
