namespace MsWPF.Properties
{
    /// <summary>
    /// The user's settings (see Settings.settings): remembered PST files as JSON, registration,
    /// and the support page's address.
    /// </summary>
    [global::System.Configuration.SettingsProvider(typeof(global::System.Configuration.LocalFileSettingsProvider))]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("")]
        public string UserInfos
        {
            get { return (string)this["UserInfos"]; }
            set { this["UserInfos"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool Registered
        {
            get { return (bool)this["Registered"]; }
            set { this["Registered"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("https://example.com/support")]
        public string SupportUrl
        {
            get { return (string)this["SupportUrl"]; }
            set { this["SupportUrl"] = value; }
        }
    }
}
