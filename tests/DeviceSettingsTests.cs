/*
 * Exercises FormDeviceSettings and the two prayer-time dialogs by setting their controls and
 * clicking buttons from dialog handlers. Each test then checks the 64-byte header and settings
 * blocks of the DeviceAstro01 behind them. Ones builds a device whose bytes are 0xFF except the
 * fields a dialog owns, so a stray write outside those fields shows up as a changed 0xFF.
 * FillAndPress fills every control, enters a PIN through FormPin and presses a final button. The
 * prayer tests combine a located device with CalculatePrayerTimes to check both the stored bytes
 * and their effect on the computed times.
 */
using System;
using System.Windows.Forms;
using NUnit.Framework;

namespace Timer.Tests
{
    /// <summary>
    /// The device settings and prayer-time dialogs, driven through their controls as a user would.
    /// </summary>
    [TestFixture]
    public class DeviceSettingsTests
    {
        /// <summary>
        /// Short form of Ui.Get for a named control of the dialog.
        /// </summary>
        static T C<T>(Form f, string name) { return Ui.Get<T>(f, name); }

        // Shows the dialog and hands it, and any FormPin it opens, to the handler.
        static void Show(Form dialog, Action<Form> handler)
        {
            // ShowDialog blocks, so the handler runs for each form shown while it is open: the
            // dialog itself and any FormPin it opens.
            Ui.WithDialogs(() => dialog.ShowDialog(), handler);
        }

        // Header bytes all ones but the bits given, settings all ones but the bytes given.
        static DeviceAstro01 Ones(int h2Owned, int h3Owned, params int[] ownedSettings)
        {
            // The masks are inverted into header bytes 2 and 3; for example, h2Owned 0xE7 gives
            // 0x18, so the owned bits start clear and the rest start set.
            DeviceAstro01 dev = new DeviceAstro01(0);
            // Both blocks are filled with 0xFF through index 63.
            for (int i = 0; i < 64; i++)
            {
                dev.GetHeaderBlock()[i] = 0xFF;
                dev.GetSettingsBlock()[i] = 0xFF;
            }
            dev.GetHeaderBlock()[2] = (byte)~h2Owned;
            dev.GetHeaderBlock()[3] = (byte)~h3Owned;
            // Owned settings bytes start at 0, so any write to them stands out against the 0xFF
            // around them.
            foreach (int i in ownedSettings)
                dev.GetSettingsBlock()[i] = 0;
            return dev;
        }

        static void Pin(Form f, string text, string button)
        {
            // The PIN digits are typed into FormPin's entry box; the text may be empty.
            C<MaskedTextBox>(f, "textBox").Text = text;
            Ui.Click(f, button);
        }

        static void EnterAll(Form f)
        {
            // Indices chosen to give the bytes checked after OK: start month index 2 stores 3,
            // start week index 4 stores 5, and end month index 9 stores 10.
            C<ComboBox>(f, "comboBoxSummerMode").SelectedIndex = 2;
            C<ComboBox>(f, "comboBoxStartMonth").SelectedIndex = 2;
            C<ComboBox>(f, "comboBoxStartWeek").SelectedIndex = 4;
            C<ComboBox>(f, "comboBoxStartDay").SelectedIndex = 0;
            C<NumericUpDown>(f, "numericStartHour").Value = 2;
            C<ComboBox>(f, "comboBoxEndMonth").SelectedIndex = 9;
            C<ComboBox>(f, "comboBoxEndWeek").SelectedIndex = 4;
            C<ComboBox>(f, "comboBoxEndDay").SelectedIndex = 0;
            C<NumericUpDown>(f, "numericEndHour").Value = 3;
            C<CheckBox>(f, "checkBoxClock").Checked = true;
            // The clock is stored in settings bytes 11 to 15 as day, month, year minus 2000, hour
            // and minute.
            C<DateTimePicker>(f, "dateTimeClock").Value = new DateTime(2024, 3, 7, 14, 30, 0);
            C<ComboBox>(f, "comboBoxPeriod1").SelectedIndex = 2;
            // Period 1 is stored in bytes 16 to 21 as year minus 2000, month and day, for the
            // start and then the end.
            C<DateTimePicker>(f, "datePeriod1Start").Value = new DateTime(2024, 5, 1);
            C<DateTimePicker>(f, "datePeriod1End").Value = new DateTime(2024, 9, 30);
            C<ComboBox>(f, "comboBoxPeriod2").SelectedIndex = 1;
            C<CheckBox>(f, "checkBoxOption1").Checked = true;
            C<CheckBox>(f, "checkBoxOption1On").Checked = true;
            C<CheckBox>(f, "checkBoxOption2").Checked = true;
            C<CheckBox>(f, "checkBoxOption3").Checked = true;
            C<CheckBox>(f, "checkBoxOption4").Checked = true;
            // Option 4's value is stored in settings byte 41.
            C<NumericUpDown>(f, "numericOption4").Value = 42;
        }

