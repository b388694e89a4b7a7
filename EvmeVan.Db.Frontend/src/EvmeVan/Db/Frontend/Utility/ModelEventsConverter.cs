/*
 * Turns the System.Type of a chronological model event into its localized display text by testing
 * the type against each known event class in turn and returning the matching resource string.
 */
using EvmeVan.EntityModel.Chronological.Events;

namespace EvmeVan.Db.Frontend.Utility
{
    /// <summary>
    /// Convert event object to string.
    /// </summary>
    internal static class ModelEventsConverter
    {
        /// <summary>
        /// Chronologicals the event convert to string.
        /// </summary>
        /// <param name="eventObject">The event object.</param>
        /// <returns></returns>
        public static string ChronologicalEventConvertToString(System.Type eventObject)
        {
            // Starts as the empty string, so a type that matches none of the branches below comes
            // back as "" rather than null.
            string result = string.Empty;
            // Equals on Type matches only that exact class, so a subclass of any listed event type
            // falls through every branch to the empty result. The argument must not be null,
            // because this first call dereferences it.
            if(eventObject.Equals(typeof(ProjectUnloaded)))
            {
                result = Resources.ChronologicalEventsProjectUnloaded;
            }
            else  if(eventObject.Equals(typeof(ProjectLoaded)))
            {
                result = Resources.ChronologicalEventsProjectLoaded;
            }
            else if (eventObject.Equals(typeof(DataSetActivated)))
            {
                result = Resources.ChronologicalEventsDataSetActivated;
            }
            else if (eventObject.Equals(typeof(DataSetLoaded)))
            {
                result = Resources.ChronologicalEventsDataSetLoaded;
            }
            else if (eventObject.Equals(typeof(ParameterAdded)))
            {
                result = Resources.ChronologicalEventsParameterAdded;
            }
            else if (eventObject.Equals(typeof(ParameterChanged)))
            {
                result = Resources.ChronologicalEventsParameterChanged;
            }
            else if (eventObject.Equals(typeof(ParameterDeleted)))
            {
                result = Resources.ChronologicalEventsParameterDeleted;
            }
            else if (eventObject.Equals(typeof(ToleranceAdded)))
            {
                result = Resources.ChronologicalEventsToleranceAdded;
            }
            else if (eventObject.Equals(typeof(ToleranceChanged)))
            {
                result = Resources.ChronologicalEventsToleranceChanged;
            }
            else if (eventObject.Equals(typeof(ToleranceDeleted)))
            {
                result = Resources.ChronologicalEventsToleranceDeleted;
            }
            else if (eventObject.Equals(typeof(PressControlPropertyChanged)))
            {
                result = Resources.ChronologicalEventsPressControlPropertyChanged;
            }
             
            // Reached by every path, including the no-match case, so callers always get a non-null
            // string to display.
            return result;
        }
    }
}
