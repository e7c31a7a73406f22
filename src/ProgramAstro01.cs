/*
 * A program for an astro, timer or prayer-time schedule, with its fields fixed at construction and
 * exposed through read-only properties. It can be rendered as a DataGridView row for display, or
 * encoded as the 7-byte record that DeviceAstro01.LoadPrograms packs into device chunks. The first
 * byte of that record is a bit field whose layout depends on MDIParent.GetDeviceCode().
 */
using System;
using System.Windows.Forms;

namespace Timer
{
    [Serializable]
    public class ProgramAstro01
    {

        int _programNo;
        int _programType;
        int _relay;
        int _status;
        int _astroMode;
        int _timeMode;
        /// <summary>
        /// The offsets are signed. GetPackageData writes them as raw bytes, so -1 becomes 255.
        /// </summary>
        sbyte _offsetHour;
        sbyte _offsetMinute;
        byte _timeHour;
        byte _timeMinute;
        byte _timeSecond;
        /// <summary>
        /// Bit i marks day i. The grid shows it in the i-th day column and the device record
        /// carries the whole byte.
        /// </summary>
        byte _days;

        public ProgramAstro01(int programNo, int programType, int relay, int status, int astroMode, int timeMode, sbyte offsetHour, sbyte offsetMinute, byte timeHour, byte timeMinute, byte timeSecond, byte days)
        {
            this._programNo = programNo;
            this._programType = programType;
            this._relay = relay;
            this._status = status;
            this._astroMode = astroMode;
            this._timeMode = timeMode;
            this._offsetHour = offsetHour;
            this._offsetMinute = offsetMinute;
            this._timeHour = timeHour;
            this._timeMinute = timeMinute;
            this._timeSecond = timeSecond;
            this._days = days;
        }

        #region Generic

        public int ProgramNo
        {
            get { return this._programNo; }
        }

        public int ProgramType
        {
            get { return this._programType; }
        }

        public int Relay
        {
            get { return this._relay; }
        }
        public int Status
        {
            get { return this._status; }
        }
        public int AstroMode
        {
            get { return this._astroMode; }
        }
        public int TimeMode
        {
            get { return this._timeMode; }
        }
        public sbyte OffsetHour
        {
            get { return this._offsetHour; }
        }
        public sbyte OffsetMinute
        {
            get { return this._offsetMinute; }
        }
        public byte TimeHour
        {
            get { return this._timeHour; }
        }
        public byte TimeMinute
        {
            get { return this._timeMinute; }
        }
        public byte TimeSecond
        {
            get { return this._timeSecond; }
        }
        public byte Days
        {
            get { return this._days; }
        }


        /// <summary>
        /// Builds one grid row for this program. Columns 0-2 are always number, relay and status;
        /// the seven day flags start at column 5 when programType is 0 or 2 (an extra offset
        /// column) and at column 4 otherwise.
        /// </summary>
        public DataGridViewRow GetDataGridViewRow(DataGridView dgvSchedulerList, int programType)
        {
            int firstDayColumn = 4;

            DataGridViewRow dataGridViewRow = new DataGridViewRow();
            dataGridViewRow.CreateCells(dgvSchedulerList);

            dataGridViewRow.Cells[0].Value = this._programNo;
            dataGridViewRow.Cells[1].Value = this._relay;
            dataGridViewRow.Cells[2].Value = this._status;

            switch (programType)
            {
                // ASTRO
                case 0:
                    {
                        dataGridViewRow.Cells[3].Value = this._astroMode;
                        // The offset is shown as total minutes: an hour of -1 and minutes of -30
                        // give -90.
                        dataGridViewRow.Cells[4].Value = (this._offsetHour * 60) + this._offsetMinute;
                        firstDayColumn = 5;
                        break;
                    }

                // TIMER
                case 1:
                    {
                        // The parts are joined without zero padding, so 7, 5, 0 shows as "7:5:0".
                        dataGridViewRow.Cells[3].Value = this._timeHour + ":" + this._timeMinute + ":" + this._timeSecond;
                        break;
                    }

                // PRAYER TIME
                case 2:
                    {
                        dataGridViewRow.Cells[3].Value = this._timeMode;
                        dataGridViewRow.Cells[4].Value = (this._offsetHour * 60) + this._offsetMinute;
                        firstDayColumn = 5;
                        break;
                    }

            }


            for (int i = 0; i < 7; i++)
            {
                // The mask for day i is 2^i (1, 2, 4 up to 64). For example, days 0x05 sets the
                // first and third day columns to 1.
                if ((this._days & (byte)Math.Pow(2, i)) != 0)
                    dataGridViewRow.Cells[firstDayColumn + i].Value = 1;
                else
                    dataGridViewRow.Cells[firstDayColumn + i].Value = 0;
            }

            return dataGridViewRow;
        }

        /// <summary>
        /// Record layout: byte 0 is the settings bit field, bytes 1 to 3 are hour, minute and
        /// second, bytes 4 and 5 are the offsets, and byte 6 is the days mask.
        /// </summary>
        public byte[] GetPackageData()
        {
            byte[] retVal = new byte[7];

            // If relay, status or astro mode is -1, the record is seven zero bytes, which leaves
            // an empty slot in the chunk.
            if (this._relay == -1 || this._status == -1 || this._astroMode == -1)
            {
                return retVal;
            }

            retVal[0] = this.getProgramSettings();
            retVal[1] = _timeHour;
            retVal[2] = _timeMinute;
            retVal[3] = _timeSecond;
            retVal[4] = (byte)_offsetHour;
            retVal[5] = (byte)_offsetMinute;
            retVal[6] = _days;

            return retVal;
        }

        /// <summary>
        /// Bit 0 marks an astro program. On DEVICE5 and DEVICE15, bit 4 marks type 2 and timeMode
        /// fills bits 5 to 7. Bits 1, 2 and 3 are set when astroMode, relay and status are 0. For
        /// example, on DEVICE5 with type 2, timeMode 3, astroMode 1, relay 0 and status 0, the byte
        /// is 0x7C.
        /// </summary>
        private byte getProgramSettings()
        {
            byte retVal = 0;

            switch (MDIParent.GetDeviceCode())
            {
                case eDeviceCode.DEVICE1:
                case eDeviceCode.DEVICE3:
                    {
                        if (this._programType == 0)
                            retVal |= 1;
                        else if (this._programType == 1)
                            retVal &= 0xFE;

                        break;
                    }
                case eDeviceCode.DEVICE5:
                case eDeviceCode.DEVICE15:
                    {
                        switch (this._programType)
                        {
                            case 0:
                                retVal |= 1;
                                break;
                            case 2:
                                retVal |= 0x10;
                                break;
                        }

                        // Only timeMode values 0 to 7 fit in bits 5 to 7; higher bits are lost
                        // when the result is cast to byte.
                        retVal = (byte)(retVal | (this._timeMode << 5));

                        break;
                    }
            }

            if (this._astroMode == 0)
                retVal |= 2;
            else
                retVal &= 0xFD;

            if (this._relay == 0)
                retVal |= 4;
            else
                retVal &= 0xFB;

            if (this._status == 0)
                retVal |= 8;
            else
                retVal &= 0xF7;

            return retVal;
        }

        #endregion
    }
}
