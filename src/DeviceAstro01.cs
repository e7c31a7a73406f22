/*
 * Turns a list of programs and stored location and clock settings into the 64-byte blocks a device
 * takes, and computes a week of sunrise/sunset times and VakitHesaplayıcı.Namaz values from those
 * blocks. LoadPrograms packs the programs into numbered chunks and writes the program count into
 * the header block. CalculateSchedule and CalculatePrayerTimes read the header and settings
 * blocks, so those blocks must be set before either is called. The Get*Packet and GetPacketChunks
 * methods return zero-prefixed 65-byte copies of the blocks, ready to send.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Timer
{
    public class DeviceAstro01
    {

        byte Status;

        List<ProgramAstro01> ProgramList;

        /// <summary>
        /// Each of the four time arrays has seven entries, index 0 for Monday through 6 for Sunday,
        /// as CalculateSchedule fills them.
        /// </summary>
        int[] iSunriseHour;
        int[] iSunriseMinute;
        int[] iSunsetHour;
        int[] iSunsetMinute;

        /// <summary>
        /// Stays null until CalculatePrayerTimes runs, which replaces it with a new seven-entry
        /// array indexed like the time arrays.
        /// </summary>
        VakitHesaplayıcı.Namaz[] iNamazVakitleri;

        /// <summary>
        /// Header block: CalculateSchedule reads the mode bits in byte 2, and LoadPrograms writes
        /// bytes 3 and 4.
        /// </summary>
        byte[] iPacketTime;
        /// <summary>
        /// Settings block: CalculateSchedule reads the location and time zone from bytes 33 to 40,
        /// so it must be at least 41 bytes long.
        /// </summary>
        byte[] iPacketDevice;

        List<byte[]> iPacketPrograms;

        /// <summary>
        /// Number for the next program chunk; LoadPrograms resets it to 3 on every call, so the
        /// chunks follow the header (1) and settings (2) blocks.
        /// </summary>
        byte MaxSnCount;

        /// <summary>
        /// A new device: the header and settings blocks are packets 1 and 2 (byte 0), programs
        /// follow from 3.
        /// </summary>
        public DeviceAstro01(byte status)
        {
            this.Status = status;
            this.ProgramList = new List<ProgramAstro01>();
            this.iPacketTime = new byte[64];
            this.iPacketTime[0] = 1;
            this.iPacketDevice = new byte[64];
            this.iPacketDevice[0] = 2;
            this.iPacketPrograms = new List<byte[]>();
            this.iSunriseHour = new int[7];
            this.iSunriseMinute = new int[7];
            this.iSunsetHour = new int[7];
            this.iSunsetMinute = new int[7];
        }

        #region Get Set


        public byte GetDeviceId()
        {
            return Status;
        }

        public void SetDeviceId(byte status)
        {
            Status = status;
        }

        public int[] GetStartHours()
        {
            return this.iSunriseHour;
        }
        /// <summary>
        /// The setters keep the caller's array itself rather than a copy, so later changes made on
        /// either side are shared.
        /// </summary>
        public void SetStartHours(int[] sunriseHour)
        {
            this.iSunriseHour = sunriseHour;
        }
        public int[] GetStartMinutes()
        {
            return this.iSunriseMinute;
        }
        public void SetStartMinutes(int[] sunriseMinute)
        {
            this.iSunriseMinute = sunriseMinute;
        }

        public int[] GetEndHours()
        {
            return this.iSunsetHour;
        }
        public void SetEndHours(int[] sunsetHour)
        {
            this.iSunsetHour = sunsetHour;
        }
        public int[] GetEndMinutes()
        {
            return this.iSunsetMinute;
        }
        public void SetEndMinutes(int[] sunsetMinute)
        {
            this.iSunsetMinute = sunsetMinute;
        }

        internal VakitHesaplayıcı.Namaz[] GetPrayerTimes()
        {
            return this.iNamazVakitleri;
        }
        internal void SetPrayerTimes(VakitHesaplayıcı.Namaz[] namazVakitleri)
        {
            this.iNamazVakitleri = namazVakitleri;
        }



        public byte[] GetHeaderBlock()
        {
            return this.iPacketTime;
        }
        /// <summary>
        /// A replacement block longer than 64 bytes makes CopyTo throw in GetHeaderPacket, because
        /// the copy starts at offset 1 of a 65-byte array.
        /// </summary>
        public void SetHeaderBlock(byte[] packetTime)
        {
            this.iPacketTime = packetTime;
        }

        public byte[] GetSettingsBlock()
        {
            return this.iPacketDevice;
        }
        public void SetSettingsBlock(byte[] packetDevice)
        {
            this.iPacketDevice = packetDevice;
        }

        /// <summary>
        /// The result is a leading zero byte followed by the block, so the block sits at offsets 1
        /// to 64.
        /// </summary>
        public byte[] GetHeaderPacket()
        {
            byte[] retVal = new byte[65];
            retVal[0] = 0;
            iPacketTime.CopyTo(retVal, 1);

            return retVal;
        }

        public byte[] GetSettingsPacket()
        {
            byte[] retVal = new byte[65];
            retVal[0] = 0;
            iPacketDevice.CopyTo(retVal, 1);

            return retVal;
        }

        /// <summary>
        /// The result holds one zero-prefixed 65-byte copy for each packed chunk, and is empty if
        /// LoadPrograms has not added any.
        /// </summary>
        public List<byte[]> GetPacketChunks()
        {
            List<byte[]> retVal = new List<byte[]>();
            byte[] packet;

            if (this.iPacketPrograms != null)
            {
                foreach (byte[] bts in this.iPacketPrograms)
                {
                    packet = new byte[65];
                    packet[0] = 0;
                    bts.CopyTo(packet, 1);

                    retVal.Add(packet);
                }
            }

            return retVal;
        }

        #endregion

        /// <summary>
        /// Packs each program's 7-byte record into 64-byte chunks, eight to a chunk (bytes 1 to
        /// 56), with the chunk number in byte 0. For example, 10 programs give chunks 3 and 4, and
        /// the last two programs go into chunk 4.
        /// </summary>
        public void LoadPrograms(List<ProgramAstro01> programList)
        {
            byte[] Packet = new byte[64];
            this.ProgramList = programList;
            // Clearing the list first makes the chunks reflect only this call's programs.
            this.iPacketPrograms.Clear();

            this.MaxSnCount = 3;

            for (int i = 0; i < programList.Count; i++)
            {
                // Packing stops at whichever comes first: MDIParent.GetMaxLevel() or 255 programs.
                if (i >= MDIParent.GetMaxLevel())
                    break;
                if (i >= 255)
                    break;
                if (i % 8 == 0)
                {
                    Packet = new byte[64];
                    Packet[0] = (byte)this.MaxSnCount;
                    this.MaxSnCount++;
                    this.iPacketPrograms.Add(Packet);
                }
                // The offset is 1 + (i % 8) * 7, so program index 9 lands at byte 8 of the second
                // chunk.
                programList[i].GetPackageData().CopyTo(Packet, 1 + (i % 8) * 7);
            }
            if (programList.Count >= 0)
                iPacketTime[3] = (byte)(iPacketTime[3] | 0x10);

            // Header byte 4 records the program count, capped at MDIParent.GetCurrentLevel().
            if (programList.Count <= MDIParent.GetCurrentLevel())
                this.iPacketTime[4] = (byte)programList.Count;
            else
                this.iPacketTime[4] = MDIParent.GetCurrentLevel();
        }

        /// <summary>
        /// Fills the seven daily time arrays for the Monday-to-Sunday week that contains dtDate.
        /// The source is chosen by bits 3 and 4 of header byte 2. If both bits are set (0x18), the
        /// arrays are left as they are.
        /// </summary>
        public void CalculateSchedule(DateTime dtDate)
        {
            int controlMode = this.iPacketTime[2] & 0x18;
            if (controlMode == 0)
            {
                for (int i = 0; i < 7; i++)
                {
                    this.iSunriseHour[i] = 6;
                    this.iSunriseMinute[i] = 0;

                    this.iSunsetHour[i] = 18;
                    this.iSunsetMinute[i] = 0;
                }
            }
            else if ((controlMode == 8) ||
                     (controlMode == 16))
            {

                int latDegree = iPacketDevice[33];
                int latMinute = iPacketDevice[34];

                int longDegree = iPacketDevice[35];
                int longMinute = iPacketDevice[36];

                // Degrees plus minutes, e.g. 41 and 30 give 41.5; bits 0 and 4 of settings byte 38
                // being clear make latitude or longitude negative.
                float latitude = latDegree + (latMinute / 60.00f);
                float longitude = longDegree + (longMinute / 60.00f);

                bool latRegion = ((iPacketDevice[38] & 1) == 0);
                bool longRegion = ((iPacketDevice[38] & 0x10) == 0);

                if (latRegion)
                    latitude = -1 * latitude;
                if (longRegion)
                    longitude = -1 * longitude;


                // The time-zone bytes are read as signed values and combined as hour + minute/60:
                // bytes 3 and 30 give 3.5, and byte 0xFE gives an hour of -2.
                sbyte timeZoneHour = (sbyte)iPacketDevice[39];
                sbyte timeZoneMinute = (sbyte)iPacketDevice[40];

                float timeZone = timeZoneHour + (timeZoneMinute / 6.000f / 10.000f);

                bool bAutoDaylightSaving = false;
                // Only summer-time mode 1 turns on the automatic daylight-saving check for each
                // day.
                int summerTimeMode = iPacketTime[2] & 3;

                if (summerTimeMode == 1)
                    bAutoDaylightSaving = true;

                // Starting one day before Monday and adding a day at the top of each loop makes
                // index 0 Monday.
                DateTime tempDateTime = getFirstDateOfWeek(dtDate);
                tempDateTime = tempDateTime.AddDays(-1);
                for (int i = 0; i < 7; i++)
                {
                    tempDateTime = tempDateTime.AddDays(1);
                    bool bIsDaylightSaving = bAutoDaylightSaving ? Astro.IsDaylightSavingTime(tempDateTime) : false;

                    #region SunRise

                    float sunriseTime = Astro.ComputeSolarTime(tempDateTime.DayOfYear, longitude, latitude, timeZone, '\0', bIsDaylightSaving);
                    // The decimal hours are truncated to hundredths and then split. For example,
                    // 6.75 gives t = 675 and m = 75, so the hour is 6 and the minute is 75 / 100 *
                    // 60 = 45.
                    int t = (int)(sunriseTime * 100);

                    int m = t % 100;

                    this.iSunriseHour[i] = (int)((t - m) / 100f);
                    this.iSunriseMinute[i] = (int)(m / 100f * 60f);

                    #endregion

                    #region SunSet

                    float sunsetTime = Astro.ComputeSolarTime(tempDateTime.DayOfYear, longitude, latitude, timeZone, '\u0001', bIsDaylightSaving);

                    t = (int)(sunsetTime * 100);

                    m = t % 100;

                    this.iSunsetHour[i] = (int)((t - m) / 100f);
                    this.iSunsetMinute[i] = (int)(m / 100f * 60f);

                    #endregion
                }
            }
        }

        /// <summary>
        /// Steps back at most six days to reach Monday and keeps the time of day. A Sunday goes
        /// back six days, and a Monday is returned unchanged.
        /// </summary>
        private DateTime getFirstDateOfWeek(DateTime now)
        {
            DateTime retVal = now;
            if (retVal.DayOfWeek != DayOfWeek.Monday)
            {
                for (int i = 0; i < 6; i++)
                {
                    retVal = retVal.AddDays(-1);
                    if (retVal.DayOfWeek == DayOfWeek.Monday)
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Rebuilds the array for the week of dtDate, using the same Monday-first indexing. A
        /// DEVICE5 device gets CalculatePrayerTimes and every other device gets
        /// CalculateBasicTimes, both from a VakitHesaplayıcı built on this device.
        /// </summary>
        public void CalculatePrayerTimes(DateTime dtDate)
        {
            iNamazVakitleri = new VakitHesaplayıcı.Namaz[7];
            VakitHesaplayıcı vakitHesaplayıcı = new VakitHesaplayıcı(this);
            DateTime tempDateTime = getFirstDateOfWeek(dtDate);
            tempDateTime = tempDateTime.AddDays(-1);

            for (int i = 0; i < 7; i++)
            {
                tempDateTime = tempDateTime.AddDays(1);

                if (MDIParent.GetDeviceCode() == eDeviceCode.DEVICE5)
                {
                    iNamazVakitleri[i] = vakitHesaplayıcı.CalculatePrayerTimes(tempDateTime);
                }
                else
                {
                    iNamazVakitleri[i] = vakitHesaplayıcı.CalculateBasicTimes(tempDateTime);
                }
            }
        }
    }
}
