/*
 * Records, as a data contract, one press control's configured settings plus three status flags.
 * PressControlConfiguration compares the acquisition, simulation, all-events and press cycle start
 * settings between two configurations. From that comparison it finds acquisitions that were added
 * or removed and import settings that changed.
 */
using System.Globalization;
using System.Runtime.Serialization;
using EvmeVan.EntityModel;

namespace EvmeVan.Db.Services
{
    /// <summary>
    /// Configuration and last known status of one press control (stored in ZENTANOR_Configuration.xml).
    /// </summary>
    [DataContract]
    public class PressControlConfigurationEntry
    {
        public PressControlConfigurationEntry(PressControl pressControl)
        {
            PressControl = pressControl;
        }

        [DataMember]
        public PressControl PressControl { get; private set; }

        [DataMember]
        public bool IsRegistered { get; set; }

        [DataMember]
        public bool IsDataAcquisitionEnabled { get; set; }

        [DataMember]
        public bool IsPressCycleStartEnabled { get; set; }

        [DataMember]
        public bool UseCommunicationSimulation { get; set; }

        [DataMember]
        public bool AcquireAllEvents { get; set; }

        /// <summary>
        /// This flag and the two below are serialized with the entry, but ToString and
        /// PressControlConfiguration's comparisons do not use them.
        /// </summary>
        [DataMember]
        public bool connection_status { get; set; }

        [DataMember]
        public bool data_acquisition_status { get; set; }

        [DataMember]
        public bool import_activated_status { get; set; }

        public override string ToString()
        {
            // A null press control prints as an empty host name followed by the settings.
            return string.Format(CultureInfo.InvariantCulture,
                "{0} (registered={1}, data acquisition={2}, simulation={3}, all events={4}, press cycle start={5})",
                PressControl != null ? PressControl.HostName : string.Empty, IsRegistered, IsDataAcquisitionEnabled,
                UseCommunicationSimulation, AcquireAllEvents, IsPressCycleStartEnabled);
        }
    }
}
