// Stand-in for the install part of a third-party updater kit that no package registry serves.
// The update information file holds one line per product (1 updater, 2 application,
// 3 translation, 4 mod pack), fields separated by '|':
// name|version|date|folder URL|file name|1 = install without asking|1 = show changes first
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Ionic.Zip;
using nrcupdate;

namespace Updater
{
	public static class update
	{
		public static List<string> getUpdateInfo(string link, string file, string folder, int line)
		{
			if (!webdata.downloadFromWeb(link, file, folder))
				return null;
			string[] lines = File.ReadAllLines(folder + file);
			if (line < 1 || line > lines.Length || lines[line - 1].Trim().Length == 0)
				return null;
			return new List<string>(lines[line - 1].Split('|'));
		}

		public static bool installSingleFileUpdateNow(string url, string file, string folder)
		{
			return webdata.downloadFromWeb(url + file, file, folder);
		}

		public static bool installUpdateNow(string url, string file, string folder, bool deleteAfter)
		{
			return webdata.downloadFromWeb(url + file, file, folder) && unZip(folder + file, folder, deleteAfter);
		}

		public static bool unZip(string zip, string folder, bool deleteAfter)
		{
			using (ZipFile archive = ZipFile.Read(zip))
				archive.ExtractAll(folder, ExtractExistingFileAction.OverwriteSilently);
			if (deleteAfter)
				File.Delete(zip);
			return true;
		}

		/// <summary>
		/// Downloads the package and hands over to the updater program, which ends processToEnd,
		/// unpacks the package into its folder and starts postProcess with the argument. The
		/// folder comes with a leading quote, which closes after the package's name.
		/// </summary>
		public static bool installUpdateRestart(string url, string file, string folder, string processToEnd, string postProcess, string argument, string updater)
		{
			if (!webdata.downloadFromWeb(url + file, file, folder.TrimStart('"')))
				return false;
			Process.Start(updater.Replace('\\', Path.DirectorySeparatorChar), folder + file + "\" \"" + processToEnd + "\" \"" + postProcess + "\" " + argument);
			return true;
		}
	}
}
