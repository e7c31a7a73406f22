/*
 * Drives the software-settings dialog and the About box through Ui.WithDialogs, which answers each
 * modal form from a timer while ShowDialog blocks. The language tests pick an index and apply it,
 * then clear the in-memory index before SettingFile.LoadSettings, so only a value read back from
 * the file can pass. The About test checks the labels against the assembly's attributes and
 * against ProductInfo.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace Timer.Tests
{
    [TestFixture]
    public class SoftwareSettingsTests
    {
        [SetUp]
        public void SetUp()
        {
            // Each test gets a fresh temporary working directory, so no settings file from an
            // earlier test is read.
            Ui.ScratchFolder();
            // PickLanguage expects the combo box to open at this index.
            Settings.SetParameter(1);
        }

        // As MDIParent.softwareSettingsToolStripMenuItem_Click: the dialog, then Settings.ApplyLanguage().
        static void PickLanguage(int index, string button)
        {
            Ui.WithDialogs(() => new FormSettingsPCSoftware().ShowDialog(), f =>
            {
                ComboBox box = Ui.Get<ComboBox>(f, "ComboBoxLanguage");
                Assert.AreEqual(4, box.Items.Count);
                Assert.AreEqual(1, box.SelectedIndex);
                box.SelectedIndex = index;
                Ui.Click(f, button);
            });
            Settings.ApplyLanguage();
        }

        [Test]
        public void OkSavesTheChosenLanguageForTheNextStart()
        {
            PickLanguage(2, "ButtonOK");
            // Cleared so the assertion below can only pass if LoadSettings restores 2 from the
            // file.
            Settings.SetParameter(0);

            SettingFile.LoadSettings();

            Assert.AreEqual(2, Settings.GetParameter());
        }

        [Test]
        public void CancelKeepsTheLanguage()
        {
            PickLanguage(2, "ButtonCancel");

            SettingFile.LoadSettings();

            // Cancel leaves the index at 1 from SetUp, and reading the file back gives the same
            // value.
            Assert.AreEqual(1, Settings.GetParameter());
        }

        [Test]
        public void AboutShowsTheAssemblysAttributes()
        {
            Assembly a = typeof(FormAbout).Assembly;
            string[] expected = {
                ((AssemblyProductAttribute)Attribute.GetCustomAttribute(a, typeof(AssemblyProductAttribute))).Product,
                a.GetName().Version.ToString(),
                ((AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(a, typeof(AssemblyDescriptionAttribute))).Description,
                ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(a, typeof(AssemblyCompanyAttribute))).Company,
                ((AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(a, typeof(AssemblyCopyrightAttribute))).Copyright };
            // The handler fills this on a timer tick while ShowDialog blocks, and it is read after
            // ShowDialog returns.
            string[] shown = null;

            var seen = Ui.WithDialogs(() => new FormAbout().ShowDialog(), f =>
            {
                shown = new string[] {
                    Ui.Get<Label>(f, "LabelProductName").Text, Ui.Get<Label>(f, "LabelVersion").Text,
                    Ui.Get<Label>(f, "LabelDescription").Text, Ui.Get<Label>(f, "LabelCompany").Text,
                    Ui.Get<Label>(f, "LabelCopyright").Text };
                Ui.Click(f, "ButtonOK");
            });

            // Only the About box itself opened.
            Assert.AreEqual(1, seen.Count);
            CollectionAssert.AreEqual(expected, shown);
            // ProductInfo must give the same five values, in the same order, as the attributes.
            CollectionAssert.AreEqual(expected, new string[] { ProductInfo.ProductName, ProductInfo.ProductVersion,
                ProductInfo.ProductDescription, ProductInfo.ProductCompany, ProductInfo.ProductCopyright });
        }
    }
}
