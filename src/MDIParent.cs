using System;
using System.Collections.Generic;
using System.Drawing;
using System.Management;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Resources;

namespace Timer
{
	/// <summary>
	/// This is the main MDI window. It hosts one device document form at a time, and static fields
	/// share the device code, mode, levels and battery values with other forms.
	/// </summary>
	public class MDIParent : Form
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.MenuStrip menuStripMain;

		private System.Windows.Forms.ToolStrip toolStripMain;

		private System.Windows.Forms.StatusStrip statusStripMain;

		private System.Windows.Forms.ToolStripSeparator toolStrip1Seperator01;

		private System.Windows.Forms.ToolStripSeparator fileSeperator1;

		private System.Windows.Forms.ToolStripSeparator fileSeperator2;

		private System.Windows.Forms.ToolStripSeparator fileSeperator3;

		private System.Windows.Forms.ToolStripSeparator editSeperator1;

		private System.Windows.Forms.ToolStripMenuItem printSetupToolStripMenuItem;

		private System.Windows.Forms.ToolStripSeparator editSeperator2;

		private System.Windows.Forms.ToolStripSeparator helpSeperator1;

		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMessage;

		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem fileMenuNew;

		private System.Windows.Forms.ToolStripMenuItem fileMenuOpen;

		private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem fileMenuSaveAs;

		private System.Windows.Forms.ToolStripMenuItem filePrint;

		private System.Windows.Forms.ToolStripMenuItem filePrintPreview;

		private System.Windows.Forms.ToolStripMenuItem fileMenuExit;

		private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem redoToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem contentsToolStripMenuItem;

		private System.Windows.Forms.ToolStripButton newToolStripButton;

		private System.Windows.Forms.ToolStripButton openToolStripButton;

		private System.Windows.Forms.ToolStripButton saveToolStripButton;

		private System.Windows.Forms.ToolTip toolTipMain;

		private System.Windows.Forms.ToolStripMenuItem deviceToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem deviceSettingsToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem optionsFormSettings;

		private System.Windows.Forms.ToolStripButton toolStripButtonSimulate;

		private System.Windows.Forms.ToolStripSeparator toolStrip1Seperator02;

		private System.Windows.Forms.ToolStripButton toolStripButtonWriteDevice;

		private System.Windows.Forms.ToolStripMenuItem softwareSettingsToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem turkeyPrayerTimesToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem englandPrayerTimesToolStripMenuItem;

		private ToolStripStatusLabel statusBatteryMin;

		private ToolStripStatusLabel toolStripStatusLabel2;


        #region Properties

        public static eDeviceCode GetDeviceCode()
        {
            return MDIParent.deviceCode;
        }

        public static void SetDeviceCode(eDeviceCode deviceCodeNew)
        {
            MDIParent.deviceCode = deviceCodeNew;
        }

        public static byte GetCurrentLevel()
        {
            return MDIParent.currentLevel;
        }

        public static void SetCurrentLevel(byte num)
        {
            MDIParent.currentLevel = num;
        }

        #region Param

        public static int GetPendingState()
        {
            return MDIParent.pendingState;
        }

        #region PendingState

        public static void SetPendingState(int pendingStateNew)
        {
            lock (new object())
            {
                MDIParent.pendingState = pendingStateNew;
            }
        }

        #endregion

        public static int GetDeviceMode()
        {
            return MDIParent.deviceMode;
        }

        #region DeviceMode

        public static void SetDeviceMode(int deviceModeNew)
        {
            // Nothing happens unless the mode actually changes. Since deviceMode starts at -1, the
            // first call with any other value always runs the update.
            if (MDIParent.deviceMode != deviceModeNew)
            {
                if (MDIParent.writeDeviceButton != null)
                {
                    MDIParent.writeDeviceButton.Visible = (deviceModeNew != 0);
                }

                // Mode 0 hides the write button and battery label and resets both battery values
                // to -1, so stale readings do not survive a switch back.
                if (deviceModeNew == 0)
                {
                    if (MDIParent.batteryMinLabel != null)
                    {
                        MDIParent.batteryMinLabel.Visible = false;
                    }

                    MDIParent.batteryMin = -1;
                    MDIParent.batteryMax = -1;
                }

                MDIParent.deviceMode = deviceModeNew;
                // The level is first reset to the default. In mode 1 it is then raised to the
                // maximum level, but only when the maximum exceeds the default. fileMenuNew_Click
                // repeats the same rule.
                MDIParent.SetCurrentLevel(MDIParent.defaultLevel);

                if (MDIParent.GetDeviceMode() == 1)
                {
                    if (MDIParent.GetMaxLevel() > MDIParent.defaultLevel)
                    {
                        MDIParent.SetCurrentLevel(MDIParent.GetMaxLevel());
                    }
                }

                // The form is refreshed only after the mode and level are both stored, so
                // UpdateDeviceMode and UpdateLevel read the new values.
                if (MDIParent.form != null)
                {
                    MDIParent.form.UpdateDeviceMode();
                    MDIParent.form.UpdateLevel();
                }
            }
        }

        #endregion

        #region StatusIndex

        public static int GetStatusIndex()
        {
            return MDIParent.batteryMin;
        }

        public static void SetStatusIndex(int batteryMin)
        {
            // The label's visibility is only touched when the value changes and the label exists.
            // Any nonzero value, including -1, makes it visible.
            if ((MDIParent.batteryMin != batteryMin) && (MDIParent.batteryMinLabel != null))
            {
                MDIParent.batteryMinLabel.Visible = (batteryMin != 0);
            }

            MDIParent.batteryMin = batteryMin;
        }

