using System;

using log4net;
using log4net.Ext.EventID;
using EvmeVan.EntityModel;
using System.Globalization;
using EvmeVan.Db.DataAccess;

namespace EvmeVan.Db.Services.Configuration
{
    /// <summary>
    /// Implements the <see cref="IPressControlConfigurationService"/> interface to provide the database scope independent
    /// implementation of the service.
    /// </summary>
    public class PressControlConfigurationService : IPressControlConfigurationService
    {
        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <remark>Create new instances of <see cref="PressControlConfiguration"/> and <see cref="ILog"/> objects.</remark>
        public PressControlConfigurationService()
        {
            CurrentPressControlConfiguration = new PressControlConfiguration();
            Logger= LogManager.GetLogger(typeof(PressControlConfigurationService));
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Represents the press controls the print quality software is configured for.
        /// </summary>
        public PressControlConfiguration CurrentPressControlConfiguration { get; private set; }

        #endregion

        #region IPressControlConfigurationService implementation

        /// <summary>
        /// Disables the data acquisition process between the specified press control unit and the print quality software.
        /// </summary>
        /// <param name="pressControl">An instance of the press control unit.</param>
        /// <exception cref="ArgumentNullException">Occurs if null is passed as argument.</exception>
        public void DisableDataAcquisitionForPressControl(PressControl pressControl)
        {
            if (pressControl == null)
            {
                throw new ArgumentNullException("pressControl");
            }

            if (CurrentPressControlConfiguration.EntryExists(pressControl.HostName))
            {
                PressControlConfigurationEntry Entry = CurrentPressControlConfiguration.GetEntry(pressControl.HostName);

                if (Entry.IsRegistered)
                {
                    Entry.IsDataAcquisitionEnabled = false;
                    // Only for backward compatibility with older clients:
                    Entry.connection_status = false;
                }
                IEventIDLog EventIDIdentity = EventIDLogManager.GetLogger("WindowsEventLog");
                string LogText = string.Format(CultureInfo.InvariantCulture, Resources.DataAcquisitionDisabled, Entry);
                EventIDIdentity.Info(2200, LogText);
                Logger.Info(LogText);
            }
        }

        /// <summary>
        /// Enables the automatic import for the specified press control unit.
        /// </summary>
        /// <param name="pressControl">An instance of the press control unit.</param>
        /// <exception cref="ArgumentNullException">Occurs if null is passed as argument.</exception>
        public void EnableAutoImportForPressControl(PressControl pressControl)
        {
            if (pressControl == null)
            {
                throw new ArgumentNullException("pressControl");
            }

            if (CurrentPressControlConfiguration.EntryExists(pressControl.HostName))
            {
                PressControlConfigurationEntry Entry = CurrentPressControlConfiguration.GetEntry(pressControl.HostName);

                if (Entry.IsRegistered)
                {
                    Entry.IsPressCycleStartEnabled = true;
                        Entry.import_activated_status = true;
                }
            }
        }

        /// <summary>
        /// Disables the automatic import for the specified press control unit.
        /// </summary>
        /// <param name="pressControl">An instance of the press control unit.</param>
        /// <exception cref="ArgumentNullException">Occurs if null is passed as argument.</exception>
        public void DisableAutoImportForPressControl(PressControl pressControl)
        {
            if (pressControl == null)
            {
                throw new ArgumentNullException("pressControl");
            }

            if (CurrentPressControlConfiguration.EntryExists(pressControl.HostName))
            {
                PressControlConfigurationEntry Entry = CurrentPressControlConfiguration.GetEntry(pressControl.HostName);

                if (Entry.IsRegistered)
                {
                    Entry.IsPressCycleStartEnabled = false;
                        Entry.import_activated_status = true;
                }
            }
        }

        /// <summary>
        /// Enables the data acquisition process between the specified press control unit and the print quality software.
        /// </summary>
        /// <param name="pressControl">An instance of the press control unit.</param>
        /// <exception cref="ArgumentNullException">Occurs if null is passed as argument.</exception>
        public void EnableDataAcquisitionForPressControl(PressControl pressControl)
        {
            if (pressControl == null)
            {
                throw new ArgumentNullException("pressControl");
            }

            if (CurrentPressControlConfiguration.EntryExists(pressControl.HostName))
            {
                PressControlConfigurationEntry Entry = CurrentPressControlConfiguration.GetEntry(pressControl.HostName);

                if (Entry.IsRegistered)
                {
                    Entry.IsDataAcquisitionEnabled = true;
                    // Only for backward compatibility with older clients:
                    Entry.connection_status = true;
                }
                IEventIDLog EventIDIdentity = EventIDLogManager.GetLogger("WindowsEventLog");
                string LogText = string.Format(CultureInfo.InvariantCulture, Resources.DataAcquisitionEnabled, Entry);
                EventIDIdentity.Info(1100, LogText);
                Logger.Info(LogText);
            }
        }

        /// <summary>
        /// Gets hte status info for the specified press control.
        /// </summary>
        /// <param name="pressControl">The press control.</param>
        /// <returns>An instance of type <see cref="PressControlStatusEntry"/> describing the status of the press control.</returns>
        public PressControlStatusEntry GetStatusInfoForPressControl(PressControl pressControl)
        {
            PressControlStatusEntry Entry = null;

            if (DatabaseAdministration != null)
            {
                Entry = DatabaseAdministration.GetConnectionStateStatus(pressControl);
            }

            return Entry;
        }

        /// <summary>
        /// Initializes the press control configuration service.
        /// </summary>
        /// <param name="databaseAdministration">Provides database administration access.</param>
        /// <exception cref="ArgumentNullException">Occurs if null is passed as argument.</exception>
        public void Initialize(IDatabaseAdministration databaseAdministration)
        {
            if (databaseAdministration == null)
            {
                throw new ArgumentNullException("databaseAdministration");
            }

            DatabaseAdministration = databaseAdministration;
            CurrentPressControlConfiguration = DatabaseAdministration.LoadCurrentPressControlConfiguration();
        }

        /// <summary>
        /// Registers the pringt quality software for communication with the specified press control unit.
        /// </summary>
        /// <param name="pressControl">An instance of the press control unit.</param>
        /// <param name="useCommunicationSimulation">Defines whether a data communication should be setup based on the simulated data communication mechanism.</param>
        /// <param name="acquireAllEvents">Defines whether to acquire or to ignore non-productive press events.</param>
        /// <exception cref="ArgumentNullException">Occurs if null is passed as argument.</exception>
        public void RegisterPressControl(PressControl pressControl, bool useCommunicationSimulation, bool acquireAllEvents)
        {
            if (pressControl == null)
            {
                throw new ArgumentNullException("pressControl");
            }

            PressControlConfigurationEntry Entry;

            if (CurrentPressControlConfiguration.EntryExists(pressControl.HostName))
            {
                Entry = CurrentPressControlConfiguration.GetEntry(pressControl.HostName);
                Entry.UseCommunicationSimulation = useCommunicationSimulation;
                Entry.IsRegistered = true;
                Entry.IsDataAcquisitionEnabled = false;
                Entry.AcquireAllEvents = acquireAllEvents;
            }
            else
            {
                Entry = new PressControlConfigurationEntry(pressControl)
                {
                    UseCommunicationSimulation = useCommunicationSimulation,
                    IsRegistered = true,
                    IsDataAcquisitionEnabled = false,
                    AcquireAllEvents = acquireAllEvents
                };
                CurrentPressControlConfiguration.AddEntry(Entry);
            }
            IEventIDLog EventIDIdentity = EventIDLogManager.GetLogger("WindowsEventLog");
            string LogText = string.Format(CultureInfo.InvariantCulture, Resources.PressControlRegistered, Entry);
            EventIDIdentity.Info(1000, LogText);
            Logger.Info(LogText);
        }

        /// <summary>
        /// Terminates the press control configuration service.
        /// </summary>
        public void Terminate()
        {
            DatabaseAdministration.SaveCurrentPressControlConfiguration(CurrentPressControlConfiguration);
            CurrentPressControlConfiguration = null;
            DatabaseAdministration = null;
        }

        /// <summary>
        /// Unregisters the print quality software from communication with the specified press control unit.
        /// </summary>
        /// <param name="pressControl">An instance of the press control unit.</param>
        /// <exception cref="ArgumentNullException">Occurs if null is passed as argument.</exception>
        public void UnregisterPressControl(PressControl pressControl)
        {
            if (pressControl == null)
            {
                throw new ArgumentNullException("pressControl");
            }

            if (CurrentPressControlConfiguration.EntryExists(pressControl.HostName))
            {
                PressControlConfigurationEntry Entry = CurrentPressControlConfiguration.GetEntry(pressControl.HostName);
                Entry.IsRegistered = false;
                Entry.IsDataAcquisitionEnabled = false;
                IEventIDLog EventIDIdentity = EventIDLogManager.GetLogger("WindowsEventLog");
                string LogText = string.Format(CultureInfo.InvariantCulture, Resources.PressControlUnregistered, Entry);
                EventIDIdentity.Info(2000, LogText);
                Logger.Info(LogText);
            }
        }

        #endregion

        #region Private properties

        private IDatabaseAdministration DatabaseAdministration { get; set; }

        private ILog Logger { get; set; }

        #endregion
    }
}
