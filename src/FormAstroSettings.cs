/*
 * Edits a device's location and time-offset settings through a dialog, reading them from and
 * writing them back into the byte arrays that DeviceAstro01 exposes through GetHeaderBlock and
 * GetSettingsBlock. The constructor fills the country list and the 48-step offset list.
 * SetDeviceAstroInfo then copies the device bytes into the controls, either by finding a matching
 * district in the location database or by loading the raw degrees and minutes. Picking a country
 * cascades through the province and district handlers down to the numeric boxes and the offset
 * list, and editing a number by hand clears all three selections unless the load flag is set. OK
 * encodes the controls back into the blocks and recalculates the device schedule.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Timer
{
    /// <summary>
    /// Settings dialog bound to one DeviceAstro01. The caller gets OK or Cancel through
    /// DialogResult, and the OK, Cancel and ESC paths each dispose the form themselves after
    /// setting it.
    /// </summary>
    public class FormAstroSettings : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox ComboBoxCountry = null;
        private System.Windows.Forms.ComboBox ComboBoxProvince = null;
        private System.Windows.Forms.Label Title00 = null;
        private System.Windows.Forms.Label Title01 = null;
        private System.Windows.Forms.NumericUpDown NumericUpDown00;
        private System.Windows.Forms.NumericUpDown NumericUpDown01;
        private System.Windows.Forms.NumericUpDown NumericUpDown02;
        private System.Windows.Forms.NumericUpDown NumericUpDown03;
        private System.Windows.Forms.Label Title02;
        private System.Windows.Forms.Label Title03;
        private System.Windows.Forms.Label TitleLongitude;
        private System.Windows.Forms.Label TitleLatitude;
        private System.Windows.Forms.Label Title05;
        private System.Windows.Forms.Label Title09;
        private System.Windows.Forms.Label Title06;
        private System.Windows.Forms.Label Title07;
        private System.Windows.Forms.ComboBox ComboBoxOffSet;
        private System.Windows.Forms.Label Title08;
        private System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.GroupBox GroupBoxLocation;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.CheckBox CheckBoxUse;
        private System.Windows.Forms.Panel panelLocation;
        private Button ButtonLongitude;
        private Button ButtonLatitude;
        private Label Title04;
        private ComboBox comboBoxDistrict;
        /// <summary>
        /// Location database, loaded once in the constructor into countries.
        /// </summary>
        private DocumentLocation document_location;
        /// <summary>
        /// Countries in database order. ComboBoxCountry is filled in this same order, so a combo
        /// index is used directly as a list index.
        /// </summary>
        private List<Country2> countries = null;
        /// <summary>
        /// Current selection, refreshed from the combo indexes by the selection handlers. country
        /// keeps its last value in some handlers when the country combo has no selection.
        /// </summary>
        private Country2 country = null;
        private Province2 province = null;
        private District2 district = null;
        /// <summary>
        /// Hemisphere flags written to settings byte 38. Use_Longitude is bit 0x01 and the
        /// North/South choice for NumericUpDown00; Use_Latitude is bit 0x10 and the East/West
        /// choice for NumericUpDown02.
        /// </summary>
        private bool Use_Longitude=true;
        private bool Use_Latitude=true;
        /// <summary>
        /// While true, value changes in the numeric boxes come from code and leave the location
        /// selections in place. While false, they count as hand edits and clear them.
        /// </summary>
        bool load = true;

        /// <summary>
        /// Device whose header and settings blocks are read and written. It may be null, in which
        /// case nothing is read and OK writes nothing.
        /// </summary>
        private DeviceAstro01 _device;

        /// <summary>
        /// Disposes the container only on an explicit dispose, then lets Form release its controls.
        /// </summary>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Title00 = new System.Windows.Forms.Label();
            this.Title01 = new System.Windows.Forms.Label();
            this.ComboBoxCountry = new System.Windows.Forms.ComboBox();
            this.ComboBoxProvince = new System.Windows.Forms.ComboBox();
            this.Title02 = new System.Windows.Forms.Label();
            this.Title03 = new System.Windows.Forms.Label();
            this.TitleLongitude = new System.Windows.Forms.Label();
            this.TitleLatitude = new System.Windows.Forms.Label();
            this.Title07 = new System.Windows.Forms.Label();
            this.Title05 = new System.Windows.Forms.Label();
            this.Title09 = new System.Windows.Forms.Label();
            this.Title08 = new System.Windows.Forms.Label();
            this.Title06 = new System.Windows.Forms.Label();
            this.ComboBoxOffSet = new System.Windows.Forms.ComboBox();
            this.NumericUpDown00 = new System.Windows.Forms.NumericUpDown();
            this.NumericUpDown01 = new System.Windows.Forms.NumericUpDown();
            this.NumericUpDown02 = new System.Windows.Forms.NumericUpDown();
            this.NumericUpDown03 = new System.Windows.Forms.NumericUpDown();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.GroupBoxLocation = new System.Windows.Forms.GroupBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.CheckBoxUse = new System.Windows.Forms.CheckBox();
            this.panelLocation = new System.Windows.Forms.Panel();
            this.comboBoxDistrict = new System.Windows.Forms.ComboBox();
            this.Title04 = new System.Windows.Forms.Label();
            this.ButtonLatitude = new System.Windows.Forms.Button();
            this.ButtonLongitude = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown03)).BeginInit();
            this.GroupBoxLocation.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // Title00
            // 
            this.Title00.AutoSize = true;
            this.Title00.Location = new System.Drawing.Point(11, 13);
            this.Title00.Name = "Title00";
            this.Title00.Size = new System.Drawing.Size(29, 13);
            this.Title00.TabIndex = 0;
            this.Title00.Text = "국가명";
            // 
            // Title01
            // 
            this.Title01.AutoSize = true;
            this.Title01.Location = new System.Drawing.Point(11, 40);
            this.Title01.Name = "Title01";
            this.Title01.Size = new System.Drawing.Size(12, 13);
            this.Title01.TabIndex = 1;
            this.Title01.Text = "시명";
            // 
            // ComboBoxCountry
            // 
            this.ComboBoxCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxCountry.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboBoxCountry.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.ComboBoxCountry.Location = new System.Drawing.Point(106, 9);
            this.ComboBoxCountry.Name = "ComboBoxCountry";
            this.ComboBoxCountry.Size = new System.Drawing.Size(256, 21);
            this.ComboBoxCountry.TabIndex = 2;
            this.ComboBoxCountry.SelectedIndexChanged += new System.EventHandler(this.ComboBoxCountry_SelectedIndexChanged);
            // 
            // ComboBoxProvince
            // 
            this.ComboBoxProvince.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxProvince.FormattingEnabled = true;
            this.ComboBoxProvince.ItemHeight = 13;
            this.ComboBoxProvince.Location = new System.Drawing.Point(106, 36);
            this.ComboBoxProvince.Name = "ComboBoxProvince";
            this.ComboBoxProvince.Size = new System.Drawing.Size(256, 21);
            this.ComboBoxProvince.TabIndex = 3;
            this.ComboBoxProvince.SelectedIndexChanged += new System.EventHandler(this.ComboBoxProvince_SelectedIndexChanged);
            // 
            // Title02
            // 
            this.Title02.AutoSize = true;
            this.Title02.Location = new System.Drawing.Point(11, 132);
            this.Title02.Name = "Title02";
            this.Title02.Size = new System.Drawing.Size(36, 13);
            this.Title02.TabIndex = 4;
            this.Title02.Text = "경도";
            // 
            // Title03
            // 
            this.Title03.AutoSize = true;
            this.Title03.Location = new System.Drawing.Point(11, 164);
            this.Title03.Name = "Title03";
            this.Title03.Size = new System.Drawing.Size(41, 13);
            this.Title03.TabIndex = 5;
            this.Title03.Text = "위도";
            // 
            // TitleLongitude
            // 
            this.TitleLongitude.AutoSize = true;
            this.TitleLongitude.Location = new System.Drawing.Point(156, 130);
            this.TitleLongitude.Name = "TitleLongitude";
            this.TitleLongitude.Size = new System.Drawing.Size(11, 13);
            this.TitleLongitude.TabIndex = 7;
            this.TitleLongitude.Text = "N";
            // 
            // TitleLatitude
            // 
            this.TitleLatitude.AutoSize = true;
            this.TitleLatitude.Location = new System.Drawing.Point(225, 130);
            this.TitleLatitude.Name = "TitleLatitude";
            this.TitleLatitude.Size = new System.Drawing.Size(9, 13);
            this.TitleLatitude.TabIndex = 9;
            this.TitleLatitude.Text = "˚";
            // 
            // Title05
            // 
            this.Title05.AutoSize = true;
            this.Title05.Location = new System.Drawing.Point(156, 160);
            this.Title05.Name = "Title05";
            this.Title05.Size = new System.Drawing.Size(11, 13);
            this.Title05.TabIndex = 12;
            this.Title05.Text = "N";
            // 
            // Title09
            // 
            this.Title09.AutoSize = true;
            this.Title09.Location = new System.Drawing.Point(225, 159);
            this.Title09.Name = "Title09";
            this.Title09.Size = new System.Drawing.Size(9, 13);
            this.Title09.TabIndex = 17;
            this.Title09.Text = "˚";
            // 
            // ComboBoxOffSet
            // 
            this.ComboBoxOffSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxOffSet.FormattingEnabled = true;
            this.ComboBoxOffSet.Location = new System.Drawing.Point(106, 197);
            this.ComboBoxOffSet.Name = "ComboBoxOffSet";
            this.ComboBoxOffSet.Size = new System.Drawing.Size(168, 21);
            this.ComboBoxOffSet.TabIndex = 20;
            this.ComboBoxOffSet.SelectedIndexChanged += new System.EventHandler(this.ComboBoxOffSet_SelectedIndexChanged);
            // 
            // Title06
            // 
            this.Title06.AutoSize = true;
            this.Title06.Location = new System.Drawing.Point(11, 201);
            this.Title06.Name = "Title06";
            this.Title06.Size = new System.Drawing.Size(56, 13);
            this.Title06.TabIndex = 19;
            this.Title06.Text = "시간보정";
            // 
            // Title07
            // 
            this.Title07.AutoSize = true;
            this.Title07.Location = new System.Drawing.Point(241, 131);
            this.Title07.Name = "Title07";
            this.Title07.Size = new System.Drawing.Size(36, 13);
            this.Title07.TabIndex = 10;
            this.Title07.Text = "\', \'\'";
            // 
            // NumericUpDown00
            // 
            this.NumericUpDown00.Location = new System.Drawing.Point(106, 128);
            this.NumericUpDown00.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.NumericUpDown00.Minimum = new decimal(new int[] {
            90,
            0,
            0,
            -2147483648});
            this.NumericUpDown00.Name = "NumericUpDown00";
            this.NumericUpDown00.ReadOnly = true;
            this.NumericUpDown00.Size = new System.Drawing.Size(50, 20);
            this.NumericUpDown00.TabIndex = 21;
            this.NumericUpDown00.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NumericUpDown00.ValueChanged += new System.EventHandler(this.numericUpDown00_ValueChanged);
            // 
            // NumericUpDown01
            // 
            this.NumericUpDown01.Location = new System.Drawing.Point(173, 128);
            this.NumericUpDown01.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.NumericUpDown01.Name = "NumericUpDown01";
            this.NumericUpDown01.ReadOnly = true;
            this.NumericUpDown01.Size = new System.Drawing.Size(50, 20);
            this.NumericUpDown01.TabIndex = 22;
            this.NumericUpDown01.ValueChanged += new System.EventHandler(this.numericUpDown01_ValueChanged);
            // 
            // NumericUpDown02
            // 
            this.NumericUpDown02.Location = new System.Drawing.Point(106, 160);
            this.NumericUpDown02.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.NumericUpDown02.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.NumericUpDown02.Name = "NumericUpDown02";
            this.NumericUpDown02.ReadOnly = true;
            this.NumericUpDown02.Size = new System.Drawing.Size(50, 20);
            this.NumericUpDown02.TabIndex = 23;
            this.NumericUpDown02.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NumericUpDown02.ValueChanged += new System.EventHandler(this.numericUpDown02_ValueChanged);
            // 
            // NumericUpDown03
            // 
            this.NumericUpDown03.Location = new System.Drawing.Point(173, 160);
            this.NumericUpDown03.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.NumericUpDown03.Name = "NumericUpDown03";
            this.NumericUpDown03.ReadOnly = true;
            this.NumericUpDown03.Size = new System.Drawing.Size(50, 20);
            this.NumericUpDown03.TabIndex = 24;
            this.NumericUpDown03.ValueChanged += new System.EventHandler(this.numericUpDown03_ValueChanged);
            // 
            // Title08
            // 
            this.Title08.AutoSize = true;
            this.Title08.Location = new System.Drawing.Point(241, 163);
            this.Title08.Name = "Title08";
            this.Title08.Size = new System.Drawing.Size(33, 13);
            this.Title08.TabIndex = 18;
            this.Title08.Text = "\', \'\'";
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(241, 403);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 25;
            this.ButtonOK.Text = "확인(&O)";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(322, 403);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 26;
            this.ButtonCancel.Text = "취소(&C)";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // GroupBoxLocation
            // 
            this.GroupBoxLocation.Controls.Add(this.splitContainer1);
            this.GroupBoxLocation.Location = new System.Drawing.Point(12, 12);
            this.GroupBoxLocation.Name = "GroupBoxLocation";
            this.GroupBoxLocation.Size = new System.Drawing.Size(385, 373);
            this.GroupBoxLocation.TabIndex = 27;
            this.GroupBoxLocation.TabStop = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(3, 16);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.CheckBoxUse);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panelLocation);
            this.splitContainer1.Size = new System.Drawing.Size(379, 354);
            this.splitContainer1.SplitterDistance = 48;
            this.splitContainer1.TabIndex = 0;
            // 
            // CheckBoxUse
            // 
            this.CheckBoxUse.AutoSize = true;
            this.CheckBoxUse.Location = new System.Drawing.Point(14, 17);
            this.CheckBoxUse.Name = "CheckBoxUse";
            this.CheckBoxUse.Size = new System.Drawing.Size(61, 17);
            this.CheckBoxUse.TabIndex = 0;
            this.CheckBoxUse.Text = "사용하기(&V)";
            this.CheckBoxUse.UseVisualStyleBackColor = true;
            this.CheckBoxUse.CheckedChanged += new System.EventHandler(this.CheckBoxUse_CheckedChanged);
            // 
            // panelLocation
            // 
            this.panelLocation.Controls.Add(this.comboBoxDistrict);
            this.panelLocation.Controls.Add(this.Title04);
            this.panelLocation.Controls.Add(this.ButtonLatitude);
            this.panelLocation.Controls.Add(this.ButtonLongitude);
            this.panelLocation.Controls.Add(this.Title00);
            this.panelLocation.Controls.Add(this.Title01);
            this.panelLocation.Controls.Add(this.ComboBoxOffSet);
            this.panelLocation.Controls.Add(this.TitleLongitude);
            this.panelLocation.Controls.Add(this.ComboBoxCountry);
            this.panelLocation.Controls.Add(this.TitleLatitude);
            this.panelLocation.Controls.Add(this.NumericUpDown00);
            this.panelLocation.Controls.Add(this.NumericUpDown03);
            this.panelLocation.Controls.Add(this.Title06);
            this.panelLocation.Controls.Add(this.Title03);
            this.panelLocation.Controls.Add(this.ComboBoxProvince);
            this.panelLocation.Controls.Add(this.Title07);
            this.panelLocation.Controls.Add(this.Title09);
            this.panelLocation.Controls.Add(this.NumericUpDown01);
            this.panelLocation.Controls.Add(this.NumericUpDown02);
            this.panelLocation.Controls.Add(this.Title08);
            this.panelLocation.Controls.Add(this.Title05);
            this.panelLocation.Controls.Add(this.Title02);
            this.panelLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLocation.Location = new System.Drawing.Point(0, 0);
            this.panelLocation.Name = "panelLocation";
            this.panelLocation.Size = new System.Drawing.Size(379, 302);
            this.panelLocation.TabIndex = 0;
            // 
            // comboBoxDistrict
            // 
            this.comboBoxDistrict.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDistrict.FormattingEnabled = true;
            this.comboBoxDistrict.Location = new System.Drawing.Point(106, 63);
            this.comboBoxDistrict.Name = "comboBoxDistrict";
            this.comboBoxDistrict.Size = new System.Drawing.Size(256, 21);
            this.comboBoxDistrict.TabIndex = 28;
            this.comboBoxDistrict.SelectedIndexChanged += new System.EventHandler(this.ComboBoxDistrict_SelectedIndexChanged);
            // 
            // Title04
            // 
            this.Title04.AutoSize = true;
            this.Title04.Location = new System.Drawing.Point(11, 67);
            this.Title04.Name = "Title04";
            this.Title04.Size = new System.Drawing.Size(24, 13);
            this.Title04.TabIndex = 27;
            this.Title04.Text = "지역/구명";
            // 
            // ButtonLatitude
            // 
            this.ButtonLatitude.Location = new System.Drawing.Point(284, 160);
            this.ButtonLatitude.Name = "ButtonLatitude";
            this.ButtonLatitude.Size = new System.Drawing.Size(20, 20);
            this.ButtonLatitude.TabIndex = 26;
            this.ButtonLatitude.Text = "W";
            this.ButtonLatitude.UseVisualStyleBackColor = true;
            this.ButtonLatitude.Visible = false;
            this.ButtonLatitude.Click += new System.EventHandler(this.ButtonLatitude_Click);
            // 
            // ButtonLongitude
            // 
            this.ButtonLongitude.Location = new System.Drawing.Point(284, 128);
            this.ButtonLongitude.Name = "ButtonLongitude";
            this.ButtonLongitude.Size = new System.Drawing.Size(20, 20);
            this.ButtonLongitude.TabIndex = 25;
            this.ButtonLongitude.Text = "N";
            this.ButtonLongitude.UseVisualStyleBackColor = true;
            this.ButtonLongitude.Visible = false;
            this.ButtonLongitude.Click += new System.EventHandler(this.ButtonLongitude_Click);
            // 
            // FormAstroSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(411, 439);
            this.Controls.Add(this.GroupBoxLocation);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAstroSettings";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "음력 / 24절기 설정";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormAstroSettings_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown03)).EndInit();
            this.GroupBoxLocation.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panelLocation.ResumeLayout(false);
            this.panelLocation.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Order matters here: the country and offset lists must be filled before
        /// SetDeviceAstroInfo selects indexes in them, and UpdateUILanguage runs last so the
        /// hemisphere labels follow the flags that the device data set.
        /// </summary>
        public FormAstroSettings(DeviceAstro01 device)
        {
            Use_Longitude = true;
            Use_Latitude = true;
            load = true;

            InitializeComponent();


            document_location = new DocumentLocation();
            countries = document_location.LoadCountries();
            UpdateComboBoxCountry();
            Setup_StaticOffSet();
            _device = device;
            // The panel stays disabled until CheckBoxUse is checked, which SetDeviceAstroInfo does
            // when the device has the location marked in use.
            panelLocation.Enabled = false;


            SetDeviceAstroInfo();

            UpdateUILanguage();
            // KeyPreview lets the form's KeyPress handler see ESC even when a child control has
            // focus.
            this.KeyPreview = true;
        }

        /// <summary>
        /// Copies the device's stored location into the controls. Header byte 2 bits 0x18 hold the
        /// use state: any nonzero value checks CheckBoxUse, but the values are read back only when
        /// the bits equal 0x08, the value ButtonOK_Click writes.
        /// </summary>
        void SetDeviceAstroInfo()
        {
            // device is null
            if (_device == null)
            {
                return;
            }

            // Is setted time sync
            int isSetted = _device.GetHeaderBlock()[2] & (0x03 << 3);

            if (isSetted != 0x00)
            {
                CheckBoxUse.Checked = true;

                // Yes, read setting
                if (isSetted == 0x08)
                {
                    // Read setting index
                    int[] countries_index = FindLocationIndices(_device);

                    // Setting the country index cascades through the country, province and
                    // district handlers, each filling the next list, selecting index 0 and finally
                    // loading the district's numbers and offset. The district handler sets load
                    // back to false when it finishes, so each of the three assignments below
                    // reruns part of that cascade.
                    load = true;
                    if (countries_index[0] != -1)
                    {
                        ComboBoxCountry.SelectedIndex = countries_index[0];
                        ComboBoxProvince.SelectedIndex = countries_index[1];
                        comboBoxDistrict.SelectedIndex = countries_index[2];

                        // Byte 38 overrides the hemisphere flags that the district values just
                        // set, so the labels follow the stored bits.
                        Use_Longitude = (_device.GetSettingsBlock()[38] & 0x01) != 0;
                        Use_Latitude = (_device.GetSettingsBlock()[38] & 0x10) != 0;

                        if (Use_Longitude)
                        {
                            Title07.Text = Language.GetInstance().GetResourceManager().GetString("TextNorth", Language.GetInstance().GetCulture());
                        }
                        else
                        {
                            Title07.Text = Language.GetInstance().GetResourceManager().GetString("TextSouth", Language.GetInstance().GetCulture());
                        }

                        if (Use_Latitude)
                        {
                            Title08.Text = Language.GetInstance().GetResourceManager().GetString("TextEast", Language.GetInstance().GetCulture());
                        }
                        else
                        {
                            Title08.Text = Language.GetInstance().GetResourceManager().GetString("TextWest", Language.GetInstance().GetCulture());
                        }
                    }
                    else
                    {
                        // Not match with database. Set to custom country
                        NumericUpDown00.Value = _device.GetSettingsBlock()[33];
                        NumericUpDown01.Value = _device.GetSettingsBlock()[34];
                        NumericUpDown02.Value = _device.GetSettingsBlock()[35];
                        NumericUpDown03.Value = _device.GetSettingsBlock()[36];

                        // Bytes 33 to 36 hold unsigned magnitudes, and the signs come from byte
                        // 38. With byte 33 = 37 and byte 38 = 0x10, NumericUpDown00 ends at -37
                        // labelled South while NumericUpDown02 stays positive, labelled East. load
                        // is still true, so these changes keep the empty selections.
                        Use_Longitude = (_device.GetSettingsBlock()[38] & 0x01) != 0;
                        Use_Latitude = (_device.GetSettingsBlock()[38] & 0x10) != 0;

                        if (Use_Longitude)
                        {
                            Title07.Text = Language.GetInstance().GetResourceManager().GetString("TextNorth", Language.GetInstance().GetCulture());
                        }
                        else
                        {
                            Title07.Text = Language.GetInstance().GetResourceManager().GetString("TextSouth", Language.GetInstance().GetCulture());
                            NumericUpDown00.Value = (-1) * NumericUpDown00.Value;
                        }

                        if (Use_Latitude)
                        {
                            Title08.Text = Language.GetInstance().GetResourceManager().GetString("TextEast", Language.GetInstance().GetCulture());
                        }
                        else
                        {
                            Title08.Text = Language.GetInstance().GetResourceManager().GetString("TextWest", Language.GetInstance().GetCulture());
                            NumericUpDown02.Value = (-1) * NumericUpDown02.Value;
                        }

                    }

                    // off set
                    int isChangedOffSet = _device.GetHeaderBlock()[3] & (0x01 << 6);
                    // Header byte 3 bit 0x40 marks a stored offset. Byte 39 is signed hours and
                    // byte 40 signed minutes; dividing minutes by 6 gives tenths of an hour. So 5
                    // and 30 give 55 tenths, 5.5 hours and index 34, while 0xFD and 0xE2 give -3
                    // and -30, then -35 tenths, -3.5 hours and index 16.
                    if (isChangedOffSet != 0x00)
                    {
                        // Is changed off set
                        sbyte timeSyncHour = (sbyte)_device.GetSettingsBlock()[39];
                        sbyte timeSyncMin = (sbyte)(((sbyte)_device.GetSettingsBlock()[40]) / 6);
                        float fTimeSync = ((float)(timeSyncHour * 10 + timeSyncMin)) / 10.0f;

                        ComboBoxOffSet.SelectedIndex = ConvertToIndexOffSet(fTimeSync);
                    }

                    // load becomes false only here and at the end of the district handler; until
                    // then, numeric changes never clear the location selections.
                    load = false;

                }
            }
        }



        //Read countries index for old model
        public static int[] FindLocationIndices(DeviceAstro01 device)
        {
            // Returns the country, province and district indexes of the first database district
            // whose Code, Start, End and Limit equal the device's signed degrees and minutes. All
            // three slots are -1 when the device is null or nothing matches. Being static, it
            // loads its own copy of the database.
            int[] reCountries = { -1, -1, -1 };
            bool flag = false;
            bool Use_Longitude = false;
            bool Use_Latitude = false;

            // device is null
            if (device == null)
            {
                return reCountries;
            }

            List<Country2> m_aCountries = (new DocumentLocation()).LoadCountries();

            int iDegree_lat = device.GetSettingsBlock()[33];
            int iMinute_lat = device.GetSettingsBlock()[34];
            int iDegree_long = device.GetSettingsBlock()[35];
            int iMinute_long = device.GetSettingsBlock()[36];
            Use_Longitude = (device.GetSettingsBlock()[38] & 0x01) != 0;
            Use_Latitude = (device.GetSettingsBlock()[38] & 0x10) != 0;

            // Signs are restored the way ButtonOK_Click stores them: a clear 0x01 bit negates the
            // first degree value, and a clear 0x10 bit negates the second.
            if (!Use_Longitude)
            {
                iDegree_lat = (-1) * iDegree_lat;
            }
            if (!Use_Latitude)
            {
                iDegree_long = (-1) * iDegree_long;
            }

            foreach (Country2 country in m_aCountries)
            {
                // flag breaks the outer loops once the inner loop has matched, so the first match
                // in database order wins.
                if (flag == true)
                {
                    break;
                }
                foreach (Province2 province in country.Provinces)
                {
                    if (flag == true)
                    {
                        break;
                    }
                    foreach (District2 district in province.Districts)
                    {
                        if (iDegree_lat == district.Code && iMinute_lat == district.Start && iDegree_long == district.End && iMinute_long == district.Limit)
                        {
                            // These positions are valid combo indexes because the combos are
                            // filled in list order.
                            reCountries[0] = m_aCountries.IndexOf(country);
                            reCountries[1] = country.Provinces.IndexOf(province);
                            reCountries[2] = province.Districts.IndexOf(district);
                            flag = true;
                            break;
                        }
                    }
                }
            }
            return reCountries;
        }

        /// <summary>
        /// Fills the country combo in list order; its indexes and the indexes of countries must
        /// stay aligned.
        /// </summary>
        void UpdateComboBoxCountry()
        {
            ComboBoxCountry.Items.Clear();
            foreach (Country2 country in countries)
            {
                ComboBoxCountry.Items.Add(country.Name);
            }
        }

        /// <summary>
        /// Sets country from the current combo selection, or to null when there is none, then
        /// rebuilds the province list. Clearing the items leaves the province combo with no
        /// selection.
        /// </summary>
        private void UpdateComboBoxProvince()
        {
            country = null;
            int selectCountryIndex = ComboBoxCountry.SelectedIndex;
            if (selectCountryIndex != -1)
            {
                country = countries[selectCountryIndex];
            }

            ComboBoxProvince.Items.Clear();
            if (country != null)
            {
                foreach (Province2 province in country.Provinces)
                {
                    ComboBoxProvince.Items.Add(province.Name);
                }
            }
        }

        /// <summary>
        /// Rebuilds the district list for the selected province. Unlike UpdateComboBoxProvince, it
        /// keeps the previous country when no country is selected; province is reset and set only
        /// from a valid province index.
        /// </summary>
        private void UpdateComboBoxDistrict()
        {
            int selectCountryIndex = ComboBoxCountry.SelectedIndex;
            if (selectCountryIndex != -1)
            {
                country = countries[selectCountryIndex];
            }
            if(country==null)
            {
                return;
            }
            province = null;
            int selectProvineIndex = ComboBoxProvince.SelectedIndex;
            if (selectProvineIndex != -1)
            {
                province = country.Provinces[selectProvineIndex];
            }

            comboBoxDistrict.Items.Clear();
            if (province != null)
            {
                foreach (District2 district in province.Districts)
                {
                    comboBoxDistrict.Items.Add(district.Label);
                }
            }
        }

        /// <summary>
        /// Rebuilds the province list, then selects its first entry to continue the cascade.
        /// Assigning an index a combo already has raises no SelectedIndexChanged, so at index 0 the
        /// province handler is called directly.
        /// </summary>
        private void ComboBoxCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateComboBoxProvince();

            if (ComboBoxCountry.SelectedIndex != -1)
            {
                if (ComboBoxProvince.SelectedIndex == 0)
                {
                    ComboBoxProvince_SelectedIndexChanged(sender, e);
                }
                else
                {
                    ComboBoxProvince.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Second step of the cascade: it finds the selected province, rebuilds the district list
        /// and selects the first district. When index 0 is already selected, it calls the district
        /// handler directly, for the same reason as the country handler.
        /// </summary>
        private void ComboBoxProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectCountryIndex = ComboBoxCountry.SelectedIndex;
            if (selectCountryIndex != -1)
            {
                country = countries[selectCountryIndex];
            }
            if (country == null)
            {
                return;
            }

            province = null;
            int selectProvineIndex = ComboBoxProvince.SelectedIndex;
            if (selectProvineIndex != -1)
            {
                province = country.Provinces[selectProvineIndex];
            }
            if (province != null)
            {
                UpdateComboBoxDistrict();

                if (ComboBoxCountry.SelectedIndex != -1 && ComboBoxProvince.SelectedIndex!=-1)
                {
                    if (comboBoxDistrict.SelectedIndex == 0)
                    {
                        ComboBoxDistrict_SelectedIndexChanged(sender, e);
                    }
                    else
                    {
                        comboBoxDistrict.SelectedIndex = 0;
                    }
                }
            }

        }
    

        /// <summary>
        /// Last step: it loads the selected district's Code, Start, End and Limit into the four
        /// numeric boxes and its Weight into the offset list. load is held true around the
        /// assignments so the value handlers keep the selections, then cleared so that later edits
        /// count as hand edits.
        /// </summary>
        private void ComboBoxDistrict_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectCountryIndex = ComboBoxCountry.SelectedIndex;
            if (selectCountryIndex != -1)
            {
                country = countries[selectCountryIndex];
            }
            if (country == null)
            {
                return;
            }

            province = null;
            int selectProvinceIndex = ComboBoxProvince.SelectedIndex;
            if (selectProvinceIndex != -1)
            {
                province = country.Provinces[selectProvinceIndex];
            }
            if (province == null)
            {
                return;
            }

            district = null;
            int selectDistrictIndex = comboBoxDistrict.SelectedIndex;
            if (selectDistrictIndex != -1)
            {
                district = province.Districts[selectDistrictIndex];
            }

            if (district != null)
            {
                load = true;

                // Value is set, not Text: Mono's NumericUpDown drops the first Text set on a box
                // whose text never changed. The Value handlers then update the hemisphere labels
                // and flags.
                NumericUpDown00.Value = district.Code;
                NumericUpDown01.Value = district.Start;
                NumericUpDown02.Value = district.End;
                NumericUpDown03.Value = district.Limit;


                // A Weight of 9.0 gives index (int)(2 * 20.5) = 41.
                ComboBoxOffSet.SelectedIndex = ConvertToIndexOffSet(district.Weight);

                load = false;
            }
        }

        /// <summary>
        /// A hand edit detaches the numbers from the database entry by clearing all three
        /// selections; clearing the country runs its handler, which empties the province list. The
        /// sign then picks the North/South label and Use_Longitude. At zero the sign says nothing,
        /// so ButtonLongitude is shown and the flag keeps its last value.
        /// </summary>
        private void numericUpDown00_ValueChanged(object sender, EventArgs e)
        {
            if (!load)
            {
                ComboBoxCountry.SelectedIndex = -1;
                ComboBoxProvince.SelectedIndex = -1;
                comboBoxDistrict.SelectedIndex = -1;
            }
            ButtonLongitude.Visible = false;
            if (NumericUpDown00.Value > 0)
            {
                Title07.Text = Language.GetInstance().GetResourceManager().GetString("TextNorth", Language.GetInstance().GetCulture());
                Use_Longitude = true;
            }
            else if (NumericUpDown00.Value < 0)
            {
                Title07.Text = Language.GetInstance().GetResourceManager().GetString("TextSouth", Language.GetInstance().GetCulture());
                Use_Longitude = false;
            }
            else
            {
                ButtonLongitude.Visible = true;
            }
        }

        /// <summary>
        /// Minute edits only clear the selections and never change the hemisphere.
        /// </summary>
        private void numericUpDown01_ValueChanged(object sender, EventArgs e)
        {
            if (!load)
            {
                ComboBoxCountry.SelectedIndex = -1;
                ComboBoxProvince.SelectedIndex = -1;
                comboBoxDistrict.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Works like numericUpDown00_ValueChanged for the ±180 box: the sign picks East/West and
        /// Use_Latitude, and zero shows ButtonLatitude instead.
        /// </summary>
        private void numericUpDown02_ValueChanged(object sender, EventArgs e)
        {
            if (!load)
            {
                ComboBoxCountry.SelectedIndex = -1;
                ComboBoxProvince.SelectedIndex = -1;
                comboBoxDistrict.SelectedIndex = -1;
            }
            ButtonLatitude.Visible = false;
            if (NumericUpDown02.Value > 0)
            {
                Title08.Text = Language.GetInstance().GetResourceManager().GetString("TextEast", Language.GetInstance().GetCulture());
                Use_Latitude = true;
            }
            else if (NumericUpDown02.Value < 0)
            {
                Title08.Text = Language.GetInstance().GetResourceManager().GetString("TextWest", Language.GetInstance().GetCulture());
                Use_Latitude = false;
            }
            else
            {
                ButtonLatitude.Visible = true;
            }
        }

        /// <summary>
        /// Works like numericUpDown01_ValueChanged for the second minutes box.
        /// </summary>
        private void numericUpDown03_ValueChanged(object sender, EventArgs e)
        {
            if (!load)
            {
                ComboBoxCountry.SelectedIndex = -1;
                ComboBoxProvince.SelectedIndex = -1;
                comboBoxDistrict.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Does nothing; the chosen offset is read only in ButtonOK_Click.
        /// </summary>
        private void ComboBoxOffSet_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Maps an offset in hours to its ComboBoxOffSet index, at half an hour per step from -11.5
        /// at index 0. The cast truncates toward zero, so 5.75 gives (int)34.5 = 34, the 5.5 entry.
        /// </summary>
        private int ConvertToIndexOffSet(float offSet)
        {
            float minOffSet = -11.5f;
            return (int)(2 * (offSet - minOffSet));
        }

        /// <summary>
        /// Inverse of ConvertToIndexOffSet. For example, index 23 gives 0.0 and index 47 gives +12.0.
        /// </summary>
        private float ConvertIndexToOffSet(int index)
        {
            float minOffSet = -11.5f;
            return minOffSet + (index * 0.5f);
        }

        /// <summary>
        /// Leaves both device blocks untouched.
        /// </summary>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Dispose();
        }

        /// <summary>
        /// Writes the controls back into the device. Header byte 2 bits 0x18 are cleared first, so
        /// with CheckBoxUse unchecked the only change is that the location is no longer marked in
        /// use, and bytes 33 to 40 keep their old contents.
        /// </summary>
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // device is null: there is nothing to write, so the dialog just closes
            if (_device == null)
            {
                this.DialogResult = DialogResult.OK;
                this.Dispose();
                return;
            }

            // clear use timesync
            _device.GetHeaderBlock()[2] = 
                (byte)(_device.GetHeaderBlock()[2] & (~(byte)(0x18)));

            if (CheckBoxUse.Checked)
            {
                // Yes, use timesync
                _device.GetHeaderBlock()[2] = (byte)(_device.GetHeaderBlock()[2] | (byte)(0x08));

                // Degrees are stored as magnitudes. The signs go to byte 38 from the flags rather
                // than from the values, so a zero degree value keeps the hemisphere chosen with
                // ButtonLongitude or ButtonLatitude.
                _device.GetSettingsBlock()[33] =
                    (NumericUpDown00.Value > 0) ? (byte)(NumericUpDown00.Value) : (byte)(-1 * NumericUpDown00.Value);
                _device.GetSettingsBlock()[34] = (byte)(NumericUpDown01.Value);
                _device.GetSettingsBlock()[35] =
                    (NumericUpDown02.Value > 0) ? (byte)(NumericUpDown02.Value) : (byte)(-1 * NumericUpDown02.Value);
                _device.GetSettingsBlock()[36] = (byte)(NumericUpDown03.Value);

                _device.GetSettingsBlock()[38] = 0;
                if (Use_Longitude)
                {
                    _device.GetSettingsBlock()[38] = (byte)(_device.GetSettingsBlock()[38] | (byte)(0x01));
                }

                if (Use_Latitude)
                {
                    _device.GetSettingsBlock()[38] = (byte)(_device.GetSettingsBlock()[38] | (byte)(0x10));
                }

                // Bit 0x40 is always set here, so SetDeviceAstroInfo reads the offset back
                // whenever the location is in use.
                _device.GetHeaderBlock()[3] = (byte)(_device.GetHeaderBlock()[3] | (byte)(0x40));

                // Offsets are multiples of 0.5 and exact in float, so the tenths are exact, and C#
                // % keeps the dividend's sign. 5.5 gives 55, a minutes part of 5 and hours 5,
                // stored as 5 and 30. -3.5 gives -35, -5 and -3, stored as 0xFD and 0xE2.
                // Multiplying tenths by 6 gives minutes.
                float offSet = ConvertIndexToOffSet(ComboBoxOffSet.SelectedIndex);
                int iTimeSyncTenths = (int)(10 * offSet);
                int timeSyncMinutes = iTimeSyncTenths % 10;
                int timeSyncHours = (iTimeSyncTenths - timeSyncMinutes) / 10;

                _device.GetSettingsBlock()[39] = (byte)timeSyncHours;
                _device.GetSettingsBlock()[40] = (byte)(timeSyncMinutes * 6);

                // Called only after all bytes are written, with the current local time.
                _device.CalculateSchedule(DateTime.Now);
            }

            this.DialogResult = DialogResult.OK;
            this.Dispose();
        }

        /// <summary>
        /// The location panel is usable only while the box is checked. When SetDeviceAstroInfo
        /// checks it, this handler also enables the panel.
        /// </summary>
        private void CheckBoxUse_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBoxUse.Checked)
            {
                panelLocation.Enabled = true;
            }
            else
            {
                panelLocation.Enabled = false;
            }
        }

        /// <summary>
        /// Reachable only while NumericUpDown00 is zero, since only then is the button visible. It
        /// toggles Use_Longitude, which ButtonOK_Click writes as bit 0x01, together with the
        /// North/South label.
        /// </summary>
        private void ButtonLongitude_Click(object sender, EventArgs e)
        {
            if (Use_Longitude)
            {
                Use_Longitude = false;
                ButtonLongitude.Text = "S";
                Title07.Text = Language.GetInstance().GetResourceManager().GetString("TextSouth", Language.GetInstance().GetCulture());

            }
            else
            {
                Use_Longitude = true;
                ButtonLongitude.Text = "N";
                Title07.Text = Language.GetInstance().GetResourceManager().GetString("TextNorth", Language.GetInstance().GetCulture());

            }
        }

        /// <summary>
        /// Visible only while NumericUpDown02 is zero. It toggles Use_Latitude, written as bit
        /// 0x10, together with its East/West label.
        /// </summary>
        private void ButtonLatitude_Click(object sender, EventArgs e)
        {
            if (Use_Latitude)
            {
                Use_Latitude = false;
                ButtonLatitude.Text = "E";
                Title08.Text = Language.GetInstance().GetResourceManager().GetString("TextWest", Language.GetInstance().GetCulture());
            }
            else
            {
                Use_Latitude = true;
                ButtonLatitude.Text = "W";
                Title08.Text = Language.GetInstance().GetResourceManager().GetString("TextEast", Language.GetInstance().GetCulture());
            }
        }

        /// <summary>
        /// Adds 48 entries, with i from -23 to 24 standing for i/2 hours, so index = i + 23 and
        /// offsets run from -11.5 to +12, matching ConvertToIndexOffSet. Only positive values get a
        /// plus, since negatives carry their own minus. Index 23 is the zero offset.
        /// </summary>
        private void Setup_StaticOffSet()
        {
            for (int i = -23; i <= 24; i++)
            {
                ComboBoxOffSet.Items.Add("UTC " + ((i > 0) ? "+ " : "") + ((float)i) / 2.0f + " Hour");
            }
            ComboBoxOffSet.SelectedIndex = 23;
        }
        /// <summary>
        /// Replaces the designer texts with resource strings for the current culture. The
        /// hemisphere labels follow Use_Longitude and Use_Latitude, so this must run after
        /// SetDeviceAstroInfo has set them.
        /// </summary>
        private void UpdateUILanguage()
        {
            Language language = Language.GetInstance();
            this.Text = language.GetResourceManager().GetString("TitleAstroSettings", language.GetCulture());
            CheckBoxUse.Text = language.GetResourceManager().GetString("TextUse", language.GetCulture());
            Title00.Text = language.GetResourceManager().GetString("TextCountry", language.GetCulture());
            Title01.Text = language.GetResourceManager().GetString("TextProvince", language.GetCulture());
            Title04.Text = language.GetResourceManager().GetString("TextDistrict", language.GetCulture());
            Title02.Text = language.GetResourceManager().GetString("TextLongitude", language.GetCulture());
            Title03.Text = language.GetResourceManager().GetString("TextLatitude", language.GetCulture());
            if (Use_Longitude)
            {
                Title07.Text = language.GetResourceManager().GetString("TextNorth", language.GetCulture());
            }
            else
            {
                Title07.Text = language.GetResourceManager().GetString("TextSouth", language.GetCulture());
            }
            if (Use_Latitude)
            {
                Title08.Text = language.GetResourceManager().GetString("TextEast", language.GetCulture());
            }
            else
            {
                Title08.Text = language.GetResourceManager().GetString("TextWest", language.GetCulture());
            }
            Title06.Text = language.GetResourceManager().GetString("TextTimeOffset", language.GetCulture());
            ButtonOK.Text = language.GetResourceManager().GetString("TextOK", language.GetCulture());
            ButtonCancel.Text = language.GetResourceManager().GetString("TextCancel", language.GetCulture());
        }


        /// <summary>
        /// Character 27 closes the dialog as Cancel, like ButtonCancel. KeyPreview, set in the
        /// constructor, lets this fire whichever control has focus.
        /// </summary>
        private void FormAstroSettings_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27) // ESC
            {
                this.DialogResult = DialogResult.Cancel;
                this.Dispose();
            }
        }
    }
}
