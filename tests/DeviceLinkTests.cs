/*
 * Drives the program against a second process over a socat pseudo-terminal pair. SetUp starts
 * socat linking A and B and points DevicePath at A inside the scratch folder. Each test then
 * starts DeviceStandIn.exe on B, followed by the program, and the lines that process prints are
 * gathered in printed and compared with the packets the program built. Until pumps the WinForms
 * message loop while it polls, so UI-thread work keeps running during waits. TearDown resets
 * static MDIParent state and kills both processes, so no link or mode carries over to the next
 * test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace Timer.Tests
{
    /// <summary>
    /// The device link through a real socat pty pair: the program at one end, the stand-in device
    /// (stubs/device) at the other.
    /// </summary>
    [TestFixture]
    public class DeviceLinkTests
    {
        /// <summary>
        /// Scratch folder from Ui.ScratchFolder; DevicePath is built from it and the link name A.
        /// </summary>
        string dir;
        Process socat, device;
        /// <summary>
        /// Lines printed by the device process. The output event fills it on another thread, so
        /// every access is under lock(printed).
        /// </summary>
        List<string> printed;
        MDIParent mdi;

        [SetUp]
        public void SetUp()
        {
            dir = Ui.ScratchFolder();
            Settings.SetParameter(0);
            // raw,echo=0 on both ends passes bytes unaltered and without echo, so the
            // byte-for-byte comparison sees only what was sent.
            socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=A pty,raw,echo=0,link=B") { UseShellExecute = false });
            // socat creates the links asynchronously; waiting up to 5 s for both keeps the program
            // from opening a path that is not there yet.
            Until(() => File.Exists("A") && File.Exists("B"), 5000);
            Properties.Settings.Default["DevicePath"] = Path.Combine(dir, "A");
            printed = new List<string>();
        }

        [TearDown]
        public void TearDown()
        {
            // Sets pending state 2 and pumps messages for 1.2 s with a condition that never holds,
            // then sets -1 and device mode 0, so this test's static MDIParent state is gone before
            // the next one.
            MDIParent.SetPendingState(2);
            Until(() => false, 1200);
            MDIParent.SetPendingState(-1);
            MDIParent.SetDeviceMode(0);
            Properties.Settings.Default["DevicePath"] = "";
            if (mdi != null)
                mdi.Dispose();
            // The device is killed before socat. Either may be null if SetUp or the test stopped
            // before starting it, and the device has already exited after the stopped-device test.
            foreach (Process p in new[] { device, socat })
                if (p != null && !p.HasExited)
                    p.Kill();
        }

        void StartDevice(string level, string battery)
        {
            string exe = Path.Combine(Path.GetDirectoryName(typeof(DeviceLinkTests).Assembly.Location), "DeviceStandIn.exe");
            // The device program runs under mono with link B, level and battery as arguments;
            // stdout is redirected so each line can be captured.
            var info = new ProcessStartInfo("mono", exe + " B " + level + " " + battery) { UseShellExecute = false, RedirectStandardOutput = true };
            device = Process.Start(info);
            // A null Data marks the end of the stream and is skipped.
            device.OutputDataReceived += (s, e) => { if (e.Data != null) lock (printed) printed.Add(e.Data); };
            device.BeginOutputReadLine();
        }

        void StartProgram()
        {
            // Constructing MDIParent shows a device chooser; the handler picks rd_ipd002 so that
            // construction can finish.
            Ui.WithDialogs(() => mdi = new MDIParent(), f => Ui.ChooseDevice(f, "rd_ipd002"));
        }

        /// <summary>
        /// Returns a final call of done rather than whether time ran out, so a condition met on the
        /// last check still passes. With done always false it is a plain message-pumping wait of ms
        /// milliseconds.
        /// </summary>
        static bool Until(Func<bool> done, int ms)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        /// <summary>
        /// Dialog handler that closes every shown form except FormProgressBar, which is left open.
        /// </summary>
        static void CloseAllButProgress(Form form)
        {
            if (!(form is FormProgressBar))
                form.Close();
        }

        [Test]
        public void StatusAnswerConnectsWithTheDevicesLevelAndBattery()
        {
            StartDevice("100", "1");
            StartProgram();

            // Mode 1 is expected once the device has answered; up to 5 s are allowed.
            Assert.IsTrue(Until(() => MDIParent.GetDeviceMode() == 1, 5000));

            Assert.AreEqual(100, MDIParent.GetMaxLevel());
            Assert.AreEqual(100, MDIParent.GetCurrentLevel());
            Assert.AreEqual(1, MDIParent.GetStatusIndex());
            Assert.IsTrue(Ui.Get<ToolStripStatusLabel>(mdi, "statusBatteryMin").Available);
            Assert.IsTrue(Ui.Get<ToolStripButton>(mdi, "toolStripButtonWriteDevice").Available);
        }

        [Test]
        public void WriteSendsHeaderSettingsAndProgramPacketsByteForByte()
        {
            StartDevice("100", "0");
            StartProgram();
            Assert.IsTrue(Until(() => MDIParent.GetDeviceMode() == 1, 5000));
            FormDeviceAstro01 editor = Ui.Get<FormDeviceAstro01>(typeof(MDIParent), "form");
            // Nine programs numbered 1 to 9; header byte 5 is later expected to hold this count.
            for (int i = 0; i < 9; i++)
                editor.GetChannelList().Add(new ProgramAstro01(i + 1, 1, 1, 1, 0, 0, 0, 0, 6, (byte)i, 0, 0x1F));
            editor.checkBoxWritePrograms.Checked = true;

            var seen = Ui.WithDialogs(editor.WriteDevice, CloseAllButProgress);

            DeviceAstro01 sent = MDIParent.CurrentDevice;
            // Expected device output is header, settings, then each program chunk, each as
            // dash-separated hex from BitConverter.ToString. The count check below expects four
            // lines, so the nine programs make a single chunk.
            var expected = new List<string> { BitConverter.ToString(sent.GetHeaderPacket()), BitConverter.ToString(sent.GetSettingsPacket()) };
            foreach (byte[] chunk in sent.GetPacketChunks())
                expected.Add(BitConverter.ToString(chunk));
            Assert.AreEqual(4, expected.Count);
            Assert.AreEqual(9, sent.GetHeaderPacket()[5]);
            // The wait result is not asserted; the collection comparison below reports any line
            // that is short or missing.
            Until(() => printed.Count >= 4, 2000);
            lock (printed)
                CollectionAssert.AreEqual(expected, printed);
            // Single() also fails if more than one dialog appeared.
            Assert.IsInstanceOf<FormProgressBar>(seen.Single(), "the progress window shows while the write runs");
            Assert.AreEqual("The device has been written.", Ui.Get<ToolStripStatusLabel>(editor, "statusLabel").Text);
        }

        [Test]
        public void DeviceStoppedEndsTheWriteInAnErrorAndHidesWrite()
        {
            StartDevice("100", "0");
            StartProgram();
            Assert.IsTrue(Until(() => MDIParent.GetDeviceMode() == 1, 5000));
            // Killing the device before the write means nothing answers on the link.
            device.Kill();
            device.WaitForExit();
            FormDeviceAstro01 editor = Ui.Get<FormDeviceAstro01>(typeof(MDIParent), "form");
            Stopwatch watch = Stopwatch.StartNew();

            var seen = Ui.WithDialogs(editor.WriteDevice, CloseAllButProgress);

            // The write must give up within 10 s instead of waiting indefinitely.
            Assert.Less(watch.ElapsedMilliseconds, 10000);
            // Exactly one dialog other than the progress bar, the error, is expected.
            Assert.AreEqual(1, seen.Count(f => !(f is FormProgressBar)));
            Assert.AreEqual("The device did not answer; the write failed.", Ui.Get<ToolStripStatusLabel>(editor, "statusLabel").Text);
            Assert.IsTrue(Until(() => MDIParent.GetDeviceMode() == 0, 3000));
            Assert.IsFalse(Ui.Get<ToolStripButton>(mdi, "toolStripButtonWriteDevice").Available);
        }
    }
}
