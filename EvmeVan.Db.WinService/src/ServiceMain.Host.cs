using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ServiceCommand")]
[assembly: InternalsVisibleTo("EvmeVan.Tests")]

namespace EvmeVan.Db.WinService
{
  /// <summary>
  /// Lets a host other than the service control manager start the service (and wait for the start helper)
  /// and hand it a custom command (mono-service runs Main, OnStart and, on SIGTERM, OnStop, but delivers no custom commands).
  /// </summary>
  sealed partial class ServiceMain
  {
    internal void Start(string[] args)
    {
      OnStart(args);
      _startHelperThread.Join();
    }

    internal void ExecuteCommand(int command)
    {
      OnCustomCommand(command);
    }
  }
}
