/*
 * Shows a dialog that decodes bit flags in bytes 2 and 3 of the device's header block, and dated
 * fields in its settings block, into controls, then encodes the controls back into those same
 * arrays. The constructor builds the controls and fills the combo boxes with localized entries. It
 * then reads both blocks into the controls and enables only the controls whose gating flag is set.
 * Controls_Changed keeps that enabling current as the user edits. OK rebuilds the flag bytes,
 * writes each field group only when its flag is on, and copies the PIN bytes from a separate
 * block. Cancel writes nothing.
 */
using System;
using System.Windows.Forms;

namespace Timer
{
    /// <summary>
    /// Dialog that edits the summer time, clock, periods, options and PIN held in the device's
    /// header and settings blocks. It opens showing what the blocks hold and changes them in place
    /// only when OK is pressed; the location, offset, program and prayer bits are left as they are.
    /// </summary>
    public class FormDeviceSettings : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBoxSummer;
        private System.Windows.Forms.ComboBox comboBoxSummerMode;
        private System.Windows.Forms.Panel panelRule;
        private System.Windows.Forms.Label labelStart;
        private System.Windows.Forms.ComboBox comboBoxStartMonth;
        private System.Windows.Forms.ComboBox comboBoxStartWeek;
        private System.Windows.Forms.ComboBox comboBoxStartDay;
        private System.Windows.Forms.NumericUpDown numericStartHour;
        private System.Windows.Forms.NumericUpDown numericStartMinute;
        private System.Windows.Forms.Label labelEnd;
        private System.Windows.Forms.ComboBox comboBoxEndMonth;
        private System.Windows.Forms.ComboBox comboBoxEndWeek;
        private System.Windows.Forms.ComboBox comboBoxEndDay;
        private System.Windows.Forms.NumericUpDown numericEndHour;
        private System.Windows.Forms.NumericUpDown numericEndMinute;
        private System.Windows.Forms.CheckBox checkBoxClock;
        private System.Windows.Forms.DateTimePicker dateTimeClock;
        private System.Windows.Forms.Label labelPeriod1;
        private System.Windows.Forms.ComboBox comboBoxPeriod1;
        private System.Windows.Forms.DateTimePicker datePeriod1Start;
        private System.Windows.Forms.DateTimePicker datePeriod1End;
        private System.Windows.Forms.Label labelPeriod2;
        private System.Windows.Forms.ComboBox comboBoxPeriod2;
        private System.Windows.Forms.DateTimePicker datePeriod2Start;
        private System.Windows.Forms.DateTimePicker datePeriod2End;
        private System.Windows.Forms.CheckBox checkBoxOption1;
        private System.Windows.Forms.CheckBox checkBoxOption1On;
        private System.Windows.Forms.CheckBox checkBoxOption2;
        private System.Windows.Forms.CheckBox checkBoxOption2On;
        private System.Windows.Forms.CheckBox checkBoxOption3;
        private System.Windows.Forms.CheckBox checkBoxOption4;
        private System.Windows.Forms.NumericUpDown numericOption4;
        private System.Windows.Forms.Button ButtonPin;
        private System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.Button ButtonCancel;

        // The values header[3] holds for the three entries of each period combo: off, on, dates.
        private static readonly int[] Period1Values = { 0x00, 0x01, 0x03 };
        /// <summary>
        /// Period 2 uses bits 2-3 of header[3], so its values are those of period 1 shifted left by
        /// two: 0x01 becomes 0x04 and 0x03 becomes 0x0C.
        /// </summary>
        private static readonly int[] Period2Values = { 0x00, 0x04, 0x0C };

