namespace Timer
{
    /// <summary>
    /// The program's own settings: the language index that SettingFile saves in timaya.exe.cfg.
    /// </summary>
    internal static class Settings
    {
        private static int parameter;

        public static int GetParameter()
        {
            return parameter;
        }

        public static void SetParameter(int value)
        {
            parameter = value;
        }

        /// <summary>
        /// Applies the language index and saves it to the config file.
        /// </summary>
        public static void ApplyLanguage()
        {
            Language.GetInstance().SetCulture(parameter);
            SettingFile.ResetSettings();
        }
    }
}
