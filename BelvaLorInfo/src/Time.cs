/*
 * Static date and time helpers for invariant-culture formatting, whole-day differences, ages from
 * birth dates and the reverse, and rounding spans to minute multiples. Members without a reference
 * date read DateTime.Now, so their results follow the local clock at call time.
 */
using System;
using System.Globalization;

namespace BelvaLor.Info
{
    public sealed class Time
    {
        /// <summary>
        /// Private, so the class is used only through its static members.
        /// </summary>
        private Time()
        {
        }

        public static string DateString => GetDateTimeString(DateTime.Now, "yyyyMMdd");

        public static string GetDateTimeString(DateTime dateTime, string format)
        {
            return dateTime.ToString(format, (IFormatProvider) CultureInfo.InvariantCulture);
        }

        public static int GetDaysBetween(DateTime from, DateTime to)
        {
            TimeSpan timeSpan;
            // The earlier midnight is subtracted from the later one, so argument order does not
            // matter and times of day are ignored: 23:59 to 00:01 the next day gives 1.
            if (from < to)
            {
                timeSpan = new TimeSpan(to.Date.Ticks);
                timeSpan = timeSpan.Subtract(TimeSpan.FromTicks(@from.Date.Ticks));
            }
            else
            {
                timeSpan = new TimeSpan(@from.Date.Ticks);
                timeSpan = timeSpan.Subtract(TimeSpan.FromTicks(to.Date.Ticks));
            }

            return timeSpan.Days;
        }

        public static double GetRealAge(DateTime date)
        {
            var now = DateTime.Now;
            double num = now.Year - date.Year;
            // Whole years are adjusted in half-year steps: a birth month more than 6 months later
            // subtracts 1 (birth month 9, now month 2, so 30 becomes 29), less than 6 subtracts
            // 0.5, and exactly 6 months either way turns on day 15; more than 6 months earlier
            // adds 0.5.
            if (date.Month > now.Month)
            {
                if (6 < date.Month - now.Month)
                {
                    num -= 1.0;
                }
                else if (6 > date.Month - now.Month)
                {
                    num -= 0.5;
                }
                else
                {
                    if (6 == date.Month - now.Month)
                    {
                        if (date.Day >= 15)
                            num -= 0.5;
                        else
                            num -= 1.0;
                    }
                }
            }
            else if (date.Month == now.Month)
            {
                if (date.Day > now.Day) num -= 0.5;
            }
            else if (6 < now.Month - date.Month)
            {
                num += 0.5;
            }
            else if (now.Month - date.Month == 6 && date.Day >= 15) num += 0.5;

            return num;
        }

        public static int GetAge(DateTime date)
        {
            return GetAge(date, DateTime.Now);
        }

        public static int GetAge(DateTime birthDate, DateTime targetDate)
        {
            int num;
            // One year is subtracted while the birthday is still ahead in the target year: born on
            // day 20 with a target of day 19 in the same month gives one year less.
            if (birthDate.Month > targetDate.Month)
            {
                num = targetDate.Year - birthDate.Year - 1;
            }
            else if (birthDate.Month == targetDate.Month)
            {
                if (birthDate.Day > targetDate.Day)
                    num = targetDate.Year - birthDate.Year - 1;
                else
                    num = targetDate.Year - birthDate.Year;
            }
            else
            {
                num = targetDate.Year - birthDate.Year;
            }

            return num;
        }

        public static DateTime GetBirthDate(DateTime date, int age)
        {
            int year;
            var now = DateTime.Now;
            // A MinValue reference means today's month and day, which gives today's date age years
            // back.
            if (date == DateTime.MinValue)
                date = now;
            year = now.Year - age;
            if (date.Month > now.Month)
                year -= 1;
            else if (date.Month == now.Month)
            {
                if (date.Day > now.Day)
                    year -= 1;
            }

            return new DateTime(year, date.Month, date.Day);
        }

        public static int RoundTimeToMinutes(TimeSpan t, int roundFactor)
        {
            return roundTimeToMinutes(t, roundFactor);
        }

        public static TimeSpan RoundTimeToTimespan(TimeSpan t, int roundFactor)
        {
            var minutes = roundTimeToMinutes(t, roundFactor);
            return new TimeSpan(0, minutes, 0);
        }

        private static int roundTimeToMinutes(TimeSpan t, int roundFactor)
        {
            // Rounds half up to a multiple of roundFactor: 22 minutes with factor 15 gives 1.47 +
            // 0.5, truncated to 1, so 15, and 23 minutes gives 30. A factor of 0 makes the decimal
            // cast throw OverflowException.
            return ((int) decimal.Truncate((decimal) (t.TotalMinutes / roundFactor + 0.5))) * roundFactor;
        }

        /// <summary>
        /// Berechnet die Tage zwischen dem Datum und Heute.
        /// </summary>
        public static int CalcDayDifferenceFromToday(DateTime endDate)
        {
            TimeSpan timeSpan;
            // Signed, unlike GetDaysBetween: dates before today give negative counts.
            timeSpan = new System.TimeSpan(endDate.Date.Ticks);
            timeSpan = timeSpan.Subtract(System.TimeSpan.FromTicks(DateTime.Now.Date.Ticks));
            return timeSpan.Days;
        }

    }
}
