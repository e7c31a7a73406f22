/*
 * Computes daily prayer times with solar-position formulas, taking location, time zone and
 * calculation method from a DeviceAstro01's settings block. CalculateBasicTimes and
 * CalculatePrayerTimes load those settings into fields, call CalculateJulianCentury to set
 * julianCentury for the date, then call ComputeTimes. ComputeTimes reads those fields and writes
 * fajrAngle, duzelt and fajrAngleReached back to them. Above 45° latitude, CalculatePrayerTimes
 * rebuilds Isha and Fajr from times computed for other days of the year. All intermediate values
 * live in fields, so calls on one instance overwrite each other's state.
 */
using System;

namespace Timer
{
  internal class VakitHesaplayıcı
  {
    private double deklinasyon;
    private double sunApparentLongitude;
    private double julianCentury;
    private double gunes_lamda;
    private double eccentricity;
    private double anomali;
    private double obliquity;
    private double yaklasim;
    private double fajrAngle;
    private double ishaAngle;
    /// <summary>
    /// Minutes added to each of the six clock times, by index; ComputeTimes refills it on every
    /// call.
    /// </summary>
    private int[] duzelt;
    private int imsak_uzunlugu;
    private int mutlaksüre;
    private bool fajrAngleReached;
    /// <summary>
    /// Day offset from 1 January, counted down while searching for a day on which the Fajr angle is
    /// reached.
    /// </summary>
    private int imsak_tarihi;
    /// <summary>
    /// Day-of-year threshold chosen by latitude band for the Fajr rule before September.
    /// </summary>
    private byte esik_gun;
    private int duzelt_tum;
    private double timeZone;
    private double equationOfTime;
    private double noon;
    private double sunriseHourAngle;
    private double ufuk_acisi;
    private double fajrHourAngle;
    private double yatsi_acisi;
    private double asrHourAngle;
    private double boylam;
    private double enlem;
    private int method;
    private double customFajrAngle;
    private double customIshaAngle;
    private DeviceAstro01 device;
    private bool HesaplarENLEMyeGöre;

    /// <summary>
    /// The device's header and settings blocks supply every input.
    /// </summary>
    public VakitHesaplayıcı(DeviceAstro01 d1)
    {
      duzelt = new int[6];
      device = d1;
    }

    /// <summary>
    /// Returns uncorrected times. HesaplarENLEMyeGöre is false here, so ComputeTimes applies no
    /// minute corrections and no latitude cap. When the header flags are not all set, it returns
    /// the fixed times 05:00, 06:00, 12:00, 15:00, 18:30 and 20:00 instead.
    /// </summary>
    public VakitHesaplayıcı.Namaz CalculateBasicTimes(DateTime date)
    {
      VakitHesaplayıcı.Namaz namaz;
      if ((device.GetHeaderBlock()[2] & 0x18) != 0 && (device.GetHeaderBlock()[3] & 0x40) != 0 && (device.GetHeaderBlock()[3] & 0x20) != 0)
      {
        // Coordinates are stored as whole degrees plus minutes; for example, bytes 41 and 30 give
        // 41.5°.
        this.enlem = device.GetSettingsBlock()[33] + device.GetSettingsBlock()[34] / 60.0;
        this.boylam = device.GetSettingsBlock()[35] + device.GetSettingsBlock()[36] / 60.0;
        // Bit 0 of byte 38 marks north and bit 4 marks east; a cleared bit makes that coordinate
        // negative.
        bool north = (device.GetSettingsBlock()[38] & 1) != 0;
        bool east = (device.GetSettingsBlock()[38] & 16) != 0;
        if (!north)
          this.enlem = -1.0 * this.enlem;
        if (!east)
          this.boylam = -1.0 * this.boylam;
        sbyte utcHours = (sbyte) device.GetSettingsBlock()[39];
        // Byte 40 holds minutes, and dividing by 6 gives tenths of an hour. Hours 3 with minutes
        // 30 give (30 + 5) / 10 = 3.5.
        sbyte utcTenths = (sbyte) ((sbyte) device.GetSettingsBlock()[40] / 6);
        this.timeZone = (utcHours * 10f + utcTenths) / 10f;
        this.method = device.GetSettingsBlock()[42];
        this.customFajrAngle = device.GetSettingsBlock()[43];
        this.customIshaAngle = device.GetSettingsBlock()[44];
        this.HesaplarENLEMyeGöre = false;
        this.CalculateJulianCentury(date.Day, date.Month, date.Year);
        namaz = this.ComputeTimes(this.julianCentury);
      }
      else
      {
        namaz = new VakitHesaplayıcı.Namaz();
        namaz.Clocks[0].Hour = 5;
        namaz.Clocks[0].dakika = 0;
        namaz.Clocks[1].Hour = 6;
        namaz.Clocks[1].dakika = 0;
        namaz.Clocks[2].Hour = 12;
        namaz.Clocks[2].dakika = 0;
        namaz.Clocks[3].Hour = 15;
        namaz.Clocks[3].dakika = 0;
        namaz.Clocks[4].Hour = 18;
        namaz.Clocks[4].dakika = 30;
        namaz.Clocks[5].Hour = 20;
        namaz.Clocks[5].dakika = 0;
      }
      return namaz;
    }

