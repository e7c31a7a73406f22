using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Timer
{
    /// <summary>
    /// The link to the device: a hidden form whose timer, on the UI thread, opens the device at the
    /// path of the DevicePath setting (empty: no device), asks it for its state every tick and sets
    /// MDIParent's device mode, level and battery state from what it answers.
    /// Reports are 65 bytes both ways: byte 0 is zero, byte 1 a number. Number 0 is the status
    /// query; the device answers it with number 0, its level in byte 2 and its battery state in
    /// byte 3 (nonzero: low). A written packet carries its block number in byte 1 (header 1,
    /// settings 2, programs 3 on); the device acknowledges it with a report of that number.
    /// </summary>
    public class FormDeviceCommunication : Form
    {
        private static FormDeviceCommunication link;

        private System.Windows.Forms.Timer timerPoll;

        private string path;

        private FileStream input;

        private FileStream output;

        private bool asking;

        private bool heard;

        private bool lost;

        private byte level;

        private byte battery;

        private Queue<byte> acks = new Queue<byte>();

        public FormDeviceCommunication()
        {
            this.path = Properties.Settings.Default.DevicePath;
            MDIParent.SetDeviceMode(0);
            if (this.path != "")
            {
                this.timerPoll = new System.Windows.Forms.Timer();
                this.timerPoll.Interval = 500;
                this.timerPoll.Tick += new EventHandler(this.timerPoll_Tick);
                this.timerPoll.Start();
            }
        }

        /// <summary>
        /// Sends the packets one by one, each waiting for its acknowledgement; false when the
        /// device is not open or one is not acknowledged within two seconds.
        /// </summary>
        public static bool Send(List<byte[]> packets)
        {
            FormDeviceCommunication device = FormDeviceCommunication.link;
            if (device == null)
            {
                return false;
            }

            lock (device.acks)
            {
                device.acks.Clear();
            }

            foreach (byte[] packet in packets)
            {
                if (!device.Put(packet))
                {
                    return false;
                }

                DateTime end = DateTime.Now.AddSeconds(2);
                lock (device.acks)
                {
                    while (!device.acks.Contains(packet[1]))
                    {
                        TimeSpan left = end - DateTime.Now;
                        if (left <= TimeSpan.Zero)
                        {
                            return false;
                        }

                        Monitor.Wait(device.acks, left);
                    }

                    device.acks.Clear();
                }
            }

            return true;
        }

        private void timerPoll_Tick(object sender, EventArgs e)
        {
            if (MDIParent.GetPendingState() == 2)
            {
                this.timerPoll.Stop();
                this.CloseDevice();
                return;
            }

            if (this.lost)
            {
                this.CloseDevice();
            }

            if ((this.input == null) && File.Exists(this.path))
            {
                try
                {
                    this.input = new FileStream(this.path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    this.output = new FileStream(this.path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
                    Thread listener = new Thread(this.Listen);
                    listener.IsBackground = true;
                    listener.Start(this.input);
                    FormDeviceCommunication.link = this;
                }
                catch (IOException)
                {
                    this.CloseDevice();
                }
            }

            lock (this.acks)
            {
                if (this.heard)
                {
                    MDIParent.SetMaxLevel(this.level);
                    MDIParent.SetDeviceMode(1);
                    MDIParent.SetStatusIndex(this.battery);
                    MDIParent.SetLastIndex(this.battery);
                }
                else
                {
                    MDIParent.SetDeviceMode(0);
                }

                this.heard = false;
            }

            // The query goes out on a pool thread: with nobody at the far end the pty fills up
            // and a write would block the UI.
            if ((this.output != null) && !this.asking)
            {
                this.asking = true;
                ThreadPool.QueueUserWorkItem(delegate
                {
                    this.Put(new byte[65]);
                    this.asking = false;
                });
            }
        }

        private bool Put(byte[] report)
        {
            FileStream stream = this.output;
            try
            {
                lock (stream)
                {
                    stream.Write(report, 0, 65);
                    stream.Flush();
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void Listen(object stream)
        {
            FileStream input = (FileStream)stream;
            byte[] report = new byte[65];
            try
            {
                while (true)
                {
                    for (int got = 0; got < 65; )
                    {
                        int n = input.Read(report, got, 65 - got);
                        if (n == 0)
                        {
                            throw new EndOfStreamException();
                        }

                        got += n;
                    }

                    lock (this.acks)
                    {
                        this.heard = true;
                        if (report[1] == 0)
                        {
                            this.level = report[2];
                            this.battery = report[3];
                        }
                        else
                        {
                            this.acks.Enqueue(report[1]);
                            Monitor.PulseAll(this.acks);
                        }
                    }
                }
            }
            catch (Exception)
            {
                this.lost = true;
            }
        }

        private void CloseDevice()
        {
            if (FormDeviceCommunication.link == this)
            {
                FormDeviceCommunication.link = null;
            }

            if (this.input != null)
            {
                this.input.Close();
            }

            if (this.output != null)
            {
                this.output.Close();
            }

            this.input = null;
            this.output = null;
            this.lost = false;
        }
    }
}
