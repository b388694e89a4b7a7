/*
 * Turns DateTime and TimeSpan values into display strings using the current culture. The
 * millisecond variants take their pattern from DateTimeExtensions; the others join a culture date
 * string and the long time with one space.
 */
using System;
using System.Linq;
using System.Text;
using System.Globalization;

namespace EvmeVan.Utilities
{
    /// <summary>
    /// 此類別提供日期時間的各式轉換使用
    /// </summary>
    public class DateTimeConverter
    {
        /// <summary>
        /// 日期格式化成為短日期加長時間格式帶毫秒
        /// </summary>
        /// <returns></returns>
        public static string ConvertToDateTimeFormatWithMilliseconds(DateTime dateTimeValue)
        {
            // The pattern and the formatting both read CultureInfo.CurrentCulture, so the output
            // follows the current culture of the calling thread.
            return dateTimeValue.ToString(DateTimeExtensions.GetDateTimeFormatWithMilliseconds(),
                System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// 日期格式化成為短日期加長時間格式帶毫秒，含時區
        /// </summary>
        /// <returns></returns>
        public static string ConvertToDateTimeFormatWithMillisecondsTimeZone(DateTime dateTimeValue)
        {
            // The appended "zz" offset comes from the local system time zone.
            return dateTimeValue.ToString(DateTimeExtensions.GetDateTimeFormatWithMillisecondsTimeZone(),
                System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// 時間差轉換成為短日期格式及長時間格式
        /// </summary>
        /// <param name="timeSpanValue"></param>
        /// <returns></returns>
        public static string ConvertToLongDateShortTimePattern(TimeSpan timeSpanValue)
        {
            // The TimeSpan ticks are read as ticks since 0001-01-01 00:00, so 1 day 2 hours
            // becomes 0001-01-02 02:00:00; a negative TimeSpan makes the constructor throw
            // ArgumentOutOfRangeException.
            DateTime dateTimeTmp = new DateTime(timeSpanValue.Ticks);
            StringBuilder builder = new StringBuilder();
            builder.Append(dateTimeTmp.ToShortDateString()).Append(" ").Append(dateTimeTmp.ToLongTimeString());
            return builder.ToString();
        }

        /// <summary>
        /// 日期時間轉換成為短日期格式及長時間格式各式
        /// </summary>
        /// <remarks></remarks>
        public static string ConvertToLongDateShortTimePattern(DateTime dateTimeValue)
        {
            StringBuilder builder = new StringBuilder();
            // Short date and long time joined by one space, the same layout as the TimeSpan
            // overload.
            builder.Append(dateTimeValue.ToShortDateString()).Append(" ").Append(dateTimeValue.ToLongTimeString());
            return builder.ToString();
        }

        /// <summary>
        /// 時間差轉換成為長日期格式及長時間格式
        /// </summary>
        /// <returns>轉換完成的字串</returns>
        /// <remarks></remarks>
        public static string ConvertToLongDateTimePattern(TimeSpan timeSpanValue)
        {
            DateTime dateTimeTmp = new DateTime(timeSpanValue.Ticks);
            StringBuilder builder = new StringBuilder();
            // This uses the long date pattern, so the day count shows as a full date in year 1.
            builder.Append(dateTimeTmp.ToLongDateString()).Append(" ").Append(dateTimeTmp.ToLongTimeString());
            return builder.ToString();
        }

    }
}
