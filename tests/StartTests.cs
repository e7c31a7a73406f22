/*
 * Starts the main window, answers its dialogs and checks how the settings file is loaded, with
 * each test in a fresh working directory and the language index at 0. Constructing MDIParent opens
 * the device choice, which Ui.ChooseDevice answers. The chosen radio button decides the device
 * code, the level and the static editor form. The settings tests write or read timaya.exe.cfg
 * through SettingFile.LoadSettings and then check the in-memory index.
 */
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace Timer.Tests
{
    [TestFixture]
    public class StartTests
    {
        [SetUp]
        public void SetUp()
        {
            Ui.ScratchFolder();
            Settings.SetParameter(0);
        }

        [Test]
        public void StartAsksForTheDeviceAndOpensItsEditorAtItsLevel()
        {
            MDIParent mdi = null;
            var seen = Ui.WithDialogs(() => mdi = new MDIParent(), f => Ui.ChooseDevice(f, "rd_ipd002"));

            // The device choice is the first form the constructor opens.
            Assert.IsInstanceOf<FormDeviceSelection>(seen[0]);
            Assert.AreEqual(eDeviceCode.DEVICE5, MDIParent.GetDeviceCode());
            Assert.AreEqual(56, MDIParent.GetCurrentLevel());
            // The editor is read from MDIParent's static field "form", so the Type is passed as
            // the owner.
            FormDeviceAstro01 editor = Ui.Get<FormDeviceAstro01>(typeof(MDIParent), "form");
            Assert.AreSame(mdi, editor.MdiParent);
            Assert.AreEqual(1, MDIParent.CurrentDevice.GetHeaderBlock()[0]);
            Assert.AreEqual(69, MDIParent.CurrentDevice.GetHeaderBlock()[5]);
            Assert.AreEqual(2, MDIParent.CurrentDevice.GetSettingsBlock()[0]);
            Assert.IsTrue(Ui.Get<ToolStripMenuItem>(mdi, "turkeyPrayerTimesToolStripMenuItem").Available);
            Assert.IsFalse(Ui.Get<ToolStripMenuItem>(mdi, "englandPrayerTimesToolStripMenuItem").Available);
            mdi.Dispose();
        }

        [Test]
        public void ClosedDialogsGiveTheMainWindowBack()
        {
            MDIParent mdi = null;
            Ui.WithDialogs(() => mdi = new MDIParent(), f => Ui.ChooseDevice(f, "rd_ips002"));
            mdi.Show();
            // Each row names a private menu handler and the button that closes the dialog it
            // opens.
            string[,] dialogs = { { "fileMenuNew_Click", "btnNext" }, { "optionsFormSettings_Click", "ButtonCancel" }, { "toolStripButtonWriteDevice_Click", "buttonCancel" } };

            for (int i = 0; i < dialogs.GetLength(0); i++)
            {
                string button = dialogs[i, 1];
                // The lambda reads i directly, which works because WithDialogs runs the action
                // before the loop moves on.
                Ui.WithDialogs(() => Ui.Menu(mdi, dialogs[i, 0]), f => Ui.Click(f, button));
                Assert.IsTrue(mdi.Enabled, dialogs[i, 0]);
            }
            mdi.Dispose();
        }

        [Test]
        public void LanguageIndexIsSavedAndReadBack()
        {
            Settings.SetParameter(2);
            Settings.ApplyLanguage();
            // Cleared so only the value that ApplyLanguage stored in the file can make
            // GetParameter return 2.
            Settings.SetParameter(0);

            SettingFile.LoadSettings();

            Assert.AreEqual(2, Settings.GetParameter());
        }

        [Test]
        public void MissingFileIsWrittenFirst()
        {
            // The new folder has no settings file, so LoadSettings writes one from this index and
            // keeps 3.
            Settings.SetParameter(3);

            SettingFile.LoadSettings();

            Assert.IsTrue(SettingFile.SettingsFileExists());
            Assert.AreEqual(3, Settings.GetParameter());
        }

        [Test]
        public void KeyWithNoValueShowsTheErrorAndKeepsTheIndex()
        {
            File.WriteAllText("timaya.exe.cfg", "Settings\n");
            Settings.SetParameter(1);

            // The handler closes the single error form that LoadSettings opens for the key with no
            // value.
            var seen = Ui.WithDialogs(SettingFile.LoadSettings, f => f.Close());

            Assert.AreEqual(1, seen.Count);
            Assert.AreEqual(1, Settings.GetParameter());
        }
    }
}