        // Fills the dialog, sets the PIN through FormPin, then presses the given button.
        static void FillAndPress(DeviceAstro01 dev, string pin, string pinButton, string button)
        {
            Show(new FormDeviceSettings(dev), f =>
            {
                // FormPin opens from ButtonPin while the settings dialog is up. It gets the PIN
                // and its own button, then the handler returns without filling anything.
                if (f is FormPin)
                {
                    Pin(f, pin, pinButton);
                    return;
                }
                EnterAll(f);
                // BeginInvoke defers the clicks until the dialog's message loop runs, after this
                // handler returns. ButtonPin opens FormPin, whose modal loop finishes before the
                // final button is clicked.
                f.BeginInvoke((MethodInvoker)delegate { Ui.Click(f, "ButtonPin"); Ui.Click(f, button); });
            });
        }

        /// <summary>
        /// Settings bytes that FormDeviceSettings owns; bytes 28 and 29 hold the PIN.
        /// </summary>
        static int[] DeviceSettingsBytes = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 41 };

        [Test]
        public void DeviceSettingsOkWritesItsFieldsAndLeavesTheRest()
        {
            // Byte 37 is shared: the dialog should set its low bit, turning 0xEE into 0xEF, and
            // keep the other bits.
            DeviceAstro01 dev = Ones(0xE7, 0x8F, DeviceSettingsBytes);
            dev.GetSettingsBlock()[37] = 0xEE;

            FillAndPress(dev, "1234", "okButton", "ButtonOK");

            byte[] h = dev.GetHeaderBlock(), s = dev.GetSettingsBlock();
            // Owned bits start clear. After OK every owned bit is set except bit 0 of byte 2 and
            // bit 3 of byte 3, and the bits that were not owned keep their 1s.
            Assert.AreEqual(0xFE, h[2]);
            Assert.AreEqual(0xF7, h[3]);
            // Last Sunday of March 02:00 to last Sunday of October 03:00.
            CollectionAssert.AreEqual(new byte[] { 3, 5, 0, 2, 0, 10, 5, 0, 3, 0 }, Slice(s, 1, 10));
            CollectionAssert.AreEqual(new byte[] { 7, 3, 24, 14, 30 }, Slice(s, 11, 5));
            CollectionAssert.AreEqual(new byte[] { 24, 5, 1, 24, 9, 30, 0, 0, 0, 0, 0, 0 }, Slice(s, 16, 12));
            // PIN 1234 is 0x04D2, stored high byte first.
            Assert.AreEqual(new byte[] { 0x04, 0xD2 }, Slice(s, 28, 2));
            Assert.AreEqual(0xEF, s[37]);
            Assert.AreEqual(42, s[41]);
            // Every byte outside the owned fields must still be 0xFF.
            for (int i = 0; i < 64; i++)
            {
                if (i != 2 && i != 3) Assert.AreEqual(0xFF, h[i], "header " + i);
                if (i != 37 && Array.IndexOf(DeviceSettingsBytes, i) < 0) Assert.AreEqual(0xFF, s[i], "settings " + i);
            }
        }

