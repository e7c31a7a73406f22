using System.Windows.Forms;
using Timer.Properties;

namespace Timer.Properties
{
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
  internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
  {
    private static Settings defaultInstance;

    public static Settings Default
    {
      get
      {
        return defaultInstance;
      }
    }

    public Settings()
    {
    }

    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("")]
    public string DevicePath
    {
      get
      {
        return ((string)(this["DevicePath"]));
      }
    }

    static Settings()
    {
      Settings.defaultInstance = ((Settings)(global::System.Configuration.SettingsBase.Synchronized(new Settings())));
    }
  }
}
