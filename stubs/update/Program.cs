// Stand-in for update.exe, the program of a third-party updater kit that no package registry
// serves. Arguments: package, process to end, program to start, its argument. It ends the
// processes of that name, unpacks the package into its own folder, deletes it and starts the
// program again in that folder.
using System;
using System.Diagnostics;
using System.IO;
using Ionic.Zip;

static class Program
{
	static void Main(string[] args)
	{
		string package = args[0].Replace('\\', Path.DirectorySeparatorChar);
		string folder = Path.GetDirectoryName(package);
		foreach (Process process in Process.GetProcesses())
		{
			if (process.Id != Process.GetCurrentProcess().Id && Runs(process, args[1]))
			{
				process.Kill();
				process.WaitForExit();
			}
		}
		using (ZipFile archive = ZipFile.Read(package))
			archive.ExtractAll(folder, ExtractExistingFileAction.OverwriteSilently);
		File.Delete(package);
		ProcessStartInfo start = new ProcessStartInfo(args[2].Replace('\\', Path.DirectorySeparatorChar), args.Length > 3 ? args[3] : "");
		start.WorkingDirectory = folder;
		start.UseShellExecute = false;
		Process.Start(start);
	}

	static bool Runs(Process process, string name)
	{
		try
		{
			if (process.ProcessName == name) return true;
			// Under Mono another process of a managed program is named after mono itself, so its
			// command line tells which program it runs.
			string cmdline = "/proc/" + process.Id + "/cmdline";
			return File.Exists(cmdline) && Array.Exists(File.ReadAllText(cmdline).Split('\0'), arg => Path.GetFileNameWithoutExtension(arg) == name);
		}
		catch
		{
			return false;
		}
	}
}
