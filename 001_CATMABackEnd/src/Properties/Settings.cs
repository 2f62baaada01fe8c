/*
 * Exposes the back end's configuration through one shared, synchronized settings instance reached
 * as Default. Every setting except SpanContext is application-scoped and read-only here.
 * SpanContext is user-scoped and writable, so a new value lasts beyond the session only after Save
 * is called on the settings object. Each getter casts the stored value to its declared type, and
 * the attribute's default applies when no configured value exists.
 */
using System.Configuration;

namespace CATMA_BackEnd.Properties
{
    /// <summary>
    /// The back end's settings. Store paths and the log file are relative to the application data
    /// folder; the store paths end with a backslash because names are appended to them.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that access from different threads is locked, and
        /// every caller shares this one object.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Indexes\\")]
        public string IndexStorePath
        {
            get { return (string)this["IndexStorePath"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Groups\\")]
        public string GroupStorePath
        {
            get { return (string)this["GroupStorePath"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("CATMA_Analyzer.log")]
        public string LogFile
        {
            get { return (string)this["LogFile"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("3")]
        public int GuiLogLevel
        {
            get { return (int)this["GuiLogLevel"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("5")]
        public int KwicContext
        {
            get { return (int)this["KwicContext"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("20")]
        public int VariableContext
        {
            get { return (int)this["VariableContext"]; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("3")]
        public int SpanContext
        {
            get { return (int)this["SpanContext"]; }
            set { this["SpanContext"] = value; }
        }
    }
}