        [Test]
        public void DeviceSettingsReopenShowsWhatItWrote()
        {
            DeviceAstro01 dev = new DeviceAstro01(0);
            FillAndPress(dev, "1234", "okButton", "ButtonOK");
            // Clones freeze the bytes from the first OK so the second, unchanged OK can be
            // compared against them.
            byte[] h = (byte[])dev.GetHeaderBlock().Clone(), s = (byte[])dev.GetSettingsBlock().Clone();

            FormDeviceSettings again = new FormDeviceSettings(dev);
            // Reading the controls back from the written bytes must reproduce the choices made in
            // EnterAll.
            Assert.AreEqual("Own rule", C<ComboBox>(again, "comboBoxSummerMode").Text);
            Assert.AreEqual("Last", C<ComboBox>(again, "comboBoxStartWeek").Text);
            Assert.AreEqual(DayOfWeek.Sunday, (DayOfWeek)C<ComboBox>(again, "comboBoxEndDay").SelectedIndex);
            Assert.AreEqual(new DateTime(2024, 3, 7, 14, 30, 0), C<DateTimePicker>(again, "dateTimeClock").Value);
            Assert.AreEqual(new DateTime(2024, 9, 30), C<DateTimePicker>(again, "datePeriod1End").Value);
            again.Dispose();
            // OK with nothing changed writes back exactly what was there.
            Show(new FormDeviceSettings(dev), f => Ui.Click(f, "ButtonOK"));

            CollectionAssert.AreEqual(h, dev.GetHeaderBlock());
            CollectionAssert.AreEqual(s, dev.GetSettingsBlock());
        }

        [Test]
        public void CancelChangesNothingAndPinCancelOrEmptyBehaveAsFormPin()
        {
            DeviceAstro01 dev = new DeviceAstro01(0);
            dev.GetSettingsBlock()[28] = 0x04;
            dev.GetSettingsBlock()[29] = 0xD2;

            // Cancel on the settings dialog leaves the header equal to that of a new device.
            FillAndPress(dev, "4321", "okButton", "ButtonCancel");
            CollectionAssert.AreEqual(new DeviceAstro01(0).GetHeaderBlock(), dev.GetHeaderBlock());
            // Cancelling FormPin keeps the earlier PIN bytes 0x04D2, even though the settings
            // dialog then gets OK.
            FillAndPress(dev, "4321", "cancelButton", "ButtonOK");
            Assert.AreEqual(new byte[] { 0x04, 0xD2 }, Slice(dev.GetSettingsBlock(), 28, 2));
            // An empty PIN confirmed with OK clears both PIN bytes to 0.
            FillAndPress(dev, "", "okButton", "ButtonOK");
            Assert.AreEqual(new byte[] { 0, 0 }, Slice(dev.GetSettingsBlock(), 28, 2));
        }

        // Location 41°N 29°E (Istanbul) at UTC+3, or 51°30'N 0°7'W (London) at UTC+0, with every
        // other byte all ones and the prayer bit off.
        static DeviceAstro01 Located(bool london)
        {
            // In header byte 3 only bit 0x20, the prayer bit, is owned and starts clear. Settings
            // 42 to 44 hold the method and two angles, and the location fills bytes 33 to 40.
            DeviceAstro01 dev = Ones(0x00, 0x20, 42, 43, 44);
            byte[] loc = london ? new byte[] { 51, 30, 0, 7, 0xFF, 0x01, 0, 0 } : new byte[] { 41, 0, 29, 0, 0xFF, 0x11, 3, 0 };
            loc.CopyTo(dev.GetSettingsBlock(), 33);
            return dev;
        }

        static VakitHesaplayıcı.NamazSaat Fajr(DeviceAstro01 dev)
        {
            // Times are computed for one fixed day so results can be compared across settings.
            dev.CalculatePrayerTimes(new DateTime(2024, 3, 20));
            return dev.GetPrayerTimes()[0].Clocks[0];
        }

        static void AssertFallback(DeviceAstro01 dev)
        {
            dev.CalculatePrayerTimes(new DateTime(2024, 3, 20));
            // With the prayer bit off, the clocks of entry 2 must have the fallback hours, and the
            // fifth clock must have dakika 30.
            VakitHesaplayıcı.NamazSaat[] c = dev.GetPrayerTimes()[2].Clocks;
            Assert.AreEqual(new[] { 5, 6, 12, 15, 18, 20 }, new[] { c[0].Hour, c[1].Hour, c[2].Hour, c[3].Hour, c[4].Hour, c[5].Hour });
            Assert.AreEqual(30, c[4].dakika);
        }

