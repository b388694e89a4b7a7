/*
 * Holds a press control's initial properties and two event arrays, one for logged-in user names
 * and one for user roles. Each setter widens the inherited Period from its events; unlike the
 * other histories, nothing is sorted or truncated here.
 */
using System.Runtime.Serialization;
using EvmeVan.EntityModel.Chronological.Events;

namespace EvmeVan.EntityModel.Chronological
{
    [DataContract]
    public class PressControlPropertyHistory : HistoryBase
    {
        public PressControlPropertyChanged[] GetLoggedInUserNameHistory()
        {
            return this.LoggedInUserNameHistory;
        }

        public PressControlPropertyChanged[] GetLoggedInUserRoleHistory()
        {
            return this.LoggedInUserRoleHistory;
        }

        [DataMember(Order = 10)]
        public PressControlProperties InitialState { get; set; }

        [DataMember(Order = 20)]
        private PressControlPropertyChanged[] LoggedInUserNameHistory { get; set; }

        [DataMember(Order = 30)]
        private PressControlPropertyChanged[] LoggedInUserRoleHistory { get; set; }

        /// <summary>
        /// Not a data member, so it is not serialized and is null after deserialization.
        /// </summary>
        public PressControl PressControl { get; set; }

        public void SetLoggedInUserNameHistory(PressControlPropertyChanged[] userNameEvents)
        {
            this.LoggedInUserNameHistory = userNameEvents;
            this.CalculatePeriodOfEvents(this.LoggedInUserNameHistory);
        }

        public void SetLoggedInUserRoleHistory(PressControlPropertyChanged[] userRoleEvents)
        {
            this.LoggedInUserRoleHistory = userRoleEvents;
            this.CalculatePeriodOfEvents(this.LoggedInUserRoleHistory);
        }
    }
}
