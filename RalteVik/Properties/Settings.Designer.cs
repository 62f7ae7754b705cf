//------------------------------------------------------------------------------
// Strongly typed access to Properties/Settings.settings.
//------------------------------------------------------------------------------

namespace RalteVik.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Resume_Migration
        {
            get { return ((bool)(this["Resume_Migration"])); }
            set { this["Resume_Migration"] = value; }
        }
    }
}
