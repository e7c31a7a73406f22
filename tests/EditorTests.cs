/*
 * Drives the program editor FormDeviceAstro01 through its tab control, its add and delete buttons
 * and its grid cell events. It checks the programs the editor builds, the files it saves and
 * opens, and the limit on program count. Each test builds a fresh MDIParent in a scratch folder,
 * picks a device model in the chooser its constructor shows, and reads the editor from MDIParent's
 * static form field. TearDown disposes the parent. Cell clicks call DataGridView's protected
 * OnCellClick through reflection, so the editor's handlers run without a mouse.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace Timer.Tests
{
    [TestFixture]
    public class EditorTests
    {
        /// <summary>
        /// Disposed in TearDown; it stays null if Start never ran.
        /// </summary>
        MDIParent mdi;

        [SetUp]
        public void SetUp()
        {
            Ui.ScratchFolder();
        }

        [TearDown]
        public void TearDown()
        {
            if (mdi != null)
                mdi.Dispose();
        }

        FormDeviceAstro01 Start(string device)
        {
            Ui.WithDialogs(() => mdi = new MDIParent(), f => Ui.ChooseDevice(f, device));
            mdi.Show();
            return Ui.Get<FormDeviceAstro01>(typeof(MDIParent), "form");
        }

        static DataGridView Add(FormDeviceAstro01 editor, int type)
        {
            // The selected tab decides which program type buttonAdd creates; the grid for that
            // type is returned.
            Ui.Get<TabControl>(editor, "tabControlPrograms").SelectedIndex = type;
            Ui.Click(editor, "buttonAdd");
            return Ui.Get<DataGridView[]>(editor, "grids")[type];
        }

        static void ClickCell(DataGridView grid, int row, int column)
        {
            // OnCellClick is protected, so it is invoked through reflection with the given column
            // and row.
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
        }

        [Test]
        public void ProgramsAreSavedAndOpenedAgain()
        {
            FormDeviceAstro01 editor = Start("rd_ipd002");
            DataGridView astro = Add(editor, 0);
            ClickCell(astro, 0, 3);
            astro.Rows[0].Cells[4].Value = -90;
            DataGridView timer = Add(editor, 1);
            timer.Rows[0].Cells[3].Value = "7:30:15";
            DataGridView prayer = Add(editor, 2);
            for (int i = 0; i < 4; i++)
                ClickCell(prayer, 0, 3);
            ClickCell(prayer, 0, 6);
            // Settings byte 33 is changed directly to check that it is saved and restored with the
            // file too.
            MDIParent.CurrentDevice.GetSettingsBlock()[33] = 41;
            Assert.IsTrue(editor.IsModified());
            // Package bytes captured before saving are compared with those read back after
            // reopening.
            byte[][] sent = new byte[3][];
            for (int i = 0; i < 3; i++)
                sent[i] = editor.GetChannelList()[i].GetPackageData();

            Assert.IsTrue(editor.SaveFile("y.p2astplus"));
            Assert.IsFalse(editor.IsModified());

            // File New shows the chooser again and leaves a new, empty editor in the static form
            // field.
            Ui.WithDialogs(() => Ui.Menu(mdi, "fileMenuNew_Click"), f => Ui.ChooseDevice(f, "rd_ipd002"));
            editor = Ui.Get<FormDeviceAstro01>(typeof(MDIParent), "form");
            Assert.AreEqual(0, editor.GetChannelList().Count);
            editor.OpenFile("y.p2astplus");

            Assert.AreEqual(3, editor.GetChannelList().Count);
            for (int i = 0; i < 3; i++)
                CollectionAssert.AreEqual(sent[i], editor.GetChannelList()[i].GetPackageData());
            Assert.AreEqual(41, MDIParent.CurrentDevice.GetSettingsBlock()[33]);
            // Opening the file also refills the grids: the prayer grid gets its one row back.
            Assert.AreEqual(1, Ui.Get<DataGridView[]>(editor, "grids")[2].Rows.Count);
            Assert.IsFalse(editor.IsModified());
        }

        [Test]
        public void EditedRowsReadBackIntoPrograms()
        {
            FormDeviceAstro01 editor = Start("rd_ipd002");
            DataGridView astro = Add(editor, 0);
            // An offset of -90 minutes becomes hour -1 and minute -30, which appear in the package
            // as 0xFF and 0xE2.
            astro.Rows[0].Cells[4].Value = -90;
            ClickCell(astro, 0, 5);
            ClickCell(astro, 0, 11);
            ClickCell(astro, 0, 1);
            ProgramAstro01 p = editor.GetChannelList()[0];
            Assert.AreEqual(-1, p.OffsetHour);
            Assert.AreEqual(-30, p.OffsetMinute);
            // The day mask is 0x3E after the clicks on columns 5 and 11.
            Assert.AreEqual(0x3E, p.Days);
            Assert.AreEqual(1, p.Relay);
            Assert.AreEqual(new byte[] { 0x0B, 0, 0, 0, 0xFF, 0xE2, 0x3E }, p.GetPackageData());

            DataGridView timer = Add(editor, 1);
            // An out-of-range time is replaced by 0:0:0, and the program's minute becomes 0.
            timer.Rows[0].Cells[3].Value = "23:61:00";
            Assert.AreEqual("0:0:0", timer.Rows[0].Cells[3].Value);
            Assert.AreEqual(0, editor.GetChannelList()[1].TimeMinute);

            Ui.Get<TabControl>(editor, "tabControlPrograms").SelectedIndex = 0;
            // Deleting the astro program leaves the timer program, now numbered 1.
            Ui.Click(editor, "buttonDelete");
            Assert.AreEqual(1, editor.GetChannelList().Count);
            Assert.AreEqual(1, editor.GetChannelList()[0].ProgramNo);
            Assert.AreEqual(1, editor.GetChannelList()[0].ProgramType);
        }

        [Test]
        public void AddingStopsAtTheLevel()
        {
            FormDeviceAstro01 editor = Start("rd_ips002");
            // Thirty adds alternate between types 0 and 1; only 24 are accepted, Add is then
            // disabled, and this model has two grids.
            for (int i = 0; i < 30; i++)
                Add(editor, i % 2);

            Assert.AreEqual(24, editor.GetChannelList().Count);
            Assert.IsFalse(Ui.Get<Button>(editor, "buttonAdd").Enabled);
            Assert.AreEqual(2, Ui.Get<DataGridView[]>(editor, "grids").Length);
        }

        [Test]
        public void FilesThatCannotBeWrittenOrReadSayWhy()
        {
            FormDeviceAstro01 editor = Start("rd_ips002");
            Add(editor, 0);
            File.WriteAllText("broken.page1", "not a schedule");
            bool saved = true;

            // Saving into a missing folder returns false with one dialog. Opening a file that is
            // not a schedule shows a second dialog and keeps the one program.
            var seen = Ui.WithDialogs(() => saved = editor.SaveFile(Path.Combine("missing", "x.page1")), f => f.Close());
            seen.AddRange(Ui.WithDialogs(() => editor.OpenFile("broken.page1"), f => f.Close()));

            Assert.IsFalse(saved);
            Assert.AreEqual(2, seen.Count);
            Assert.AreEqual(1, editor.GetChannelList().Count);
        }
    }
}
