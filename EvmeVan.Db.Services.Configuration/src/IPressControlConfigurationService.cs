using System;

using EvmeVan.EntityModel;
using EvmeVan.Db.DataAccess;

namespace EvmeVan.Db.Services.Configuration
{
    /// <summary>
    /// Interface definition for the press control configuration service.
    /// </summary>
    public interface IPressControlConfigurationService
    {
        /// <summary>
        /// Gets an instance of type <see cref="PressControlConfiguration"/> allowing to access press control
        /// configuration data for the entire system.
        /// </summary>
        PressControlConfiguration CurrentPressControlConfiguration { get; }

        /// <summary>
        /// Disables the data acquisition process between the specified press control unit and the print quality software.
        /// </summary>
        /// <param name="pressControl">An instance of the press control unit.</param>
        void DisableDataAcquisitionForPressControl(PressControl pressControl);

        /// <summary>
        /// Enables the data acquisition process between the specified press control unit and the print quality software.
        /// </summary>
        /// <param name="pressControl">An instance of the press control unit.</param>
        void EnableDataAcquisitionForPressControl(PressControl pressControl);

        /// <summary>
        /// Enables the automatic import for the specified press control unit.
        /// </summary>
        /// <param name="pressControl">An instance of the press control unit.</param>
        void EnableAutoImportForPressControl(PressControl pressControl);

        /// <summary>
        /// Disables the automatic import for the specified press control unit.
        /// </summary>
        /// <param name="pressControl">An instance of the press control unit.</param>
        void DisableAutoImportForPressControl(PressControl pressControl);

        /// <summary>
        /// Gets hte status info for the specified press control.
        /// </summary>
        /// <param name="pressControl">The press control.</param>
        /// <returns>An instance of type <see cref="PressControlStatusEntry"/> describing the status of the press control.</returns>
        PressControlStatusEntry GetStatusInfoForPressControl(PressControl pressControl);

        /// <summary>
        /// Initializes the press control configuration service.
        /// </summary>
        /// <param name="databaseAdministration">Provides database administration access.</param>
        void Initialize(IDatabaseAdministration databaseAdministration);

        /// <summary>
        /// Registers the pringt quality software for communication with the specified press control unit.
        /// </summary>
        /// <param name="pressControl">An instance of the press control unit.</param>
        /// <param name="useCommunicationSimulation">Defines whether a data communication should be setup based on the simulated data communication mechanism.</param>
        /// <param name="acquireAllEvents">Defines whether to acquire or to ignore non-productive press events.</param>
        /// <exception cref="ArgumentNullException">Occurs if null is passed as argument.</exception>
        void RegisterPressControl(PressControl pressControl, bool useCommunicationSimulation, bool acquireAllEvents);

        /// <summary>
        /// Terminates the press control configuration service.
        /// </summary>
        void Terminate();

        /// <summary>
        /// Unregisters the print quality software from communication with the specified press control unit.
        /// </summary>
        /// <param name="pressControl">An instance of the press control unit.</param>
        void UnregisterPressControl(PressControl pressControl);
    }
}
