using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using EvmeVan.Db.Common;
using EvmeVan.Db.DataQueryModel.SystemEvents;
using EvmeVan.EntityModel;

namespace EvmeVan.Db.DataQueryModel
{
    /// <summary>
    /// The system events of one press control.
    /// </summary>
    [DataContract]
    [KnownType(typeof(PressControlRegistered))]
    [KnownType(typeof(PressControlUnregistered))]
    [KnownType(typeof(DataAcquisitionActivated))]
    [KnownType(typeof(DataAcquisitionDeactivated))]
    [KnownType(typeof(DataAcquisitionStarted))]
    [KnownType(typeof(DataAcquisitionRestarted))]
    [KnownType(typeof(DataAcquisitionStopped))]
    [KnownType(typeof(ConnectionEstablished))]
    [KnownType(typeof(ConnectionTerminated))]
    [KnownType(typeof(ConnectionDisturbed))]
    [KnownType(typeof(ConnectionRestarted))]
    [KnownType(typeof(NotClassifiedEvent))]
    public class SystemEventHistory
    {
        [DataMember(Order = 10)]
        public PressControl PressControl { get; set; }

        /// <summary>
        /// Gets the period covered by the system timestamps of the events (null without events).
        /// </summary>
        [DataMember(Order = 30)]
        public SystemTimespan Period { get; private set; }

        [DataMember(Order = 20)]
        private SystemEvent[] SystemEvents { get; set; }

        public SystemEvent[] GetSystemEvents()
        {
            return SystemEvents;
        }

        /// <summary>
        /// Takes over the events of the other history if both belong to the same press control.
        /// </summary>
        /// <returns>true if the events were merged.</returns>
        public bool MergeWith(SystemEventHistory otherHistory)
        {
            if (otherHistory == null)
            {
                throw new ArgumentNullException("otherHistory");
            }

            if (!PressControl.Equals(otherHistory.PressControl))
            {
                return false;
            }

            SetSystemEvents(SystemEvents.Concat(otherHistory.SystemEvents).ToArray());
            return true;
        }

        public void SetSystemEvents(SystemEvent[] systemEvents)
        {
            SystemEvents = systemEvents;
            Period = null;
            if (systemEvents.Length > 0)
            {
                var periods = new List<SystemTimespan>();
                foreach (var systemEvent in systemEvents)
                {
                    periods.Add(new SystemTimespan(systemEvent.SystemTimestamp, systemEvent.SystemTimestamp));
                }
                Period = SystemTimespan.FindCoveredPeriod(periods.AsReadOnly());
            }
        }
    }
}