        static void AssertOthersKept(DeviceAstro01 dev, DeviceAstro01 before)
        {
            // Everything must match a freshly located device except header byte 3 and settings
            // bytes 42 to 44.
            for (int i = 0; i < 64; i++)
            {
                if (i != 3) Assert.AreEqual(before.GetHeaderBlock()[i], dev.GetHeaderBlock()[i], "header " + i);
                if (i < 42 || i > 44) Assert.AreEqual(before.GetSettingsBlock()[i], dev.GetSettingsBlock()[i], "settings " + i);
            }
            // In byte 3 only bit 0x20 may change; with that bit masked out the byte must still be
            // 0xDF, meaning every other bit is set.
            Assert.AreEqual(0xDF, dev.GetHeaderBlock()[3] & 0xDF);
        }

        static void UseAndOk(Form dialog, bool use, Action<Form> more)
        {
            Show(dialog, f =>
            {
                // CheckBoxUse sets or clears bit 0x20 of header byte 3.
                C<CheckBox>(f, "CheckBoxUse").Checked = use;
                if (more != null) more(f);
                Ui.Click(f, "ButtonOK");
            });
        }

        [Test]
        public void TurkeyStoresMethodSixWithItsTwoAnglesAndTheAnglesCount()
        {
            // The device code is static MDIParent state, so it is set before the dialog is built.
            MDIParent.SetDeviceCode(eDeviceCode.DEVICE5);
            DeviceAstro01 dev = Located(false), before = Located(false);
            AssertFallback(dev);

            UseAndOk(new FormTRNamazSettings(dev), true, null);
            // With nothing else changed, the dialog stores method 6 with angles 18 and 17.
            Assert.AreEqual(new byte[] { 6, 18, 17 }, Slice(dev.GetSettingsBlock(), 42, 3));
            AssertOthersKept(dev, before);
            VakitHesaplayıcı.NamazSaat at18 = Fajr(dev);
            // A Fajr of exactly 5:00 would mean the fallback time was still in use.
            Assert.AreNotEqual(5 * 60, at18.Hour * 60 + at18.dakika);

            // Lowering the Fajr angle from 18 to 12 must make Fajr later.
            UseAndOk(new FormTRNamazSettings(dev), true, f => C<NumericUpDown>(f, "numericFajr").Value = 12);
            VakitHesaplayıcı.NamazSaat at12 = Fajr(dev);
            Assert.Greater(at12.Hour * 60 + at12.dakika, at18.Hour * 60 + at18.dakika);

            UseAndOk(new FormTRNamazSettings(dev), false, null);
            // Turning Use off clears bit 0x20, and the computed times fall back again.
            Assert.AreEqual(0, dev.GetHeaderBlock()[3] & 0x20);
            AssertFallback(dev);
        }

        [Test]
        public void EnglandStoresTheMethodAndItsAnglesAndOffBringsTheFallbackBack()
        {
            MDIParent.SetDeviceCode(eDeviceCode.DEVICE15);
            DeviceAstro01 dev = Located(true), before = Located(true);
            AssertFallback(dev);

            // Method index 6 is picked explicitly; it stores the same three bytes as the other
            // dialog's default.
            UseAndOk(new FormENNamazSettings(dev), true, f => C<ComboBox>(f, "comboBoxMethod").SelectedIndex = 6);
            Assert.AreEqual(new byte[] { 6, 18, 17 }, Slice(dev.GetSettingsBlock(), 42, 3));
            Assert.AreEqual(0x20, dev.GetHeaderBlock()[3] & 0x20);
            AssertOthersKept(dev, before);
            VakitHesaplayıcı.NamazSaat fajr = Fajr(dev);
            Assert.AreNotEqual(5 * 60, fajr.Hour * 60 + fajr.dakika);

            FormENNamazSettings again = new FormENNamazSettings(dev);
            Assert.AreEqual(6, C<ComboBox>(again, "comboBoxMethod").SelectedIndex);
            again.Dispose();
            UseAndOk(new FormENNamazSettings(dev), false, null);
            // Turning Use off keeps the stored method byte; only the header bit switches the
            // computed times off.
            Assert.AreEqual(6, dev.GetSettingsBlock()[42]);
            AssertFallback(dev);
        }

        /// <summary>
        /// Copies count bytes starting at start; Array.Copy throws if the range runs past the
        /// array.
        /// </summary>
        static byte[] Slice(byte[] b, int start, int count)
        {
            byte[] r = new byte[count];
            Array.Copy(b, start, r, 0, count);
            return r;
        }
    }
}
