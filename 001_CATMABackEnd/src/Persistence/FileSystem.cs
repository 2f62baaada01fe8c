/*
 * Turns relative file names into full paths, based either on the directory of the running assembly
 * or on a per-user application data folder, and opens the shared log file. Paths are joined with a
 * backslash separator.
 */
using CATMA_BackEnd.Logging;
using CATMA_BackEnd.Properties;
using System;
using System.IO;
using System.Reflection;

namespace CATMA_BackEnd.Persistence
{
	/// <summary>
	/// Utility class providing methods to work with relative paths of the file system.
	/// </summary>
	static class FileSystem
	{
		internal static FileInfo GetFileInfo(string path)
		{
			// File.Exists is also false for paths that cannot be accessed, so those are logged and
			// rejected the same way.
			if (!System.IO.File.Exists(path))
			{
				Logger.Error("Could not open or read the file: " + path);
				throw new ArgumentException("The specified file does not exist, or cannot be read!", "path");
			}
			return new FileInfo(path);
		}

		internal static string GetFullPath(string relativePath)
		{
			if (!Path.IsPathRooted(relativePath))
			{
				string executionPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				return executionPath + "\\" + relativePath;
			}
			return relativePath;
		}

		internal static string GetFullApplicationDataPath(string fileName)
		{
			if (Path.IsPathRooted(fileName)) { return fileName; }
			else
			{
				string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\DorviRen\\Catma\\Analyzer\\";
				// The folder is created on demand so the returned path can be written to at once.
				if (!Directory.Exists(path)) { Directory.CreateDirectory(path); }
				return path + fileName;
			}
		}

		internal static TextWriter GetThreadSafeLogFileTextWriter()
		{
			// The log file is opened for appending (and created if absent), and the writer is
			// wrapped so that concurrent threads can share it.
			return TextWriter.Synchronized(File.AppendText(GetFullApplicationDataPath(Settings.Default.LogFile)));
		}
	}
}