    /// <summary>
    /// Takes the same inputs as CalculateBasicTimes, but with HesaplarENLEMyeGöre true, so
    /// ComputeTimes caps latitude at 64° and adds the duzelt corrections. Above 45° latitude, Isha
    /// and Fajr are then replaced; the other four times stay as computed for the date.
    /// </summary>
    public VakitHesaplayıcı.Namaz CalculatePrayerTimes(DateTime date)
    {
      VakitHesaplayıcı.Namaz namaz1;
      if ((device.GetHeaderBlock()[2] & 0x18) != 0 && (device.GetHeaderBlock()[3] & 0x40) != 0 && (device.GetHeaderBlock()[3] & 0x20) != 0)
      {
        this.enlem = device.GetSettingsBlock()[33] + device.GetSettingsBlock()[34] / 60.0;
        this.boylam = device.GetSettingsBlock()[35] + device.GetSettingsBlock()[36] / 60.0;
        bool north = (device.GetSettingsBlock()[38] & 1) != 0;
        bool east = (device.GetSettingsBlock()[38] & 16) != 0;
        if (!north)
          this.enlem = -1.0 * this.enlem;
        if (!east)
          this.boylam = -1.0 * this.boylam;
        sbyte utcHours = (sbyte) device.GetSettingsBlock()[39];
        sbyte utcTenths = (sbyte) ((sbyte) device.GetSettingsBlock()[40] / 6);
        this.timeZone = (utcHours * 10f + utcTenths) / 10f;
        this.method = device.GetSettingsBlock()[42];
        this.customFajrAngle = device.GetSettingsBlock()[43];
        this.customIshaAngle = device.GetSettingsBlock()[44];
        this.HesaplarENLEMyeGöre = true;
        this.CalculateJulianCentury(date.Day, date.Month, date.Year);
        namaz1 = this.ComputeTimes(this.julianCentury);
        if (this.enlem > 45.0)
        {
          VakitHesaplayıcı.Namaz namaz3 = new VakitHesaplayıcı.Namaz(namaz1);
          // fajrAngleReached and fajrAngle still hold the values ComputeTimes left for this date.
          if (!this.fajrAngleReached)
          {
            // Gives a starting day offset from 1 January. Above 64° the fixed 26, equal to 90 −
            // 64, takes the place of 90 minus latitude.
            if (this.enlem <= 64.0)
              this.imsak_tarihi = (int) Math.Floor(58.0915542285418 * Math.Acos(-(90.0 - this.enlem - this.fajrAngle) / 23.45) - 10.0);
            else
              this.imsak_tarihi = (int) Math.Floor(58.0915542285418 * Math.Acos(-(26.0 - this.fajrAngle) / 23.45) - 10.0);

            // Steps back one day at a time, recomputing, until a day reaches the Fajr angle or the
            // offset hits zero; namaz3 keeps the last day computed.
            while (!this.fajrAngleReached && this.imsak_tarihi != 0)
            {
              this.CalculateJulianCentury(1, 1, date.Year);
              this.julianCentury += this.imsak_tarihi / 36525.0;
              namaz3 = this.ComputeTimes(this.julianCentury);
              --this.imsak_tarihi;
            }
          }

          // Minutes from today's sunset (Clocks[4]) across midnight to namaz3's Fajr, taken as one
          // third and capped at 80. Example: sunset 21:30 and Fajr 02:00 give 150 + 120 = 270, a
          // third is 90, capped to 80, so Isha becomes 22:50.
          this.imsak_uzunlugu = (24 - namaz1.Clocks[4].Hour) * 60 - namaz1.Clocks[4].dakika + (namaz3.Clocks[0].Hour * 60 + namaz3.Clocks[0].dakika);
          this.imsak_uzunlugu /= 3;
          if (this.imsak_uzunlugu > 80)
            this.imsak_uzunlugu = 80;
          namaz3.Clocks[5].Hour = namaz1.Clocks[4].Hour + this.imsak_uzunlugu / 60;
          namaz3.Clocks[5].dakika = namaz1.Clocks[4].dakika + this.imsak_uzunlugu % 60;
          // One carry is enough, because both minute parts are at most 59.
          if (namaz3.Clocks[5].dakika > 59)
          {
            namaz3.Clocks[5].Hour += 1;
            namaz3.Clocks[5].dakika -= 60;
          }
          namaz1.Clocks[5].Hour = namaz3.Clocks[5].Hour;
          namaz1.Clocks[5].dakika = namaz3.Clocks[5].dakika;
          if (date.Month < 9)
          {
            if (this.enlem < 48.0 && this.enlem >= 45.0)
              this.esik_gun = 72;
            if (this.enlem < 51.0 && this.enlem >= 48.0)
              this.esik_gun = 69;
            if (this.enlem < 54.0 && this.enlem >= 51.0)
              this.esik_gun = 68;
            if (this.enlem < 57.0 && this.enlem >= 54.0)
              this.esik_gun = 66;
            if (this.enlem < 60.0 && this.enlem >= 57.0)
              this.esik_gun = 62;
            if (this.enlem >= 60.0)
              this.esik_gun = 60;
            // Before the threshold only Times[0] is copied here; Clocks[0] is copied from namaz3
            // after the branch.
            if (date.DayOfYear < this.esik_gun)
              namaz1.Times[0] = namaz3.Times[0];
            else
            {
              // From the threshold on, the Fajr-to-sunrise gap of the threshold day shrinks by one
              // minute per day since then, but never below the Isha interval plus 10. Fajr is
              // today's sunrise minus that gap.
              this.CalculateJulianCentury(1, 1, date.Year);
              this.julianCentury += this.esik_gun / 36525.0;
              namaz3 = this.ComputeTimes(this.julianCentury);
              this.mutlaksüre = namaz3.Clocks[1].Hour * 60 + namaz3.Clocks[1].dakika - (namaz3.Clocks[0].Hour * 60 + namaz3.Clocks[0].dakika) - date.DayOfYear + this.esik_gun;
              if (this.mutlaksüre <= this.imsak_uzunlugu + 10)
                this.mutlaksüre = this.imsak_uzunlugu + 10;
              // Hours and minutes are subtracted separately, which can leave the minutes as low as
              // −59; a single borrow fixes that.
              namaz3.Clocks[0].Hour = namaz1.Clocks[1].Hour - this.mutlaksüre / 60;
              namaz3.Clocks[0].dakika = namaz1.Clocks[1].dakika - this.mutlaksüre % 60;
              if (namaz3.Clocks[0].dakika < 0)
              {
                namaz3.Clocks[0].Hour -= 1;
                namaz3.Clocks[0].dakika += 60;
              }
            }
          }
          else
          {
            // From September on, Fajr is today's sunrise minus namaz3's Fajr-to-sunrise gap,
            // capped at 90 minutes plus the days past day 244. Day 260, for example, allows at
            // most 106 minutes.
            this.mutlaksüre = namaz3.Clocks[1].Hour * 60 + namaz3.Clocks[1].dakika - (namaz3.Clocks[0].Hour * 60 + namaz3.Clocks[0].dakika);
            if (this.mutlaksüre > 90 + date.DayOfYear - 244)
              this.mutlaksüre = 90 + date.DayOfYear - 244;
            namaz3.Clocks[0].Hour = namaz1.Clocks[1].Hour - this.mutlaksüre / 60;
            namaz3.Clocks[0].dakika = namaz1.Clocks[1].dakika - this.mutlaksüre % 60;
            if (namaz3.Clocks[0].dakika < 0)
            {
              namaz3.Clocks[0].Hour -= 1;
              namaz3.Clocks[0].dakika += 60;
            }
          }
          // Only Clocks[0] is carried into namaz1; its Times[0] keeps the computed value except in
          // the pre-threshold case.
          namaz1.Clocks[0].Hour = namaz3.Clocks[0].Hour;
          namaz1.Clocks[0].dakika = namaz3.Clocks[0].dakika;
        }
      }
      else
      {
        namaz1 = new VakitHesaplayıcı.Namaz();
        namaz1.Clocks[0].Hour = 5;
        namaz1.Clocks[0].dakika = 0;
        namaz1.Clocks[1].Hour = 6;
        namaz1.Clocks[1].dakika = 0;
        namaz1.Clocks[2].Hour = 12;
        namaz1.Clocks[2].dakika = 0;
        namaz1.Clocks[3].Hour = 15;
        namaz1.Clocks[3].dakika = 0;
        namaz1.Clocks[4].Hour = 18;
        namaz1.Clocks[4].dakika = 30;
        namaz1.Clocks[5].Hour = 20;
        namaz1.Clocks[5].dakika = 0;
      }
      return namaz1;
    }

