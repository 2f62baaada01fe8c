namespace CATMA_UI.Properties
{
  using System.Drawing;
  using System.Resources;

  /// <summary>
  /// The images, icons and help texts of Resources.resx.
  /// </summary>
  internal class Resources
  {
    private static ResourceManager resourceMan;

    internal static ResourceManager ResourceManager
    {
      get
      {
        if (resourceMan == null)
        {
          resourceMan = new ResourceManager("CATMA_UI.Properties.Resources", typeof(Resources).Assembly);
        }
        return resourceMan;
      }
    }

    internal static Icon appIcon { get { return (Icon)ResourceManager.GetObject("appIcon"); } }
    internal static Bitmap appBusyIcon { get { return (Bitmap)ResourceManager.GetObject("appBusyIcon"); } }
    internal static Bitmap appReadyIcon { get { return (Bitmap)ResourceManager.GetObject("appReadyIcon"); } }
    internal static Bitmap appStartingIcon { get { return (Bitmap)ResourceManager.GetObject("appStartingIcon"); } }
    internal static Bitmap buttonImage { get { return (Bitmap)ResourceManager.GetObject("buttonImage"); } }
    internal static Bitmap socketsConnectedIcon { get { return (Bitmap)ResourceManager.GetObject("socketsConnectedIcon"); } }
    internal static Bitmap socketsDisconnectedIcon { get { return (Bitmap)ResourceManager.GetObject("socketsDisconnectedIcon"); } }
    internal static string hlpUpdateSelectionButton { get { return ResourceManager.GetString("hlpUpdateSelectionButton"); } }
    internal static string hlpWordListSelect { get { return ResourceManager.GetString("hlpWordListSelect"); } }
    internal static string hlpWordListSearchBox { get { return ResourceManager.GetString("hlpWordListSearchBox"); } }
    internal static string hlpQuerySave { get { return ResourceManager.GetString("hlpQuerySave"); } }
    internal static string hlpQueryLoad { get { return ResourceManager.GetString("hlpQueryLoad"); } }
    internal static string hlpQueryInput { get { return ResourceManager.GetString("hlpQueryInput"); } }
    internal static string hlpQuerySelect { get { return ResourceManager.GetString("hlpQuerySelect"); } }
    internal static string hlpQueryExecute { get { return ResourceManager.GetString("hlpQueryExecute"); } }
    internal static string hlpSpanContextSetting { get { return ResourceManager.GetString("hlpSpanContextSetting"); } }
    internal static string hlpGroupSelect { get { return ResourceManager.GetString("hlpGroupSelect"); } }
    internal static string hlpGroupRefine { get { return ResourceManager.GetString("hlpGroupRefine"); } }
    internal static string hlpSelectionResultsTextBox { get { return ResourceManager.GetString("hlpSelectionResultsTextBox"); } }
    internal static string hlpExportSelectionResults { get { return ResourceManager.GetString("hlpExportSelectionResults"); } }
    internal static string hlpExportSelectionResultsSave { get { return ResourceManager.GetString("hlpExportSelectionResultsSave"); } }
    internal static string hlpWordWrapCheckBox { get { return ResourceManager.GetString("hlpWordWrapCheckBox"); } }
    internal static string hlpContextZoom { get { return ResourceManager.GetString("hlpContextZoom"); } }
    internal static string hlpGroupList { get { return ResourceManager.GetString("hlpGroupList"); } }
    internal static string hlpCreateGroup { get { return ResourceManager.GetString("hlpCreateGroup"); } }
    internal static string hlpViewGroup { get { return ResourceManager.GetString("hlpViewGroup"); } }
    internal static string hlpRenameGroup { get { return ResourceManager.GetString("hlpRenameGroup"); } }
    internal static string hlpReplaceGroup { get { return ResourceManager.GetString("hlpReplaceGroup"); } }
    internal static string hlpDeleteGroup { get { return ResourceManager.GetString("hlpDeleteGroup"); } }
    internal static string hlpGroupContents { get { return ResourceManager.GetString("hlpGroupContents"); } }
  }
}
