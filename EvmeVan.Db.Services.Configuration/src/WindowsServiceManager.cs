using System;
using System.ServiceProcess;

using log4net;
using EvmeVan.Db.Common;

namespace EvmeVan.Db.Services.Configuration
{
    /// <summary>
    /// Implements the <see cref="IWindowsServiceManager"/> interface to provide the database scope independent implementation of the service.
    /// </summary>
    public class WindowsServiceManager : IWindowsServiceManager
    {
        #region Contructors

        static WindowsServiceManager()
        {
            Logger = LogManager.GetLogger(typeof(WindowsServiceManager));
        }

        internal WindowsServiceManager()
        {
        }

        #endregion

        #region Private properties

        static private ILog Logger { get; set; }

        private ServiceController ServiceController { get; set; }

        #endregion

        #region IWindowsServiceManager implementations

        /// <summary>
        /// Determines whether the selected Windows service may be started.
        /// </summary>
        /// <returns>True if the Windows service may be started; otherwise false.</returns>
        public bool CanStartService()
        {
            bool Result = false;

            if (ServiceController != null)
            {
                ServiceController.Refresh();
                Result = ServiceController.Status != ServiceControllerStatus.StartPending && ServiceController.Status != ServiceControllerStatus.Running;
            }

            return Result;
        }

        /// <summary>
        /// Determines whether the selected Windwos service may be stopped.
        /// </summary>
        /// <returns>True if the Windows service may be stopped; otherwise false.</returns>
        public bool CanStopService()
        {
            bool Result = false;

            if (ServiceController != null)
            {
                Result = !CanStartService();
            }

            return Result;
        }

        /// <summary>
        /// Determines the current state of the selected Windows service.
        /// </summary>
        /// <returns>The Windows service state.</returns>
        public string DetermineCurrentServiceState()
        {
            string Result = "Service not installed";

            if (ServiceController != null)
            {
                ServiceController.Refresh();
                Result = ServiceController.Status.ToString();
            }

            return Result;
        }

        /// <summary>
        /// Determines the type of the Windows service.
        /// </summary>
        /// <returns>The Windows service type.</returns>
        public string DetermineServiceTypeName()
        {
            string Result = "Service not installed";

            if (ServiceController != null)
            {
                // Windows service may have been marked as interactive service, so determine whether this is the case
                // before doing anything else
                ServiceType TypeOfService = ServiceController.ServiceType;
                Result = string.Empty;
                if ((TypeOfService & ServiceType.InteractiveProcess) != 0)
                {
                    Result = "Interactive ";
                    TypeOfService -= ServiceType.InteractiveProcess;
                }
                switch (TypeOfService)
                {
                    case ServiceType.Adapter:
                        {
                            Result += "Adapter";
                            break;
                        }
                    case ServiceType.FileSystemDriver:
                    case ServiceType.KernelDriver:
                    case ServiceType.RecognizerDriver:
                        {
                            Result += "Driver";
                            break;
                        }
                    case ServiceType.Win32OwnProcess:
                        {
                            Result += "Win32 Service Process";
                            break;
                        }
                    case ServiceType.Win32ShareProcess:
                        {
                            Result += "Win32 Shared Process";
                            break;
                        }
                    default:
                        {
                            Result += "unknown type " + TypeOfService;
                            break;
                        }
                }
            }

            return Result;
        }

        /// <summary>
        /// Determines whether or not the Windows service is installed.
        /// </summary>
        /// <returns>True if the service is installed; otherwise false.</returns>
        public bool IsServiceInstalled()
        {
            return ServiceController != null;
        }

        /// <summary>
        /// Starts the selected Windows service.
        /// </summary>
        public void StartService()
        {
            if (ServiceController != null)
            {
                try
                {
                    ServiceController.Start();
                    ServiceController.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(10));
                }
                catch (Exception E)
                {
                    Logger.Fatal(E);
                    throw;
                }
            }
        }

        /// <summary>
        /// Stops the selected Windows service.
        /// </summary>
        public void StopService()
        {
            if (ServiceController != null)
            {
                try
                {
                    ServiceController.Stop();
                    ServiceController.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(10));
                }
                catch (Exception E)
                {
                    Logger.Fatal(E);
                    throw;
                }
            }
        }

        /// <summary>
        /// Enables the invocation of a custom command on the service.
        /// </summary>
        /// <param name="command">The command code pointed to a custom service command.</param>
        public void SendCommandToService(WinServiceCommandCode command)
        {
            if (ServiceController != null)
            {
                try
                {
                    ServiceController.ExecuteCommand((int)command);
                }
                catch (Exception E)
                {
                    Logger.Fatal(E);
                    throw;
                }
            }
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Initializes the Windows service manager.
        /// </summary>
        /// <param name="serviceName">The service name.</param>
        internal void Initialize(string serviceName)
        {
            ServiceController[] ServiceControllers;
            try
            {
                ServiceControllers = ServiceController.GetServices();
            }
            catch (NotImplementedException)
            {
                // No service control manager (Mono): the same as "service not installed".
                return;
            }
            foreach (ServiceController SC in ServiceControllers)
            {
                if (SC.ServiceName == serviceName)
                {
                    ServiceController = SC;
                    break;
                }
            }
        }

        /// <summary>
        /// Terminates the Windows service manager.
        /// </summary>
        internal void Terminate()
        {
            ServiceController = null;
        }

        #endregion

    }
}
