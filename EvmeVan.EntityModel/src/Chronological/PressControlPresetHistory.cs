/*
 * Groups the project histories of one press control together with its property history. Setting or
 * merging project histories widens the inherited Period, and AdjustPeriodToInitialState pushes the
 * resulting period down into every project.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EvmeVan.EntityModel.Chronological
{
    [DataContract]
    [KnownType(typeof(HistoryBase))]
    public class PressControlPresetHistory : HistoryBase
    {
        /// <summary>
        /// Serialized second, between PressControl (Order 10) and the property history (Order 30).
        /// </summary>
        [DataMember(Order = 20)]
        private ProjectHistory[] ProjectHistories { get; set; }

        /// <summary>
        /// The order matters: this history's Period is adjusted first and then handed to each
        /// project. SetProjectHistories must have been called, because a null array throws in the
        /// loop.
        /// </summary>
        public void AdjustPeriodToInitialState(Timespan period)
        {
            this.AdjustPeriod(period);
            foreach (ProjectHistory projectHistory in this.ProjectHistories)
            {
                projectHistory.AdjustPeriodToInitialState(this.Period);
            }
        }

        public ProjectHistory[] GetProjectHistories()
        {
            return this.ProjectHistories;
        }

        /// <summary>
        /// Returns false and changes nothing when the press controls differ by Equals. Otherwise it
        /// appends the other history's projects after this one's, keeping duplicates, and extends
        /// Period again through SetProjectHistories.
        /// </summary>
        public bool MergeWith(PressControlPresetHistory otherHistory)
        {
            if (otherHistory == null)
            {
                throw new ArgumentNullException("otherHistory");
            }

            if (!this.PressControl.Equals(otherHistory.PressControl))
            {
                return false;
            }

            var fusedHistories = new List<ProjectHistory>();

            foreach (var history in this.ProjectHistories)
            {
                fusedHistories.Add(history);
            }

            foreach (var history in otherHistory.ProjectHistories)
            {
                fusedHistories.Add(history);
            }

            this.SetProjectHistories(fusedHistories.ToArray());

            return true;
        }

        #region public properties

        [DataMember(Order = 10)]
        public PressControl PressControl { get; set; }

        [DataMember(Order = 30)]
        public PressControlPropertyHistory PressControlPropertyHistories { get; set; }

        #endregion

        public void SetProjectHistories(ProjectHistory[] projectHistories)
        {
            this.ProjectHistories = projectHistories;
            this.CalculatePeriodForHistories(projectHistories);
        }
    }
}
