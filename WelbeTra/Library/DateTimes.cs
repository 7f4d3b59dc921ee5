using System;
using System.Globalization;

namespace WelbeTra.Library
{
    /// <summary>
    /// Persian-calendar texts of dates.
    /// </summary>
    public static class DateTimes
    {
        private static readonly PersianCalendar Calendar = new PersianCalendar();

        /// <summary>
        /// Date and time, e.g. "1403/01/15 14:05"; a missing date gives "-".
        /// </summary>
        public static string GetFullDateTime(this DateTime? dateTime)
        {
            if (dateTime == null || dateTime.Value < Calendar.MinSupportedDateTime)
                return "-";
            var d = dateTime.Value;
            return $"{GetDate(d)} {d:HH:mm}";
        }

        /// <summary>
        /// Date only, e.g. "1403/01/15".
        /// </summary>
        public static string GetDate(DateTime dateTime)
        {
            return $"{Calendar.GetYear(dateTime):0000}/{Calendar.GetMonth(dateTime):00}/{Calendar.GetDayOfMonth(dateTime):00}";
        }
    }
}
