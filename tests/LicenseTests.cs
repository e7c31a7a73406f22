/*
 * Checks DecryptingLicenseProvider when no licence is present in the scratch folder. When
 * exceptions are requested, each refusal must show one dialog and throw LicenseException with the
 * localized message; when they are not, it must return null. Text reads those messages from
 * Language's resource manager for its current culture, so the asserts follow the active language.
 * Further tests cover the provider's helpers: hardware key building, MD5 hex formatting, its
 * seeded number generator and file URL conversion.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Encryption;
using NUnit.Framework;

namespace Timer.Tests
{
    /// <summary>
    /// The licence check. No licence file or key is made here: every check is refused.
    /// </summary>
    [TestFixture]
    public class LicenseTests
    {
        static string Text(string key)
        {
            return Language.GetInstance().GetResourceManager().GetString(key, Language.GetInstance().GetCulture());
        }

        [SetUp]
        public void SetUp()
        {
            Ui.ScratchFolder();
        }

        [Test]
        public void StartWithoutALicenceShowsWhyAndIsRefused()
        {
            LicenseException ex = null;
            // InitializeLicensing must both show exactly one dialog and throw.
            var seen = Ui.WithDialogs(() => ex = Assert.Throws<LicenseException>(DecryptingLicenseProvider.InitializeLicensing), f => f.Close());

            Assert.AreEqual(1, seen.Count);
            Assert.AreEqual(Text("LicenseMissing"), ex.Message);
        }

        [Test]
        public void NestedRequestDuringACheckGetsTheEmptyKey()
        {
            DecryptingLicenseProvider provider = new DecryptingLicenseProvider();
            License nested = null;

            // The handler runs while the outer GetLicense is still showing its dialog, so the
            // nested call happens mid-check. It must return a licence with an empty key rather
            // than a second refusal.
            Ui.WithDialogs(() => Assert.Throws<LicenseException>(() => provider.GetLicense(null, typeof(MDIParent), null, true)),
                f => { nested = provider.GetLicense(null, typeof(MDIParent), null, true); f.Close(); });

            Assert.AreEqual("", nested.LicenseKey);
        }

        [Test]
        public void WithoutExceptionsTheRefusalIsNullAndSilent()
        {
            // With the exception flag false the refusal is a null return, and no dialog handler is
            // set up.
            License license = new DecryptingLicenseProvider().GetLicense(null, typeof(MDIParent), null, false);

            Assert.IsNull(license);
        }

        [Test]
        public void LicenceFileWithWrongContentIsRefused()
        {
            // One file is two bytes long; the other is longer, but neither is a valid licence.
            File.WriteAllBytes("short.lic", new byte[] { 1, 2 });
            File.WriteAllBytes("wrong.lic", new byte[] { 7, 0, 0, 0, 65, 0, 66, 0 });
            DecryptingLicenseProvider provider = new DecryptingLicenseProvider();

            // The fourth argument chooses throwing: false gives null, and true gives the
            // wrong-machine message with one dialog.
            Assert.IsNull(provider.GenerateLicense(null, typeof(MDIParent), null, false, false, false, false, "", "", "short.lic", false, false, false));
            LicenseException ex = null;
            var seen = Ui.WithDialogs(() => ex = Assert.Throws<LicenseException>(() =>
                provider.GenerateLicense(null, typeof(MDIParent), null, true, false, false, false, "", "", "wrong.lic", false, false, false)), f => f.Close());
            Assert.AreEqual(1, seen.Count);
            Assert.AreEqual(Text("LicenseWrongMachine"), ex.Message);
        }

        [Test]
        public void HardwareKeyIsStableAndDependsOnTheFlags()
        {
            // The same flags must give the same 70-character key on each call and from both
            // builders, and changing the second flag must change the key.
            string key = DecryptingLicenseProvider.BuildHardwareKey(false, false, false, false, false, false);

            Assert.AreEqual(70, key.Length);
            Assert.AreEqual(key, DecryptingLicenseProvider.BuildHardwareKey(false, false, false, false, false, false));
            Assert.AreEqual(key, DecryptingLicenseProvider.BuildHardwareKeyV2(false, false, false, false, false, false));
            Assert.AreNotEqual(key, DecryptingLicenseProvider.BuildHardwareKey(false, true, false, false, false, false));
        }

        [Test]
        public void Md5HexIsEmptyForNoTextElse32UppercaseDigits()
        {
            // Null and empty input both give an empty string; other text gives its MD5 digest as
            // 32 uppercase hex digits.
            Assert.AreEqual("", DecryptingLicenseProvider.ComputeMd5Hex(null));
            Assert.AreEqual("", DecryptingLicenseProvider.ComputeMd5Hex(""));
            Assert.AreEqual("900150983CD24FB0D6963F7D28E17F72", DecryptingLicenseProvider.ComputeMd5Hex("abc"));
        }

        [Test]
        public void GeneratorStaysWithinItsBounds()
        {
            DecryptingLicenseProvider g = new DecryptingLicenseProvider();
            // A fixed seed makes the 2000 draws repeat from run to run.
            g.SetSeed(-1);
            // Bound 0 gives 0 and equal bounds give that value, while a negative bound or a
            // reversed range throws.
            Assert.AreEqual(0, g.NextIntBelow(0));
            Assert.AreEqual(5, g.NextBetween(5, 5));
            Assert.Throws<Exception>(() => g.NextIntBelow(-1));
            Assert.Throws<Exception>(() => g.NextBetween(6, 5));
            int min = 9, max = 0, minBetween = 3, maxBetween = -3;
            for (int i = 0; i < 2000; i++)
            {
                int below = g.NextIntBelow(10);
                int between = g.NextBetween(-3, 3);
                min = Math.Min(min, below); max = Math.Max(max, below);
                minBetween = Math.Min(minBetween, between); maxBetween = Math.Max(maxBetween, between);
            }
            // Over 2000 draws NextIntBelow(10) must reach both 0 and 9, and NextBetween(-3, 3)
            // must reach -3 and never exceed 3; whether 3 itself is drawn is not required.
            Assert.AreEqual(new[] { 0, 9, -3 }, new[] { min, max, minBetween });
            Assert.LessOrEqual(maxBetween, 3);
        }

        [Test]
        public void LocalPathKeepsAHash()
        {
            // A # in the path must stay a literal character and not be treated as a URL fragment.
            Assert.AreEqual("/tmp/a#b/timaya.exe", DecryptingLicenseProvider.ToLocalPath("file:///tmp/a#b/timaya.exe"));
        }
    }
}
