/*
 * TimeReal holds an unsigned seconds count and compares, hashes and prints by it, and DateF is a
 * plain year, month and day with no checks. Date cuts a time back to its day's midnight, and
 * AddMinutes steps forward from there; ActivityChangeInfo uses this to place each change within
 * its record's day. ToString prints in UTC with the invariant culture, so the tests can compare
 * fixed strings.
 */
using System;
using System.Globalization;

namespace Valnenix.System
{
    /// <summary>
    /// TimeReal: seconds since 1970-01-01 00:00:00 UTC, read as an unsigned 32-bit number.
    /// </summary>
    public struct TimeReal
    {
        /// <summary>
        /// Zero seconds: the tests expect LastActivity to equal this when a card has no activity
        /// sections.
        /// </summary>
        public static readonly TimeReal MinValue = new TimeReal(uint.MinValue);
        public static readonly TimeReal MaxValue = new TimeReal(uint.MaxValue);

        private readonly uint seconds;

        internal TimeReal(uint seconds)
        {
            this.seconds = seconds;
        }

        /// <summary>
        /// 00:00 of the same UTC day
        /// </summary>
        public TimeReal Date
        {
            // For example, 90061 seconds minus 90061 % 86400 = 3661 gives 86400, the start of the
            // second day.
            get { return new TimeReal(seconds - seconds % 86400); }
        }

        internal TimeReal AddMinutes(int minutes)
        {
            // For example, an activity change of 600 minutes adds 36000 seconds, which prints as
            // 10:00:00 on a midnight date.
            return new TimeReal(seconds + (uint)minutes * 60);
        }

        public static bool operator ==(TimeReal a, TimeReal b) { return a.seconds == b.seconds; }
        public static bool operator !=(TimeReal a, TimeReal b) { return a.seconds != b.seconds; }
        public static bool operator >(TimeReal a, TimeReal b) { return a.seconds > b.seconds; }
        public static bool operator <(TimeReal a, TimeReal b) { return a.seconds < b.seconds; }

        public override bool Equals(object obj)
        {
            // Any other type, including a boxed DateF, compares unequal.
            return obj is TimeReal && this == (TimeReal)obj;
        }

        public override int GetHashCode()
        {
            // Equal seconds give equal hashes, which keeps hashing consistent with ==.
            return seconds.GetHashCode();
        }

        public override string ToString()
        {
            // UnixEpoch is UTC, so the output does not depend on the machine's time zone.
            return DateTime.UnixEpoch.AddSeconds(seconds).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Datef: a calendar date with no time
    /// </summary>
    public struct DateF
    {
        public int year;
        public int month;
        public int day;

        public DateF(int year, int month, int day)
        {
            this.year = year;
            this.month = month;
            this.day = day;
        }
    }
}
