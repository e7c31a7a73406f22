/*
 * Lets the user pick one of four interface languages. The constructor fills the list by switching
 * the shared Language instance through indices 0 to 3 and reading each culture's display name. It
 * then restores the stored index and labels the controls in that culture. OK copies the selection
 * into Settings and Cancel only closes. Both handlers set the dialog result and then dispose the
 * form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Timer
{
    /// <summary>
    /// Dialog that picks the program's language index (0 to 3, the ones Language.SetCulture knows).
    /// OK stores it with Settings.SetParameter; the caller then applies and saves it with
    /// Settings.ApplyLanguage(). Cancel leaves the index as it was.
    /// </summary>
    public class FormSettingsPCSoftware : Form
    {
        /// <summary>
        /// Nothing here assigns it, so it stays null and Dispose passes straight to the base Form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label TitleLanguage;
        private System.Windows.Forms.ComboBox ComboBoxLanguage;
        private System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.Button ButtonCancel;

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
            this.TitleLanguage = new System.Windows.Forms.Label();
            this.ComboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // TitleLanguage
            // 
            this.TitleLanguage.AutoSize = true;
            this.TitleLanguage.Location = new System.Drawing.Point(12, 15);
            this.TitleLanguage.Name = "TitleLanguage";
            this.TitleLanguage.Size = new System.Drawing.Size(55, 13);
            this.TitleLanguage.TabIndex = 0;
            // 
            // ComboBoxLanguage
            // 
            this.ComboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxLanguage.FormattingEnabled = true;
            this.ComboBoxLanguage.Location = new System.Drawing.Point(80, 12);
            this.ComboBoxLanguage.Name = "ComboBoxLanguage";
            this.ComboBoxLanguage.Size = new System.Drawing.Size(228, 21);
            this.ComboBoxLanguage.TabIndex = 1;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(152, 50);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 2;
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(233, 50);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 3;
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // FormSettingsPCSoftware
            // 
            this.AcceptButton = this.ButtonOK;
            this.CancelButton = this.ButtonCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 85);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.ComboBoxLanguage);
            this.Controls.Add(this.TitleLanguage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSettingsPCSoftware";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public FormSettingsPCSoftware()
        {
            InitializeComponent();
            // FillLanguages runs first because its loop switches the shared culture through every
            // index. The labels come out in the right language only after it restores the stored
            // one.
            FillLanguages();
            UpdateUILanguage();
        }

        /// <summary>
        /// Lists each index by the name of the culture SetCulture gives for it, then sets the
        /// culture back to the stored index (as Program.Main applied it) and selects that index.
        /// </summary>
        private void FillLanguages()
        {
            Language language = Language.GetInstance();
            // Example: with stored index 2, the culture goes 0, 1, 2, 3, four names are listed,
            // the culture goes back to 2, and item 2 is selected.
            for (int i = 0; i <= 3; i++)
            {
                language.SetCulture(i);
                ComboBoxLanguage.Items.Add(language.GetCulture().DisplayName);
            }
            language.SetCulture(Settings.GetParameter());
            // An index read from the file outside 0 to 3 selects nothing.
            if (Settings.GetParameter() >= 0 && Settings.GetParameter() < ComboBoxLanguage.Items.Count)
            {
                ComboBoxLanguage.SelectedIndex = Settings.GetParameter();
            }
        }

        private void UpdateUILanguage()
        {
            Language language = Language.GetInstance();
            this.Text = language.GetResourceManager().GetString("TitleSoftwareSettings", language.GetCulture());
            TitleLanguage.Text = language.GetResourceManager().GetString("TextLanguage", language.GetCulture());
            ButtonOK.Text = language.GetResourceManager().GetString("TextOK", language.GetCulture());
            ButtonCancel.Text = language.GetResourceManager().GetString("TextCancel", language.GetCulture());
        }

        /// <summary>
        /// Enter reaches this handler too, since ButtonOK is the AcceptButton; Escape reaches
        /// ButtonCancel_Click as the CancelButton.
        /// </summary>
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // With nothing selected the stored index stays as it was.
            if (ComboBoxLanguage.SelectedIndex != -1)
            {
                // The list is a DropDownList, so any selection is an index from 0 to 3, one
                // FillLanguages passed to SetCulture.
                Settings.SetParameter(ComboBoxLanguage.SelectedIndex);
            }
            this.DialogResult = DialogResult.OK;
            this.Dispose();
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Dispose();
        }
    }
}