        #endregion

        #region LastIndex

        public static int GetLastIndex()
        {
            return MDIParent.batteryMax;
        }

        public static void SetLastIndex(int batteryMax)
        {
            MDIParent.batteryMax = batteryMax;
        }

        #endregion

        #region MaxLevel

        public static byte GetMaxLevel()
        {
            return MDIParent.maxLevel;
        }

        public static void SetMaxLevel(byte num)
        {
            MDIParent.maxLevel = num;
        }

        #endregion

        #region DefaultLevel

        public static byte GetDefaultLevel()
        {
            return MDIParent.defaultLevel;
        }

        public static void SetDefaultLevel(byte num)
        {
            MDIParent.defaultLevel = num;
        }

        #endregion

        #endregion

        public static DeviceAstro01 CurrentDevice;

        #endregion

        private static FormDeviceAstro01 form;

        /// <summary>
        /// A value of -1 marks pendingState, deviceMode and the two battery values as not yet set.
        /// </summary>
        private static int pendingState = -1;

        private static int deviceMode = -1;

        private static int batteryMin = -1;

        private static int batteryMax = -1;

        private static ToolStripButton writeDeviceButton;

        private static ToolStripStatusLabel batteryMinLabel;

        private static byte maxLevel;

        private static byte defaultLevel;

        private static byte currentLevel;

        private bool skipDeviceSelection;

        private static eDeviceCode deviceCode;

        private string fileName;

        private bool saveAs;

        private string saveDirectory;

        private string saveFileName;

        public MDIParent()
        {
            this.fileName = "";
            this.saveDirectory = "";
            this.saveFileName = "";
            this.InitializeComponent();
            this.LocalizeControls();
            // These static fields let the static setters reach this form's controls. They must be
            // assigned after InitializeComponent has created the controls and before SetDeviceMode
            // or SetStatusIndex can run.
            MDIParent.writeDeviceButton = this.toolStripButtonWriteDevice;
            MDIParent.batteryMinLabel = this.statusBatteryMin;
            new FormDeviceCommunication();
            // The constructor opens a first empty document, which also shows the device selection
            // dialog at startup.
            this.fileMenuNew_Click(null, null);
        }

        private void fileMenuNew_Click(object sender, EventArgs e)
        {
            if (MDIParent.form != null)
            {
                // The prompt only appears when the form has channels and unsaved changes. Cancel,
                // or Yes followed by a failed save, aborts the new document; No discards the
                // changes.
                if ((MDIParent.form.GetChannelList().Count != 0) && MDIParent.form.IsModified())
                {
                    DialogResult dialogResult = MessageBox.Show(Language.GetInstance().GetResourceManager().GetString(StringResources.ResourceLookup.GetString(3302), Language.GetInstance().GetCulture()), Language.GetInstance().GetResourceManager().GetString(StringResources.ResourceLookup.GetString(3344), Language.GetInstance().GetCulture()), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Cancel)
                    {
                        return;
                    }

                    if (dialogResult == DialogResult.Yes)
                    {
                        if (!this.SaveFile())
                        {
                            return;
                        }
                    }
                }
            }

            if (!this.skipDeviceSelection)
            {
                new FormDeviceSelection().ShowDialog();
            }

            // The previous document form is disposed before its replacement is built, after any
            // save it needed has finished above.
            if (MDIParent.form != null)
            {
                MDIParent.form.Dispose();
            }

            MDIParent.SetCurrentLevel(MDIParent.defaultLevel);

            if (MDIParent.GetDeviceMode() == 1)
            {
                if (MDIParent.GetMaxLevel() > MDIParent.defaultLevel)
                {
                    MDIParent.SetCurrentLevel(MDIParent.GetMaxLevel());
                }
            }

            switch (MDIParent.GetDeviceCode())
            {
                case (eDeviceCode.Default):
                    this.turkeyPrayerTimesToolStripMenuItem.Visible = false;
                    this.englandPrayerTimesToolStripMenuItem.Visible = false;
                    break;
                case (eDeviceCode.Page2Astro):
                    this.turkeyPrayerTimesToolStripMenuItem.Visible = false;
                    this.englandPrayerTimesToolStripMenuItem.Visible = false;
                    break;
                case eDeviceCode.Page2AstroPlus:
                    this.turkeyPrayerTimesToolStripMenuItem.Visible = true;
                    this.englandPrayerTimesToolStripMenuItem.Visible = false;
                    break;
                case eDeviceCode.Page2AstroDTLite:
                    this.turkeyPrayerTimesToolStripMenuItem.Visible = false;
                    this.englandPrayerTimesToolStripMenuItem.Visible = true;
                    break;
                // Page2AstroDT and Page2AstroTV leave both prayer-time items as they were set for
                // the previous document.
                case eDeviceCode.Page2AstroDT:
                    break;
                case eDeviceCode.Page2AstroTV:
                    break;
            }

            // The device is rebuilt from the current default level, so SetDefaultLevel must
            // already hold the value for the selected device.
            MDIParent.CurrentDevice = new DeviceAstro01(MDIParent.defaultLevel);
            MDIParent.CurrentDevice.GetHeaderBlock()[5] = 69;
            MDIParent.CurrentDevice.GetHeaderBlock()[6] = 1;
            MDIParent.form = new FormDeviceAstro01(MDIParent.CurrentDevice, this.toolStripStatusLabelMessage);
            MDIParent.form.MdiParent = this;
            MDIParent.form.WindowState = FormWindowState.Maximized;
            // The form is shown as a maximized MDI child before InitializeNew is called on it.
            MDIParent.form.Show();
            MDIParent.form.InitializeNew();
            // An empty fileName makes the next plain Save ask for a path.
            this.fileName = "";
        }

