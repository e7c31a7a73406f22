using System;

namespace Timer
{
    static class Astro
    {
        public static float ComputeSolarTime(int dayOfYear, float longitude, float latitude, float timeZone, char riseOrSet, bool daylightSaving)
        {
            return 0f;
        }

        public static bool IsDaylightSavingTime(DateTime date)
        {
            return false;
        }
    }
}
