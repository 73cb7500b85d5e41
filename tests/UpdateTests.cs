/*
 * Tests the update check run at startup. Serve starts a loopback HTTP server whose base URL goes
 * into UPDATE_SERVER, and a Window is opened. The test answers the prompt, waits for the
 * background worker, and then checks the game folder and the versions in swconfig.ini. The second
 * test runs with no server and expects nothing to change but the first-run flag.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Ionic.Zip;
using Xunit;

public class UpdateTests
{
	static string Version(string key) => Game.Ini("swconfig.ini")["Versions"][key];

	/// <summary>An update server on loopback: the files it serves, by name.</summary>
	internal const string Updates = "Updater|5|2026-12-01|https://updates.example/|update.exe|0|0\n"
		+ "Application|3|2026-12-01|https://updates.example/|app.zip|0|0\n"
		+ "Translation|1|2026-12-01|https://updates.example/|translation.zip|0|0\n"
		+ "ModPack|4|2026-12-01|https://updates.example/|modpack.zip|0|0\n";

	internal static HttpListener Serve(params (string name, byte[] body)[] files)
	{
		// Binding to port 0 lets the OS choose a free port; stopping the probe releases it so
		// HttpListener can claim it.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		HttpListener server = new HttpListener();
		server.Prefixes.Add("http://127.0.0.1:" + port + "/");
		server.Start();
		new Thread(() =>
		{
			while (server.IsListening)
			{
				try
				{
					HttpListenerContext context = server.GetContext();
					// When no name matches, Array.Find returns the default tuple, whose null body
					// yields a 404.
					var file = Array.Find(files, f => "/" + f.name == context.Request.Url.AbsolutePath);
					context.Response.StatusCode = file.body == null ? 404 : 200;
					if (file.body != null) context.Response.OutputStream.Write(file.body, 0, file.body.Length);
					context.Response.Close();
				}
				catch (Exception) { }
			}
		}) { IsBackground = true }.Start();
		// The URL is stored without a trailing slash.
		Environment.SetEnvironmentVariable("UPDATE_SERVER", "http://127.0.0.1:" + port);
		// it answers before the window opens
		using (WebClient client = new WebClient())
			client.DownloadData("http://127.0.0.1:" + port + "/" + files[0].name);
		return server;
	}

	/// <summary>
	/// Builds an in-memory zip with one entry, which the first test expects to find extracted in
	/// the game folder.
	/// </summary>
	static byte[] ModPack()
	{
		using (ZipFile zip = new ZipFile())
		using (MemoryStream stream = new MemoryStream())
		{
			zip.AddEntry("modpack-placeholder.2da", "2DA V2.b");
			zip.Save(stream);
			return stream.ToArray();
		}
	}

	/// <summary>
	/// Polls until the backgroundUpdateChecker worker is no longer busy.
	/// </summary>
	static void WaitForTheUpdateCheck(Window window) =>
		Window.Wait(() => !window.Get<BackgroundWorker>("backgroundUpdateChecker").IsBusy);

	[Fact]
	public void J14_UpdatesAtStartFetchTheUpdaterAndUnpackTheModPack()
	{
		Game.Reset();
		using (HttpListener server = Serve(("updates.txt", Encoding.UTF8.GetBytes(Updates)), ("update.exe", Encoding.UTF8.GetBytes("updater v5")), ("modpack.zip", ModPack())))
		using (Window window = new Window())
		{
			Assert.Contains("обновление модификаций", Window.Answer("Yes"));
			WaitForTheUpdateCheck(window);
		}
		Assert.Equal("updater v5", File.ReadAllText(Game.PathOf("update.exe")));
		Assert.True(File.Exists(Game.PathOf("modpack-placeholder.2da")));
		Assert.False(File.Exists(Game.PathOf("modpack.zip")));
		// The expected numbers are those in Updates: Updater 5, Application 3, ModPack 4.
		Assert.Equal("5", Version("Updater Version"));
		Assert.Equal("3", Version("Application Version"));
		Assert.Equal("4", Version("ModPack Version"));
	}

	[Fact]
	public void J14_NoServerChangesNothing()
	{
		Game.Reset();
		// Deleting update.exe first means its absence afterwards shows nothing was downloaded.
		File.Delete(Game.PathOf("update.exe"));
		using (Window window = new Window())
			WaitForTheUpdateCheck(window);
		Assert.False(File.Exists(Game.PathOf("update.exe")));
		// Relative to the sample, the only expected change is First run going from 1 to 0.
		Assert.Equal(File.ReadAllText(Game.PathOf("sample/swconfig.ini")).Replace("First run=1", "First run=0"), File.ReadAllText(Game.PathOf("swconfig.ini")));
	}
}
