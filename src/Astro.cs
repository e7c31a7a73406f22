using System;

namespace Timer
{
    /// <summary>
    /// Sunrise and sunset by NOAA's general solar position equations (fractional year, equation
    /// of time, declination, hour angle at a zenith of 90.833 degrees).
    /// </summary>
    static class Astro
    {
        /// <summary>
        /// Local sunrise ('\0') or sunset ('\u0001') in hours, e.g. 5.5 for 05:30. Longitude is
        /// east positive, latitude north positive, the time zone in hours east of UTC; summer time
        /// adds one hour. Where the sun does not rise or set that day the hour angle is held at 0
        /// or 180 degrees.
        /// </summary>
        public static float ComputeSolarTime(int dayOfYear, float longitude, float latitude, float timeZone, char riseOrSet, bool daylightSaving)
        {
            double rad = Math.PI / 180.0;
            double g = 2.0 * Math.PI / 365.0 * (dayOfYear - 1);

            // Equation of time in minutes and declination in radians.
            double eqTime = 229.18 * (0.000075 + 0.001868 * Math.Cos(g) - 0.032077 * Math.Sin(g) - 0.014615 * Math.Cos(2 * g) - 0.040849 * Math.Sin(2 * g));
            double decl = 0.006918 - 0.399912 * Math.Cos(g) + 0.070257 * Math.Sin(g) - 0.006758 * Math.Cos(2 * g) + 0.000907 * Math.Sin(2 * g) - 0.002697 * Math.Cos(3 * g) + 0.00148 * Math.Sin(3 * g);

            double cosHa = Math.Cos(90.833 * rad) / (Math.Cos(latitude * rad) * Math.Cos(decl)) - Math.Tan(latitude * rad) * Math.Tan(decl);
            double ha = Math.Acos(Math.Max(-1.0, Math.Min(1.0, cosHa))) / rad;
            if (riseOrSet != '\0')
                ha = -ha;

            // Minutes after UTC midnight, then local hours.
            double utcMinutes = 720.0 - 4.0 * (longitude + ha) - eqTime;
            double local = utcMinutes / 60.0 + timeZone + (daylightSaving ? 1.0 : 0.0);
            return (float)local;
        }

        /// <summary>
        /// European summer time: from the last Sunday of March up to the day before the last
        /// Sunday of October (the changes are made in the night, before sunrise).
        /// </summary>
        public static bool IsDaylightSavingTime(DateTime date)
        {
            DateTime start = LastSunday(date.Year, 3);
            DateTime end = LastSunday(date.Year, 10);
            return date.Date >= start && date.Date < end;
        }

        static DateTime LastSunday(int year, int month)
        {
            DateTime day = new DateTime(year, month, DateTime.DaysInMonth(year, month));
            return day.AddDays(-(int)day.DayOfWeek);
        }
    }
}
