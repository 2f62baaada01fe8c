namespace CATMA_UI.Properties
{
  using System.Configuration;

  /// <summary>
  /// The window's settings: help tooltips on or off, kept for the user, and the local port the
  /// companion program connects to.
  /// </summary>
  internal sealed class Settings : ApplicationSettingsBase
  {
    private static Settings defaultInstance = (Settings)Synchronized(new Settings());

    public static Settings Default
    {
      get { return defaultInstance; }
    }

    [UserScopedSetting]
    [DefaultSettingValue("True")]
    public bool HelpTooltips
    {
      get { return (bool)this["HelpTooltips"]; }
      set { this["HelpTooltips"] = value; }
    }

    [ApplicationScopedSetting]
    [DefaultSettingValue("4711")]
    public int SocketsPort
    {
      get { return (int)this["SocketsPort"]; }
    }
  }
}
