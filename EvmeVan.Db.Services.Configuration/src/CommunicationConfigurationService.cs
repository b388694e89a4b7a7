using EvmeVan.Communication;

namespace EvmeVan.Db.Services.Configuration
{
    /// <summary>
    /// Implements the <see cref="ICommunicationConfigurationService"/> interface.
    /// </summary>
    public class CommunicationConfigurationService : ICommunicationConfigurationService
    {
        /// <summary>
        /// Prepares the communication access: real and simulated press controls are both reached through the communication access manager.
        /// </summary>
        public ICommunicationAccess PrepareCommunication()
        {
            return new CommunicationAccessManager();
        }
    }
}
