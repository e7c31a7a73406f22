using System;
using System.IO;
using System.Windows.Forms;

namespace Timer
{
  /// <summary>
  /// Handles all read/write operations on the timaya.exe.cfg
  /// config file. The config file is stored in the current
  /// working directory.
  /// </summary>
  internal static class SettingFile
  {
    /// <summary>
    /// constant string for storing last active setting
    /// </summary>
    private const string s_LastSetting = "Settings";

    /// <summary>
    /// Check the configuration file is present or not? (return true or false)
    /// </summary>
    /// <returns>true if the configuration file present otherwise false</returns>
    public static bool SettingsFileExists()
    {
      // The relative path resolves against the current working directory, not the executable
      // folder.
      return File.Exists(".\\timaya.exe.cfg");
    }

    /// <summary>
    /// SaveFile creates configuration file
    /// </summary>
    private static void SaveFile()
    {
      StreamWriter SW = null;
      try
      {
        SW = new StreamWriter(new FileStream(".\\timaya.exe.cfg", FileMode.Create, FileAccess.Write));
        SW.WriteLine(s_LastSetting + " " + Settings.GetParameter());
      }
      catch (Exception)
      {
        MessageBox.Show(Language.GetInstance().GetResourceManager().GetString("strC8C", Language.GetInstance().GetCulture()), Language.GetInstance().GetResourceManager().GetString("str699", Language.GetInstance().GetCulture()), MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
        if (SW != null)
          SW.Close();
      }
    }

    /// <summary>
    /// Delete the configuration file
    /// </summary>
    public static void DeleteSettingsFile()
    {
      if (File.Exists(".\\timaya.exe.cfg"))
      {
        File.Delete(".\\timaya.exe.cfg");
      }
    }

    /// <summary>
    /// Recreates the configuration file from the current settings
    /// </summary>
    public static void ResetSettings()
    {
      // Deleting first is not needed for FileMode.Create, but it keeps the order if SaveFile
      // fails: the old file is gone either way.
      DeleteSettingsFile();
      SaveFile();
    }

    /// <summary>
    /// Read the configuration file and stores it in the settings data structure
    /// </summary>
    public static void LoadSettings()
    {
      // Writes a default file first, so the open below only fails on an IO error, never because
      // the file is absent.
      if (!SettingsFileExists())
        SaveFile();

      FileStream FS = null;
      StreamReader SR = null;
      try
      {
        FS = new FileStream(".\\timaya.exe.cfg", FileMode.Open, FileAccess.Read);
        SR = new StreamReader(FS);
        string line;
        while ((line = SR.ReadLine()) != null)
        {
          // Each line is split on single spaces and the first token is the key; a blank line
          // yields one empty token and matches no case.
          var widgetArray = line.Split(' ');
          switch (widgetArray[0])
          {
            case s_LastSetting:
              int setting;
              // A missing or non-numeric value leaves setting at 0, which is still passed on; a
              // key with no value throws IndexOutOfRange and ends in the error box.
              int.TryParse(widgetArray[1], out setting);
              Settings.SetParameter(setting);
              break;
          }
        }
      }
      catch (Exception)
      {
        MessageBox.Show(Language.GetInstance().GetResourceManager().GetString("strABC", Language.GetInstance().GetCulture()), Language.GetInstance().GetResourceManager().GetString("strD02", Language.GetInstance().GetCulture()), MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
        // The reader is closed before the stream; closing the reader also closes FS, and the
        // second Close on a stream does nothing.
        if (SR != null)
          SR.Close();
        if (FS != null)
          FS.Close();
      }
    }
  }
}
