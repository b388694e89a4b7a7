/*
 * Records one project's load and unload events, its data set events and its parameter and
 * tolerance histories, along with the initial project and system data set states. The setters
 * either sort and truncate event arrays or store child histories, and each widens the inherited
 * Period. AdjustPeriodToInitialState derives Added and Deleted from the project events and narrows
 * this period and every child period.
 */
using System.Runtime.Serialization;
using EvmeVan.EntityModel.Chronological.Events;
using EvmeVan.EntityModel.ProcessPreset;

namespace EvmeVan.EntityModel.Chronological
{
    [DataContract]
    [KnownType(typeof(DataSetActivated))]
    [KnownType(typeof(DataSetLoaded))]
    [KnownType(typeof(ProjectLoaded))]
    [KnownType(typeof(ProjectUnloaded))]
    [KnownType(typeof(HistoryBase))]
    public class ProjectHistory : HistoryBase
    {
        [DataMember(Order = 1)]
        private ProjectEvent[] ProjectEvents { get; set; }

        [DataMember(Order = 3)]
        private DataSetEvent[] DataSetEvents { get; set; }

        [DataMember(Order = 4)]
        private ParameterHistory[] ParameterHistories { get; set; }

        [DataMember(Order = 5)]
        private ToleranceHistory[] ToleranceHistories { get; set; }

        /// <summary>
        /// The type test is exact, so subclasses of the two event types are ignored, and a later
        /// event overwrites an earlier one. Children are adjusted with the incoming period, not
        /// with this history's adjusted Period. All three arrays must be set, or the loops throw.
        /// </summary>
        public void AdjustPeriodToInitialState(Timespan period)
        {
            foreach (ProjectEvent projectEvent in this.ProjectEvents)
            {
                if (projectEvent.GetType().Equals(typeof(ProjectLoaded)))
                {
                    this.Added = projectEvent.Timestamp;
                }
                else if (projectEvent.GetType().Equals(typeof(ProjectUnloaded)))
                {
                    this.Deleted = projectEvent.Timestamp;
                }
            }
            this.AdjustPeriod(period);

            foreach (ParameterHistory parameterHistory in this.ParameterHistories)
            {
                parameterHistory.AdjustPeriod(period);
            }
            foreach (ToleranceHistory toleranceHistory in this.ToleranceHistories)
            {
                toleranceHistory.AdjustPeriod(period);
            }
        }

        public DataSetEvent[] GetDataSetEvents()
        {
            return this.DataSetEvents;
        }

        public ParameterHistory[] GetParameterHistories()
        {
            return this.ParameterHistories;
        }

        public ProjectEvent[] GetProjectEvents()
        {
            return this.ProjectEvents;
        }

        public ToleranceHistory[] GetToleranceHistories()
        {
            return this.ToleranceHistories;
        }

        #region public properties

        /// <summary>
        /// InitialProjectState and ProjectName have no DataMember attribute, so they are not
        /// serialized.
        /// </summary>
        public Project InitialProjectState { get; set; }

        [DataMember(Order = 20)]
        public SystemDataSet InitialSystemDataSetState { get; set; }

        public string ProjectName { get; set; }

        #endregion

        /// <summary>
        /// Stores the truncated array but widens Period from the full array that was passed in, so
        /// dropped events still count toward the period; SetProjectEvents behaves the same way.
        /// </summary>
        public void SetDataSetEvents(DataSetEvent[] dataSetEvents)
        {
            this.Sort(dataSetEvents);
            this.DataSetEvents = this.Truncate(dataSetEvents);
            this.CalculatePeriodOfEvents(dataSetEvents);
        }

        public void SetParameterHistories(ParameterHistory[] parameterHistories)
        {
            this.ParameterHistories = parameterHistories;
            this.CalculatePeriodForHistories(parameterHistories);
        }

        public void SetProjectEvents(ProjectEvent[] projectEvents)
        {
            this.Sort(projectEvents);
            this.ProjectEvents = this.Truncate(projectEvents);
            this.CalculatePeriodOfEvents(projectEvents);
        }

        public void SetToleranceHistories(ToleranceHistory[] toleranceHistories)
        {
            this.ToleranceHistories = toleranceHistories;
            this.CalculatePeriodForHistories(toleranceHistories);
        }
    }
}