        private void OpenFile()
        {
            if (MDIParent.form != null)
            {
                if ((MDIParent.form.GetChannelList().Count != 0) && MDIParent.form.IsModified())
                {
                    DialogResult dialogResult = MessageBox.Show(Language.GetInstance().GetResourceManager().GetString(StringResources.ResourceLookup.GetString(3370), Language.GetInstance().GetCulture()), Language.GetInstance().GetResourceManager().GetString(StringResources.ResourceLookup.GetString(3412), Language.GetInstance().GetCulture()), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Cancel)
                    {
                        return;
                    }

                    if (dialogResult == DialogResult.Yes)
                    {
                        if (!this.SaveFile())
                        {
                            return;
                        }
                    }
                }
            }

            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                openFileDialog.Filter = StringResources.ResourceLookup.GetString(3438);
                // An empty file name is treated like a cancelled dialog.
                if ((openFileDialog.ShowDialog(this) == DialogResult.OK) && (openFileDialog.FileName != ""))
                {
                    char[] separator = { '.' };
                    // The extension is the text after the last dot of the name. For example
                    // "plan.p2ast" splits into "plan" and "p2ast", which selects Page2Astro with
                    // default level 100. A name with no dot yields the whole name and falls to the
                    // unknown-type message. The comparisons are case-sensitive.
                    string[] extArray = openFileDialog.SafeFileName.Split(separator);
                    string ext = extArray[extArray.Length - 1].Trim();
                    if (ext == "page1")
                    {
                        MDIParent.SetDefaultLevel(24);
                        MDIParent.SetDeviceCode(eDeviceCode.Default);
                    }
                    else if (ext == "p2ast")
                    {
                        MDIParent.SetDefaultLevel(100);
                        MDIParent.SetDeviceCode(eDeviceCode.Page2Astro);
                    }
                    else if (ext == "p2astplus")
                    {
                        MDIParent.SetDefaultLevel(56);
                        MDIParent.SetDeviceCode(eDeviceCode.Page2AstroPlus);
                    }
                    else if (ext == "p2astdt")
                    {
                        MDIParent.SetDefaultLevel(56);
                        MDIParent.SetDeviceCode(eDeviceCode.Page2AstroDTLite);
                    }
                    else if (ext == "RGB")
                    {
                        // RGB files are refused with a message, and the current document is left
                        // untouched.
                        MessageBox.Show(Language.GetInstance().GetResourceManager().GetString(StringResources.ResourceLookup.GetString(3532), Language.GetInstance().GetCulture()), Language.GetInstance().GetResourceManager().GetString(StringResources.ResourceLookup.GetString(3600), Language.GetInstance().GetCulture()), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    else
                    {
                        MessageBox.Show(Language.GetInstance().GetResourceManager().GetString(StringResources.ResourceLookup.GetString(3620), Language.GetInstance().GetCulture()), Language.GetInstance().GetResourceManager().GetString(StringResources.ResourceLookup.GetString(3650), Language.GetInstance().GetCulture()), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }

                    // The old form is closed and disposed only once the extension has been
                    // accepted. An unknown type returns above with the current document intact.
                    if (MDIParent.form != null)
                    {
                        MDIParent.form.Close();
                        MDIParent.form.Dispose();
                    }

                    // Clearing the field before the call below means fileMenuNew_Click finds no
                    // form and skips its own save prompt, so the user is asked at most once per
                    // open.
                    MDIParent.form = null;
                    // The flag makes fileMenuNew_Click skip the device selection dialog, so the
                    // device code and default level set from the file extension above stay in
                    // force. It is reset right after so a later New asks again.
                    this.skipDeviceSelection = true;
                    this.fileMenuNew_Click(null, null);
                    this.skipDeviceSelection = false;
                    // This must come after fileMenuNew_Click, which replaces MDIParent.form with a
                    // fresh form built for the chosen device; the file is loaded into that new
                    // form.
                    MDIParent.form.OpenFile(openFileDialog.FileName);
                    this.fileName = openFileDialog.FileName;
                }
            }
        }
        
        private bool SaveFile()
        {
            bool saveFileOk = false;

            // This branch covers no form, no channels, or an unmodified document outside Save As,
            // and the method returns false. Save As still proceeds when nothing has changed.
            if ((MDIParent.form == null) || (MDIParent.form.GetChannelList().Count == 0) || (!MDIParent.form.IsModified() && !this.saveAs))
            {
            }
            else if ((this.fileName == "") || this.saveAs)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();

                // Save As on a document that already has a path opens the dialog in that file's
                // directory with its name. If the path has no backslash, the dialog keeps its
                // defaults.
                if (this.saveAs && (this.fileName != ""))
                {
                    if (this.SplitFilePath())
                    {
                        saveFileDialog.InitialDirectory = this.saveDirectory;
                        saveFileDialog.FileName = this.saveFileName;
                    }
                }
                else
                {
                    saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    saveFileDialog.FileName = "";
                }
                
                saveFileDialog.AddExtension = true;
                // This generic filter is the fallback. The four device codes below replace it, and
                // Page2AstroDT and Page2AstroTV keep it.
                saveFileDialog.Filter = StringResources.ResourceLookup.GetString(3670);
                if (MDIParent.GetDeviceCode() == eDeviceCode.Default)
                {
                    saveFileDialog.Filter = StringResources.ResourceLookup.GetString(3724);
                }
                else if (MDIParent.GetDeviceCode() == eDeviceCode.Page2Astro)
                {
                    saveFileDialog.Filter = StringResources.ResourceLookup.GetString(3778);
                }
                else if (MDIParent.GetDeviceCode() == eDeviceCode.Page2AstroPlus)
                {
                    saveFileDialog.Filter = StringResources.ResourceLookup.GetString(3832);
                }
                else if (MDIParent.GetDeviceCode() == eDeviceCode.Page2AstroDTLite)
                {
                    saveFileDialog.Filter = StringResources.ResourceLookup.GetString(3886);
                }

                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.Title = StringResources.ResourceLookup.GetString(3946);
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // An empty file name counts as not saved.
                    if (saveFileDialog.FileName != "")
                    {
                        saveFileOk = MDIParent.form.SaveFile(saveFileDialog.FileName);
                    }
                }

                // fileName changes only after a successful write, so a cancelled or failed Save As
                // keeps the previous path.
                if (saveFileOk)
                {
                    this.fileName = saveFileDialog.FileName;
                }

                saveFileDialog.Dispose();
            }
            else
            {
                saveFileOk = MDIParent.form.SaveFile(this.fileName);
            }

            if (saveFileOk)
            {
                // The confirmation is appended to the existing status text rather than replacing
                // it.
                this.toolStripStatusLabelMessage.Text = this.toolStripStatusLabelMessage.Text + "\n\n" + Language.GetInstance().Localize(StringResources.ResourceLookup.GetString(3988)) + StringResources.ResourceLookup.GetString(4008);
            }

            return saveFileOk;
        }

