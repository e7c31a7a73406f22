/*
 * Starts the program. If licensing setup throws LicenseException it quits with no window;
 * otherwise it loads the saved settings and applies their language before the main window opens.
 */
using System;
using System.Windows.Forms;

namespace Timer
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            try
            {
                Encryption.DecryptingLicenseProvider.InitializeLicensing();
            }
            catch (System.ComponentModel.LicenseException)
            {
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            SettingFile.LoadSettings();
            Language.GetInstance().SetCulture(Settings.GetParameter());
            Application.Run(new MDIParent());
        }
    }
}
