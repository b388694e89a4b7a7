/*
 * Supplies date boundaries, culture-derived format patterns with milliseconds and an optional
 * offset, and DateTime extensions for boundary checks and week start. The boundary checks compare
 * against the computed boundary properties, and DateTimeConverter builds its format strings from
 * the pattern methods here.
 */
using System;
using System.Linq;
using System.Text;
using System.Globalization;

namespace EvmeVan.Utilities {
    /// <summary>
    /// 日期時間型態演算法導入
    /// </summary>
    public static class DateTimeExtensions {

        /// <summary>
        /// 系統可用的最大日期時間型態
        /// </summary>
        public static DateTime DateTimeMaxCustom {
            get {
                // MaxValue carries 999 milliseconds, so subtracting them gives 9999-12-31 23:59:59
                // plus the ticks below one millisecond, which AddMilliseconds leaves in place.
                DateTime dateTimeTmp = DateTime.MaxValue;

                // 扣除毫秒數，使其等於零
                dateTimeTmp = dateTimeTmp.AddMilliseconds(-dateTimeTmp.Millisecond);
                return dateTimeTmp;
            }
        }

        /// <summary>
        /// 系統可用的最小日期時間型態
        /// </summary>
        public static DateTime DateTimeMinCustom {
            get {
                // MinValue has zero milliseconds, so the subtraction leaves it unchanged.
                DateTime dateTimeTmp = DateTime.MinValue;
                
                // 扣除毫秒數，使其等於零
                dateTimeTmp = dateTimeTmp.AddMilliseconds(-dateTimeTmp.Millisecond);
                return dateTimeTmp;
            }
        }

        /// <summary>
        /// 取得日期加時間長格式帶毫秒型態
        /// /// </summary>
        /// <returns></returns>
        public static string GetDateTimeFormatWithMilliseconds() {
            StringBuilder builder = new StringBuilder();
            CultureInfo cMyCulture = CultureInfo.CurrentCulture;
            builder.Append(cMyCulture.DateTimeFormat.ShortDatePattern);
            builder.Append(" ");
            String sLongTimePattern = cMyCulture.DateTimeFormat.LongTimePattern;
            // A 't' marks an AM/PM designator that may follow the seconds, so ".fff" goes right
            // after the last 's': "h:mm:ss tt" becomes "h:mm:ss.fff tt"; with no 's' it goes at
            // the end.
            if (sLongTimePattern.IndexOf('t') != -1) {
                int iSeconds = sLongTimePattern.LastIndexOf('s');
                builder.Append(sLongTimePattern.Insert(iSeconds < 0 ? sLongTimePattern.Length : iSeconds + 1, ".fff"));
            } else {
                // Without a designator ".fff" is simply appended, so "HH:mm:ss" becomes
                // "HH:mm:ss.fff".
                builder.Append(sLongTimePattern);
                builder.Append(".fff");
            }
            return builder.ToString();
        }

        /// <summary>
        /// 取得日期加時間長格式帶毫秒型態加時區
        /// /// </summary>
        /// <returns></returns>
        public static string GetDateTimeFormatWithMillisecondsTimeZone() {
            StringBuilder builder = new StringBuilder(GetDateTimeFormatWithMilliseconds());
            builder.Append(" ").Append("zz"); // 時區; 例: +08
            return builder.ToString();
        }

        /// <summary>
        /// 是否為最大指定日期
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static bool IsMaxDate(this DateTime dateTime) {
            // Only year, month and day are compared, so any time of day on 9999-12-31 counts as
            // the max date.
            if ((dateTime.Day.Equals(DateTimeMaxCustom.Day)) &&
                    (dateTime.Month.Equals(DateTimeMaxCustom.Month)) &&
                    (dateTime.Year.Equals(DateTimeMaxCustom.Year))
                ) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否為最小指定日期
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static bool IsMinDate(this DateTime dateTime) {

            // Likewise ignores the time, so any moment of 0001-01-01 matches.
            if ((dateTime.Day.Equals(DateTimeMinCustom.Day)) &&
                (dateTime.Month.Equals(DateTimeMinCustom.Month)) &&
                (dateTime.Year.Equals(DateTimeMinCustom.Year))
            ) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 本周第一天
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static DateTime StartOfWeek(this DateTime dateTime)
        {
            CultureInfo cMyCulture = CultureInfo.CurrentCulture;
            DayOfWeek startOfWeek = cMyCulture.DateTimeFormat.FirstDayOfWeek;
            // Adding 7 keeps the difference non-negative before the modulo; with Monday as first
            // day, a Sunday gives (7 + (0 - 1)) % 7 = 6, so six days are subtracted, keeping the
            // time of day.
            int delta = (7 + (dateTime.DayOfWeek - startOfWeek)) % 7;
            return dateTime.AddDays((-1) * delta);
        }
    }
}
