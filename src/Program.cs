/*
 * Starts the application: turns on visual styles, selects GDI text rendering for controls, then
 * runs MainForm until it closes.
 */
using System;
using System.Windows.Forms;
using System.Management;
using System.Security.Permissions;
using IniParser;
using IniParser.Model;
using Ionic.Zip;

namespace KotOR_Settings_Editor
{
	internal static class Program
	{
		/// <summary>
		/// Главная точка входа для приложения.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
		}
	}
}
