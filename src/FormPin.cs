/*
 * Asks the user for a numeric PIN in a small fixed modal window with a masked, starred input box,
 * and stores the PIN in the device's settings block. The constructor keeps the device, builds the
 * controls and then puts in localized button captions. PromptForPin shows the window modally. The
 * OK handler writes the PIN as two bytes and sets a flag, which PromptForPin reads to return OK;
 * Cancel leaves the block untouched.
 */
namespace Timer
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Drawing;
    using global::System.Windows.Forms;
    
    public class FormPin : global::System.Windows.Forms.Form
    {
        private global::System.ComponentModel.IContainer components;
        
        private global::System.Windows.Forms.Label label1;
        
        private global::System.Windows.Forms.MaskedTextBox textBox;
        
        private global::System.Windows.Forms.Button okButton;
        
        private global::System.Windows.Forms.Button cancelButton;
        
        private DeviceAstro01 device;
        
        private bool okFlag;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.label1 = new global::System.Windows.Forms.Label();
            this.textBox = new global::System.Windows.Forms.MaskedTextBox();
            this.okButton = new global::System.Windows.Forms.Button();
            this.cancelButton = new global::System.Windows.Forms.Button();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new global::System.Drawing.Point(10, 19);
            this.label1.Name = StringResources.ResourceLookup.GetString(28734);
            this.label1.Size = new global::System.Drawing.Size(22, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = StringResources.ResourceLookup.GetString(28754);
            this.textBox.Location = new global::System.Drawing.Point(38, 16);
            this.textBox.Mask = StringResources.ResourceLookup.GetString(28764);
            this.textBox.Name = StringResources.ResourceLookup.GetString(28776);
            this.textBox.PasswordChar = '*';
            this.textBox.Size = new global::System.Drawing.Size(98, 20);
            this.textBox.TabIndex = 1;
            this.textBox.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
            this.okButton.Location = new global::System.Drawing.Point(30, 48);
            this.okButton.Name = StringResources.ResourceLookup.GetString(28812);
            this.okButton.Size = new global::System.Drawing.Size(50, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = StringResources.ResourceLookup.GetString(28832);
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new global::System.EventHandler(okButton_Click);
            this.cancelButton.Location = new global::System.Drawing.Point(86, 48);
            this.cancelButton.Name = StringResources.ResourceLookup.GetString(28846);
            this.cancelButton.Size = new global::System.Drawing.Size(50, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = StringResources.ResourceLookup.GetString(28874);
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new global::System.EventHandler(cancelButton_Click);
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new global::System.Drawing.Size(150, 83);
            base.ControlBox = false;
            base.Controls.Add(cancelButton);
            base.Controls.Add(okButton);
            base.Controls.Add(textBox);
            base.Controls.Add(label1);
            base.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            this.Name = StringResources.ResourceLookup.GetString(28888);
            base.ShowIcon = false;
            base.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringResources.ResourceLookup.GetString(28906);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
        
        public FormPin(DeviceAstro01 dev)
        {
            device = dev;
            InitializeComponent();
            ChangeLanguage();
        }
        
        private void okButton_Click(object sender, global::System.EventArgs e)
        {
            // An empty box stores PIN 0.
            ushort num = 0;
            if (textBox.Text != "")
            {
                num = ushort.Parse(textBox.Text);
            }
            // Stored high byte first at offsets 28 and 29: PIN 1234 is 0x04D2, so byte 28 becomes
            // 4 and byte 29 becomes 210.
            device.GetSettingsBlock()[28] = (byte)(num >> 8);
            device.GetSettingsBlock()[29] = (byte)(num & 255);
            // PromptForPin checks this flag, not DialogResult, to decide between OK and Cancel.
            okFlag = true;
            this.DialogResult = DialogResult.OK;
            base.Dispose();
        }
        
        public global::System.Windows.Forms.DialogResult PromptForPin()
        {
            ShowDialog();
            if (okFlag)
            {
                return global::System.Windows.Forms.DialogResult.OK;
            }
            return global::System.Windows.Forms.DialogResult.Cancel;
        }
        
        private void cancelButton_Click(object sender, global::System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            base.Dispose();
        }

        /// <summary>
        /// Replaces the button captions set in InitializeComponent, so it must run after it, as the
        /// constructor does.
        /// </summary>
        private void ChangeLanguage()
        {
            Language language = Language.GetInstance();
            this.okButton.Text = language.GetResourceManager().GetString(StringResources.ResourceLookup.GetString(28916), language.GetCulture());
            this.cancelButton.Text = language.GetResourceManager().GetString(StringResources.ResourceLookup.GetString(28930), language.GetCulture());
        }
    }
}
