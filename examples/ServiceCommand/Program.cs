// Starts the service as mono-service does and hands it the custom command given on the command line
// (a WinServiceCommandCode name or number), then stops it when stdin ends or Enter is pressed.
// Run it in the service's folder, e.g.: sleep 30 | mono ServiceCommand.exe GetProductData
using System;
using EvmeVan.Db.Common;
using EvmeVan.Db.Services.Configuration;
using EvmeVan.Db.Services.DataAcquisition;
using EvmeVan.Db.WinService;

static class Program
{
    static void Main(string[] args)
    {
        var command = (WinServiceCommandCode)Enum.Parse(typeof(WinServiceCommandCode), args[0]);
        var globalConfigurationService = new GlobalConfigurationService();
        globalConfigurationService.ConfigureLog4Net("EvmeVan.Fx.Service.log4net", "Service", 60);
        var service = new ServiceMain(globalConfigurationService, new DatabaseConfigurationService(), new CommunicationConfigurationService(), new DataAcquisitionService());
        service.Start(args);
        service.ExecuteCommand((int)command);
        Console.ReadLine();
        service.Stop();
    }
}
