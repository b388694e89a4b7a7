using EvmeVan.EntityModel.Chronological;
using Utilities = EvmeVan.Utilities;

namespace EvmeVan.Db.Frontend.Utility
{
    /// <summary>
    /// DateTimeConverter helper class.  
    /// </summary>
    public class DateTimeConverter : Utilities.DateTimeConverter
    {
        /// <summary>
        /// Converts the timestamp string to date time format with milliseconds.
        /// </summary>
        /// <param name="timestamp">The timestamp.</param>
        /// <returns></returns>
        public static string ConvertToDateTimeFormatWithMilliseconds(Timestamp timestamp)
        {
            if (timestamp != null)
            {
                return ConvertToDateTimeFormatWithMilliseconds(timestamp.Value);
            }
            return null;
        }

        /// <summary>
        /// Converts to long date and short time.
        /// </summary>
        /// <param name="timestamp">The timestamp with the loaded date and time data.</param>
        /// <returns></returns>
        public static string ConvertToLongDateShortTimePattern(Timestamp timestamp)
        {
            if (timestamp != null)
            {
                var result = new System.Text.StringBuilder();
                var date = timestamp.Value;
                result.Append(date.ToShortDateString()).Append(" ").Append(date.ToLongTimeString());
                return result.ToString();
            }
            return null;
        }
    }
}
