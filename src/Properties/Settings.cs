// User settings, in the shape of a generated Settings.Designer.cs; LanguageResx stores the chosen UI language here.
using System.Configuration;

namespace SoldeMex.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DefaultLanguage
        {
            get { return (string)this["DefaultLanguage"]; }
            set { this["DefaultLanguage"] = value; }
        }
    }
}