        /// <summary>
        /// Its header and settings arrays are read when the dialog opens and written by
        /// ButtonOK_Click.
        /// </summary>
        private DeviceAstro01 _device;
        // FormPin writes into the block it is given; it gets this one so the PIN reaches the
        // device only on OK.
        private DeviceAstro01 _pin = new DeviceAstro01(0);
        /// <summary>
        /// Set only when FormPin returns OK; it decides whether settings bytes 28-29 are copied
        /// from _pin on OK.
        /// </summary>
        private bool pinSet = false;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Only the controls that gate other controls are wired to Controls_Changed: the summer
        /// mode and period combos, and the clock, option 1, option 2 and option 4 boxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxSummer = new System.Windows.Forms.GroupBox();
            this.comboBoxSummerMode = new System.Windows.Forms.ComboBox();
            this.panelRule = new System.Windows.Forms.Panel();
            this.labelStart = new System.Windows.Forms.Label();
            this.comboBoxStartMonth = new System.Windows.Forms.ComboBox();
            this.comboBoxStartWeek = new System.Windows.Forms.ComboBox();
            this.comboBoxStartDay = new System.Windows.Forms.ComboBox();
            this.numericStartHour = new System.Windows.Forms.NumericUpDown();
            this.numericStartMinute = new System.Windows.Forms.NumericUpDown();
            this.labelEnd = new System.Windows.Forms.Label();
            this.comboBoxEndMonth = new System.Windows.Forms.ComboBox();
            this.comboBoxEndWeek = new System.Windows.Forms.ComboBox();
            this.comboBoxEndDay = new System.Windows.Forms.ComboBox();
            this.numericEndHour = new System.Windows.Forms.NumericUpDown();
            this.numericEndMinute = new System.Windows.Forms.NumericUpDown();
            this.checkBoxClock = new System.Windows.Forms.CheckBox();
            this.dateTimeClock = new System.Windows.Forms.DateTimePicker();
            this.labelPeriod1 = new System.Windows.Forms.Label();
            this.comboBoxPeriod1 = new System.Windows.Forms.ComboBox();
            this.datePeriod1Start = new System.Windows.Forms.DateTimePicker();
            this.datePeriod1End = new System.Windows.Forms.DateTimePicker();
            this.labelPeriod2 = new System.Windows.Forms.Label();
            this.comboBoxPeriod2 = new System.Windows.Forms.ComboBox();
            this.datePeriod2Start = new System.Windows.Forms.DateTimePicker();
            this.datePeriod2End = new System.Windows.Forms.DateTimePicker();
            this.checkBoxOption1 = new System.Windows.Forms.CheckBox();
            this.checkBoxOption1On = new System.Windows.Forms.CheckBox();
            this.checkBoxOption2 = new System.Windows.Forms.CheckBox();
            this.checkBoxOption2On = new System.Windows.Forms.CheckBox();
            this.checkBoxOption3 = new System.Windows.Forms.CheckBox();
            this.checkBoxOption4 = new System.Windows.Forms.CheckBox();
            this.numericOption4 = new System.Windows.Forms.NumericUpDown();
            this.ButtonPin = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericStartHour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericStartMinute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEndHour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEndMinute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericOption4)).BeginInit();
            this.groupBoxSummer.SuspendLayout();
            this.panelRule.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSummer
            // 
            this.groupBoxSummer.Controls.Add(this.comboBoxSummerMode);
            this.groupBoxSummer.Controls.Add(this.panelRule);
            this.groupBoxSummer.Location = new System.Drawing.Point(12, 8);
            this.groupBoxSummer.Name = "groupBoxSummer";
            this.groupBoxSummer.Size = new System.Drawing.Size(396, 108);
            this.groupBoxSummer.TabIndex = 0;
            this.groupBoxSummer.TabStop = false;
            // 
            // comboBoxSummerMode
            // 
            this.comboBoxSummerMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSummerMode.Location = new System.Drawing.Point(10, 20);
            this.comboBoxSummerMode.Name = "comboBoxSummerMode";
            this.comboBoxSummerMode.Size = new System.Drawing.Size(150, 21);
            this.comboBoxSummerMode.TabIndex = 0;
            this.comboBoxSummerMode.SelectedIndexChanged += new System.EventHandler(this.Controls_Changed);
            // 
            // panelRule
            // 
            this.panelRule.Controls.Add(this.labelStart);
            this.panelRule.Controls.Add(this.comboBoxStartMonth);
            this.panelRule.Controls.Add(this.comboBoxStartWeek);
            this.panelRule.Controls.Add(this.comboBoxStartDay);
            this.panelRule.Controls.Add(this.numericStartHour);
            this.panelRule.Controls.Add(this.numericStartMinute);
            this.panelRule.Controls.Add(this.labelEnd);
            this.panelRule.Controls.Add(this.comboBoxEndMonth);
            this.panelRule.Controls.Add(this.comboBoxEndWeek);
            this.panelRule.Controls.Add(this.comboBoxEndDay);
            this.panelRule.Controls.Add(this.numericEndHour);
            this.panelRule.Controls.Add(this.numericEndMinute);
            this.panelRule.Location = new System.Drawing.Point(3, 46);
            this.panelRule.Name = "panelRule";
            this.panelRule.Size = new System.Drawing.Size(390, 58);
            this.panelRule.TabIndex = 1;
            // 
            // labelStart
            // 
            this.labelStart.AutoSize = true;
            this.labelStart.Location = new System.Drawing.Point(7, 6);
            this.labelStart.Name = "labelStart";
            this.labelStart.TabIndex = 0;
            // 
            // comboBoxStartMonth
            // 
            this.comboBoxStartMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStartMonth.Location = new System.Drawing.Point(60, 3);
            this.comboBoxStartMonth.Name = "comboBoxStartMonth";
            this.comboBoxStartMonth.Size = new System.Drawing.Size(95, 21);
            this.comboBoxStartMonth.TabIndex = 1;
            // 
            // comboBoxStartWeek
            // 
            this.comboBoxStartWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStartWeek.Location = new System.Drawing.Point(160, 3);
            this.comboBoxStartWeek.Name = "comboBoxStartWeek";
            this.comboBoxStartWeek.Size = new System.Drawing.Size(55, 21);
            this.comboBoxStartWeek.TabIndex = 2;
            // 
            // comboBoxStartDay
            // 
            this.comboBoxStartDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStartDay.Location = new System.Drawing.Point(220, 3);
            this.comboBoxStartDay.Name = "comboBoxStartDay";
            this.comboBoxStartDay.Size = new System.Drawing.Size(85, 21);
            this.comboBoxStartDay.TabIndex = 3;
            // 
            // numericStartHour
            // 
            this.numericStartHour.Location = new System.Drawing.Point(310, 3);
            this.numericStartHour.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
            this.numericStartHour.Name = "numericStartHour";
            this.numericStartHour.Size = new System.Drawing.Size(38, 20);
            this.numericStartHour.TabIndex = 4;
            // 
            // numericStartMinute
            // 
            this.numericStartMinute.Location = new System.Drawing.Point(350, 3);
            this.numericStartMinute.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.numericStartMinute.Name = "numericStartMinute";
            this.numericStartMinute.Size = new System.Drawing.Size(38, 20);
            this.numericStartMinute.TabIndex = 5;
            // 
            // labelEnd
            // 
            this.labelEnd.AutoSize = true;
            this.labelEnd.Location = new System.Drawing.Point(7, 33);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.TabIndex = 6;
            // 
            // comboBoxEndMonth
            // 
            this.comboBoxEndMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEndMonth.Location = new System.Drawing.Point(60, 30);
            this.comboBoxEndMonth.Name = "comboBoxEndMonth";
            this.comboBoxEndMonth.Size = new System.Drawing.Size(95, 21);
            this.comboBoxEndMonth.TabIndex = 7;
            // 
            // comboBoxEndWeek
            // 
            this.comboBoxEndWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEndWeek.Location = new System.Drawing.Point(160, 30);
            this.comboBoxEndWeek.Name = "comboBoxEndWeek";
            this.comboBoxEndWeek.Size = new System.Drawing.Size(55, 21);
            this.comboBoxEndWeek.TabIndex = 8;
            // 
            // comboBoxEndDay
            // 
            this.comboBoxEndDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEndDay.Location = new System.Drawing.Point(220, 30);
            this.comboBoxEndDay.Name = "comboBoxEndDay";
            this.comboBoxEndDay.Size = new System.Drawing.Size(85, 21);
            this.comboBoxEndDay.TabIndex = 9;
            // 
            // numericEndHour
            // 
            this.numericEndHour.Location = new System.Drawing.Point(310, 30);
            this.numericEndHour.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
            this.numericEndHour.Name = "numericEndHour";
            this.numericEndHour.Size = new System.Drawing.Size(38, 20);
            this.numericEndHour.TabIndex = 10;
            // 
            // numericEndMinute
            // 
            this.numericEndMinute.Location = new System.Drawing.Point(350, 30);
            this.numericEndMinute.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.numericEndMinute.Name = "numericEndMinute";
            this.numericEndMinute.Size = new System.Drawing.Size(38, 20);
            this.numericEndMinute.TabIndex = 11;
            // 
            // checkBoxClock
            // 
            this.checkBoxClock.AutoSize = true;
            this.checkBoxClock.Location = new System.Drawing.Point(15, 126);
            this.checkBoxClock.Name = "checkBoxClock";
            this.checkBoxClock.TabIndex = 1;
            this.checkBoxClock.CheckedChanged += new System.EventHandler(this.Controls_Changed);
            // 
            // dateTimeClock
            // 
            // Settings byte 13 holds the year minus 2000, so the picker stays within what a byte holds.
            this.dateTimeClock.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dateTimeClock.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeClock.Location = new System.Drawing.Point(150, 124);
            this.dateTimeClock.MaxDate = new System.DateTime(2255, 12, 31, 0, 0, 0, 0);
            this.dateTimeClock.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dateTimeClock.Name = "dateTimeClock";
            this.dateTimeClock.Size = new System.Drawing.Size(150, 20);
            this.dateTimeClock.TabIndex = 2;
            // 
            // labelPeriod1
            // 
            this.labelPeriod1.AutoSize = true;
            this.labelPeriod1.Location = new System.Drawing.Point(12, 158);
            this.labelPeriod1.Name = "labelPeriod1";
            this.labelPeriod1.TabIndex = 3;
            // 
            // comboBoxPeriod1
            // 
            this.comboBoxPeriod1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPeriod1.Location = new System.Drawing.Point(90, 155);
            this.comboBoxPeriod1.Name = "comboBoxPeriod1";
            this.comboBoxPeriod1.Size = new System.Drawing.Size(80, 21);
            this.comboBoxPeriod1.TabIndex = 4;
            this.comboBoxPeriod1.SelectedIndexChanged += new System.EventHandler(this.Controls_Changed);
            // 
            // datePeriod1Start
            // 
            this.datePeriod1Start.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePeriod1Start.Location = new System.Drawing.Point(178, 155);
            this.datePeriod1Start.MaxDate = new System.DateTime(2255, 12, 31, 0, 0, 0, 0);
            this.datePeriod1Start.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.datePeriod1Start.Name = "datePeriod1Start";
            this.datePeriod1Start.Size = new System.Drawing.Size(112, 20);
            this.datePeriod1Start.TabIndex = 5;
            // 
            // datePeriod1End
            // 
            this.datePeriod1End.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePeriod1End.Location = new System.Drawing.Point(296, 155);
            this.datePeriod1End.MaxDate = new System.DateTime(2255, 12, 31, 0, 0, 0, 0);
            this.datePeriod1End.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.datePeriod1End.Name = "datePeriod1End";
            this.datePeriod1End.Size = new System.Drawing.Size(112, 20);
            this.datePeriod1End.TabIndex = 6;
            // 
            // labelPeriod2
            // 
            this.labelPeriod2.AutoSize = true;
            this.labelPeriod2.Location = new System.Drawing.Point(12, 186);
            this.labelPeriod2.Name = "labelPeriod2";
            this.labelPeriod2.TabIndex = 7;
            // 
            // comboBoxPeriod2
            // 
            this.comboBoxPeriod2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPeriod2.Location = new System.Drawing.Point(90, 183);
            this.comboBoxPeriod2.Name = "comboBoxPeriod2";
            this.comboBoxPeriod2.Size = new System.Drawing.Size(80, 21);
            this.comboBoxPeriod2.TabIndex = 8;
            this.comboBoxPeriod2.SelectedIndexChanged += new System.EventHandler(this.Controls_Changed);
            // 
            // datePeriod2Start
            // 
            this.datePeriod2Start.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePeriod2Start.Location = new System.Drawing.Point(178, 183);
            this.datePeriod2Start.MaxDate = new System.DateTime(2255, 12, 31, 0, 0, 0, 0);
            this.datePeriod2Start.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.datePeriod2Start.Name = "datePeriod2Start";
            this.datePeriod2Start.Size = new System.Drawing.Size(112, 20);
            this.datePeriod2Start.TabIndex = 9;
            // 
            // datePeriod2End
            // 
            this.datePeriod2End.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePeriod2End.Location = new System.Drawing.Point(296, 183);
            this.datePeriod2End.MaxDate = new System.DateTime(2255, 12, 31, 0, 0, 0, 0);
            this.datePeriod2End.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.datePeriod2End.Name = "datePeriod2End";
            this.datePeriod2End.Size = new System.Drawing.Size(112, 20);
            this.datePeriod2End.TabIndex = 10;
            // 
            // checkBoxOption1
            // 
            this.checkBoxOption1.AutoSize = true;
            this.checkBoxOption1.Location = new System.Drawing.Point(15, 216);
            this.checkBoxOption1.Name = "checkBoxOption1";
            this.checkBoxOption1.TabIndex = 11;
            this.checkBoxOption1.CheckedChanged += new System.EventHandler(this.Controls_Changed);
            // 
            // checkBoxOption1On
            // 
            this.checkBoxOption1On.AutoSize = true;
            this.checkBoxOption1On.Location = new System.Drawing.Point(150, 216);
            this.checkBoxOption1On.Name = "checkBoxOption1On";
            this.checkBoxOption1On.TabIndex = 12;
            // 
            // checkBoxOption2
            // 
            this.checkBoxOption2.AutoSize = true;
            this.checkBoxOption2.Location = new System.Drawing.Point(15, 240);
            this.checkBoxOption2.Name = "checkBoxOption2";
            this.checkBoxOption2.TabIndex = 13;
            this.checkBoxOption2.CheckedChanged += new System.EventHandler(this.Controls_Changed);
            // 
            // checkBoxOption2On
            // 
            this.checkBoxOption2On.AutoSize = true;
            this.checkBoxOption2On.Location = new System.Drawing.Point(150, 240);
            this.checkBoxOption2On.Name = "checkBoxOption2On";
            this.checkBoxOption2On.TabIndex = 14;
            // 
            // checkBoxOption3
            // 
            this.checkBoxOption3.AutoSize = true;
            this.checkBoxOption3.Location = new System.Drawing.Point(15, 264);
            this.checkBoxOption3.Name = "checkBoxOption3";
            this.checkBoxOption3.TabIndex = 15;
            // 
            // checkBoxOption4
            // 
            this.checkBoxOption4.AutoSize = true;
            this.checkBoxOption4.Location = new System.Drawing.Point(15, 288);
            this.checkBoxOption4.Name = "checkBoxOption4";
            this.checkBoxOption4.TabIndex = 16;
            this.checkBoxOption4.CheckedChanged += new System.EventHandler(this.Controls_Changed);
            // 
            // numericOption4
            // 
            this.numericOption4.Location = new System.Drawing.Point(150, 287);
            this.numericOption4.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericOption4.Name = "numericOption4";
            this.numericOption4.Size = new System.Drawing.Size(60, 20);
            this.numericOption4.TabIndex = 17;
            // 
            // ButtonPin
            // 
            this.ButtonPin.Location = new System.Drawing.Point(12, 325);
            this.ButtonPin.Name = "ButtonPin";
            this.ButtonPin.Size = new System.Drawing.Size(75, 23);
            this.ButtonPin.TabIndex = 18;
            this.ButtonPin.UseVisualStyleBackColor = true;
            this.ButtonPin.Click += new System.EventHandler(this.ButtonPin_Click);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(252, 325);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 19;
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(333, 325);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 20;
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // FormDeviceSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 360);
            this.Controls.Add(this.groupBoxSummer);
            this.Controls.Add(this.checkBoxClock);
            this.Controls.Add(this.dateTimeClock);
            this.Controls.Add(this.labelPeriod1);
            this.Controls.Add(this.comboBoxPeriod1);
            this.Controls.Add(this.datePeriod1Start);
            this.Controls.Add(this.datePeriod1End);
            this.Controls.Add(this.labelPeriod2);
            this.Controls.Add(this.comboBoxPeriod2);
            this.Controls.Add(this.datePeriod2Start);
            this.Controls.Add(this.datePeriod2End);
            this.Controls.Add(this.checkBoxOption1);
            this.Controls.Add(this.checkBoxOption1On);
            this.Controls.Add(this.checkBoxOption2);
            this.Controls.Add(this.checkBoxOption2On);
            this.Controls.Add(this.checkBoxOption3);
            this.Controls.Add(this.checkBoxOption4);
            this.Controls.Add(this.numericOption4);
            this.Controls.Add(this.ButtonPin);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.ButtonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDeviceSettings";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.numericStartHour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericStartMinute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEndHour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEndMinute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericOption4)).EndInit();
            this.panelRule.ResumeLayout(false);
            this.panelRule.PerformLayout();
            this.groupBoxSummer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// The combo boxes are filled by UpdateUILanguage before SetDeviceInfo selects in them.
        /// </summary>
        public FormDeviceSettings(DeviceAstro01 device)
        {
            _device = device;
            InitializeComponent();
            UpdateUILanguage();
            SetDeviceInfo();
            // Setting a control to the value it already holds raises no change event, so this
            // explicit call makes sure the enabled states match the loaded values; the handler
            // ignores its arguments, so nulls are fine.
            Controls_Changed(null, null);
        }

        /// <summary>
        /// Reads only the fields whose flag says they hold data; the other controls keep their
        /// defaults from UpdateUILanguage or the designer.
        /// </summary>
        void SetDeviceInfo()
        {
            byte[] header = _device.GetHeaderBlock();
            byte[] settings = _device.GetSettingsBlock();

            // Settings 1-10 hold the own rule only in mode 2: month 1-12, week 1-5 (5 = last),
            // weekday 0-6 from Sunday, hour, minute; first the start, then the end.
            comboBoxSummerMode.SelectedIndex = header[2] & 0x03;
            // Example: header[2] = 0x26 gives 0x26 & 0x03 = 2 (own rule), 0x04 set (clock on) and
            // 0x20 set (option 1).
            if ((header[2] & 0x03) == 2)
            {
                // Stored months are 1-12 and combo indexes 0-11, hence the minus one; a value
                // outside the combo's range makes SelectedIndex throw ArgumentOutOfRangeException.
                comboBoxStartMonth.SelectedIndex = settings[1] - 1;
                comboBoxStartWeek.SelectedIndex = settings[2] - 1;
                // The weekday goes in unchanged because the day combo lists DayNames, which start
                // at Sunday.
                comboBoxStartDay.SelectedIndex = settings[3];
                numericStartHour.Value = settings[4];
                numericStartMinute.Value = settings[5];
                comboBoxEndMonth.SelectedIndex = settings[6] - 1;
                comboBoxEndWeek.SelectedIndex = settings[7] - 1;
                comboBoxEndDay.SelectedIndex = settings[8];
                numericEndHour.Value = settings[9];
                numericEndMinute.Value = settings[10];
            }

            // Settings 11-15: day, month, year-2000, hour, minute.
            checkBoxClock.Checked = (header[2] & 0x04) != 0;
            if (checkBoxClock.Checked)
            {
                // Example: settings 11-15 = 15, 6, 24, 8, 30 gives 15.06.2024 08:30; an impossible
                // date makes the DateTime constructor throw.
                dateTimeClock.Value = new DateTime(settings[13] + 2000, settings[12], settings[11], settings[14], settings[15], 0);
            }

            // The periods hold dates only for 3 and 12: year-2000, month, day, start then end.
            comboBoxPeriod1.SelectedIndex = Array.IndexOf(Period1Values, header[3] & 0x03);
            // Array.IndexOf turns the masked bits into the combo index: header[3] = 0x0D gives
            // 0x0D & 0x03 = 0x01, index 1 (on), and 0x0D & 0x0C = 0x0C, index 2 (dates).
            if ((header[3] & 0x03) == 0x03)
            {
                datePeriod1Start.Value = new DateTime(settings[16] + 2000, settings[17], settings[18]);
                datePeriod1End.Value = new DateTime(settings[19] + 2000, settings[20], settings[21]);
            }
            comboBoxPeriod2.SelectedIndex = Array.IndexOf(Period2Values, header[3] & 0x0C);
            if ((header[3] & 0x0C) == 0x0C)
            {
                datePeriod2Start.Value = new DateTime(settings[22] + 2000, settings[23], settings[24]);
                datePeriod2End.Value = new DateTime(settings[25] + 2000, settings[26], settings[27]);
            }

            // Options 1-3 are header[2] bits 5-7 and option 4 is header[3] bit 7; their states and
            // value are loaded whether or not the option is set.
            checkBoxOption1.Checked = (header[2] & 0x20) != 0;
            checkBoxOption1On.Checked = (settings[37] & 0x01) != 0;
            checkBoxOption2.Checked = (header[2] & 0x40) != 0;
            checkBoxOption2On.Checked = (settings[37] & 0x10) != 0;
            checkBoxOption3.Checked = (header[2] & 0x80) != 0;
            checkBoxOption4.Checked = (header[3] & 0x80) != 0;
            numericOption4.Value = settings[41];
        }

        /// <summary>
        /// Index 2 is the own rule in the summer combo and the dates entry in the period combos. A
        /// disabled control keeps its value, and ButtonOK_Click writes it only when its gate is on.
        /// </summary>
        private void Controls_Changed(object sender, EventArgs e)
        {
            panelRule.Enabled = comboBoxSummerMode.SelectedIndex == 2;
            dateTimeClock.Enabled = checkBoxClock.Checked;
            datePeriod1Start.Enabled = datePeriod1End.Enabled = comboBoxPeriod1.SelectedIndex == 2;
            datePeriod2Start.Enabled = datePeriod2End.Enabled = comboBoxPeriod2.SelectedIndex == 2;
            checkBoxOption1On.Enabled = checkBoxOption1.Checked;
            checkBoxOption2On.Enabled = checkBoxOption2.Checked;
            numericOption4.Enabled = checkBoxOption4.Checked;
        }

        private void ButtonPin_Click(object sender, EventArgs e)
        {
            // FormPin writes into _pin, not into _device, so the PIN is applied only if OK is
            // pressed afterwards.
            if (new FormPin(_pin).PromptForPin() == DialogResult.OK)
            {
                pinSet = true;
            }
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // Nothing has been written to the device's blocks, so they stay as they were when the
            // dialog opened.
            this.DialogResult = DialogResult.Cancel;
            this.Dispose();
        }

        /// <summary>
        /// Rebuilds the two flag bytes first, then writes each settings group only when its flag is
        /// on; groups whose flag is off keep their old bytes.
        /// </summary>
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            byte[] header = _device.GetHeaderBlock();
            byte[] settings = _device.GetSettingsBlock();

            // Header[2] bits 3-4 (location) and header[3] bits 4-6 (programs, prayer, offset) are
            // kept; every other bit of the two bytes is rebuilt from the dialog.
            int h2 = header[2] & 0x18;
            // The summer combo index 0-3 is the value of bits 0-1. Example: header[2] = 0x3A, mode
            // 1 and only option 3 checked gives 0x3A & 0x18 = 0x18, then 0x19, then 0x99.
            h2 |= comboBoxSummerMode.SelectedIndex;
            if (checkBoxClock.Checked) h2 |= 0x04;
            if (checkBoxOption1.Checked) h2 |= 0x20;
            if (checkBoxOption2.Checked) h2 |= 0x40;
            if (checkBoxOption3.Checked) h2 |= 0x80;
            header[2] = (byte)h2;

            int h3 = header[3] & 0x70;
            // Example: period 1 on dates (0x03) and period 2 on (0x04) give 0x07, combined with
            // whatever bits 4-6 held.
            h3 |= Period1Values[comboBoxPeriod1.SelectedIndex] | Period2Values[comboBoxPeriod2.SelectedIndex];
            if (checkBoxOption4.Checked) h3 |= 0x80;
            header[3] = (byte)h3;

            // In the other modes, settings 1-10 keep their previous bytes.
            if (comboBoxSummerMode.SelectedIndex == 2)
            {
                settings[1] = (byte)(comboBoxStartMonth.SelectedIndex + 1);
                settings[2] = (byte)(comboBoxStartWeek.SelectedIndex + 1);
                settings[3] = (byte)comboBoxStartDay.SelectedIndex;
                settings[4] = (byte)numericStartHour.Value;
                settings[5] = (byte)numericStartMinute.Value;
                settings[6] = (byte)(comboBoxEndMonth.SelectedIndex + 1);
                settings[7] = (byte)(comboBoxEndWeek.SelectedIndex + 1);
                settings[8] = (byte)comboBoxEndDay.SelectedIndex;
                settings[9] = (byte)numericEndHour.Value;
                settings[10] = (byte)numericEndMinute.Value;
            }
            if (checkBoxClock.Checked)
            {
                DateTime clock = dateTimeClock.Value;
                settings[11] = (byte)clock.Day;
                settings[12] = (byte)clock.Month;
                // The picker range 2000-2255 keeps this between 0 and 255, so the byte cast never
                // wraps.
                settings[13] = (byte)(clock.Year - 2000);
                settings[14] = (byte)clock.Hour;
                settings[15] = (byte)clock.Minute;
            }
            if (comboBoxPeriod1.SelectedIndex == 2)
            {
                SetDate(settings, 16, datePeriod1Start.Value);
                SetDate(settings, 19, datePeriod1End.Value);
            }
            if (comboBoxPeriod2.SelectedIndex == 2)
            {
                SetDate(settings, 22, datePeriod2Start.Value);
                SetDate(settings, 25, datePeriod2End.Value);
            }

            // Settings[37] bit 0 is the state of option 1 and bit 4 that of option 2.
            settings[37] = (byte)(settings[37] & ~0x11);
            // Clearing with ~0x11 keeps the other six bits: 0xFF becomes 0xEE, and with option 1
            // active it becomes 0xEF.
            if (checkBoxOption1On.Checked) settings[37] |= 0x01;
            if (checkBoxOption2On.Checked) settings[37] |= 0x10;
            // When option 4 is off, settings[41] keeps its old value.
            if (checkBoxOption4.Checked)
            {
                settings[41] = (byte)numericOption4.Value;
            }

            if (pinSet)
            {
                // Only bytes 28-29 are taken from the block FormPin filled; the rest of _pin is
                // ignored.
                settings[28] = _pin.GetSettingsBlock()[28];
                settings[29] = _pin.GetSettingsBlock()[29];
            }

            // By this point the blocks have already been changed; the caller tells OK from Cancel
            // only by DialogResult.
            this.DialogResult = DialogResult.OK;
            this.Dispose();
        }

        // Year-2000, month, day from the given index on.
        private static void SetDate(byte[] settings, int index, DateTime date)
        {
            // Same layout SetDeviceInfo reads: index holds year-2000, index+1 the month, index+2
            // the day; the pickers' range keeps the year within a byte.
            settings[index] = (byte)(date.Year - 2000);
            settings[index + 1] = (byte)date.Month;
            settings[index + 2] = (byte)date.Day;
        }

        /// <summary>
        /// Must run before SetDeviceInfo, since the order of the items here is the encoding: each
        /// combo index maps directly to a stored value.
        /// </summary>
        private void UpdateUILanguage()
        {
            Language language = Language.GetInstance();
            this.Text = language.GetResourceManager().GetString("DeviceSettings_Title", language.GetCulture());
            groupBoxSummer.Text = language.GetResourceManager().GetString("DeviceSettings_SummerTime", language.GetCulture());
            // The four entries match header[2] bits 0-1 values 0 to 3.
            comboBoxSummerMode.Items.AddRange(new object[] {
                language.GetResourceManager().GetString("DeviceSettings_None", language.GetCulture()), language.GetResourceManager().GetString("DeviceSettings_Automatic", language.GetCulture()),
                language.GetResourceManager().GetString("DeviceSettings_OwnRule", language.GetCulture()), language.GetResourceManager().GetString("DeviceSettings_Mode3", language.GetCulture()) });
            labelStart.Text = language.GetResourceManager().GetString("DeviceSettings_Start", language.GetCulture());
            labelEnd.Text = language.GetResourceManager().GetString("DeviceSettings_End", language.GetCulture());
            // Five entries: index 4 is stored as 5, the last week of the month.
            object[] weeks = { "1", "2", "3", "4", language.GetResourceManager().GetString("DeviceSettings_Last", language.GetCulture()) };
            comboBoxStartWeek.Items.AddRange(weeks);
            comboBoxEndWeek.Items.AddRange(weeks);
            // Month and weekday names come from the culture: January first, Sunday first.
            for (int i = 0; i < 12; i++)
            {
                // Only the first 12 entries are taken, so index i is month i+1.
                comboBoxStartMonth.Items.Add(language.GetCulture().DateTimeFormat.MonthNames[i]);
                comboBoxEndMonth.Items.Add(language.GetCulture().DateTimeFormat.MonthNames[i]);
            }
            // DayNames starts at Sunday, so each index equals the stored weekday 0-6.
            comboBoxStartDay.Items.AddRange(language.GetCulture().DateTimeFormat.DayNames);
            comboBoxEndDay.Items.AddRange(language.GetCulture().DateTimeFormat.DayNames);
            // Gives the rule combos a selection even when mode 2 is off, so OK never reads index
            // -1; unused, they encode as month 1, week 1, Sunday.
            comboBoxStartMonth.SelectedIndex = comboBoxStartWeek.SelectedIndex = comboBoxStartDay.SelectedIndex = 0;
            comboBoxEndMonth.SelectedIndex = comboBoxEndWeek.SelectedIndex = comboBoxEndDay.SelectedIndex = 0;
            checkBoxClock.Text = language.GetResourceManager().GetString("DeviceSettings_Clock", language.GetCulture());
            labelPeriod1.Text = language.GetResourceManager().GetString("DeviceSettings_Period1", language.GetCulture());
            labelPeriod2.Text = language.GetResourceManager().GetString("DeviceSettings_Period2", language.GetCulture());
            // The order off, on, dates must match Period1Values and Period2Values, which
            // ButtonOK_Click indexes by the selection.
            object[] periods = { language.GetResourceManager().GetString("DeviceSettings_Off", language.GetCulture()), language.GetResourceManager().GetString("DeviceSettings_On", language.GetCulture()), language.GetResourceManager().GetString("DeviceSettings_Dates", language.GetCulture()) };
            comboBoxPeriod1.Items.AddRange(periods);
            comboBoxPeriod2.Items.AddRange(periods);
            checkBoxOption1.Text = language.GetResourceManager().GetString("DeviceSettings_Option1", language.GetCulture());
            checkBoxOption2.Text = language.GetResourceManager().GetString("DeviceSettings_Option2", language.GetCulture());
            checkBoxOption3.Text = language.GetResourceManager().GetString("DeviceSettings_Option3", language.GetCulture());
            checkBoxOption4.Text = language.GetResourceManager().GetString("DeviceSettings_Option4", language.GetCulture());
            checkBoxOption1On.Text = checkBoxOption2On.Text = language.GetResourceManager().GetString("DeviceSettings_Active", language.GetCulture());
            ButtonPin.Text = language.GetResourceManager().GetString("DeviceSettings_Pin", language.GetCulture());
            ButtonOK.Text = language.GetResourceManager().GetString("TextOK", language.GetCulture());
            ButtonCancel.Text = language.GetResourceManager().GetString("TextCancel", language.GetCulture());
        }
    }
}
