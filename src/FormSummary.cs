/*
 * Builds a read-only, localized text summary of a device's configuration and offers Write and
 * Cancel buttons that end the dialog. The constructor stores the owner form and the device, lays
 * out the controls, applies localized captions and then fills the text box once through
 * ContentSet. The summary therefore reflects the device data and the owner's checkbox as they were
 * at construction. ContentSet reads flag bits from the device's header block to decide which
 * sections and values to print, and takes the values themselves from the settings block.
 * GetDayText and GetMonthText turn day and month codes into localized names. Write hides the form
 * and calls the owner's WriteDevice before reporting OK, Cancel reports Cancel, and both then
 * dispose the form.
 */
using System;
using System.Windows.Forms;
namespace Timer
{
    /// <summary>
    /// Keeps no state beyond its controls and the two references passed to the constructor. Either
    /// reference may be null, and ContentSet and buttonWrite_Click check each one before using it.
    /// </summary>
    public class FormSummary : System.Windows.Forms.Form
    {
        #region ///// Local class instances /////
        /// <summary>
        /// Container released by Dispose, but only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private SplitContainer splitMain;
        private Button buttonCancel;
        private Button buttonWrite;
        private TextBox GPSOutputDataWindow;
        private SplitContainer splitContainer1;
        private Splitter splitter1;
        /// <summary>
        /// Owner form passed to the constructor. When it is null, the program and level section at
        /// the end of the summary is skipped and Write only ends the dialog.
        /// </summary>
        private FormDeviceAstro01 fromDevice;
        /// <summary>
        /// Source of the header and settings blocks that ContentSet reads. When it is null,
        /// ContentSet leaves the text box empty.
        /// </summary>
        private DeviceAstro01 DeviceDevice;
        /// <summary>
        /// Releases the component container only on an explicit dispose (dispose true) and only
        /// when one exists. It then lets the base Form release its handle and child controls in
        /// every case.
        /// </summary>
        protected override void Dispose (bool dispose)
        {
            if ( dispose && components != null )
            {
                components.Dispose();
            }
            base.Dispose(dispose);
        }
        /// <summary>
        /// Builds the layout. The outer container splitMain stacks the read-only text area above a
        /// 32-pixel button strip, and splitContainer1 inside that strip holds both buttons in its
        /// right panel. Layout is suspended on each container before its properties are set and
        /// resumed at the end, so docking is worked out once with the final sizes.
        /// </summary>
        private void InitializeComponent ()
        {
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.GPSOutputDataWindow = new System.Windows.Forms.TextBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonWrite = new System.Windows.Forms.Button();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            // Fixing Panel2 and the splitter keeps the button strip at its height when the form is
            // resized. Only the text area above it grows or shrinks.
            this.splitMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitMain.IsSplitterFixed = true;
            this.splitMain.Location = new System.Drawing.Point(0, 0);
            this.splitMain.Name = StringResources.ResourceLookup.Lookup(8244);
            this.splitMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.Controls.Add(this.splitter1);
            this.splitMain.Panel1.Controls.Add(this.GPSOutputDataWindow);
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this.splitContainer1);
            this.splitMain.Size = new System.Drawing.Size(516, 336);
            // With a height of 336, a distance of 303 and a 1-pixel splitter, Panel2 gets 336 -
            // 303 - 1 = 32 pixels. That matches the height given to splitContainer1 further down.
            this.splitMain.SplitterDistance = 303;
            this.splitMain.SplitterWidth = 1;
            this.splitMain.TabIndex = 0;
            // 
            // splitter1
            // 
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // Docked to the bottom of Panel1 at y = 300 with a height of 3, so it takes pixels 300
            // to 302, directly above the fixed button strip.
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 300);
            this.splitter1.Name = StringResources.ResourceLookup.Lookup(8278);
            this.splitter1.Size = new System.Drawing.Size(516, 3);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // GPSOutputDataWindow
            // 
            this.GPSOutputDataWindow.BackColor = System.Drawing.SystemColors.Control;
            this.GPSOutputDataWindow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GPSOutputDataWindow.Location = new System.Drawing.Point(0, 0);
            // Multiline, read-only and with a vertical scrollbar, because ContentSet fills it with
            // many lines that the user only reads and scrolls through.
            this.GPSOutputDataWindow.Multiline = true;
            this.GPSOutputDataWindow.Name = StringResources.ResourceLookup.Lookup(8300);
            this.GPSOutputDataWindow.ReadOnly = true;
            this.GPSOutputDataWindow.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.GPSOutputDataWindow.Size = new System.Drawing.Size(516, 303);
            this.GPSOutputDataWindow.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            // The right panel is fixed, so the button panel keeps its width and the empty left
            // panel takes any change in form width.
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = StringResources.ResourceLookup.Lookup(8332);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.buttonCancel);
            // Both buttons sit in the right panel. Panel1 of this container holds no controls.
            this.splitContainer1.Panel2.Controls.Add(this.buttonWrite);
            this.splitContainer1.Size = new System.Drawing.Size(516, 32);
            this.splitContainer1.SplitterDistance = 335;
            this.splitContainer1.TabIndex = 3;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(90, 4);
            this.buttonCancel.Name = StringResources.ResourceLookup.Lookup(8366);
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            // This caption is replaced by LanguageSet once InitializeComponent returns.
            this.buttonCancel.Text = StringResources.ResourceLookup.Lookup(8394);
            this.buttonCancel.UseVisualStyleBackColor = true;
            // Both click handlers set DialogResult and then dispose the form.
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonWrite
            // 
            this.buttonWrite.Location = new System.Drawing.Point(9, 4);
            this.buttonWrite.Name = StringResources.ResourceLookup.Lookup(8408);
            this.buttonWrite.Size = new System.Drawing.Size(75, 23);
            this.buttonWrite.TabIndex = 1;
            this.buttonWrite.Text = StringResources.ResourceLookup.Lookup(8440);
            this.buttonWrite.UseVisualStyleBackColor = true;
            this.buttonWrite.Click += new System.EventHandler(this.buttonWrite_Click);
            // 
            // FormSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            // Font-based scaling, with the 6 by 13 base dimensions above, resizes the fixed pixel
            // layout to match the system font.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(516, 336);
            this.Controls.Add(this.splitMain);
            this.Name = StringResources.ResourceLookup.Lookup(8454);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            // Also replaced by LanguageSet after construction.
            this.Text = StringResources.ResourceLookup.Lookup(8480);
            // Layout resumes in the reverse order of the suspend calls. Only Panel1 gets an
            // immediate PerformLayout, which applies the docking of the text box and the splitter.
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel1.PerformLayout();
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #region Class functions frame
        /// <summary>
        /// The fields are stored before InitializeComponent, and LanguageSet has to follow
        /// InitializeComponent because it writes to the buttons created there. ContentSet runs last
        /// and only once, so later changes to the device data or to the owner form's checkbox do
        /// not reach this instance's text.
        /// </summary>
        public FormSummary(FormDeviceAstro01 f, DeviceAstro01 d)
        {
            DeviceDevice = d;
            fromDevice = f;
            this.InitializeComponent();
            LanguageSet();
            ContentSet();
        }
        /// <summary>
        /// Overwrites the form and button captions set in InitializeComponent with strings from the
        /// Language instance's resource manager, in the culture it returns at this moment. A
        /// culture change after construction does not update an open form.
        /// </summary>
        private void LanguageSet()
        {
            Language lg = Language.GetInstance();
            this.Text = lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(8506), lg.GetCulture());
            buttonWrite.Text = lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(8530), lg.GetCulture());
            buttonCancel.Text = lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(8556), lg.GetCulture());
        }
        /// <summary>
        /// Builds the whole summary by appending to the text box in a fixed section order. Each
        /// append adds to what is already there, so moving a statement moves its text in the
        /// output. cr, tab, qm and tc are fetched once and reused as separators throughout.
        /// </summary>
        private void ContentSet ()
        {
            string cr = StringResources.ResourceLookup.Lookup(8584);
            string tab = StringResources.ResourceLookup.Lookup(8578);
            string qm = StringResources.ResourceLookup.Lookup(8592);
            string tc = StringResources.ResourceLookup.Lookup(8598);
            Language lg = Language.GetInstance();
            // Cleared first, so the box starts empty even when DeviceDevice is null and nothing
            // else runs.
            GPSOutputDataWindow.Text = "";
            /***********************************************
            * Summer time
            ************************************************/
            if (DeviceDevice != null)
            {
                // Each section opens with a localized heading followed by a fixed separator
                // string, and the value comes after that.
                GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(8604), lg.GetCulture());
                GPSOutputDataWindow.Text += StringResources.ResourceLookup.Lookup(8642);
                // Bits 0 and 1 of header byte 2 give the summer-time mode, so summerTimeMode is always 0 to 3
                // and every value has its own case below.
                int summerTimeMode = (DeviceDevice.GetHeaderBlock()[2] & 0x03);
                switch (summerTimeMode)
                {
                    case 0:
                        GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(8650), lg.GetCulture());
                        break;
                    case 1:
                        GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(8676), lg.GetCulture());
                        break;
                    case 2:
                        // Read once, so startTime and endTime share the same date. Only their hour
                        // and minute come from the device.
                        DateTime dt = DateTime.Now;
                        int startMonth = DeviceDevice.GetSettingsBlock()[1];
                        int startWeek = DeviceDevice.GetSettingsBlock()[2];
                        int startDay = DeviceDevice.GetSettingsBlock()[3];
                        // Settings bytes 1 to 3 hold the start month, week and day, and bytes 4
                        // and 5 the hour and minute. For example, 2 and 30 give 02:30 on today's
                        // date. An hour above 23 or a minute above 59 throws
                        // ArgumentOutOfRangeException, which propagates out of the constructor.
                        DateTime startTime = new DateTime(dt.Year, dt.Month, dt.Day, DeviceDevice.GetSettingsBlock()[4], DeviceDevice.GetSettingsBlock()[5], 0);
                        // The end month, week and day come from settings bytes 6 to 8, the same
                        // layout as the start fields at bytes 1 to 3.
                        int endMonth = DeviceDevice.GetSettingsBlock()[6];
                        int endWeek = DeviceDevice.GetSettingsBlock()[7];
                        int endDay = DeviceDevice.GetSettingsBlock()[8];
                        // Same rule as startTime: today's date plus hour and minute from settings
                        // bytes 9 and 10. Out-of-range bytes throw.
                        DateTime endTime = new DateTime(dt.Year, dt.Month, dt.Day, DeviceDevice.GetSettingsBlock()[9], DeviceDevice.GetSettingsBlock()[10], 0);
                        // The start block is a localized label, a new indented line, and then the
                        // month, week, day and time fields. Each field is followed by qm, tc and
                        // qm.
                        GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(8704), lg.GetCulture());
                        GPSOutputDataWindow.Text += (cr + tab);
                        GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(8726), lg.GetCulture());
                        GPSOutputDataWindow.Text += StringResources.ResourceLookup.Lookup(8760);
                        // GetMonthText turns 1 to 12 into a name. A month byte of 0 or above 12
                        // prints an empty field between the separators.
                        GPSOutputDataWindow.Text += ((lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(8768), lg.GetCulture()))) + qm + GetMonthText(startMonth) + qm + ((tc)) + qm;
                        // A week byte of 5 prints a fixed localized label instead of the raw
                        // number. Any other value is printed as-is.
                        if (startWeek == 5)
                        {
                            GPSOutputDataWindow.Text += ((lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(8788), lg.GetCulture()))) + qm + (lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(8806), lg.GetCulture())) + qm + ((tc)) + qm;
                        }
                        else
                        {
                            GPSOutputDataWindow.Text += ((lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(8824), lg.GetCulture()))) + qm + (startWeek) + qm + ((tc)) + qm;
                        }
                        // The value passed here is startDay, and it goes through GetDayText.
                        // That table only maps 0 to 6, so any other byte prints an empty value
                        // between the separators.
                        GPSOutputDataWindow.Text += ((lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(8842), lg.GetCulture()))) + StringResources.ResourceLookup.Lookup(8858) + (GetDayText(startDay)) + qm + ((tc)) + qm;
                        // startTime is formatted with a format string from the lookup. Only its
                        // hour and minute carry device data, because the date part is today.
                        GPSOutputDataWindow.Text += (lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(8864), lg.GetCulture()) + StringResources.ResourceLookup.Lookup(8890)) + startTime.ToString(StringResources.ResourceLookup.Lookup(8896));
                        GPSOutputDataWindow.Text += (cr + tab);
                        // The end block repeats the start block's layout using bytes 6 to 10 and
                        // its own resource keys.
                        GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(8910), lg.GetCulture());
                        GPSOutputDataWindow.Text += StringResources.ResourceLookup.Lookup(8944);
                        GPSOutputDataWindow.Text += ((lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(8952), lg.GetCulture()))) + qm + (GetMonthText(endMonth)) + qm + ((tc)) + qm;
                        // Same rule as the week line above: 5 prints a fixed label, and any
                        // other value is printed as a number.
                        if (endWeek == 5)
                        {
                            GPSOutputDataWindow.Text += ((lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(8972), lg.GetCulture()))) + qm + (lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(8990), lg.GetCulture())) + qm + ((tc)) + qm;
                        }
                        else
                        {
                            GPSOutputDataWindow.Text += ((lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9008), lg.GetCulture()))) + qm + (endWeek) + qm + ((tc)) + qm;
                        }
                        GPSOutputDataWindow.Text += ((lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9026), lg.GetCulture()))) + qm + (GetDayText(endDay)) + qm + ((tc)) + qm;
                        GPSOutputDataWindow.Text += (lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9042), lg.GetCulture()) + qm) + endTime.ToString(StringResources.ResourceLookup.Lookup(9068));
                        break;
                    case 3:
                        // Mode 3 prints a single localized text and reads no settings bytes.
                        GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9082), lg.GetCulture());
                        break;
                }
                // Two cr values end each section, which leaves a blank line between sections.
                GPSOutputDataWindow.Text += ((cr) + (cr));
                /***********************************************
                * Clock
                ************************************************/
                GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9104), lg.GetCulture());
                GPSOutputDataWindow.Text += StringResources.ResourceLookup.Lookup(9154);
                // Bit 2 of header byte 2. Masking leaves only 0 or 4, and both values have a case
                // below.
                int a2 = (DeviceDevice.GetHeaderBlock()[2] & 0x04);
                switch (a2)
                {
                    case 0:
                        GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9162), lg.GetCulture());
                        break;
                    case 4:
                        // Settings bytes 13, 12 and 11 hold year-minus-2000, month and day, and
                        // bytes 14 and 15 hold hour and minute. For example, byte 13 = 24, 12 = 3,
                        // 11 = 15, 14 = 8 and 15 = 5 give 15 March 2024 08:05. A zero month or
                        // day, or an hour above 23, throws.
                        DateTime clockTime = new DateTime(DeviceDevice.GetSettingsBlock()[13] + 2000, DeviceDevice.GetSettingsBlock()[12], DeviceDevice.GetSettingsBlock()[11], DeviceDevice.GetSettingsBlock()[14], DeviceDevice.GetSettingsBlock()[15], 0);
                        GPSOutputDataWindow.Text += clockTime.ToString(StringResources.ResourceLookup.Lookup(9188));
                        break;
                }
                GPSOutputDataWindow.Text += ((cr) + (cr));
                /**************************************************
                * Periods
                **************************************************/
                GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9224), lg.GetCulture());
                GPSOutputDataWindow.Text += StringResources.ResourceLookup.Lookup(9264);
                // Two independent fields in header byte 3. Bits 0 and 1 (period1, 0 to 3) give the
                // first period. Bits 2 and 3 (period2, kept unshifted, so 0, 4, 8 or 12)
                // give the second period.
                int period1 = (DeviceDevice.GetHeaderBlock()[3] & 0x03);
                int period2 = (DeviceDevice.GetHeaderBlock()[3] & 0x0C);
                // When both fields are zero, a single localized text replaces the two period
                // sub-lines.
                if (period1 == 0 && period2 == 0)
                {
                    GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9272), lg.GetCulture());
                }
                else
                {
                    // Reached when at least one field is non-zero, so period1 may still be 0 here
                    // and then prints its case 0 text.
                    GPSOutputDataWindow.Text += ((cr) + (tab));
                    GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9298), lg.GetCulture());
                    GPSOutputDataWindow.Text += StringResources.ResourceLookup.Lookup(9320);
                    // period1 value 2 has no case, so it prints the label with nothing after it.
                    switch (period1)
                    {
                        case 0:
                            GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9328), lg.GetCulture());
                            break;
                        case 1:
                            GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9354), lg.GetCulture());
                            break;
                        case 3:
                            // Start and end are year-minus-2000, month, day in settings bytes 16
                            // to 18 and 19 to 21. Note that this is year-first, unlike the
                            // clock above.
                            DateTime period1Start = new DateTime(DeviceDevice.GetSettingsBlock()[16] + 2000, DeviceDevice.GetSettingsBlock()[17], DeviceDevice.GetSettingsBlock()[18]);
                            // For example, bytes 19 to 21 holding 24, 12 and 31 give 31 December
                            // 2024. A day that does not exist in that month throws.
                            DateTime period1End = new DateTime(DeviceDevice.GetSettingsBlock()[19] + 2000, DeviceDevice.GetSettingsBlock()[20], DeviceDevice.GetSettingsBlock()[21]);
                            GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9376), lg.GetCulture());
                            // Start and end are each formatted with a format string from the
                            // lookup and wrapped in fixed separator strings.
                            GPSOutputDataWindow.Text += StringResources.ResourceLookup.Lookup(9394) + period1Start.ToString(StringResources.ResourceLookup.Lookup(9404)) + StringResources.ResourceLookup.Lookup(9428) + period1End.ToString(StringResources.ResourceLookup.Lookup(9438)) + StringResources.ResourceLookup.Lookup(9462);
                            break;
                    }
                    GPSOutputDataWindow.Text += (cr + tab);
                    GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9470), lg.GetCulture());
                    GPSOutputDataWindow.Text += StringResources.ResourceLookup.Lookup(9492);
                    // period2 is compared unshifted (0, 4 or 12). Value 8 has no case and prints
                    // nothing after the label.
                    switch (period2)
                    {
                        case 0:
                            GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9500), lg.GetCulture());
                            break;
                        case 4:
                            GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9526), lg.GetCulture());
                            break;
                        case 12:
                            // Period start and end come from settings bytes 22 to 24 and 25 to
                            // 27, year-minus-2000 first. A zero month or day throws.
                            DateTime period2Start = new DateTime(DeviceDevice.GetSettingsBlock()[22] + 2000, DeviceDevice.GetSettingsBlock()[23], DeviceDevice.GetSettingsBlock()[24]);
                            DateTime period2End = new DateTime(DeviceDevice.GetSettingsBlock()[25] + 2000, DeviceDevice.GetSettingsBlock()[26], DeviceDevice.GetSettingsBlock()[27]);
                            GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9548), lg.GetCulture());
                            // Same layout as the first period's date range, with its own format
                            // strings and separators.
                            GPSOutputDataWindow.Text += StringResources.ResourceLookup.Lookup(9566) + period2Start.ToString(StringResources.ResourceLookup.Lookup(9576)) + StringResources.ResourceLookup.Lookup(9600) + period2End.ToString(StringResources.ResourceLookup.Lookup(9610)) + StringResources.ResourceLookup.Lookup(9634);
                            break;
                    }
                }
                GPSOutputDataWindow.Text += ((cr) + (cr));
                /**************************************************
                * On/off option
                **************************************************/
                GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9642), lg.GetCulture());
                GPSOutputDataWindow.Text += StringResources.ResourceLookup.Lookup(9674);
                // Bit 7 of header byte 2. Masking leaves only 0 or 0x80, and both values have a
                // case.
                int mco = (DeviceDevice.GetHeaderBlock()[2] & 0x80);
                switch (mco)
                {
                    case 0:
                        GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9682), lg.GetCulture());
                        break;
                    case 0x80:
                        GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9708), lg.GetCulture());
                        break;
                }
                GPSOutputDataWindow.Text += ((cr) + (cr));
                /**********************************************
                * Options 1 and 2
                ***********************************************/
                GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9730), lg.GetCulture());
                GPSOutputDataWindow.Text += StringResources.ResourceLookup.Lookup(9764);
                // Bit 5 (option 1) and bit 6 (option 2) of header byte 2 are independent. Either or both
                // sub-lines may appear, and the "none" text is printed only when both are clear.
                int option1 = (DeviceDevice.GetHeaderBlock()[2] & 0x20);
                int option2 = (DeviceDevice.GetHeaderBlock()[2] & 0x40);

                if ((option1 != 0) || option2 != 0)
                {
                    if (option1 != 0)
                    {
                        GPSOutputDataWindow.Text += ((cr) + (tab));
                        GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9772), lg.GetCulture());
                        GPSOutputDataWindow.Text += StringResources.ResourceLookup.Lookup(9792);
                        // Settings byte 37 packs two flags: bit 0 is shown for option 1 and bit 4
                        // for option 2.
                        int option1State = (DeviceDevice.GetSettingsBlock()[37] & 0x01);
                        if (option1State != 0)
                        {
                            GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9800), lg.GetCulture());
                        }
                        else
                        {
                            GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9818), lg.GetCulture());
                        }
                    }
                    if (option2 != 0)
                    {
                        GPSOutputDataWindow.Text += ((cr) + (tab));
                        GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9840), lg.GetCulture());
                        GPSOutputDataWindow.Text += StringResources.ResourceLookup.Lookup(9860);
                        // Tested for any non-zero result, so the masked value 0x10 counts as set.
                        int option2State = (DeviceDevice.GetSettingsBlock()[37] & 0x10);
                        if (option2State != 0)
                        {
                            GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9868), lg.GetCulture());
                        }
                        else
                        {
                            GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9886), lg.GetCulture());
                        }
                    }
                }
                else
                {
                    // Printed only when bits 5 and 6 of header byte 2 are both clear.
                    GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9908), lg.GetCulture());
                }
                GPSOutputDataWindow.Text += ((cr) + (cr));
                /**********************************************
                * Number of settings byte 41
                ***********************************************/
                GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9934), lg.GetCulture());
                GPSOutputDataWindow.Text += StringResources.ResourceLookup.Lookup(9976);
                // Bit 7 of header byte 3, not byte 2 as in the on/off section. When it is set,
                // settings byte 41 is printed as a plain decimal number, so a byte of 7 prints 7.
                int addfield = (DeviceDevice.GetHeaderBlock()[3] & 0x80);
                switch (addfield)
                {
                    case 0:
                        GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(9984), lg.GetCulture());
                        break;
                    case 0x80:
                        int sn = DeviceDevice.GetSettingsBlock()[41];
                        GPSOutputDataWindow.Text += sn.ToString();
                        break;
                }
                GPSOutputDataWindow.Text += ((cr) + (cr));
                /**********************************************
                * Location and time offset
                ***********************************************/
                GPSOutputDataWindow.Text += (StringResources.ResourceLookup.Lookup(10010));
                GPSOutputDataWindow.Text += ((cr) + (cr));
                GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(10054), lg.GetCulture());
                GPSOutputDataWindow.Text += StringResources.ResourceLookup.Lookup(10090);
                // Bits 3 and 4 of header byte 2, so style is 0, 8, 16 or 24. Only 0 and 8 have
                // cases, so 16 or 24 print the label with nothing after it.
                int style = (DeviceDevice.GetHeaderBlock()[2] & 0x18);
                switch (style)
                {
                    case 0:
                        GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(10098), lg.GetCulture());
                        break;
                    case 0x08:
                        // Latitude and longitude are whole degrees and minutes from settings bytes
                        // 33 to 36. They are printed as raw integers with no range check.
                        int latDegree = DeviceDevice.GetSettingsBlock()[33];
                        int latMinute = DeviceDevice.GetSettingsBlock()[34];
                        int longDegree = DeviceDevice.GetSettingsBlock()[35];

                        int longMinute = DeviceDevice.GetSettingsBlock()[36];
                        // Settings byte 38 holds two sign flags: bit 0 picks the text for
                        // northSouth and bit 4 the text for eastWest. Each starts with its
                        // "clear" text and is replaced only when the bit is set.
                        bool north = ((DeviceDevice.GetSettingsBlock()[38] & 0x01) == 0) ? false : true;
                        bool east = ((DeviceDevice.GetSettingsBlock()[38] & 0x10) == 0) ? false : true;

                        string northSouth = Language.GetInstance().GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(10124), Language.GetInstance().GetCulture());
                        if (north) northSouth = Language.GetInstance().GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(10144), Language.GetInstance().GetCulture());

                        string eastWest = Language.GetInstance().GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(10164), Language.GetInstance().GetCulture());
                        if (east) eastWest = Language.GetInstance().GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(10182), Language.GetInstance().GetCulture());

                        GPSOutputDataWindow.Text += ((cr) + (tab));
                        GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(10200), lg.GetCulture());
                        GPSOutputDataWindow.Text += StringResources.ResourceLookup.Lookup(10226);
                        // Degrees, then minutes, then the north/south text, joined by fixed separators.
                        GPSOutputDataWindow.Text += (latDegree) + (StringResources.ResourceLookup.Lookup(10234)) + (latMinute) + (StringResources.ResourceLookup.Lookup(10242))
                            + (northSouth);
                        GPSOutputDataWindow.Text += ((cr) + (tab));
                        GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(10250), lg.GetCulture());
                        GPSOutputDataWindow.Text += StringResources.ResourceLookup.Lookup(10278);
                        // The longitude degrees byte is printed raw, followed by the minutes byte and
                        // the east/west text.
                        GPSOutputDataWindow.Text += (longDegree) + (StringResources.ResourceLookup.Lookup(10286)) + (longMinute) + (StringResources.ResourceLookup.Lookup(10294))
                            + (eastWest);

                        // Bit 6 of header byte 3 enables the time offset line. Without it, nothing
                        // about the offset is printed.
                        int offsetInUse = DeviceDevice.GetHeaderBlock()[3] & 0x40;
                        if (offsetInUse != 0)
                        {
                            // The offset hours come from settings byte 39 cast to sbyte. In the
                            // default unchecked context a byte above 127 wraps to a negative
                            // value, so 251 becomes -5.
                            sbyte x1 = (sbyte)DeviceDevice.GetSettingsBlock()[39];
                            // Byte 40 is cast to sbyte and divided by 6 with integer division,
                            // which truncates toward zero and so gives tenths of an hour. 30 gives
                            // 5, 45 gives 7, 10 gives 1 and -30 gives -5.
                            sbyte x2 = (sbyte)((sbyte)DeviceDevice.GetSettingsBlock()[40] / 6);
                            // Whole hours and tenths combine as (x1 * 10 + x2) / 10. For example,
                            // x1 = 5 and x2 = 5 give 55 / 10 = 5.5, and x1 = -3 and x2 = -5 give
                            // -35 / 10 = -3.5.
                            float utcOffset = (float)(x1 * 10 + x2) / (float)10.0;

                            GPSOutputDataWindow.Text += (cr + tab);
                            GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(10302), lg.GetCulture());
                            GPSOutputDataWindow.Text += StringResources.ResourceLookup.Lookup(10328);
                            // With no tenths, the offset prints x1 as a whole number. Otherwise
                            // utcOffset is formatted with a format string from the lookup. The
                            // sign prefix is added only when utcOffset is above zero, so zero gets
                            // none and negative values rely on their own minus sign.
                            if (x2 == 0)
                            {
                                GPSOutputDataWindow.Text += (StringResources.ResourceLookup.Lookup(10336)) + (utcOffset > 0f ? (StringResources.ResourceLookup.Lookup(10348)) : (string.Empty))
                                    + (x1)
                                    + (StringResources.ResourceLookup.Lookup(10354));
                            }
                            else
                            {
                                GPSOutputDataWindow.Text += (StringResources.ResourceLookup.Lookup(10362)) + (utcOffset > 0f ? (StringResources.ResourceLookup.Lookup(10374)) : (string.Empty))
                                    + (utcOffset.ToString(StringResources.ResourceLookup.Lookup(10380)))
                                    + (StringResources.ResourceLookup.Lookup(10390));
                            }
                        }

                        // The location section has no trailing cr pair. Each prayer-time block
                        // below opens with its own, and so does the closing separator.
                        break;
                }
                /**********************************************
                * Prayer times
                ***********************************************/
                if (MDIParent.GetDeviceCode() == eDeviceCode.Magnetometer)
                {
                    // Shown only when the parent reports the Magnetometer device code. The
                    // RFOnlyMag block below is checked separately, and when neither code matches,
                    // the output goes straight to the closing separator.
                    GPSOutputDataWindow.Text += ((cr) + (cr));
                    GPSOutputDataWindow.Text += (StringResources.ResourceLookup.Lookup(10398));
                    GPSOutputDataWindow.Text += ((cr) + (cr));
                    GPSOutputDataWindow.Text += Language.GetInstance().Localize(StringResources.ResourceLookup.Lookup(10442));
                    GPSOutputDataWindow.Text += StringResources.ResourceLookup.Lookup(10478);
                    // Bit 5 of header byte 3 turns on the angle lines. Both device-specific blocks
                    // test this same bit.
                    int fs = (DeviceDevice.GetHeaderBlock()[3] & 0x20);
                    switch (fs)
                    {
                        case 0x00:
                            GPSOutputDataWindow.Text += Language.GetInstance().Localize(StringResources.ResourceLookup.Lookup(10486));
                            break;
                        case 0x20:
                            // Settings bytes 43 and 44 are printed as raw integers after their
                            // localized labels and fixed separators.
                            int fajrAngle = DeviceDevice.GetSettingsBlock()[43];
                            int ishaAngle = DeviceDevice.GetSettingsBlock()[44];
                            GPSOutputDataWindow.Text += (cr);
                            GPSOutputDataWindow.Text += (tab)
                                + (Language.GetInstance().Localize(StringResources.ResourceLookup.Lookup(10512)))
                                + (StringResources.ResourceLookup.Lookup(10534))
                                + (Language.GetInstance().Localize(StringResources.ResourceLookup.Lookup(10544)))
                                + (StringResources.ResourceLookup.Lookup(10562))
                                + (fajrAngle);
                            GPSOutputDataWindow.Text += (cr);
                            GPSOutputDataWindow.Text += (tab)
                                + (Language.GetInstance().Localize(StringResources.ResourceLookup.Lookup(10576)))
                                + (StringResources.ResourceLookup.Lookup(10598))
                                + (Language.GetInstance().Localize(StringResources.ResourceLookup.Lookup(10608)))
                                + (StringResources.ResourceLookup.Lookup(10626))
                                + (ishaAngle);
                            break;
                    }
                }
                // Same outline as the block above, but here settings byte 42 selects a method, and
                // the angle bytes appear only for method 6.
                if (MDIParent.GetDeviceCode() == eDeviceCode.RFOnlyMag)
                {
                    GPSOutputDataWindow.Text += ((cr) + (cr));
                    GPSOutputDataWindow.Text += (StringResources.ResourceLookup.Lookup(10640));
                    GPSOutputDataWindow.Text += ((cr) + (cr));
                    GPSOutputDataWindow.Text += (Language.GetInstance().Localize(StringResources.ResourceLookup.Lookup(10684)));
                    GPSOutputDataWindow.Text += StringResources.ResourceLookup.Lookup(10720);
                    int fs = (DeviceDevice.GetHeaderBlock()[3] & 0x20);
                    switch (fs)
                    {
                        case 0:
                            GPSOutputDataWindow.Text += (Language.GetInstance().Localize(StringResources.ResourceLookup.Lookup(10728)));
                            break;
                        case 0x20:
                            int method = DeviceDevice.GetSettingsBlock()[42];
                            GPSOutputDataWindow.Text += cr;
                            GPSOutputDataWindow.Text += (tab) + Language.GetInstance().Localize(StringResources.ResourceLookup.Lookup(10754));
                            GPSOutputDataWindow.Text += StringResources.ResourceLookup.Lookup(10776);
                            // method values 0 to 6 each have a label, and only 6 also prints
                            // the two raw values from bytes 43 and 44. Any other byte prints
                            // nothing after the label.
                            switch (method)
                            {
                                case 0x00:
                                    GPSOutputDataWindow.Text += (Language.GetInstance().Localize(StringResources.ResourceLookup.Lookup(10784)));
                                    break;
                                case 0x01:
                                    GPSOutputDataWindow.Text += (Language.GetInstance().Localize(StringResources.ResourceLookup.Lookup(10800)));
                                    break;
                                case 0x02:
                                    GPSOutputDataWindow.Text += (Language.GetInstance().Localize(StringResources.ResourceLookup.Lookup(10818)));
                                    break;
                                case 0x03:
                                    GPSOutputDataWindow.Text += (Language.GetInstance().Localize(StringResources.ResourceLookup.Lookup(10834)));
                                    break;
                                case 0x04:
                                    GPSOutputDataWindow.Text += (Language.GetInstance().Localize(StringResources.ResourceLookup.Lookup(10854)));
                                    break;
                                case 0x05:
                                    GPSOutputDataWindow.Text += (Language.GetInstance().Localize(StringResources.ResourceLookup.Lookup(10870)));
                                    break;
                                case 0x06:
                                    GPSOutputDataWindow.Text += (Language.GetInstance().Localize(StringResources.ResourceLookup.Lookup(10886)));
                                    // Same bytes 43 and 44 as in the Magnetometer block, printed
                                    // the same way with their own resource keys.
                                    int fajrAngle = DeviceDevice.GetSettingsBlock()[43];
                                    int ishaAngle = DeviceDevice.GetSettingsBlock()[44];
                                    GPSOutputDataWindow.Text += (cr);
                                    GPSOutputDataWindow.Text += (tab)
                                        + (Language.GetInstance().Localize(StringResources.ResourceLookup.Lookup(10908)))
                                        + (StringResources.ResourceLookup.Lookup(10930))
                                        + (Language.GetInstance().Localize(StringResources.ResourceLookup.Lookup(10940)))
                                        + (StringResources.ResourceLookup.Lookup(10958))
                                        + (fajrAngle);
                                    GPSOutputDataWindow.Text += (cr);
                                    GPSOutputDataWindow.Text += (tab)
                                        + (Language.GetInstance().Localize(StringResources.ResourceLookup.Lookup(10972)))
                                        + (StringResources.ResourceLookup.Lookup(10994))
                                        + (Language.GetInstance().Localize(StringResources.ResourceLookup.Lookup(11004)))
                                        + (StringResources.ResourceLookup.Lookup(11022))
                                        + (ishaAngle);
                                    break;
                            }
                            break;
                    }
                }
                GPSOutputDataWindow.Text += ((cr) + (cr));
                // A fixed, unlocalized separator line comes before the program and level section.
                GPSOutputDataWindow.Text += (StringResources.ResourceLookup.Lookup(11036));
                GPSOutputDataWindow.Text += ((cr) + (cr));
                // This last section needs the owner form. With fromDevice null, the summary ends
                // after the separator.
                if (fromDevice != null)
                {
                    // The owner's checkbox is read once, here. When it is checked, the channel
                    // count and the default level are printed. Otherwise a localized label and a
                    // localized value take their place.
                    if (fromDevice.checkBoxWritePrograms.Checked == true)
                    {
                        GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(11080), lg.GetCulture());
                        GPSOutputDataWindow.Text += (StringResources.ResourceLookup.Lookup(11114));
                        // The number of entries in the owner's channel list at construction time,
                        // appended as a decimal number.
                        GPSOutputDataWindow.Text += fromDevice.GetChannelList().Count;
                        GPSOutputDataWindow.Text += (cr);
                        GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(11122), lg.GetCulture());
                        GPSOutputDataWindow.Text += (StringResources.ResourceLookup.Lookup(11160));
                        GPSOutputDataWindow.Text += MDIParent.GetDefaultLevel();
                    }
                    else
                    {
                        GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(11168), lg.GetCulture());
                        GPSOutputDataWindow.Text += (StringResources.ResourceLookup.Lookup(11194));
                        GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(11202), lg.GetCulture());
                    }
                    GPSOutputDataWindow.Text += (cr);
                    GPSOutputDataWindow.Text += lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(11228), lg.GetCulture());
                    GPSOutputDataWindow.Text += (StringResources.ResourceLookup.Lookup(11280));
                    // The maximum level line follows in both branches of the checkbox test.
                    GPSOutputDataWindow.Text += MDIParent.GetMaxLevel();
                }
            }
        }
        /// <summary>
        /// The form is hidden before the owner's WriteDevice runs. When no owner form exists, it
        /// only closes.
        /// </summary>
        private void buttonWrite_Click (object sender, EventArgs e)
        {
            // WriteDevice runs synchronously while the summary is hidden. If it throws, the two
            // lines after this block are not reached, and the form stays hidden and undisposed.
            if (fromDevice != null)
            {
                this.Visible = false;
                fromDevice.WriteDevice();
            }
            // Both paths report OK, including when there is no owner form and nothing is written.
            // base.Dispose then releases the form and its controls, so this instance cannot be
            // shown again.
            this.DialogResult = DialogResult.OK;
            base.Dispose();
        }
        /// <summary>
        /// Writes nothing, reports Cancel and disposes the form in the same way as Write.
        /// </summary>
        private void buttonCancel_Click (object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            base.Dispose();
        }
        /// <summary>
        /// Maps day codes 0 to 6 to localized names through separate resource keys. Any other
        /// value, including negatives, leaves the empty default, so the caller prints an empty
        /// field instead of failing.
        /// </summary>
        private string GetDayText (int stat)
        {
            string text = string.Empty;
            Language lg = Language.GetInstance();
            switch (stat)
            {
                case 0:
                    text = lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(11288), lg.GetCulture());
                    break;
                case 1:
                    text = lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(11310), lg.GetCulture());
                    break;
                case 2:
                    text = lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(11334), lg.GetCulture());
                    break;
                case 3:
                    text = lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(11362), lg.GetCulture());
                    break;
                case 4:
                    text = lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(11388), lg.GetCulture());
                    break;
                case 5:
                    text = lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(11410), lg.GetCulture());
                    break;
                case 6:
                    text = lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(11436), lg.GetCulture());
                    break;
            }
            // If the resource manager has no entry for a matched key, GetString returns null, and
            // that null is what the caller appends.
            return text;
        }
        /// <summary>
        /// Maps month codes 1 to 12 to localized names. The order of the cases in the switch has no
        /// effect on the result. 0, values above 12 and negatives all return string.Empty.
        /// </summary>
        private string GetMonthText (int stat)
        {
            string text = string.Empty;
            Language lg = Language.GetInstance();
            switch (stat)
            {
                case 6:
                    text = lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(11564), lg.GetCulture());
                    break;
                case 7:
                    text = lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(11582), lg.GetCulture());
                    break;
                case 8:
                    text = lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(11600), lg.GetCulture());
                    break;
                case 9:
                    text = lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(11622), lg.GetCulture());
                    break;
                case 10:
                    text = lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(11650), lg.GetCulture());
                    break;
                case 11:
                    text = lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(11674), lg.GetCulture());
                    break;
                case 12:
                    text = lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(11700), lg.GetCulture());
                    break;
                case 1:
                    text = lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(11458), lg.GetCulture());
                    break;
                case 2:
                    text = lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(11482), lg.GetCulture());
                    break;
                case 3:
                    text = lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(11508), lg.GetCulture());
                    break;
                case 4:
                    text = lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(11528), lg.GetCulture());
                    break;
                case 5:
                    text = lg.GetResourceManager().GetString(StringResources.ResourceLookup.Lookup(11548), lg.GetCulture());
                    break;
            }
            // The empty default from the start of the method is returned for any code the switch
            // does not match.
            return text;
        }
        #endregion
    }
}