    /// <summary>
    /// Converts a Gregorian date to Julian centuries from JD 2451545.0. January and February count
    /// as months 13 and 14 of the previous year, and year / 100 is integer division. Example: 1
    /// January 2000 gives A = 19 and JD 2452653 + 428 + 1 + 2 − 19 + 4 − 1524.5 = 2451544.5, so
    /// −0.5 / 36525 centuries.
    /// </summary>
    private void CalculateJulianCentury(int day, int month, int year)
    {
      if (month <= 2)
      {
        --year;
        month += 12;
      }
      julianCentury = year / 100;
      julianCentury = (long) (365.25 * (year + 4716)) + (long) (30.6001 * (month + 1)) + day + 2.0 - julianCentury + (int) (julianCentury / 4.0) - 1524.5;
      julianCentury = (julianCentury - 2451545.0) / 36525.0;
    }

    /// <summary>
    /// Fills Times with fractional hours and Clocks with hour/minute pairs for six indices: Fajr,
    /// sunrise, noon, Asr, sunset and Isha.
    /// </summary>
    public VakitHesaplayıcı.Namaz ComputeTimes(double hesap)
    {
      VakitHesaplayıcı.Namaz namaz = new VakitHesaplayıcı.Namaz();
      double latitude = this.enlem;
      int height = 0;
      // Selects the Fajr and Isha depression angles in degrees. Method 6 takes them from the
      // settings bytes; any value outside 0–6 leaves the angles from the previous call.
      switch (this.method)
      {
        case 0:
          this.fajrAngle = 18.0;
          this.ishaAngle = 17.0;
          break;
        case 1:
          this.fajrAngle = 15.0;
          this.ishaAngle = 15.0;
          break;
        case 2:
          this.fajrAngle = 16.0;
          this.ishaAngle = 14.0;
          break;
        case 3:
          this.fajrAngle = 19.5;
          this.ishaAngle = 17.5;
          break;
        case 4:
          this.fajrAngle = 18.0;
          this.ishaAngle = 18.0;
          break;
        case 5:
          this.fajrAngle = 19.0;
          this.ishaAngle = 0.0;
          break;
        case 6:
          this.fajrAngle = this.customFajrAngle;
          this.ishaAngle = this.customIshaAngle;
          break;
      }
      if (this.HesaplarENLEMyeGöre)
      {
        // The cap affects only these formulas; the high-latitude rules in CalculatePrayerTimes
        // still use enlem.
        if (latitude > 64.0)
          latitude = 64.0;
        // One set of minute corrections applies inside this longitude/latitude box and another
        // outside it; the box test uses the capped latitude.
        if (this.boylam > 25.0 && this.boylam < 46.0 && (latitude < 42.0 && latitude > 36.0))
        {
          this.duzelt[0] = -1;
          this.duzelt[1] = -6;
          this.duzelt[2] = 7;
          this.duzelt[3] = 5;
          this.duzelt[4] = 9;
          this.duzelt[5] = 2;
        }
        else
        {
          this.duzelt[0] = -4;
          this.duzelt[1] = -4;
          this.duzelt[2] = 7;
          this.duzelt[3] = 4;
          this.duzelt[4] = 7;
          this.duzelt[5] = 3;
        }
      }
      else
      {
        this.duzelt[0] = 0;
        this.duzelt[1] = 0;
        this.duzelt[2] = 0;
        this.duzelt[3] = 0;
        this.duzelt[4] = 0;
        this.duzelt[5] = 0;
      }

      // Solar mean longitude, reduced into 0–360°, then mean anomaly, eccentricity, and obliquity
      // with a small periodic term.
      this.gunes_lamda = 280.4664567 + hesap * (36000.76982779 + 3.032028E-4 * hesap + hesap * hesap / 49931000.0);
      this.gunes_lamda -= 360.0 * Math.Floor(this.gunes_lamda / 360.0);
      this.anomali = 357.52911 + hesap * (35999.0503 - (1.559E-4 * hesap));
      this.eccentricity = 0.016708617 - (4.2037E-5 * hesap) - hesap * hesap * 1.236E-7;
      this.obliquity = 23.43916666 - 1.2777E-2 * hesap;
      this.obliquity += 0.00256 * Math.Cos((125.04 - 1934.136 * hesap) * Math.PI / 180.0);
      // Adds equation-of-centre terms to the mean longitude; dividing by 90 and 60 instead of 180
      // gives the sines of 2M and 3M.
      this.sunApparentLongitude = this.gunes_lamda + Math.Sin(this.anomali * Math.PI / 180.0) * (1.914602 - hesap * (0.004817 + 1.4E-5 * hesap)) + Math.Sin(this.anomali * Math.PI / 90.0) * (0.019993 - hesap * 0.000101) + Math.Sin(this.anomali * Math.PI / 60.0) * 0.000289;
      this.sunApparentLongitude = this.sunApparentLongitude - 0.00569 - 0.00478 * Math.Sin((125.04 - 1934.136 * hesap) * Math.PI / 180.0);
      // y = tan²(ε/2), used in the equation of time; equationOfTime ends up in minutes.
      this.yaklasim = Math.Tan(this.obliquity * Math.PI / 360.0);
      this.yaklasim *= this.yaklasim;
      this.equationOfTime = (this.yaklasim * Math.Sin(this.gunes_lamda * Math.PI / 90.0) - 2.0 * this.eccentricity * Math.Sin(this.anomali * Math.PI / 180.0) + 2.0 * (2.0 * this.eccentricity * Math.Sin(this.anomali * Math.PI / 180.0)) * this.yaklasim * Math.Cos(this.gunes_lamda * Math.PI / 90.0) - 0.5 * this.yaklasim * this.yaklasim * Math.Sin(this.gunes_lamda * Math.PI / 45.0) - 1.25 * this.eccentricity * this.eccentricity * Math.Sin(this.anomali * Math.PI / 90.0)) / Math.PI * 180.0 * 4.0;
      this.deklinasyon = Math.Asin(Math.Sin(this.obliquity * Math.PI / 180.0) * Math.Sin(this.sunApparentLongitude * Math.PI / 180.0));
      this.deklinasyon = this.deklinasyon * 180.0 / Math.PI;
      // Noon is 12 plus the zone, minus longitude / 15 and the equation of time in hours. At zone
      // 3 and 30°E that is 13:00 less the equation of time.
      this.noon = 12.0 + (this.timeZone + this.duzelt_tum);
      this.noon = this.noon - this.boylam / 15.0 - this.equationOfTime / 60.0;
      // The sunrise and sunset altitude of -0.8333° allows for refraction and the sun's radius;
      // height is 0, so there is no height term.
      this.sunriseHourAngle = Math.Sin((-0.8333 - 0.0347 * Math.Sqrt(height)) * Math.PI / 180.0);
      // Here and below, each hour angle solves cos H = (sin h − sin δ sin φ) / (cos δ cos φ) for
      // the target altitude h, then divides by 15 to get hours.
      this.sunriseHourAngle -= Math.Sin(this.deklinasyon * Math.PI / 180.0) * Math.Sin(latitude * Math.PI / 180.0);
      this.sunriseHourAngle /= Math.Cos(this.deklinasyon * Math.PI / 180.0) * Math.Cos(latitude * Math.PI / 180.0);
      this.sunriseHourAngle = Math.Acos(this.sunriseHourAngle);
      this.sunriseHourAngle /= 15.0;
      this.sunriseHourAngle = this.sunriseHourAngle * 180.0 / Math.PI;
      this.ufuk_acisi = -0.017452 - Math.Sin(this.deklinasyon * Math.PI / 180.0) * Math.Sin(latitude * Math.PI / 180.0);
      this.ufuk_acisi /= Math.Cos(this.deklinasyon * Math.PI / 180.0) * Math.Cos(latitude * Math.PI / 180.0);
      this.ufuk_acisi = Math.Acos(this.ufuk_acisi);
      this.ufuk_acisi /= 15.0;
      this.ufuk_acisi = this.ufuk_acisi * 180.0 / Math.PI;
      // Isha uses altitude −ishaAngle, hence the negated sine.
      this.yatsi_acisi = (Math.Sin(this.ishaAngle * Math.PI / 180.0) + Math.Sin(this.deklinasyon * Math.PI / 180.0) * Math.Sin(latitude * Math.PI / 180.0)) * -1.0;
      this.yatsi_acisi /= Math.Cos(this.deklinasyon * Math.PI / 180.0) * Math.Cos(latitude * Math.PI / 180.0);
      // When the sun never sinks that low the ratio drops below −1; clamping makes Acos give 180°,
      // so Isha lands 12 hours after noon instead of NaN.
      if (this.yatsi_acisi < -1.0)
        this.yatsi_acisi = -1.0;
      this.yatsi_acisi = Math.Acos(this.yatsi_acisi);
      this.yatsi_acisi /= 15.0;
      this.yatsi_acisi = this.yatsi_acisi * 180.0 / Math.PI;
      // Asr uses the altitude whose cotangent is 1 + tan|φ − δ|.
      this.asrHourAngle = Math.Sin(Math.Atan(1.0 / (1.0 + Math.Tan((Math.PI / 180.0) * Math.Abs(latitude - this.deklinasyon))))) - Math.Sin(this.deklinasyon * Math.PI / 180.0) * Math.Sin(latitude * Math.PI / 180.0);
      this.asrHourAngle /= Math.Cos(this.deklinasyon * Math.PI / 180.0) * Math.Cos(latitude * Math.PI / 180.0);
      this.asrHourAngle = Math.Acos(this.asrHourAngle);
      this.asrHourAngle /= 15.0;
      this.asrHourAngle = this.asrHourAngle * 180.0 / Math.PI;
      this.fajrHourAngle = -Math.Sin(this.fajrAngle * Math.PI / 180.0) - Math.Sin(this.deklinasyon * Math.PI / 180.0) * Math.Sin(latitude * Math.PI / 180.0);
      this.fajrHourAngle /= Math.Cos(this.deklinasyon * Math.PI / 180.0) * Math.Cos(latitude * Math.PI / 180.0);
      // fajrAngleReached shows whether the Fajr depression is really reached; the high-latitude loop
      // reads it.
      if (this.fajrHourAngle < -1.0)
      {
        this.fajrAngleReached = false;
        // Clamped like the Isha ratio, so Fajr falls 12 hours before noon when the angle is never
        // reached.
        this.fajrHourAngle = -1.0;
      }
      else
        this.fajrAngleReached = true;
      this.fajrHourAngle = Math.Acos(this.fajrHourAngle);
      this.fajrHourAngle /= 15.0;
      this.fajrHourAngle = this.fajrHourAngle * 180.0 / Math.PI;
      namaz.Times[0] = this.noon - this.fajrHourAngle;
      namaz.Times[1] = this.noon - this.sunriseHourAngle;
      namaz.Times[2] = this.noon;
      namaz.Times[3] = this.noon + this.asrHourAngle;
      namaz.Times[4] = this.noon + this.sunriseHourAngle;
      namaz.Times[5] = this.noon + this.yatsi_acisi;
      // Hours are truncated and minutes come from GetMinutes plus that index's correction, with
      // one carry or borrow. Example: 12.95 gives 12 and 57; a correction of 7 makes 64, which
      // carries to 13:04.
      for (byte index1 = 0; index1 < 6; ++index1)
      {
        // Method 5 sets Isha to sunset plus 1:30. This works because the loop runs in index order
        // and has already filled Clocks[4].
        if (this.method == 5 && index1 == 5)
        {
          namaz.Clocks[index1].Hour = namaz.Clocks[4].Hour + 1;
          namaz.Clocks[index1].dakika = namaz.Clocks[4].dakika + 30;
        }
        else
        {
          namaz.Clocks[index1].Hour = this.TamsayıÜret(namaz.Times[index1]);
          namaz.Clocks[index1].dakika = this.GetMinutes(namaz.Times[index1]) + this.duzelt[index1];
        }
        if (namaz.Clocks[index1].dakika < 0)
        {
          namaz.Clocks[index1].dakika += 60;
          namaz.Clocks[index1].Hour -= 1;
        }
        else if (namaz.Clocks[index1].dakika > 59)
        {
          namaz.Clocks[index1].dakika -= 60;
          namaz.Clocks[index1].Hour += 1;
        }
      }
      return namaz;
    }

