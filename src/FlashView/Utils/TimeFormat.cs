namespace FlashView.Utils
{
    using System;
    using System.Globalization;
    using UILocalization;

    /// <summary>
    /// How the interface writes spans of time and moments: clock digits for counters, the units of
    /// the text table for durations.
    /// </summary>
    internal static class TimeFormat
    {
        /// <summary>
        /// Hours and minutes, the hours counting whole days too: 1 day 3 h 5 min gives "27:05".
        /// </summary>
        public static string ConvertSecondsToHoursMinutes(TimeSpan time)
        {
            return string.Format("{0:00}:{1:00}", (int)time.TotalHours, time.Minutes);
        }

        public static string ConvertSecondsToStopedTime(TimeSpan time)
        {
            return ConvertSecondsToStopedTime(time, false);
        }

        /// <summary>
        /// A day or more as days and hours ("2 d 3 h"); less as hours and minutes, in words when
        /// inWords is set ("3 h 10 min") and in digits otherwise ("03:10").
        /// </summary>
        public static string ConvertSecondsToStopedTime(TimeSpan time, bool inWords)
        {
            if (time.Days > 0)
            {
                return Days(time.Days) + " " + Hours(time.Hours);
            }
            return inWords ? ToShortDuration(time) : ConvertSecondsToHoursMinutes(time);
        }

        /// <summary>
        /// The two largest units ("2 d 3 h", "3 h 10 min", "12 min"), or "less than a minute".
        /// </summary>
        public static string ToShortDuration(TimeSpan time)
        {
            if (time.Days > 0)
            {
                return Days(time.Days) + " " + Hours(time.Hours);
            }
            if (time.Hours > 0)
            {
                return Hours(time.Hours) + " " + Minutes(time.Minutes);
            }
            if (time.Minutes > 0)
            {
                return Minutes(time.Minutes);
            }
            return TextResources.LessMinuteTimeText;
        }

        /// <summary>
        /// Every unit that is not 0 ("2 d 5 h 3 min"), or "less than a minute".
        /// </summary>
        public static string ToLongDuration(long seconds)
        {
            TimeSpan time = TimeSpan.FromSeconds(Math.Max(0, seconds));
            string result = string.Empty;
            if (time.Days > 0)
            {
                result = Days(time.Days);
            }
            if (time.Hours > 0)
            {
                result = Join(result, Hours(time.Hours));
            }
            if (time.Minutes > 0)
            {
                result = Join(result, Minutes(time.Minutes));
            }
            return result.Length == 0 ? TextResources.LessMinuteTimeText : result;
        }

        public static string ToDaysShort(int days)
        {
            return Days(days);
        }

        /// <summary>
        /// The clock time of the moment as it is given (the server's time).
        /// </summary>
        public static string ToHourMinute(DateTime time)
        {
            return time.ToString("HH:mm", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The clock time of the moment on this computer.
        /// </summary>
        public static string ToHourMinuteLocal(DateTime time)
        {
            return time.ToLocalTime().ToString("HH:mm", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The day of the moment in words: "14 December".
        /// </summary>
        public static string ToWords(DateTime time)
        {
            return time.ToString("d MMMM", CultureInfo.InvariantCulture);
        }

        private static string Days(int days)
        {
            return string.Format(TextResources.TimeFormatDays, days);
        }

        private static string Hours(int hours)
        {
            return string.Format(TextResources.TimeFormatHours, hours);
        }

        private static string Minutes(int minutes)
        {
            return string.Format(TextResources.TimeFormatMinutes, minutes);
        }

        private static string Join(string first, string second)
        {
            return first.Length == 0 ? second : first + " " + second;
        }
    }
}
