using System;
using System.ComponentModel;
using System.IO;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;

namespace Encryption
{
    internal partial class DecryptingLicenseProvider
    {
        private bool isLicensing;
        private static bool isInitialized;
        private static readonly object LicenseLock = new object();
        private static readonly object SerialLock = new object();
        private uint randomStateA;
        private uint randomStateB;
        private uint randomStateC;
        private uint randomStateD;
        private uint randomMask = 1;
        private uint randomOutput;
        private static string cachedExePath;

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern uint GetModuleFileName(IntPtr hModule, StringBuilder lpFilename, int nSize);

        internal class RuntimeLicense : License
        {
            private string key;
            public RuntimeLicense(DecryptingLicenseProvider owner, string key)
            {
                this.key = key;
            }
            public override string LicenseKey
            {
                get { return key; }
            }
            public override void Dispose()
            {
            }
        }

        /// <summary>
        /// The licence file is looked for at licenseFile when given, else where BuildLicenseFileName
        /// and GetTempLicensePath say. Its first four bytes are the seed (low byte first); the rest,
        /// XORed with NextBytes2 after SetSeed, is the key as UTF-16 text. It is accepted only when
        /// that key equals BuildHardwareKey or BuildHardwareKeyV2 for the given flags.
        /// </summary>
        internal License GenerateLicense(LicenseContext context, Type type, object instance, bool allowExceptions, bool requires_mac, bool requires_bios, bool requires_cpu, string curGUID, string tempGUID, string licenseFile, bool requires_hd, bool requires_motherboard, bool requires_ram)
        {
            string path = licenseFile;
            if (path == null || !File.Exists(path))
                path = BuildLicenseFileName(curGUID);
            if (!File.Exists(path))
                path = GetTempLicensePath(tempGUID);
            string why = "LicenseMissing";
            if (File.Exists(path))
            {
                byte[] data = File.ReadAllBytes(path);
                if (data.Length >= 4)
                {
                    byte[] mask = new byte[data.Length - 4];
                    SetSeed(BitConverter.ToInt32(data, 0));
                    NextBytes2(mask);
                    for (int i = 0; i < mask.Length; i++)
                        mask[i] ^= data[i + 4];
                    string key = Encoding.Unicode.GetString(mask);
                    if (key == BuildHardwareKey(requires_mac, requires_bios, requires_cpu, requires_hd, requires_motherboard, requires_ram)
                        || key == BuildHardwareKeyV2(requires_mac, requires_bios, requires_cpu, requires_hd, requires_motherboard, requires_ram))
                        return new RuntimeLicense(this, key);
                }
                why = "LicenseWrongMachine";
            }
            if (!allowExceptions)
                return null;
            string message = Timer.Language.GetInstance().GetResourceManager().GetString(why, Timer.Language.GetInstance().GetCulture());
            ShowMessage(message);
            throw new LicenseException(type, instance, message);
        }

        // Each serial is the first value WMI gives for the class and property; a host without
        // WMI (Mono's System.Management has none) or without the value gives an empty string.
        private static string GetWmiValue(string className, string property)
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT " + property + " FROM " + className))
                {
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        object value = mo[property];
                        if (value != null && value.ToString().Trim().Length > 0)
                            return value.ToString().Trim();
                    }
                }
            }
            catch
            {
            }
            return "";
        }
        internal static string getMotherboardSerial()
        {
            return GetWmiValue("Win32_BaseBoard", "SerialNumber");
        }
        internal static string getBiosSerial()
        {
            return GetWmiValue("Win32_BIOS", "SerialNumber");
        }
        internal static string getCPUSerial()
        {
            return GetWmiValue("Win32_Processor", "ProcessorId");
        }
        // The volume serial of the logical disks; getHddSerial2 is the serial of the physical disk.
        internal static string getHddSerial()
        {
            return GetWmiValue("Win32_LogicalDisk", "VolumeSerialNumber");
        }
        internal static string getHddSerial2()
        {
            return GetWmiValue("Win32_DiskDrive", "SerialNumber");
        }
        internal static string getRamSerial()
        {
            return GetWmiValue("Win32_PhysicalMemory", "SerialNumber");
        }
        // The address of the first network interface that is not a loopback and has one.
        internal static string GetMACAddrStr()
        {
            try
            {
                foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (nic.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                        continue;
                    string mac = nic.GetPhysicalAddress().ToString();
                    if (mac.Length > 0)
                        return mac;
                }
            }
            catch
            {
            }
            return "";
        }
    }
}
