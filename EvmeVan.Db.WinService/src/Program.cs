using System.ServiceProcess;

using EvmeVan.Db.Services.Configuration;
using EvmeVan.Db.Services.DataAcquisition;

namespace EvmeVan.Db.WinService
{
    /// <summary>
    /// Main class of the service process.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point: creates the service with its configuration services and runs it.
        /// </summary>
        static void Main()
        {
            GlobalConfigurationService globalConfigurationService = new GlobalConfigurationService();
            globalConfigurationService.ConfigureLog4Net("EvmeVan.Fx.Service.log4net", "Service", 60);

            ServiceBase.Run(new ServiceMain(globalConfigurationService, new DatabaseConfigurationService(), new CommunicationConfigurationService(), new DataAcquisitionService()));
        }
    }
}
