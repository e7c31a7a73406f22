/*
 * A dialog reads the prayer settings out of the device's header and settings byte arrays into its
 * controls when it is built, and writes them back into the arrays the same getters return when OK
 * is clicked. The check box gates the whole panel, and the method list decides whether the two
 * angle boxes can be edited. Cancel writes nothing, and both buttons set DialogResult and then
 * dispose the form.
 */
using System;
using System.Windows.Forms;

namespace Timer
{
    /// <summary>
    /// Dialog that turns the England prayer-time settings on or off (header[3] bit 5) and edits
    /// the method in settings 42 (0..6) with the Fajr and Isha angles of method 6 in settings 43
    /// and 44, as the DEVICE15 summary shows them. The blocks change only on OK.
    /// </summary>
    public class FormENNamazSettings : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox CheckBoxUse;
        private System.Windows.Forms.Panel panelPrayer;
        private System.Windows.Forms.Label labelMethod;
        private System.Windows.Forms.ComboBox comboBoxMethod;
        private System.Windows.Forms.Label labelFajr;
        private System.Windows.Forms.NumericUpDown numericFajr;
        private System.Windows.Forms.Label labelIsha;
        private System.Windows.Forms.NumericUpDown numericIsha;
        private System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.Button ButtonCancel;

        private DeviceAstro01 _device;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.CheckBoxUse = new System.Windows.Forms.CheckBox();
            this.panelPrayer = new System.Windows.Forms.Panel();
            this.labelMethod = new System.Windows.Forms.Label();
            this.comboBoxMethod = new System.Windows.Forms.ComboBox();
            this.labelFajr = new System.Windows.Forms.Label();
            this.numericFajr = new System.Windows.Forms.NumericUpDown();
            this.labelIsha = new System.Windows.Forms.Label();
            this.numericIsha = new System.Windows.Forms.NumericUpDown();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericFajr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericIsha)).BeginInit();
            this.panelPrayer.SuspendLayout();
            this.SuspendLayout();
            // 
            // CheckBoxUse
            // 
            this.CheckBoxUse.AutoSize = true;
            this.CheckBoxUse.Location = new System.Drawing.Point(15, 12);
            this.CheckBoxUse.Name = "CheckBoxUse";
            this.CheckBoxUse.TabIndex = 0;
            this.CheckBoxUse.CheckedChanged += new System.EventHandler(this.CheckBoxUse_CheckedChanged);
            // 
            // panelPrayer
            // 
            this.panelPrayer.Controls.Add(this.labelMethod);
            this.panelPrayer.Controls.Add(this.comboBoxMethod);
            this.panelPrayer.Controls.Add(this.labelFajr);
            this.panelPrayer.Controls.Add(this.numericFajr);
            this.panelPrayer.Controls.Add(this.labelIsha);
            this.panelPrayer.Controls.Add(this.numericIsha);
            this.panelPrayer.Enabled = false;
            this.panelPrayer.Location = new System.Drawing.Point(12, 38);
            this.panelPrayer.Name = "panelPrayer";
            this.panelPrayer.Size = new System.Drawing.Size(296, 85);
            this.panelPrayer.TabIndex = 1;
            // 
            // labelMethod
            // 
            this.labelMethod.AutoSize = true;
            this.labelMethod.Location = new System.Drawing.Point(3, 6);
            this.labelMethod.Name = "labelMethod";
            this.labelMethod.TabIndex = 0;
            // 
            // comboBoxMethod
            // 
            this.comboBoxMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMethod.Location = new System.Drawing.Point(70, 3);
            this.comboBoxMethod.Name = "comboBoxMethod";
            this.comboBoxMethod.Size = new System.Drawing.Size(220, 21);
            this.comboBoxMethod.TabIndex = 1;
            this.comboBoxMethod.SelectedIndexChanged += new System.EventHandler(this.comboBoxMethod_SelectedIndexChanged);
            // 
            // labelFajr
            // 
            this.labelFajr.AutoSize = true;
            this.labelFajr.Location = new System.Drawing.Point(3, 33);
            this.labelFajr.Name = "labelFajr";
            this.labelFajr.TabIndex = 2;
            // 
            // numericFajr
            // 
            this.numericFajr.Location = new System.Drawing.Point(140, 30);
            this.numericFajr.Maximum = new decimal(new int[] { 90, 0, 0, 0 });
            this.numericFajr.Name = "numericFajr";
            this.numericFajr.Size = new System.Drawing.Size(50, 20);
            this.numericFajr.TabIndex = 3;
            this.numericFajr.Value = new decimal(new int[] { 18, 0, 0, 0 });
            // 
            // labelIsha
            // 
            this.labelIsha.AutoSize = true;
            this.labelIsha.Location = new System.Drawing.Point(3, 60);
            this.labelIsha.Name = "labelIsha";
            this.labelIsha.TabIndex = 4;
            // 
            // numericIsha
            // 
            this.numericIsha.Location = new System.Drawing.Point(140, 57);
            this.numericIsha.Maximum = new decimal(new int[] { 90, 0, 0, 0 });
            this.numericIsha.Name = "numericIsha";
            this.numericIsha.Size = new System.Drawing.Size(50, 20);
            this.numericIsha.TabIndex = 5;
            this.numericIsha.Value = new decimal(new int[] { 17, 0, 0, 0 });
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(152, 135);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 2;
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(233, 135);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 3;
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // FormENNamazSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 170);
            this.Controls.Add(this.CheckBoxUse);
            this.Controls.Add(this.panelPrayer);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.ButtonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormENNamazSettings";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.numericFajr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericIsha)).EndInit();
            this.panelPrayer.ResumeLayout(false);
            this.panelPrayer.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public FormENNamazSettings(DeviceAstro01 device)
        {
            _device = device;
            InitializeComponent();
            // This runs after InitializeComponent because it sets text on controls created there.
            // It also runs before the SelectedIndex assignments because it adds the seven combo
            // items, and setting an index on an empty list throws.
            UpdateUILanguage();
            // With the settings off the dialog shows method 0 and the designer angles 18 and 17.
            comboBoxMethod.SelectedIndex = 0;
            // Mask 0x20 tests one flag bit. For example, a header byte of 0x25 gives 0x20, so the
            // settings count as on.
            if ((_device.GetHeaderBlock()[3] & 0x20) != 0)
            {
                // Setting Checked raises CheckedChanged, and that handler enables the panel.
                CheckBoxUse.Checked = true;
                // The stored method must be 0..6 to match the seven items. The assignment raises
                // SelectedIndexChanged, which enables the angle boxes only for 6.
                comboBoxMethod.SelectedIndex = _device.GetSettingsBlock()[42];
                // The stored angles must lie within the boxes' 0..90 range, or setting Value
                // throws.
                numericFajr.Value = _device.GetSettingsBlock()[43];
                numericIsha.Value = _device.GetSettingsBlock()[44];
            }
        }

        private void CheckBoxUse_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the panel also disables every control inside it.
            panelPrayer.Enabled = CheckBoxUse.Checked;
        }

        private void comboBoxMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only method 6 takes its angles from settings 43 and 44.
            numericFajr.Enabled = numericIsha.Enabled = comboBoxMethod.SelectedIndex == 6;
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Dispose();
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // The bit is cleared first so an unchecked box leaves it off, while the other bits
            // survive. For example, 0x25 becomes 0x05. With the box unchecked, settings 42..44
            // keep their old bytes.
            _device.GetHeaderBlock()[3] = (byte)(_device.GetHeaderBlock()[3] & ~0x20);
            if (CheckBoxUse.Checked)
            {
                _device.GetHeaderBlock()[3] = (byte)(_device.GetHeaderBlock()[3] | 0x20);
                _device.GetSettingsBlock()[42] = (byte)comboBoxMethod.SelectedIndex;
                // The boxes hold whole numbers from 0 to 90, so the cast to byte keeps the value.
                _device.GetSettingsBlock()[43] = (byte)numericFajr.Value;
                _device.GetSettingsBlock()[44] = (byte)numericIsha.Value;
            }
            this.DialogResult = DialogResult.OK;
            this.Dispose();
        }

        private void UpdateUILanguage()
        {
            Language language = Language.GetInstance();
            this.Text = language.GetResourceManager().GetString("Prayer_TitleEngland", language.GetCulture());
            CheckBoxUse.Text = language.GetResourceManager().GetString("TextUse", language.GetCulture());
            labelMethod.Text = language.GetResourceManager().GetString("Prayer_Method", language.GetCulture());
            // Item i is filled from resource "Prayer_MethodName" + i, so each list index equals
            // the method number stored in settings 42.
            for (int i = 0; i <= 6; i++)
            {
                comboBoxMethod.Items.Add(language.GetResourceManager().GetString("Prayer_MethodName" + i, language.GetCulture()));
            }
            labelFajr.Text = language.GetResourceManager().GetString("Prayer_FajrAngle", language.GetCulture());
            labelIsha.Text = language.GetResourceManager().GetString("Prayer_IshaAngle", language.GetCulture());
            ButtonOK.Text = language.GetResourceManager().GetString("TextOK", language.GetCulture());
            ButtonCancel.Text = language.GetResourceManager().GetString("TextCancel", language.GetCulture());
        }
    }
}
