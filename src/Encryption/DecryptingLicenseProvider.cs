/*
 * Supplies component licenses, file paths for license data, assembly metadata checks, a seeded
 * pseudo-random generator and machine fingerprint strings. GetLicense and InitializeLicensing both
 * hand the real work to GenerateLicense, while the path helpers build file names from the assembly
 * location, the temp folder and a GUID. The Next* methods all step one shared set of four 32-bit
 * state fields, so any call advances the sequence seen by every other call, and SetSeed must run
 * first for a repeatable sequence. BuildHardwareKey and BuildHardwareKeyV2 hold SerialLock while
 * they chain MD5 digests of hardware serials into one key string.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Encryption
{
    internal partial class DecryptingLicenseProvider : LicenseProvider
    {
        /// <summary>
        /// Runs GenerateLicense under LicenseLock with the given context, type and instance, and
        /// with fixed values for every other argument.
        /// </summary>
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            // isLicensing is set before the lock is taken, so a nested call made during
            // GenerateLicense returns at once instead of waiting on the lock.
            if (isLicensing)
            {
                //sub req already in progress; give it a dummy key to avoid an infinite loop
                return new RuntimeLicense(this, "");
            }
            isLicensing = true;
            License retval;
            lock (LicenseLock)
            {
                retval = GenerateLicense(context, type, instance, allowExceptions, false, false, false, "", "", null, false, false, false);
                // The flag is cleared inside the lock, only after GenerateLicense has returned, so
                // nested calls see it set for the whole generation.
                isLicensing = false;
            }
            return retval;
        }
        /// <summary>
        /// Runs one license generation per process; the static isInitialized flag makes every later
        /// call return at once.
        /// </summary>
        internal static void InitializeLicensing()
        {
            if (isInitialized)
                return;
            isInitialized = true;
            // Runs with a null context, this provider's own type and true as the instance, on a
            // new throwaway provider object.
            new DecryptingLicenseProvider().GenerateLicense(null, typeof(DecryptingLicenseProvider), true, true, false, false, false, "", "", null, false, false, false);
        }
        /// <summary>
        /// Joins the assembly directory with the assembly's simple name, a resource suffix and the
        /// given GUID, using a resource format string.
        /// </summary>
        internal static string BuildLicenseFileName(string curGUID)
        {
            string str = GetAssemblyDirectory(LicenseManager.CurrentContext);
            return string.Format(StringResources.ResourceLookup.GetString(30360), str, typeof(DecryptingLicenseProvider).Assembly.GetName().Name + StringResources.ResourceLookup.GetString(30386) + curGUID);
        }
        /// <summary>
        /// Same naming scheme as BuildLicenseFileName, but rooted in the user's temp folder and
        /// built with different resource entries.
        /// </summary>
        internal static string GetTempLicensePath(string curGUID)
        {
            return string.Format(StringResources.ResourceLookup.GetString(30392), Path.GetTempPath(), typeof(DecryptingLicenseProvider).Assembly.GetName().Name + StringResources.ResourceLookup.GetString(30418) + curGUID);
        }
        /// <summary>
        /// Returns the MD5 of the text as 32 uppercase hex digits, or an empty string for null or
        /// empty input.
        /// </summary>
        internal static string ComputeMd5Hex(string text)
        {
            if (text == null || text.Length == 0)
                return string.Empty;
            MD5 md5 = new MD5CryptoServiceProvider();
            // Encoding.Default is the machine's ANSI code page, so non-ASCII text can hash
            // differently on machines with other locale settings.
            Byte[] bytes = Encoding.Default.GetBytes(text);
            Byte[] testhash = md5.ComputeHash(bytes);
            // BitConverter gives pairs such as "0A-1F-..."; removing the dashes leaves "0A1F...".
            return BitConverter.ToString(testhash).Replace("-", "");
        }
        //returns the directory of the assembly as resolved by the design-time type resolution service, else the assembly's own directory
        internal static string GetAssemblyDirectory(LicenseContext context)
        {
            // At design time the type resolution service may report a different path for the
            // assembly than the runtime location, so it is asked first.
            string retval = null;
            if (context != null)
            {
                System.ComponentModel.Design.ITypeResolutionService typeResService = (System.ComponentModel.Design.ITypeResolutionService)context.GetService(typeof(System.ComponentModel.Design.ITypeResolutionService));
                if (typeResService != null)
                    retval = Path.GetDirectoryName(typeResService.GetPathOfAssembly(typeof(DecryptingLicenseProvider).Assembly.GetName()));
            }
            // A null here means there was no context, no service, or the service gave no path.
            if (retval != null)
                return retval;
            retval = typeof(DecryptingLicenseProvider).Assembly.CodeBase;
            if (retval.StartsWith(@"file:///"))
                retval = retval.Replace(@"file:///", "");
            else//renamed file from installer
                retval = typeof(DecryptingLicenseProvider).Module.FullyQualifiedName;
            return Path.GetDirectoryName(retval);
        }
        /// <summary>
        /// Only the first state word comes from the seed; the other three are fixed, so equal seeds
        /// give equal sequences. A negative seed keeps its bit pattern, e.g. -1 becomes 4294967295.
        /// </summary>
        internal void SetSeed(int s)
        {
            randomStateA = (uint)s;
            randomStateB = 842502087u;
            randomStateC = 3579807591u;
            randomStateD = 273326509u;
        }
        internal int NextInt()
        {
            // One xorshift step: each word moves down one slot and the new last word mixes the old
            // first and last words; every Next* method repeats this same step.
            uint t = (randomStateA ^ (randomStateA << 11));
            randomStateA = randomStateB;
            randomStateB = randomStateC;
            randomStateC = randomStateD;
            // The mask clears the sign bit so the result fits a non-negative int.
            uint retval = 0x7FFFFFFF & (randomStateD = randomStateD ^ (randomStateD >> 19) ^ (t ^ (t >> 8)));
            // A value of exactly 0x7FFFFFFF is thrown away and the generator steps again, so
            // results run from 0 to 2147483646.
            if (retval == 0x7FFFFFFF)
                return NextInt();
            return (int)retval;
        }
        /// <summary>
        /// Scales the masked 31-bit output by a fixed constant and by s, then truncates toward
        /// zero; s of zero gives 0 but still advances the state.
        /// </summary>
        internal int NextIntBelow(int s)
        {
            if (s < 0)
                throw new Exception(@"f mod value " + s.ToString() + @" should be a positive value");
            uint t = (randomStateA ^ (randomStateA << 11));
            randomStateA = randomStateB;
            randomStateB = randomStateC;
            randomStateC = randomStateD;
            return (int)(((4.656612873077393e-10) * (0x7FFFFFFF & (randomStateD = randomStateD ^ (randomStateD >> 19) ^ (t ^ (t >> 8))))) * s);
        }
        /// <summary>
        /// Any raw result outside t_val1..t_val2, such as one that came out of rounding, is
        /// replaced by t_val2, so the result always lies inside the bounds.
        /// </summary>
        internal int NextBetween(int t_val1, int t_val2)
        {
            int retval = NextBetweenRaw(t_val1, t_val2);
            return (retval >= t_val1 && retval <= t_val2) ? retval : t_val2;
        }
        private int NextBetweenRaw(int t_val1, int t_val2)
        {
            // Reversed bounds throw before the state is touched.
            if (t_val1 > t_val2)
                throw new Exception(StringResources.ResourceLookup.GetString(30548));
            uint t = (randomStateA ^ (randomStateA << 11));
            randomStateA = randomStateB;
            randomStateB = randomStateC;
            randomStateC = randomStateD;
            // The subtraction is done in int, so a span wider than int.MaxValue wraps negative:
            // with int.MinValue and int.MaxValue it gives -1.
            Int64 t_span = t_val2 - t_val1;
            // On that wrap, the full unmasked 32-bit output is scaled by the true span computed in
            // 64 bits (4294967295 in the example) and by a smaller constant.
            if (t_span < 0)
                return t_val1 + (int)((2.3283064365386963e-10) * (randomStateD = randomStateD ^ (randomStateD >> 19) ^ (t ^ (t >> 8))) * ((Int64)t_val2 - (Int64)t_val1));
            // The usual case scales the masked 31-bit output by the span, so the result starts at
            // t_val1.
            return t_val1 + (int)((4.656612873077393e-10) * (0x7FFFFFFF & (randomStateD = randomStateD ^ (randomStateD >> 19) ^ (t ^ (t >> 8)))) * t_span);
        }
        /// <summary>
        /// Returns the masked 31-bit output times the same constant that NextIntBelow uses.
        /// </summary>
        internal double NextDouble()
        {
            uint t = (randomStateA ^ (randomStateA << 11));
            randomStateA = randomStateB;
            randomStateB = randomStateC;
            randomStateC = randomStateD;
            return (4.656612873077393e-10) * (0x7FFFFFFF & (randomStateD = randomStateD ^ (randomStateD >> 19) ^ (t ^ (t >> 8))));
        }
        /// <summary>
        /// Works on local copies of the four state words and writes them back at the end, so the
        /// shared state moves once per 4 bytes produced.
        /// </summary>
        internal void NextBytes2(byte[] buffer)
        {
            uint x2 = randomStateA;
            uint y2 = randomStateB;
            uint z2 = randomStateC;
            uint w2 = randomStateD;
            uint t;
            int k = 0;
            // The loop runs only while at least four bytes remain; e.g. for length 6, s is 3, one
            // pass fills bytes 0 to 3 and leaves k at 4.
            int s = buffer.Length - 3;
            while (k < s)
            {
                t = (x2 ^ (x2 << 11));
                x2 = y2;
                y2 = z2;
                z2 = w2;
                w2 = w2 ^ (w2 >> 19) ^ (t ^ (t >> 8));
                // Each word is stored low byte first.
                buffer[k++] = (byte)w2;
                buffer[k++] = (byte)(w2 >> 8);
                buffer[k++] = (byte)(w2 >> 16);
                buffer[k++] = (byte)(w2 >> 24);
            }

            // A tail of 1 to 3 bytes takes one more word and drops its unused high bytes; in the
            // length-6 example, bytes 4 and 5 come from that word. An empty buffer runs no steps
            // and leaves the state unchanged.
            if (k < buffer.Length)
            {
                t = (x2 ^ (x2 << 11));
                x2 = y2;
                y2 = z2;
                z2 = w2;
                w2 = w2 ^ (w2 >> 19) ^ (t ^ (t >> 8));
                buffer[k++] = (byte)w2;
                if (k < buffer.Length)
                {
                    buffer[k++] = (byte)(w2 >> 8);
                    if (k < buffer.Length)
                    {
                        buffer[k++] = (byte)(w2 >> 16);
                        if (k < buffer.Length)
                        {
                            buffer[k] = (byte)(w2 >> 24);
                        }
                    }
                }
            }

            randomStateA = x2;
            randomStateB = y2;
            randomStateC = z2;
            randomStateD = w2;
        }
        /// <summary>
        /// Returns the whole 32-bit output with no masking.
        /// </summary>
        internal uint NextUInt()
        {
            uint t = (randomStateA ^ (randomStateA << 11));
            randomStateA = randomStateB;
            randomStateB = randomStateC;
            randomStateC = randomStateD;
            return randomStateD = randomStateD ^ (randomStateD >> 19) ^ (t ^ (t >> 8));
        }
        /// <summary>
        /// Unlike NextInt it does not redraw on 0x7FFFFFFF, so that value can be returned.
        /// </summary>
        internal int NextNonNegativeInt()
        {
            uint t = (randomStateA ^ (randomStateA << 11));
            randomStateA = randomStateB;
            randomStateB = randomStateC;
            randomStateC = randomStateD;
            return (int)(0x7FFFFFFF & (randomStateD = randomStateD ^ (randomStateD >> 19) ^ (t ^ (t >> 8))));
        }
        /// <summary>
        /// Hands out one bit of a cached 32-bit word per call, from bit 31 down to bit 0, and
        /// returns true when that bit is zero.
        /// </summary>
        internal bool NextBit()
        {
            // A mask of 1 means bit 0 was the last bit tested, so a new word is drawn from the
            // shared state.
            if (randomMask == 1)
            {
                uint t = (randomStateA ^ (randomStateA << 11));
                randomStateA = randomStateB;
                randomStateB = randomStateC;
                randomStateC = randomStateD;
                randomOutput = randomStateD ^ (randomStateD >> 19);
                randomOutput = randomOutput ^ (t ^ (t >> 8));
                randomStateD = randomOutput;
                // After the top bit, 31 more right shifts bring the mask back to 1, so each word
                // supplies 32 bits before the next draw.
                randomMask = 2147483648u;
                return (randomOutput & randomMask) == 0;
            }
            // Later calls use only the cached word, so other Next* calls made in between do not
            // change which bits are handed out.
            return (randomOutput & (randomMask >>= 1)) == 0;
        }
        private void DoNothing() { }
        /// <summary>
        /// Reads one value from the given assembly: the first custom attribute of the requested
        /// type, its version or its simple name.
        /// </summary>
        private string GetAssemblyAttributeValue(System.Reflection.Assembly ass, Type attrib_type)
        {
            try
            {
                // An assembly without the attribute makes the [0] index throw; the catch below
                // turns that into an empty string.
                if (attrib_type == typeof(System.Reflection.AssemblyCompanyAttribute))
                {
                    System.Reflection.AssemblyCompanyAttribute r = (System.Reflection.AssemblyCompanyAttribute)ass.GetCustomAttributes(attrib_type, false)[0];
                    return r.Company.ToString();
                }
                if (attrib_type == typeof(System.Reflection.AssemblyCopyrightAttribute))
                {
                    System.Reflection.AssemblyCopyrightAttribute r = (System.Reflection.AssemblyCopyrightAttribute)ass.GetCustomAttributes(attrib_type, false)[0];
                    return r.Copyright.ToString();
                }
                if (attrib_type == typeof(System.Reflection.AssemblyDescriptionAttribute))
                {
                    System.Reflection.AssemblyDescriptionAttribute r = (System.Reflection.AssemblyDescriptionAttribute)ass.GetCustomAttributes(attrib_type, false)[0];
                    return r.Description.ToString();
                }
                if (attrib_type == typeof(System.Reflection.AssemblyProductAttribute))
                {
                    System.Reflection.AssemblyProductAttribute r = (System.Reflection.AssemblyProductAttribute)ass.GetCustomAttributes(attrib_type, false)[0];
                    return r.Product.ToString();
                }
                if (attrib_type == typeof(System.Reflection.AssemblyTitleAttribute))
                {
                    System.Reflection.AssemblyTitleAttribute r = (System.Reflection.AssemblyTitleAttribute)ass.GetCustomAttributes(attrib_type, false)[0];
                    return r.Title.ToString();
                }
                if (attrib_type == typeof(System.Reflection.AssemblyTrademarkAttribute))
                {
                    System.Reflection.AssemblyTrademarkAttribute r = (System.Reflection.AssemblyTrademarkAttribute)ass.GetCustomAttributes(attrib_type, false)[0];
                    return r.Trademark.ToString();
                }
                if (attrib_type == typeof(System.Version))
                {
                    System.Version v = ass.GetName().Version;
                    return v.ToString().Replace(".", "").Replace("-", "");
                }
                if (attrib_type == typeof(System.Reflection.AssemblyName))
                {
                    return ass.GetName().Name;
                }
            }
            catch
            {
                return string.Empty;
            }
            // Returned for any type not listed above.
            return "";
        }
        /// <summary>
        /// Checks the same values as GetAssemblyAttributeValue, but across every assembly loaded in
        /// the current AppDomain, and returns true at the first match.
        /// </summary>
        private bool AssemblyAttributeMatches(Type attrib_type, String targetValue)
        {
            foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                // The try sits inside the loop, so an assembly missing the attribute is skipped
                // and the scan goes on to the next one.
                try
                {
                    if (attrib_type == typeof(System.Reflection.AssemblyCompanyAttribute))
                    {
                        System.Reflection.AssemblyCompanyAttribute r = (System.Reflection.AssemblyCompanyAttribute)a.GetCustomAttributes(attrib_type, false)[0];
                        if (r.Company.ToString() == targetValue)
                            return true;
                    }
                    if (attrib_type == typeof(System.Reflection.AssemblyCopyrightAttribute))
                    {
                        System.Reflection.AssemblyCopyrightAttribute r = (System.Reflection.AssemblyCopyrightAttribute)a.GetCustomAttributes(attrib_type, false)[0];
                        if (r.Copyright.ToString() == targetValue)
                            return true;
                    }
                    if (attrib_type == typeof(System.Reflection.AssemblyDescriptionAttribute))
                    {
                        System.Reflection.AssemblyDescriptionAttribute r = (System.Reflection.AssemblyDescriptionAttribute)a.GetCustomAttributes(attrib_type, false)[0];
                        if (r.Description.ToString() == targetValue)
                            return true;
                    }
                    if (attrib_type == typeof(System.Reflection.AssemblyProductAttribute))
                    {
                        System.Reflection.AssemblyProductAttribute r = (System.Reflection.AssemblyProductAttribute)a.GetCustomAttributes(attrib_type, false)[0];
                        if (r.Product.ToString() == targetValue)
                            return true;
                    }
                    if (attrib_type == typeof(System.Reflection.AssemblyTitleAttribute))
                    {
                        System.Reflection.AssemblyTitleAttribute r = (System.Reflection.AssemblyTitleAttribute)a.GetCustomAttributes(attrib_type, false)[0];
                        if (r.Title.ToString() == targetValue)
                            return true;
                    }
                    if (attrib_type == typeof(System.Reflection.AssemblyTrademarkAttribute))
                    {
                        System.Reflection.AssemblyTrademarkAttribute r = (System.Reflection.AssemblyTrademarkAttribute)a.GetCustomAttributes(attrib_type, false)[0];
                        if (r.Trademark.ToString() == targetValue)
                            return true;
                    }
                    if (attrib_type == typeof(System.Version))
                    {
                        System.Version v = a.GetName().Version;
                        if (v.ToString().Replace(".", "").Replace("-", "") == targetValue.Replace(".", "").Replace("-", ""))
                            return true;
                    }
                    if (attrib_type == typeof(System.Reflection.AssemblyName))
                    {
                        if (a.GetName().Name.ToString() == targetValue)
                            return true;
                    }
                }
                catch
                {
                }
            }
            return false;
        }
        /// <summary>
        /// Returns true for the Win32Windows platform, and on Win32NT only for version 5.1; every
        /// other version returns false.
        /// </summary>
        internal static bool IsWindowsXp()
        {
            OperatingSystem OSInfo = Environment.OSVersion;

            if (OSInfo.Platform == PlatformID.Win32Windows)
            {
                //platform is Windows 95, Windows 98, Windows 98 Second Edition, Windows Millennium Edition(Windows Me)
                return true;
            }
            else if (OSInfo.Platform == PlatformID.Win32NT)
            {
                //platform is Windows NT 3.51, Windows NT 4.0, Windows 2000, Windows XP, Windows Server 2003, or Windows Vista
                if (OSInfo.Version.Major == 4)
                {
                    return false;
                }
                if (OSInfo.Version.Major == 5)
                {
                    if (OSInfo.Version.Minor != 1)
                    {
                        return false;
                    }
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Shows the message through a static dialog method found by reflection, falls back to a
        /// message box, and as a last resort passes it to WriteLog. No exception ever leaves this
        /// method.
        /// </summary>
        internal static void ShowMessage(string message)
        {
            try
            {
                try
                {
                    // Scans every type in this assembly; the first type carrying an attribute with
                    // the compared full type name is used, and the method returns right after
                    // invoking it.
                    Type[] t = typeof(DecryptingLicenseProvider).Assembly.GetTypes();
                    for (int i = 0; i < t.Length; i++)
                    {
                        object[] attribs = t[i].GetCustomAttributes(false);
                        foreach (object a in attribs)
                        {
                            if (a.GetType().FullName == "IntelliLock.DialogBoxAttribute")
                            {
                                // The null target invokes the static ShowDialogBoxByMethod with
                                // the message as its only argument.
                                t[i].InvokeMember("ShowDialogBoxByMethod", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { message });
                                return;
                            }
                        }
                    }
                }
                catch
                {
                }

                // Reached when no such type exists or when the reflection path threw.
                try
                {
                    System.Windows.Forms.MessageBox.Show(message);
                }
                catch
                {
                    WriteLog(StringResources.ResourceLookup.GetString(31834) + message + StringResources.ResourceLookup.GetString(31914));
                }
            }
            catch
            {
            }
        }
        internal static void WriteLog(string message)
        {
        }
        /// <summary>
        /// Returns the entry executable's path, cached in cachedExePath after the first success; on
        /// any failure it returns an empty string and caches nothing, so the next call tries again.
        /// </summary>
        static string GetEntryAssemblyPath()
        {
            try
            {
                if (cachedExePath == null)
                {
                    // GetEntryAssembly is null when managed code was started from an unmanaged
                    // host, so a second route is needed.
                    System.Reflection.Assembly ass = System.Reflection.Assembly.GetEntryAssembly();
                    if (ass == null)
                    {
                        //attempt to obtain another way
                        try
                        {
                            StringBuilder sb = new StringBuilder(260);
                            // GetModuleFileName with a null module handle returns the path of the
                            // running process's executable, written into the 260-character buffer.
                            GetModuleFileName(IntPtr.Zero, sb, sb.Capacity);
                            cachedExePath = Path.GetFullPath(sb.ToString());
                        }
                        catch
                        {
                            String urlLoc = ass.EscapedCodeBase;
                            Uri url = new Uri(urlLoc);
                            if (url.Scheme == "file")
                                cachedExePath = ToLocalPath(urlLoc);
                            else
                                cachedExePath = url.ToString();
                        }
                    }
                    else
                    {
                        String urlLoc = ass.EscapedCodeBase;
                        Uri url = new Uri(urlLoc);
                        // A file URL becomes a local path; any other scheme, such as http, is kept
                        // as the URL string.
                        if (url.Scheme == "file")
                            cachedExePath = ToLocalPath(urlLoc);
                        else
                            cachedExePath = url.ToString();
                    }
                }
                return cachedExePath;
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Appending Fragment keeps any part of the path after a '#', which Uri splits off from
        /// LocalPath.
        /// </summary>
        internal static string ToLocalPath(string url)
        {
            Uri uri = new Uri(url);
            return uri.LocalPath + uri.Fragment;
        }
        /// <summary>
        /// Builds a machine key from six sections in a fixed order: motherboard, MAC, BIOS, CPU,
        /// disk, RAM.
        /// </summary>
        internal static string BuildHardwareKey(bool requires_mac, bool requires_bios, bool requires_cpu, bool requires_hd, bool requires_motherboard, bool requires_ram)
        {
            // SerialLock is also taken by BuildHardwareKeyV2, so the two never query hardware at
            // the same time.
            lock (SerialLock)
            {
                String macaddr = "";
                byte[] sb;
                MD5 md5Hasher = new MD5CryptoServiceProvider();
                // A required section hashes that component's serial as UTF-16 bytes and appends
                // digest bytes 3 and 11 as four uppercase hex digits plus a fixed literal; e.g.
                // the motherboard section alone is 4 hex digits plus 10 letters.
                if (requires_motherboard)
                {
                    sb = md5Hasher.ComputeHash(Encoding.Unicode.GetBytes(getMotherboardSerial()));
                    macaddr = sb[3].ToString("X2");
                    macaddr += sb[11].ToString("X2") + "i9Rz2yq9AD";
                }
                else
                    macaddr = "pbjNHRKrgn";
                // A section that is not required hashes the key built so far, so its text depends
                // on every section before it. Reordering sections or changing a literal changes
                // every key produced after that point.
                if (requires_mac)
                {
                    sb = md5Hasher.ComputeHash(Encoding.Unicode.GetBytes(GetMACAddrStr()));
                    macaddr += sb[3].ToString("X2");
                    macaddr += sb[11].ToString("X2") + StringResources.ResourceLookup.GetString(32020);
                }
                else
                {
                    sb = md5Hasher.ComputeHash(Encoding.Unicode.GetBytes(macaddr));
                    macaddr += sb[6].ToString("X2");
                    macaddr += sb[7].ToString("X2") + "U7nnbN7ZkW";
                }
                if (requires_bios)
                {
                    sb = md5Hasher.ComputeHash(Encoding.Unicode.GetBytes(getBiosSerial()));
                    macaddr += sb[3].ToString("X2");
                    macaddr += sb[11].ToString("X2") + "HfNFszH9t0";
                }
                else
                {
                    sb = md5Hasher.ComputeHash(Encoding.Unicode.GetBytes(macaddr));
                    macaddr += sb[15].ToString("X2");
                    macaddr += sb[7].ToString("X2") + "5qh5uhW466";
                }
                if (requires_cpu)
                {
                    sb = md5Hasher.ComputeHash(Encoding.Unicode.GetBytes(getCPUSerial()));
                    macaddr += sb[3].ToString("X2");
                    macaddr += sb[11].ToString("X2") + "Ryn09DUEAT";
                }
                else
                {
                    sb = md5Hasher.ComputeHash(Encoding.Unicode.GetBytes(macaddr));
                    macaddr += sb[2].ToString("X2");
                    macaddr += sb[14].ToString("X2") + "tGaa1iVKJU";
                }
                if (requires_hd)
                {
                    sb = md5Hasher.ComputeHash(Encoding.Unicode.GetBytes(getHddSerial()));
                    macaddr += sb[3].ToString("X2");
                    macaddr += sb[11].ToString("X2") + "rJsiu59J27";
                }
                else
                {
                    sb = md5Hasher.ComputeHash(Encoding.Unicode.GetBytes(macaddr));
                    macaddr += sb[1].ToString("X2");
                    macaddr += sb[9].ToString("X2") + "OJHkcu9831";
                }
                // The RAM section is last and appends only four hex digits with no literal.
                if (requires_ram)
                {
                    sb = md5Hasher.ComputeHash(Encoding.Unicode.GetBytes(getRamSerial()));
                    macaddr += sb[3].ToString("X2");
                    macaddr += sb[11].ToString("X2");
                }
                else
                {
                    sb = md5Hasher.ComputeHash(Encoding.Unicode.GetBytes(macaddr));
                    macaddr += sb[6].ToString("X2");
                    macaddr += sb[8].ToString("X2");
                }
                return macaddr;
            }
        }
        /// <summary>
        /// Same layout and literals as BuildHardwareKey, except for the resource entry used after
        /// the MAC section and the disk serial, which comes from getHddSerial2.
        /// </summary>
        internal static string BuildHardwareKeyV2(bool requires_mac, bool requires_bios, bool requires_cpu, bool requires_hd, bool requires_motherboard, bool requires_ram)
        {
            lock (SerialLock)
            {
                String macaddr = "";
                byte[] sb;
                MD5 md5Hasher = new MD5CryptoServiceProvider();
                if (requires_motherboard)
                {
                    sb = md5Hasher.ComputeHash(Encoding.Unicode.GetBytes(getMotherboardSerial()));
                    macaddr = sb[3].ToString("X2");
                    macaddr += sb[11].ToString("X2") + "i9Rz2yq9AD";
                }
                else
                    macaddr = "pbjNHRKrgn";
                if (requires_mac)
                {
                    sb = md5Hasher.ComputeHash(Encoding.Unicode.GetBytes(GetMACAddrStr()));
                    macaddr += sb[3].ToString("X2");
                    // This resource entry differs from the one in BuildHardwareKey, so the two
                    // methods can build different keys even on the same machine and with the same
                    // flags.
                    macaddr += sb[11].ToString("X2") + StringResources.ResourceLookup.GetString(32264);
                }
                else
                {
                    sb = md5Hasher.ComputeHash(Encoding.Unicode.GetBytes(macaddr));
                    macaddr += sb[6].ToString("X2");
                    macaddr += sb[7].ToString("X2") + "U7nnbN7ZkW";
                }
                if (requires_bios)
                {
                    sb = md5Hasher.ComputeHash(Encoding.Unicode.GetBytes(getBiosSerial()));
                    macaddr += sb[3].ToString("X2");
                    macaddr += sb[11].ToString("X2") + "HfNFszH9t0";
                }
                else
                {
                    sb = md5Hasher.ComputeHash(Encoding.Unicode.GetBytes(macaddr));
                    macaddr += sb[15].ToString("X2");
                    macaddr += sb[7].ToString("X2") + "5qh5uhW466";
                }
                if (requires_cpu)
                {
                    sb = md5Hasher.ComputeHash(Encoding.Unicode.GetBytes(getCPUSerial()));
                    macaddr += sb[3].ToString("X2");
                    macaddr += sb[11].ToString("X2") + "Ryn09DUEAT";
                }
                else
                {
                    sb = md5Hasher.ComputeHash(Encoding.Unicode.GetBytes(macaddr));
                    macaddr += sb[2].ToString("X2");
                    macaddr += sb[14].ToString("X2") + "tGaa1iVKJU";
                }
                if (requires_hd)
                {
                    sb = md5Hasher.ComputeHash(Encoding.Unicode.GetBytes(getHddSerial2()));
                    macaddr += sb[3].ToString("X2");
                    macaddr += sb[11].ToString("X2") + "rJsiu59J27";
                }
                else
                {
                    sb = md5Hasher.ComputeHash(Encoding.Unicode.GetBytes(macaddr));
                    macaddr += sb[1].ToString("X2");
                    macaddr += sb[9].ToString("X2") + "OJHkcu9831";
                }
                if (requires_ram)
                {
                    sb = md5Hasher.ComputeHash(Encoding.Unicode.GetBytes(getRamSerial()));
                    macaddr += sb[3].ToString("X2");
                    macaddr += sb[11].ToString("X2");
                }
                else
                {
                    sb = md5Hasher.ComputeHash(Encoding.Unicode.GetBytes(macaddr));
                    macaddr += sb[6].ToString("X2");
                    macaddr += sb[8].ToString("X2");
                }
                return macaddr;
            }
        }
    }
}
