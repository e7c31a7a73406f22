/*
 * Tests place handling, sun and prayer times, the astro settings dialog and the Simulate grid,
 * mostly on a DeviceAstro01 whose header and settings bytes are set by hand. Dialog tests open the
 * real forms through Ui.WithDialogs and act on named controls inside the callback. They then check
 * the bytes the dialog wrote. Time checks compare minutes since midnight with published or worked
 * values, within a few minutes' tolerance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NUnit.Framework;

namespace Timer.Tests
{
    /// <summary>
    /// Location list, sun and prayer times, the astro settings dialog and Simulate.
    /// </summary>
    [TestFixture]
    public class AstroTests
    {
        static readonly DateTime June21 = new DateTime(2024, 6, 21);   // a Friday: index 4

        [SetUp]
        public void SetUp()
        {
            Ui.ScratchFolder();
            // Resets the device code before each test, since AnkaraPrayerTimesMatchTheTurkishOnes
            // switches it to DEVICE5 and other tests expect the basic times.
            MDIParent.SetDeviceCode(eDeviceCode.DEVICE1);
        }

        // Settings bytes 33-40 as FormAstroSettings writes them; header[2] 0x08 = location in use.
        static DeviceAstro01 Place(int latDeg, int latMin, int lonDeg, int lonMin, int signs, int zoneHours)
        {
            DeviceAstro01 device = new DeviceAstro01(0);
            byte[] s = device.GetSettingsBlock();
            s[33] = (byte)latDeg; s[34] = (byte)latMin; s[35] = (byte)lonDeg; s[36] = (byte)lonMin;
            // The zone goes through sbyte, so a negative hour is stored as its two's-complement
            // byte: -3 becomes 253.
            s[38] = (byte)signs; s[39] = (byte)(sbyte)zoneHours;
            device.GetHeaderBlock()[2] = 0x08;
            device.GetHeaderBlock()[3] = 0x40;
            return device;
        }

        static void AreNear(int hour, int minute, int gotHour, int gotMinute, int tolerance)
        {
            // Example: 5:31 against 5:33 gives 331 and 333 minutes, a gap of 2, which passes a
            // tolerance of 3.
            Assert.LessOrEqual(Math.Abs(hour * 60 + minute - (gotHour * 60 + gotMinute)), tolerance, hour + ":" + minute + " vs " + gotHour + ":" + gotMinute);
        }

        [Test]
        public void PickingIstanbulWritesThePlaceComputesItsSunAndReopensOnIt()
        {
            DeviceAstro01 device = new DeviceAstro01(0);
            // The callback runs while the dialog is open; clicking OK there writes the chosen
            // place into device.
            Ui.WithDialogs(() => new FormAstroSettings(device).ShowDialog(), f =>
            {
                Ui.Get<CheckBox>(f, "CheckBoxUse").Checked = true;
                Ui.Get<ComboBox>(f, "ComboBoxCountry").SelectedIndex = 0;   // Turkey, Istanbul, Istanbul
                Assert.AreEqual(41, Ui.Get<NumericUpDown>(f, "NumericUpDown00").Value);
                Assert.AreEqual(57, Ui.Get<NumericUpDown>(f, "NumericUpDown03").Value);
                Assert.AreEqual("UTC + 3 Hour", Ui.Get<ComboBox>(f, "ComboBoxOffSet").Text);
                Ui.Click(f, "ButtonOK");
            });

            // The mask keeps bits 0x08 and 0x10: the location flag must be on and 0x10 off.
            Assert.AreEqual(0x08, device.GetHeaderBlock()[2] & 0x18);
            // Bytes 33 to 40: latitude 41°1', longitude 28°57', then 0, the 0x11 sign byte, the
            // zone 3 and 0.
            Assert.AreEqual(new byte[] { 41, 1, 28, 57, 0, 0x11, 3, 0 }, new ArraySegment<byte>(device.GetSettingsBlock(), 33, 8));
            // timeanddate.com, Istanbul, 2024-06-21: sunrise 05:31, sunset 20:39.
            device.CalculateSchedule(June21);
            // Day index 4 is June21; sunrise and sunset must land within 3 minutes of the
            // published times.
            AreNear(5, 31, device.GetStartHours()[4], device.GetStartMinutes()[4], 3);
            AreNear(20, 39, device.GetEndHours()[4], device.GetEndMinutes()[4], 3);

            // Indices 0, 0, 0 are the entry picked above, so reopening the dialog must select its
            // district.
            Assert.AreEqual(new[] { 0, 0, 0 }, FormAstroSettings.FindLocationIndices(device));
            Ui.WithDialogs(() => new FormAstroSettings(device).ShowDialog(), f =>
            {
                Assert.AreEqual("Istanbul", Ui.Get<ComboBox>(f, "comboBoxDistrict").Text);
                Ui.Click(f, "ButtonCancel");
            });
        }

        [Test]
        public void OkWithoutADeviceClosesTheDialog()
        {
            DialogResult result = DialogResult.None;
            // A null device is accepted: OK still ends the dialog with DialogResult.OK.
            Ui.WithDialogs(() => result = new FormAstroSettings(null).ShowDialog(), f => Ui.Click(f, "ButtonOK"));
            Assert.AreEqual(DialogResult.OK, result);
        }

        [Test]
        public void SouthWestPlaceGetsItsSunTimes()
        {
            // timeanddate.com, Buenos Aires, 2024-06-21: sunrise 08:00, sunset 17:50.
            DeviceAstro01 device = Place(34, 36, 58, 23, 0, -3);
            device.CalculateSchedule(June21);
            AreNear(8, 0, device.GetStartHours()[4], device.GetStartMinutes()[4], 3);
            AreNear(17, 50, device.GetEndHours()[4], device.GetEndMinutes()[4], 3);
            // These hand-set bytes still match a listed place, found at indices 3, 0, 0.
            Assert.AreEqual(new[] { 3, 0, 0 }, FormAstroSettings.FindLocationIndices(device));
        }

        [Test]
        public void HandTypedPlaceMatchesNoDistrictAndIsKeptAsTyped()
        {
            DeviceAstro01 device = Place(40, 25, 3, 42, 0x01, 1);   // 40°25'N 3°42'W, not listed
            Assert.AreEqual(new[] { -1, -1, -1 }, FormAstroSettings.FindLocationIndices(device));

            Ui.WithDialogs(() => new FormAstroSettings(device).ShowDialog(), f =>
            {
                Assert.AreEqual(40, Ui.Get<NumericUpDown>(f, "NumericUpDown00").Value);
                // With sign byte 0x01 the longitude box shows -3 while the latitude stays 40.
                Assert.AreEqual(-3, Ui.Get<NumericUpDown>(f, "NumericUpDown02").Value);
                Assert.AreEqual(-1, Ui.Get<ComboBox>(f, "comboBoxDistrict").SelectedIndex);
                Ui.Click(f, "ButtonOK");
            });

            // OK with no district selected keeps the typed bytes exactly as they were.
            Assert.AreEqual(new byte[] { 40, 25, 3, 42, 0, 0x01, 1, 0 }, new ArraySegment<byte>(device.GetSettingsBlock(), 33, 8));
        }

        [Test]
        public void SummerTimeRunsFromTheLastSundayOfMarchToTheLastSundayOfOctober()
        {
            // In 2024 the last Sundays are March 31 and October 27: the March one counts as summer
            // time, the October one does not.
            Assert.IsFalse(Astro.IsDaylightSavingTime(new DateTime(2024, 3, 30)));
            Assert.IsTrue(Astro.IsDaylightSavingTime(new DateTime(2024, 3, 31)));
            Assert.IsTrue(Astro.IsDaylightSavingTime(new DateTime(2024, 10, 26)));
            Assert.IsFalse(Astro.IsDaylightSavingTime(new DateTime(2024, 10, 27)));
        }

        [Test]
        public void AnkaraPrayerTimesMatchTheTurkishOnes()
        {
            // Diyanet İşleri Başkanlığı, Ankara, 2024-06-21, worked out by its published method
            // (fajr 18°, isha 17°; sunrise -7, dhuhr +5, asr +4, maghrib +7 minutes), not read off
            // its daily table.
            int[,] diyanet = { { 3, 17 }, { 5, 13 }, { 12, 55 }, { 16, 53 }, { 20, 27 }, { 22, 15 } };
            // DEVICE5 gets the minute offsets listed above; SetUp puts DEVICE1 back for the next
            // test.
            MDIParent.SetDeviceCode(eDeviceCode.DEVICE5);
            DeviceAstro01 device = Place(39, 56, 32, 52, 0x11, 3);
            // 0x60 adds the 0x20 Turkey flag to the 0x40 Place sets. Settings 42 is 0, not the 6
            // FormTRNamazSettings stores, so the still-zero bytes 43 and 44 are not used as
            // angles.
            device.GetHeaderBlock()[3] = 0x60;
            device.GetSettingsBlock()[42] = 0;

            device.CalculatePrayerTimes(June21);

            // Six times per day, fajr through isha, each within 5 minutes of the worked values.
            for (int k = 0; k < 6; k++)
                AreNear(diyanet[k, 0], diyanet[k, 1], device.GetPrayerTimes()[4].Clocks[k].Hour, device.GetPrayerTimes()[4].Clocks[k].dakika, 5);
        }

        [Test]
        public void LocationFileLoadsAfterAnXmlDeclarationAndAMissingOneGivesNoCountries()
        {
            DocumentLocation location = new DocumentLocation();
            // XmlAdress is private, so the test reads and overwrites it by reflection to point the
            // loader at other files.
            System.Reflection.FieldInfo adress = typeof(DocumentLocation).GetField("XmlAdress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            System.IO.File.WriteAllText("declared.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" + System.IO.File.ReadAllText((string)adress.GetValue(location)));
            adress.SetValue(location, "declared.xml");
            // The copy with a declaration line in front must still load all four countries.
            Assert.AreEqual(4, location.LoadCountries().Count);

            adress.SetValue(location, "Paket\\missing.xml");
            // A missing file gives an empty list rather than an exception.
            Assert.AreEqual(0, location.LoadCountries().Count);
        }

        [Test]
        public void PrayerClocksKeepTheMinuteOfTheirTimes()
        {
            // Devices other than DEVICE5 get the basic times, which add no minute offsets.
            DeviceAstro01 device = Place(39, 56, 32, 52, 0x11, 3);
            device.GetHeaderBlock()[3] = 0x60;
            device.CalculatePrayerTimes(June21);
            // Times holds fractional hours. For example, 5.25 h is 315 minutes, so the clock must
            // read 5:15, less than a minute off.
            foreach (VakitHesaplayıcı.Namaz day in device.GetPrayerTimes())
                for (int k = 0; k < 6; k++)
                    Assert.Less(Math.Abs(day.Clocks[k].Hour * 60 + day.Clocks[k].dakika - day.Times[k] * 60), 1.0, day.Times[k] + " h");
        }

        // Runs Simulate on an editor holding one astro program (sunset +30 minutes, Monday only)
        // and returns the grid's rows: day, sunrise, sunset, program.
        static List<string[]> Simulate(DeviceAstro01 device)
        {
            FormDeviceAstro01 editor = new FormDeviceAstro01(device, null);
            editor.GetChannelList().Add(new ProgramAstro01(1, 0, 1, 1, 1, 0, 0, 30, 0, 0, 0, 0x01));
            List<string[]> rows = new List<string[]>();
            Ui.WithDialogs(editor.Simulate, f =>
            {
                // The grid is the Simulate window's first control; its four cells per row are day,
                // sunrise, sunset and program.
                DataGridView grid = (DataGridView)f.Controls[0];
                foreach (DataGridViewRow row in grid.Rows)
                    rows.Add(new[] { (string)row.Cells[0].Value, (string)row.Cells[1].Value, (string)row.Cells[2].Value, (string)row.Cells[3].Value });
                f.Close();
            });
            return rows;
        }

        [Test]
        public void SimulateShowsTheAstroProgramAtSunsetPlus30OnMondayOnly()
        {
            List<string[]> rows = Simulate(Place(41, 1, 28, 57, 0x11, 3));

            // One row per day starting today, so which row is Monday depends on the day the test
            // runs.
            Assert.AreEqual(7, rows.Count);
            for (int d = 0; d < 7; d++)
            {
                bool monday = DateTime.Today.AddDays(d).DayOfWeek == DayOfWeek.Monday;
                // Example: a Monday sunset of 20:39 expects 21:09 in the program cell; every other
                // day expects an empty cell.
                string expected = monday ? TimeSpan.Parse(rows[d][2]).Add(TimeSpan.FromMinutes(30)).ToString(@"hh\:mm") : "";
                Assert.AreEqual(expected, rows[d][3], rows[d][0]);
            }
        }

        [Test]
        public void SimulateWithoutLocationUsesSixAndEighteen()
        {
            // A fresh device lacks the 0x08 location flag that Place sets in header[2], so every
            // row shows the fixed 06:00 and 18:00.
            DeviceAstro01 device = new DeviceAstro01(0);

            foreach (string[] row in Simulate(device))
            {
                Assert.AreEqual("06:00", row[1]);
                Assert.AreEqual("18:00", row[2]);
            }
        }
    }
}
