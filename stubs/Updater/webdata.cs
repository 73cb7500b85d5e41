// Stand-in for the download part of a third-party updater kit that no package registry serves.
// The environment variable UPDATE_SERVER (e.g. http://127.0.0.1:8765), when set, takes the
// place of the scheme and host of every link, so that a local update server answers.
using System;
using System.Net;

namespace nrcupdate
{
	public static class webdata
	{
		public static bool downloadFromWeb(string link, string file, string folder)
		{
			try
			{
				string server = Environment.GetEnvironmentVariable("UPDATE_SERVER");
				if (!string.IsNullOrEmpty(server))
					link = server.TrimEnd('/') + new Uri(link).PathAndQuery;
				using (WebClient client = new WebClient())
					client.DownloadFile(link, folder + file);
				return true;
			}
			catch
			{
				return false;
			}
		}
	}
}
