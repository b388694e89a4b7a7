using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace EvmeVan.Db.Services
{
    /// <summary>
    /// The press controls the software is configured for, one entry per host name.
    /// </summary>
    public class PressControlConfiguration
    {
        private readonly List<PressControlConfigurationEntry> _entries = new List<PressControlConfigurationEntry>();

        public PressControlConfiguration()
        {
        }

        public PressControlConfiguration(IEnumerable<PressControlConfigurationEntry> entries)
        {
            _entries.AddRange(entries);
        }

        public ReadOnlyCollection<PressControlConfigurationEntry> Entries
        {
            get { return _entries.AsReadOnly(); }
        }

        public void AddEntry(PressControlConfigurationEntry entry)
        {
            _entries.Add(entry);
        }

        public bool EntryExists(string hostName)
        {
            return GetEntry(hostName) != null;
        }

        public PressControlConfigurationEntry GetEntry(string hostName)
        {
            return _entries.FirstOrDefault(e => e.PressControl.HostName == hostName);
        }

        /// <summary>
        /// Entries with data acquisition in <paramref name="updated"/> that have none here (or another setting).
        /// </summary>
        public ICollection<PressControlConfigurationEntry> CompareAndReturnAddedEntries(PressControlConfiguration updated)
        {
            return updated._entries.Where(e => e.IsDataAcquisitionEnabled && !HasSameAcquisition(this, e)).ToList();
        }

        /// <summary>
        /// Entries with data acquisition here that have none in <paramref name="updated"/> (or another setting).
        /// </summary>
        public ICollection<PressControlConfigurationEntry> CompareAndReturnRemovedEntries(PressControlConfiguration updated)
        {
            return _entries.Where(e => e.IsDataAcquisitionEnabled && !HasSameAcquisition(updated, e)).ToList();
        }

        /// <summary>
        /// Entries of <paramref name="updated"/> whose press cycle start (import) setting changed, apart from the added and removed ones.
        /// </summary>
        public ICollection<PressControlConfigurationEntry> CompareAndReturnChangedImportEntries_1(PressControlConfiguration updated,
            ICollection<PressControlConfigurationEntry> added, ICollection<PressControlConfigurationEntry> removed)
        {
            return updated._entries.Where(e =>
            {
                var current = GetEntry(e.PressControl.HostName);
                return current != null && current.IsPressCycleStartEnabled != e.IsPressCycleStartEnabled &&
                       !added.Any(a => a.PressControl.HostName == e.PressControl.HostName) &&
                       !removed.Any(r => r.PressControl.HostName == e.PressControl.HostName);
            }).ToList();
        }

        private static bool HasSameAcquisition(PressControlConfiguration configuration, PressControlConfigurationEntry entry)
        {
            var other = configuration.GetEntry(entry.PressControl.HostName);
            return other != null && other.IsDataAcquisitionEnabled && other.UseCommunicationSimulation == entry.UseCommunicationSimulation &&
                   other.AcquireAllEvents == entry.AcquireAllEvents;
        }
    }
}