        private void fileMenuSaveAs_Click(object sender, EventArgs e)
        {
            // The flag forces the dialog path in SaveFile and is cleared afterwards so later plain
            // saves reuse fileName.
            this.saveAs = true;
            this.SaveFile();
            this.saveAs = false;
        }

        private void fileMenuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void deviceSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The settings dialogs below need a device to edit and do nothing without one.
            if (MDIParent.CurrentDevice == null)
            {
                return;
            }

            FormDeviceSettings formDeviceSettings = new FormDeviceSettings(MDIParent.CurrentDevice);
            formDeviceSettings.ShowDialog();
        }

        private void optionsFormSettings_Click(object sender, EventArgs e)
        {
            if (MDIParent.CurrentDevice == null)
            {
                return;
            }

            FormAstroSettings formAstroSettings = new FormAstroSettings(MDIParent.CurrentDevice);
            formAstroSettings.ShowDialog();
        }

        private void simulateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MDIParent.form != null)
            {
                // Focus moves to commitControl before Simulate runs.
                MDIParent.form.commitControl.Focus();
                MDIParent.form.Simulate();
            }
        }

        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
            this.SaveFile();
        }

        private void openToolStripButton_Click(object sender, EventArgs e)
        {
            this.OpenFile();
        }

        private void fileMenuOpen_Click(object sender, EventArgs e)
        {
            this.OpenFile();
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SaveFile();
        }

        private void toolStripButtonWriteDevice_Click(object sender, EventArgs e)
        {
            // The summary dialog needs both the document form and the device.
            if ((MDIParent.form != null) && (MDIParent.CurrentDevice != null))
            {
                FormSummary formSummary = new FormSummary(MDIParent.form, MDIParent.CurrentDevice);
                formSummary.ShowDialog();
            }
        }

        private void MDIParent_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((MDIParent.form != null) && (MDIParent.form.GetChannelList().Count != 0) && MDIParent.form.IsModified())
            {
                DialogResult dialogResult = MessageBox.Show(Language.GetInstance().GetResourceManager().GetString(StringResources.ResourceLookup.GetString(4018), Language.GetInstance().GetCulture()), Language.GetInstance().GetResourceManager().GetString(StringResources.ResourceLookup.GetString(4060), Language.GetInstance().GetCulture()), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // Cancel, or Yes followed by a failed save, keeps the application open.
                if (dialogResult == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }

                if (dialogResult == DialogResult.Yes)
                {
                    if (!this.SaveFile())
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else
                {
                    // Pending state 2 is set only when the user discards changes. A successful
                    // save or an unmodified document leaves it unchanged.
                    MDIParent.SetPendingState(2);
                }
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormAbout formAbout = new FormAbout();
            formAbout.ShowDialog();
        }

        private void LocalizeControls()
        {
            Language language = Language.GetInstance();
            this.Text = language.GetResourceManager().GetString(StringResources.ResourceLookup.GetString(4086), language.GetCulture());
            this.fileToolStripMenuItem.Text = language.GetResourceManager().GetString(StringResources.ResourceLookup.GetString(4108), language.GetCulture());
            this.fileMenuNew.Text = language.GetResourceManager().GetString(StringResources.ResourceLookup.GetString(4126), language.GetCulture());
            this.fileMenuOpen.Text = language.GetResourceManager().GetString(StringResources.ResourceLookup.GetString(4142), language.GetCulture());
            this.saveToolStripMenuItem.Text = language.GetResourceManager().GetString(StringResources.ResourceLookup.GetString(4162), language.GetCulture());
            this.fileMenuSaveAs.Text = language.GetResourceManager().GetString(StringResources.ResourceLookup.GetString(4180), language.GetCulture());
            this.fileMenuExit.Text = language.GetResourceManager().GetString(StringResources.ResourceLookup.GetString(4202), language.GetCulture());
            this.editToolStripMenuItem.Text = language.GetResourceManager().GetString(StringResources.ResourceLookup.GetString(4220), language.GetCulture());
            this.deviceToolStripMenuItem.Text = language.GetResourceManager().GetString(StringResources.ResourceLookup.GetString(4238), language.GetCulture());
            this.deviceSettingsToolStripMenuItem.Text = language.GetResourceManager().GetString(StringResources.ResourceLookup.GetString(4260), language.GetCulture());
            this.optionsFormSettings.Text = language.GetResourceManager().GetString(StringResources.ResourceLookup.GetString(4298), language.GetCulture());
            this.helpToolStripMenuItem.Text = language.GetResourceManager().GetString(StringResources.ResourceLookup.GetString(4334), language.GetCulture());
            this.aboutToolStripMenuItem.Text = language.GetResourceManager().GetString(StringResources.ResourceLookup.GetString(4352), language.GetCulture());
            this.newToolStripButton.Text = language.GetResourceManager().GetString(StringResources.ResourceLookup.GetString(4372), language.GetCulture());
            this.newToolStripButton.Text = language.GetResourceManager().GetString(StringResources.ResourceLookup.GetString(4388), language.GetCulture());
            this.openToolStripButton.Text = language.GetResourceManager().GetString(StringResources.ResourceLookup.GetString(4404), language.GetCulture());
            this.saveToolStripButton.Text = language.GetResourceManager().GetString(StringResources.ResourceLookup.GetString(4424), language.GetCulture());
            this.toolStripButtonSimulate.Text = language.GetResourceManager().GetString(StringResources.ResourceLookup.GetString(4442), language.GetCulture());
            this.toolStripButtonWriteDevice.Text = language.GetResourceManager().GetString(StringResources.ResourceLookup.GetString(4468), language.GetCulture());
            this.softwareSettingsToolStripMenuItem.Text = language.GetResourceManager().GetString(StringResources.ResourceLookup.GetString(4500), language.GetCulture());
            this.contentsToolStripMenuItem.Text = language.GetResourceManager().GetString(StringResources.ResourceLookup.GetString(4546), language.GetCulture());
            this.turkeyPrayerTimesToolStripMenuItem.Text = language.GetResourceManager().GetString(StringResources.ResourceLookup.GetString(4572), language.GetCulture());
            this.englandPrayerTimesToolStripMenuItem.Text = language.GetResourceManager().GetString(StringResources.ResourceLookup.GetString(4608), language.GetCulture());
        }

        private void softwareSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new FormSettingsPCSoftware().ShowDialog();
            // The language is applied before LocalizeControls runs, so both this form and the
            // child form read strings for the new culture.
            Settings.ApplyLanguage();
            this.LocalizeControls();
            if (MDIParent.form != null)
            {
                MDIParent.form.LocalizeControls();
            }
        }

        private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Help parameter 0 opens one help file and any other value opens the other.
            if (Settings.GetParameter() == 0)
            {
                Help.ShowHelp(this, StringResources.ResourceLookup.GetString(4644));
            }
            else
            {
                Help.ShowHelp(this, StringResources.ResourceLookup.GetString(4668));
            }
        }

        private void turkeyPrayerTimesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MDIParent.CurrentDevice == null)
            {
                return;
            }

            FormTRNamazSettings formTRNamazSettings = new FormTRNamazSettings(MDIParent.CurrentDevice);
            formTRNamazSettings.ShowDialog();
        }

        private void englandPrayerTimesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MDIParent.CurrentDevice == null)
            {
                return;
            }

            FormENNamazSettings formENNamazSettings = new FormENNamazSettings(MDIParent.CurrentDevice);
            formENNamazSettings.ShowDialog();
        }

        private Boolean SplitFilePath()
        {
            String[] Patharray;
            bool result = false;
            // Both outputs are cleared first, so a false result never leaves a previous path
            // behind.
            this.saveDirectory = "";
            this.saveFileName = "";

            // split path into two path and name
            if (this.fileName != "")
            {
                // Only backslashes split the path. For example "C:\data\plan.p2ast" gives the
                // directory "C:\data\" with its trailing backslash and the name "plan.p2ast".
                Patharray = this.fileName.Split('\\');
                // check the file name path array character size, it must be greater than 1
                if ((Patharray != null) && (Patharray.Length > 1))
                {
                    // convert whole path array to 2 strings, the directory and the file name
                    for (int i = 0; i < Patharray.Length - 1; i++)
                        this.saveDirectory = this.saveDirectory + Patharray[i] + '\\';
                    this.saveFileName = Patharray[Patharray.Length - 1];

                    // everything ok, return true
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Disposing the container also disposes the tooltip created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MDIParent));
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMenuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMenuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSeperator1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMenuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSeperator2 = new System.Windows.Forms.ToolStripSeparator();
            this.filePrint = new System.Windows.Forms.ToolStripMenuItem();
            this.filePrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.printSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSeperator3 = new System.Windows.Forms.ToolStripSeparator();
            this.fileMenuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editSeperator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editSeperator2 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.softwareSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsFormSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.turkeyPrayerTimesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englandPrayerTimesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpSeperator1 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.newToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1Seperator01 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip1Seperator02 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSimulate = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonWriteDevice = new System.Windows.Forms.ToolStripButton();
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusBatteryMin = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolTipMain = new System.Windows.Forms.ToolTip(this.components);
            this.menuStripMain.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.statusStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.deviceToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = StringResources.ResourceLookup.GetString(4700);
            this.menuStripMain.Size = new System.Drawing.Size(810, 24);
            this.menuStripMain.TabIndex = 0;
            this.menuStripMain.Text = StringResources.ResourceLookup.GetString(4722);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuNew,
            this.fileMenuOpen,
            this.fileSeperator1,
            this.saveToolStripMenuItem,
            this.fileMenuSaveAs,
            this.fileSeperator2,
            this.filePrint,
            this.filePrintPreview,
            this.printSetupToolStripMenuItem,
            this.fileSeperator3,
            this.fileMenuExit});
            this.fileToolStripMenuItem.ImageTransparentColor = System.Drawing.SystemColors.ActiveBorder;
            this.fileToolStripMenuItem.Name = StringResources.ResourceLookup.GetString(4744);
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
            this.fileToolStripMenuItem.Text = StringResources.ResourceLookup.GetString(4764);
            // 
            // fileMenuNew
            // 
            this.fileMenuNew.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.ResourceLookup.GetString(4780))));
            this.fileMenuNew.ImageTransparentColor = System.Drawing.Color.Black;
            this.fileMenuNew.Name = StringResources.ResourceLookup.GetString(4836);
            this.fileMenuNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.fileMenuNew.Size = new System.Drawing.Size(150, 22);
            this.fileMenuNew.Text = StringResources.ResourceLookup.GetString(4880);
            this.fileMenuNew.Click += new System.EventHandler(this.fileMenuNew_Click);
            // 
            // fileMenuOpen
            // 
            this.fileMenuOpen.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.ResourceLookup.GetString(4894))));
            this.fileMenuOpen.ImageTransparentColor = System.Drawing.Color.Black;
            this.fileMenuOpen.Name = StringResources.ResourceLookup.GetString(4952);
            this.fileMenuOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.fileMenuOpen.Size = new System.Drawing.Size(150, 22);
            this.fileMenuOpen.Text = StringResources.ResourceLookup.GetString(4998);
            this.fileMenuOpen.Click += new System.EventHandler(this.fileMenuOpen_Click);
            // 
            // fileSeperator1
            // 
            this.fileSeperator1.Name = StringResources.ResourceLookup.GetString(5008);
            this.fileSeperator1.Size = new System.Drawing.Size(147, 6);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.ResourceLookup.GetString(5050))));
            this.saveToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.saveToolStripMenuItem.Name = StringResources.ResourceLookup.GetString(5108);
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.saveToolStripMenuItem.Text = StringResources.ResourceLookup.GetString(5154);
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // fileMenuSaveAs
            // 
            this.fileMenuSaveAs.Name = StringResources.ResourceLookup.GetString(5172);
            this.fileMenuSaveAs.Size = new System.Drawing.Size(150, 22);
            this.fileMenuSaveAs.Text = StringResources.ResourceLookup.GetString(5222);
            this.fileMenuSaveAs.Click += new System.EventHandler(this.fileMenuSaveAs_Click);
            // 
            // fileSeperator2
            // 
            this.fileSeperator2.Name = StringResources.ResourceLookup.GetString(5254);
            this.fileSeperator2.Size = new System.Drawing.Size(147, 6);
            // 
            // filePrint
            // 
            this.filePrint.Enabled = false;
            this.filePrint.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.ResourceLookup.GetString(5296))));
            this.filePrint.ImageTransparentColor = System.Drawing.Color.Black;
            this.filePrint.Name = StringResources.ResourceLookup.GetString(5356);
            this.filePrint.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.filePrint.Size = new System.Drawing.Size(150, 22);
            this.filePrint.Text = StringResources.ResourceLookup.GetString(5404);
            // 
            // filePrintPreview
            // 
            this.filePrintPreview.Enabled = false;
            this.filePrintPreview.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.ResourceLookup.GetString(5420))));
            this.filePrintPreview.ImageTransparentColor = System.Drawing.Color.Black;
            this.filePrintPreview.Name = StringResources.ResourceLookup.GetString(5494);
            this.filePrintPreview.Size = new System.Drawing.Size(150, 22);
            this.filePrintPreview.Text = StringResources.ResourceLookup.GetString(5556);
            // 
            // printSetupToolStripMenuItem
            // 
            this.printSetupToolStripMenuItem.Enabled = false;
            this.printSetupToolStripMenuItem.Name = StringResources.ResourceLookup.GetString(5588);
            this.printSetupToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.printSetupToolStripMenuItem.Text = StringResources.ResourceLookup.GetString(5646);
            // 
            // fileSeperator3
            // 
            this.fileSeperator3.Name = StringResources.ResourceLookup.GetString(5672);
            this.fileSeperator3.Size = new System.Drawing.Size(147, 6);
            // 
            // fileMenuExit
            // 
            this.fileMenuExit.Name = StringResources.ResourceLookup.GetString(5714);
            this.fileMenuExit.Size = new System.Drawing.Size(150, 22);
            this.fileMenuExit.Text = StringResources.ResourceLookup.GetString(5760);
            this.fileMenuExit.Click += new System.EventHandler(this.fileMenuExit_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripMenuItem,
            this.redoToolStripMenuItem,
            this.editSeperator1,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.editSeperator2,
            this.selectAllToolStripMenuItem,
            this.softwareSettingsToolStripMenuItem});
            this.editToolStripMenuItem.Name = StringResources.ResourceLookup.GetString(5776);
            this.editToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.editToolStripMenuItem.Text = StringResources.ResourceLookup.GetString(5796);
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Enabled = false;
            this.undoToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.ResourceLookup.GetString(5816))));
            this.undoToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.undoToolStripMenuItem.Name = StringResources.ResourceLookup.GetString(5874);
            this.undoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.undoToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.undoToolStripMenuItem.Text = StringResources.ResourceLookup.GetString(5920);
            // 
            // redoToolStripMenuItem
            // 
            this.redoToolStripMenuItem.Enabled = false;
            this.redoToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.ResourceLookup.GetString(5934))));
            this.redoToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.redoToolStripMenuItem.Name = StringResources.ResourceLookup.GetString(5992);
            this.redoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.redoToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.redoToolStripMenuItem.Text = StringResources.ResourceLookup.GetString(6038);
            // 
            // editSeperator1
            // 
            this.editSeperator1.Name = StringResources.ResourceLookup.GetString(6052);
            this.editSeperator1.Size = new System.Drawing.Size(180, 6);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Enabled = false;
            this.cutToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.ResourceLookup.GetString(6094))));
            this.cutToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.cutToolStripMenuItem.Name = StringResources.ResourceLookup.GetString(6150);
            this.cutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.cutToolStripMenuItem.Text = StringResources.ResourceLookup.GetString(6194);
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Enabled = false;
            this.copyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.ResourceLookup.GetString(6206))));
            this.copyToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.copyToolStripMenuItem.Name = StringResources.ResourceLookup.GetString(6264);
            this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.copyToolStripMenuItem.Text = StringResources.ResourceLookup.GetString(6310);
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Enabled = false;
            this.pasteToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.ResourceLookup.GetString(6324))));
            this.pasteToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.pasteToolStripMenuItem.Name = StringResources.ResourceLookup.GetString(6384);
            this.pasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.pasteToolStripMenuItem.Text = StringResources.ResourceLookup.GetString(6432);
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // editSeperator2
            // 
            this.editSeperator2.Name = StringResources.ResourceLookup.GetString(6448);
            this.editSeperator2.Size = new System.Drawing.Size(180, 6);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Enabled = false;
            this.selectAllToolStripMenuItem.Name = StringResources.ResourceLookup.GetString(6490);
            this.selectAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.selectAllToolStripMenuItem.Text = StringResources.ResourceLookup.GetString(6546);
            // 
            // softwareSettingsToolStripMenuItem
            // 
            this.softwareSettingsToolStripMenuItem.Name = StringResources.ResourceLookup.GetString(6572);
            this.softwareSettingsToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.softwareSettingsToolStripMenuItem.Text = StringResources.ResourceLookup.GetString(6646);
            this.softwareSettingsToolStripMenuItem.Click += new System.EventHandler(this.softwareSettingsToolStripMenuItem_Click);
            // 
            // deviceToolStripMenuItem
            // 
            this.deviceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deviceSettingsToolStripMenuItem,
            this.optionsFormSettings,
            this.turkeyPrayerTimesToolStripMenuItem,
            this.englandPrayerTimesToolStripMenuItem});
            this.deviceToolStripMenuItem.Name = StringResources.ResourceLookup.GetString(6690);
            this.deviceToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.deviceToolStripMenuItem.Text = StringResources.ResourceLookup.GetString(6714);
            // 
            // deviceSettingsToolStripMenuItem
            // 
            this.deviceSettingsToolStripMenuItem.Name = StringResources.ResourceLookup.GetString(6730);
            this.deviceSettingsToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.deviceSettingsToolStripMenuItem.Text = StringResources.ResourceLookup.GetString(6794);
            this.deviceSettingsToolStripMenuItem.Click += new System.EventHandler(this.deviceSettingsToolStripMenuItem_Click);
            // 
            // optionsFormSettings
            // 
            this.optionsFormSettings.Name = StringResources.ResourceLookup.GetString(6826);
            this.optionsFormSettings.Size = new System.Drawing.Size(154, 22);
            this.optionsFormSettings.Text = StringResources.ResourceLookup.GetString(6890);
            this.optionsFormSettings.Click += new System.EventHandler(this.optionsFormSettings_Click);
            // 
            // turkeyPrayerTimesToolStripMenuItem
            // 
            this.turkeyPrayerTimesToolStripMenuItem.Name = StringResources.ResourceLookup.GetString(6922);
            this.turkeyPrayerTimesToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.turkeyPrayerTimesToolStripMenuItem.Text = StringResources.ResourceLookup.GetString(6990);
            this.turkeyPrayerTimesToolStripMenuItem.Click += new System.EventHandler(this.turkeyPrayerTimesToolStripMenuItem_Click);
            // 
            // englandPrayerTimesToolStripMenuItem
            // 
            this.englandPrayerTimesToolStripMenuItem.Name = StringResources.ResourceLookup.GetString(7022);
            this.englandPrayerTimesToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.englandPrayerTimesToolStripMenuItem.Text = StringResources.ResourceLookup.GetString(7090);
            this.englandPrayerTimesToolStripMenuItem.Click += new System.EventHandler(this.englandPrayerTimesToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contentsToolStripMenuItem,
            this.helpSeperator1,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = StringResources.ResourceLookup.GetString(7122);
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.helpToolStripMenuItem.Text = StringResources.ResourceLookup.GetString(7142);
            // 
            // contentsToolStripMenuItem
            // 
            this.contentsToolStripMenuItem.Name = StringResources.ResourceLookup.GetString(7160);
            this.contentsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F1)));
            this.contentsToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.contentsToolStripMenuItem.Text = StringResources.ResourceLookup.GetString(7214);
            this.contentsToolStripMenuItem.Click += new System.EventHandler(this.contentsToolStripMenuItem_Click);
            // 
            // helpSeperator1
            // 
            this.helpSeperator1.Name = StringResources.ResourceLookup.GetString(7236);
            this.helpSeperator1.Size = new System.Drawing.Size(165, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = StringResources.ResourceLookup.GetString(7278);
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.aboutToolStripMenuItem.Text = StringResources.ResourceLookup.GetString(7326);
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStripMain
            // 
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripButton,
            this.openToolStripButton,
            this.saveToolStripButton,
            this.toolStrip1Seperator01,
            this.toolStripButtonSimulate,
            this.toolStrip1Seperator02,
            this.toolStripButtonWriteDevice});
            this.toolStripMain.Location = new System.Drawing.Point(0, 24);
            this.toolStripMain.Name = StringResources.ResourceLookup.GetString(7364);
            this.toolStripMain.Size = new System.Drawing.Size(810, 25);
            this.toolStripMain.TabIndex = 1;
            this.toolStripMain.Text = StringResources.ResourceLookup.GetString(7386);
            // 
            // newToolStripButton
            // 
            this.newToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.newToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.ResourceLookup.GetString(7408))));
            this.newToolStripButton.ImageTransparentColor = System.Drawing.Color.Black;
            this.newToolStripButton.Name = StringResources.ResourceLookup.GetString(7460);
            this.newToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.newToolStripButton.Text = StringResources.ResourceLookup.GetString(7500);
            this.newToolStripButton.Click += new System.EventHandler(this.fileMenuNew_Click);
            // 
            // openToolStripButton
            // 
            this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.ResourceLookup.GetString(7512))));
            this.openToolStripButton.ImageTransparentColor = System.Drawing.Color.Black;
            this.openToolStripButton.Name = StringResources.ResourceLookup.GetString(7566);
            this.openToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.openToolStripButton.Text = StringResources.ResourceLookup.GetString(7608);
            this.openToolStripButton.Click += new System.EventHandler(this.openToolStripButton_Click);
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.ResourceLookup.GetString(7616))));
            this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Black;
            this.saveToolStripButton.Name = StringResources.ResourceLookup.GetString(7670);
            this.saveToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.saveToolStripButton.Text = StringResources.ResourceLookup.GetString(7712);
            this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
            // 
            // toolStrip1Seperator01
            // 
            this.toolStrip1Seperator01.Name = StringResources.ResourceLookup.GetString(7728);
            this.toolStrip1Seperator01.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStrip1Seperator02
            // 
            this.toolStrip1Seperator02.Name = StringResources.ResourceLookup.GetString(7770);
            this.toolStrip1Seperator02.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonSimulate
            // 
            this.toolStripButtonSimulate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSimulate.Image = Properties.Resources.simulate;
            this.toolStripButtonSimulate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSimulate.Name = StringResources.ResourceLookup.GetString(7812);
            this.toolStripButtonSimulate.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSimulate.Text = StringResources.ResourceLookup.GetString(7862);
            this.toolStripButtonSimulate.Click += new System.EventHandler(this.simulateToolStripMenuItem_Click);
            // 
            // toolStripButtonWriteDevice
            // 
            this.toolStripButtonWriteDevice.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonWriteDevice.Image = Properties.Resources.writeDevice;
            this.toolStripButtonWriteDevice.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonWriteDevice.Name = StringResources.ResourceLookup.GetString(7884);
            this.toolStripButtonWriteDevice.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonWriteDevice.Text = StringResources.ResourceLookup.GetString(7940);
            this.toolStripButtonWriteDevice.Click += new System.EventHandler(this.toolStripButtonWriteDevice_Click);
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelMessage,
            this.toolStripStatusLabel2,
            this.statusBatteryMin});
            this.statusStripMain.Location = new System.Drawing.Point(0, 507);
            this.statusStripMain.Name = StringResources.ResourceLookup.GetString(7968);
            this.statusStripMain.Size = new System.Drawing.Size(810, 22);
            this.statusStripMain.TabIndex = 2;
            this.statusStripMain.Text = StringResources.ResourceLookup.GetString(7994);
            // 
            // toolStripStatusLabelMessage
            // 
            this.toolStripStatusLabelMessage.Name = StringResources.ResourceLookup.GetString(8020);
            this.toolStripStatusLabelMessage.Size = new System.Drawing.Size(39, 17);
            this.toolStripStatusLabelMessage.Text = StringResources.ResourceLookup.GetString(8064);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = StringResources.ResourceLookup.GetString(8080);
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(756, 17);
            this.toolStripStatusLabel2.Spring = true;
            // 
            // statusBatteryMin
            // 
            this.statusBatteryMin.AutoSize = false;
            this.statusBatteryMin.BackColor = System.Drawing.Color.Transparent;
            this.statusBatteryMin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.statusBatteryMin.ForeColor = System.Drawing.Color.Transparent;
            this.statusBatteryMin.Image = Properties.Resources.battery_flash;
            this.statusBatteryMin.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.statusBatteryMin.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.statusBatteryMin.Name = StringResources.ResourceLookup.GetString(8126);
            this.statusBatteryMin.Size = new System.Drawing.Size(32, 17);
            this.statusBatteryMin.Visible = false;
            // 
            // MDIParent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(810, 529);
            this.Controls.Add(this.statusStripMain);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.menuStripMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringResources.ResourceLookup.GetString(8184))));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStripMain;
            this.Name = StringResources.ResourceLookup.GetString(8208);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringResources.ResourceLookup.GetString(8230);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MDIParent_FormClosing);
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
