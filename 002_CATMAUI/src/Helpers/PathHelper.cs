using System.IO;
using System.Reflection;

namespace CATMA_UI.Helpers
{
  public static class PathHelper
  {
    /// <summary>
    /// A path relative to the program's folder; backslashes in it stand for the folder separator.
    /// </summary>
    public static string GetFullPath(string relativePath)
    {
      string programFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
      return Path.Combine(programFolder, relativePath.Replace('\\', Path.DirectorySeparatorChar));
    }

    public static string GetFileName(string path)
    {
      return Path.GetFileName(path);
    }
  }
}