    /// <summary>
    /// The cast truncates toward zero, so 13.98 becomes 13.
    /// </summary>
    private int TamsayıÜret(double sure)
    {
      return (int) sure;
    }

    /// <summary>
    /// Truncates the minutes of the fractional hour, but rounds up when the fraction of a minute is
    /// 0.75 or more. Example: 0.9833 h is 58.998 min, and adding 0.25 crosses 59, so the result is
    /// 59; 37.6 min stays 37. A value near 60 can return 60, which ComputeTimes carries.
    /// </summary>
    private int GetMinutes(double hesap1)
    {
      double fraction = hesap1 - Math.Floor(hesap1);
      double minutes = fraction * 60.0;
      double up = minutes + 0.25;
      double down = minutes - 0.25;
      if ((int) up > (int) minutes)
      {
        minutes = minutes + 1.0;
      }
      else if ((int) down < (int) minutes)
      {
        minutes = Math.Floor(minutes);
      }
      return (int) minutes;
    }

    public class Namaz
    {
      public double[] Times = new double[6];
      public VakitHesaplayıcı.NamazSaat[] Clocks = new VakitHesaplayıcı.NamazSaat[6];

      public Namaz()
      {
      }

      /// <summary>
      /// Copies element by element into the new instance's own arrays, so editing the copy leaves
      /// the source unchanged.
      /// </summary>
      public Namaz(VakitHesaplayıcı.Namaz hesap)
      {
        for (int index = 0; index < 6; ++index)
        {
          this.Times[index] = hesap.Times[index];
          this.Clocks[index].Hour = hesap.Clocks[index].Hour;
          this.Clocks[index].dakika = hesap.Clocks[index].dakika;
        }
      }
    }

    /// <summary>
    /// Being a struct, assigning Clocks[i].Hour changes the array element in place.
    /// </summary>
    public struct NamazSaat
    {
      public int Hour;
      public int dakika;
    }
  }
}
