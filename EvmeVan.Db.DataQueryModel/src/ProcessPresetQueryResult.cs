/*
 * Collects the press control preset histories found by a process preset query, together with the
 * searched period. AddPressControlHistories offers each incoming history to every stored history
 * through MergeWith, and appends it as its own entry only if no stored history accepts it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using EvmeVan.EntityModel.Chronological;

namespace EvmeVan.Db.DataQueryModel
{
    /// <summary>
    /// Result of a <see cref="ProcessPresetQueryDefinition"/>: the preset histories of the press controls.
    /// </summary>
    [DataContract]
    public class ProcessPresetQueryResult
    {
        [DataMember(Order = 2)]
        private List<PressControlPresetHistory> _pressControlPresetHistories = new List<PressControlPresetHistory>();

        [DataMember(Order = 1)]
        public Timespan SearchPeriod { get; set; }

        public void AddPressControlHistories(PressControlPresetHistory[] histories)
        {
            if (histories == null)
            {
                throw new ArgumentNullException("histories");
            }

            foreach (PressControlPresetHistory history in histories)
            {
                var merged = false;
                // The loop does not stop at the first successful merge, so every stored history
                // that accepts the incoming one merges it.
                foreach (PressControlPresetHistory presetHistory in _pressControlPresetHistories)
                {
                    if (presetHistory.MergeWith(history))
                    {
                        merged = true;
                    }
                }
                // Example: with histories stored for press controls A and B, an incoming history
                // that merges with A is not added, while one that merges with neither becomes a
                // third entry.
                if (!merged)
                {
                    _pressControlPresetHistories.Add(history);
                }
            }
        }
    }
}
