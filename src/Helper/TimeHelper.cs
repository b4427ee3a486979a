using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ChartnotesManager.Helper
{
    /// <summary>
    /// Reads appointment times as typed in the grid ("0930a", "215p") or as written on load
    /// ("09:30 AM"), and gives them back in the "hh:mm tt" form.
    /// </summary>
    public static class TimeHelper
    {
        // Hour, optional colon, minutes, then a or p with an optional m, e.g. "0930a", "9:30 pm".
        private static readonly Regex TimePattern = new Regex(@"^\s*(\d{1,2}):?(\d{2})\s*([ap])\.?\s*(m\.?)?\s*$", RegexOptions.IgnoreCase);

        /// <summary>
        /// An empty cell counts as valid and stays empty, so an unset time is not shown as an
        /// error.
        /// </summary>
        public static bool IsTimeValid(string text, out string formattedTime)
        {
            formattedTime = string.Empty;
            if (string.IsNullOrWhiteSpace(text))
            {
                return true;
            }
            if (!TryReadTime(text, out TimeSpan time))
            {
                return false;
            }
            formattedTime = DateTime.Today.Add(time).ToString("hh:mm tt", CultureInfo.InvariantCulture);
            return true;
        }

        /// <summary>
        /// Minutes from start to end (negative when the end is earlier); null when either time
        /// is missing or not valid.
        /// </summary>
        public static double? GetAppointmentDuration(string startTime, string endTime)
        {
            if (!TryReadTime(startTime, out TimeSpan start) || !TryReadTime(endTime, out TimeSpan end))
            {
                return null;
            }
            return (end - start).TotalMinutes;
        }

        /// <summary>
        /// Hours 1 to 12 take the a/p marker as usual. 24-hour hours with a marker ("1415p",
        /// "0010a"), as notes saved earlier may hold, are read as well.
        /// </summary>
        private static bool TryReadTime(string text, out TimeSpan time)
        {
            time = TimeSpan.Zero;
            Match match = TimePattern.Match(text ?? string.Empty);
            if (!match.Success)
            {
                return false;
            }
            int hour = int.Parse(match.Groups[1].Value);
            int minute = int.Parse(match.Groups[2].Value);
            bool isPm = char.ToLowerInvariant(match.Groups[3].Value[0]) == 'p';
            if (minute > 59 || hour > 23 || (hour == 0 && isPm) || (hour > 12 && !isPm))
            {
                return false;
            }
            if (hour >= 1 && hour <= 12)
            {
                hour = hour % 12 + (isPm ? 12 : 0);
            }
            time = new TimeSpan(hour, minute, 0);
            return true;
        }
    }
}
