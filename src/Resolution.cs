/*
 * A modal dialog that sets the game's resolution by writing it to swkotor.ini and by overwriting
 * bytes at fixed offsets inside swkotor.exe, and that can write default values back to the same
 * offsets. The constructor loads both INI files, copies the lists of installed file names from the
 * owning MainForm, and chooses one of two offset sets by reading four bytes of the exe. The user
 * picks an aspect ratio first and then a resolution, which enables the option boxes and the apply
 * button. Apply patches the exe, can unpack interface archives into Override, and then saves both
 * INI files. Undo restores the exe, deletes the listed Override files and clears the flag in
 * swconfig.ini.
 */
using KotOR_Settings_Editor.Properties;
using IniParser;
using IniParser.Model;
using Ionic.Zip;
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Management;
using System.Security.Permissions;

namespace KotOR_Settings_Editor
{
	/// <summary>
	/// Only BtnOk_Click and BtnCancelPatches_Click touch disk after construction, and every path
	/// they use is built from Application.StartupPath, so the game files are expected beside the
	/// application.
	/// </summary>
	public class Resolution : Form
	{
		// base
		private IniData  settings;
		/// <summary>
		/// Parsed swkotor.ini; apply sets Width and Height in its Graphics Options section and
		/// writes it back, while undo leaves it untouched.
		/// </summary>
		public  IniData  data;
		/// <summary>
		/// Mirrors the "Exe patched" value: parsed in the constructor, set to 1 by apply and 0 by
		/// undo, and left at 0 when the key is missing or not a number.
		/// </summary>
		public  int      patched;
		/// <summary>
		/// Selects between the two offset sets in both handlers; it stays false unless the
		/// constructor's probe sets it, so a missing exe keeps the first set.
		/// </summary>
		private bool     PolishEXE = false;

		private System.ComponentModel.IContainer components;
		private GroupBox BoxGFX;
		private Label LblScreenResolution;
		private ComboBox ComboScreenResolution;
		private Label LblAspectRatio;
		private ComboBox ComboAspectRatio;
		private Button BtnOk;
		private Button BtnCancel;
		private CheckBox CheckBoxHRM;
		private CheckBox CheckBoxLetterbox;
		private CheckBox CheckBoxMovies;
		private ToolTip toolTip;
		private Button BtnCancelPatches;
		private CheckBox CheckBoxLAA;
		/// <summary>
		/// Comma-separated file names copied from MainForm; undo deletes each one it finds under
		/// Override. An empty list splits into a single empty name, and that path names the
		/// Override folder itself, so File.Exists is false and nothing is deleted.
		/// </summary>
		private string HRMfiles = "";
		private string InterfaceFiles = "";

		public Resolution(MainForm mf)
		{
			//
			// Обязательный вызов для поддержки конструктора
			//
			InitializeComponent();

			#region properties
			// A read failure is reported, and the dialog goes on with empty settings, to which the
			// next block's fallback adds its key.
			try
			{
				FileIniDataParser iniparser = new FileIniDataParser();
				// An empty spacer makes the parser expect key=value with no blanks around '=',
				// which matches how SaveConfig writes the file back.
				iniparser.Parser.Configuration.AssigmentSpacer = "";
				settings = iniparser.ReadFile(Application.StartupPath+"\\swconfig.ini");
			}
			catch
			{
				MessageBox.Show("Не удаётся открыть файл swconfig.ini!","Ошибка",MessageBoxButtons.OK,MessageBoxIcon.Error);
				settings = new IniData();
			}
			try
			{
				// Int32.Parse throws on a missing key or non-numeric text; the catch then adds the
				// key as "0", and patched keeps its default of 0.
				patched = Int32.Parse(settings["Options"]["Exe patched"]);
			}
			catch
			{
				settings["Options"].AddKey("Exe patched","0");
			}
			
			FileIniDataParser iniparser_inst = new FileIniDataParser();
			iniparser_inst.Parser.Configuration.AssigmentSpacer = "";
			// This read is outside any try, so a missing or unreadable swkotor.ini throws out of
			// the constructor to the code that creates the dialog.
			data = iniparser_inst.ReadFile(Application.StartupPath+"\\swkotor.ini");

			// получить список файлов HRM из конструктора MainForm
			HRMfiles = mf.HRMfiles;
			InterfaceFiles = mf.InterfaceFiles;
			
			// всплывающие подсказки для некоторых элементов
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("Устанавливает:");
			sb.AppendLine("• High Resolution Menus V1.4 от PixelWright вместе с файлами интерфейса, соответствующими выбранному разрешению;");
			sb.AppendLine("• K1 Main Menu Widescreen Fix V1.2 от MenuFixer (с фоном главного экрана из HD MENUS AND UI Assets 1.0 от ArtCrafter);");
			sb.AppendLine("• некоторые элементы HD MENUS AND UI Assets 1.0 от ArtCrafter;");
			sb.AppendLine("• HD NPC Portraits V2.0 от PixelWright");
			sb.AppendLine("• HD PC Portraits V1.0 от PixelWright");
			sb.AppendLine("• HD UI Menu Pack V1.1 от PixelWright");
			toolTip.SetToolTip(this.CheckBoxHRM, sb.ToString());
			
			#region polish exe
			// If the four bytes at 0xF8 are not the text "Rich", the alternate offset set is used
			// for every patch.
			if (File.Exists(Application.StartupPath+"\\swkotor.exe"))
			{
				using (Stream stream = File.Open(Application.StartupPath+"\\swkotor.exe", FileMode.Open))
				{
					byte[] checkPolish = new byte[4];
					stream.Position = 0x000000F8;
					// On a file shorter than 0xFC bytes fewer bytes are read and the rest stay
					// zero, so the comparison fails and the alternate set is selected.
					stream.Read(checkPolish, 0x00000000, 4);
			
					if (System.Text.Encoding.UTF8.GetString(checkPolish) != "Rich")
					{
						PolishEXE = true;
					}
				}
			}
			#endregion polish exe
			#endregion properties
		}

		/// <summary>
		/// Writes iniData over iniName as UTF-8 without a byte order mark and with key=value
		/// spacing, so each file keeps the format the constructor read; used for both swkotor.ini
		/// and swconfig.ini.
		/// </summary>
		private void SaveConfig(string iniName, IniData iniData)
		{
			FileIniDataParser iniparser = new FileIniDataParser();
			Encoding Utf8WithoutBom = new UTF8Encoding(false);
			iniparser.Parser.Configuration.AssigmentSpacer = "";
			iniparser.WriteFile(iniName, iniData, Utf8WithoutBom);
		}

		/// <summary>
		/// Hooked on the form and on both combo boxes; assigning DialogResult closes a dialog shown
		/// with ShowDialog, the same way BtnCancel does.
		/// </summary>
		private void Resolution_KeyDown(object sender, KeyEventArgs e)
		{
			//выход по Escape
			if (e.KeyData == Keys.Escape)
			{
				this.DialogResult = DialogResult.Cancel;
			}
		}

		/// <summary>
		/// Refills the resolution list for the chosen ratio, with indexes following the designer's
		/// item order 4:3, 16:9, 16:10, 21:9, 32:9. Clearing the list drops any earlier choice, so
		/// BtnOk is disabled again until a resolution is committed.
		/// </summary>
		private void ComboAspectRatio_SelectionChangeCommitted(object sender, EventArgs e)
		{
			ComboScreenResolution.Items.Clear();
			
			if (ComboAspectRatio.SelectedIndex == 0)
			{
				ComboScreenResolution.Items.AddRange(new object[] { "800 x 600",
				                                                    "960 x 720",
				                                                    "1024 x 768",
				                                                    "1280 x 960",
				                                                    "1400 x 1050",
				                                                    "1440 x 1080",
				                                                    "1600 x 1200",
				                                                    "1856 x 1392",
				                                                    "1920 x 1440",
				                                                    "2048 x 1536" });
			}
			else if (ComboAspectRatio.SelectedIndex == 1)
			{
				ComboScreenResolution.Items.AddRange(new object[] { "1024 x 576",
				                                                    "1152 x 648",
				                                                    "1280 x 720",
				                                                    "1360 x 768",
				                                                    "1366 x 768",
				                                                    "1600 x 900",
				                                                    "1920 x 1080",
				                                                    "2048 x 1152",
				                                                    "2560 x 1440",
				                                                    "3840 x 2160",
				                                                    "5120 x 2880",
				                                                    "7680 x 4320" });
			}
			else if (ComboAspectRatio.SelectedIndex == 2)
			{
				ComboScreenResolution.Items.AddRange(new object[] { "1280 x 800",
				                                                    "1440 x 900",
				                                                    "1680 x 1050",
				                                                    "1920 x 1200",
				                                                    "2560 x 1600" });
			}
			else if (ComboAspectRatio.SelectedIndex == 3)
			{
				ComboScreenResolution.Items.AddRange(new object[] { "1280 x 1080",
				                                                    "2560 x 1080",
				                                                    "3440 x 1440",
				                                                    "5120 x 2160",
				                                                    "10240 x 4320" });
			}
			else if (ComboAspectRatio.SelectedIndex == 4)
			{
				ComboScreenResolution.Items.AddRange(new object[] { "1920 x 540",
				                                                    "3840 x 1080",
				                                                    "5120 x 1440",
				                                                    "7680 x 2160" });
			}
			ComboScreenResolution.Enabled = true;
			BtnOk.Enabled = false;
		}

		private void ComboScreenResolution_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// Each commit enables and checks every option again, which discards any box the user
			// had unchecked.
			CheckBoxLAA.Enabled    = true;
			CheckBoxLAA.Checked    = true;
			CheckBoxMovies.Enabled = true;
			CheckBoxMovies.Checked = true;
			CheckBoxHRM.Enabled    = true;
			CheckBoxHRM.Checked    = true;
			// This runs after CheckBoxHRM is set, so for 4:3 it overrides the enable that
			// CheckBoxHRM_CheckedChanged may have just made, and letterbox stays off for 4:3.
			if (ComboAspectRatio.SelectedIndex != 0)
			{
				CheckBoxLetterbox.Enabled = true;
				CheckBoxLetterbox.Checked = true;
			}
			else
			{
				CheckBoxLetterbox.Checked = false;
				CheckBoxLetterbox.Enabled = false;
			}
			BtnOk.Enabled = true;
		}

		/// <summary>
		/// Letterbox is applied only inside the HRM branch of BtnOk_Click, so it is cleared and
		/// locked whenever HRM is unchecked.
		/// </summary>
		private void CheckBoxHRM_CheckedChanged(object sender, EventArgs e)
		{
			if (CheckBoxHRM.Checked)
				CheckBoxLetterbox.Enabled = true;
			else
			{
				CheckBoxLetterbox.Checked = false;
				CheckBoxLetterbox.Enabled = false;
			}
		}

		/// <summary>
		/// The INI is saved after the exe is patched, so a failure while patching leaves
		/// swkotor.ini as it was. Any exception is shown as a bare message.
		/// </summary>
		private void BtnOk_Click(object sender, EventArgs e)
		{
			try
			{
				if (File.Exists(Application.StartupPath+"\\swkotor.exe"))
				{
					// Items look like "1920 x 1080", so splitting on spaces puts the width at
					// index 0, "x" at index 1 and the height at index 2.
					string[] ScreenResolution = ComboScreenResolution.SelectedItem.ToString().Split(' ');
					
					// смена разрешения экрана в иниднике
					data["Graphics Options"]["Width"]  = ScreenResolution[0];
					data["Graphics Options"]["Height"] = ScreenResolution[2];
					
					// One read/write handle serves every patch, and each write sets Position
					// first, so no write depends on where the previous one ended.
					using (Stream stream = File.Open(Application.StartupPath+"\\swkotor.exe", FileMode.Open))
					{
						#region LAA
						if (CheckBoxLAA.Checked)
						{
							// вписать флаг LAA (0x2F)
							byte[] LAA = BitConverter.GetBytes(0x2F);
							byte[] laa = new byte[1];
							laa[0] = LAA[0];
							stream.Position = 0x00000926;
							stream.Write(laa, 0x00000000, laa.Length);
						}
						#endregion LAA
						
						#region resolution
						// смена разрешения интерфейса
						Int32 width  = Convert.ToInt32(ScreenResolution[0]);
						Int32 height = Convert.ToInt32(ScreenResolution[2]);
						// On Windows BitConverter yields little-endian bytes, and the patches keep
						// the low two: for example 1920 = 0x0780 gives 0x80, 0x07. Every listed
						// size is below 65536, so no high bits are lost.
						byte[] bWidth  = BitConverter.GetBytes(width);
						byte[] bHeight = BitConverter.GetBytes(height);
						byte[] rWidth  = null;//ширина
						byte[] rHeight = null;//высота
						byte[] empty = new byte[2];
						
						// смена основного разрешения
						rWidth = new byte[2];
						rWidth[0] = bWidth[0];
						rWidth[1] = bWidth[1];
						// Each if/else pair names the same place in the two exe variants, and undo
						// writes its default value to the same pair.
						if (PolishEXE) stream.Position = 0x001F0E25;
						else           stream.Position = 0x001F0C65;
						stream.Write(rWidth, 0x00000000, rWidth.Length);
						
						if (PolishEXE) stream.Position = 0x0028C3A3;
						else           stream.Position = 0x0028C4E3;
						stream.Write(rWidth, 0x00000000, rWidth.Length);
						
						rHeight = new byte[2];
						rHeight[0] = bHeight[0];
						rHeight[1] = bHeight[1];
						if (PolishEXE) stream.Position = 0x001F0E2F;
						else           stream.Position = 0x001F0C6F;
						stream.Write(rHeight, 0x00000000, rHeight.Length);
						
						// сброс настройки окна
						Array.Clear(empty, 0x00000000, empty.Length);
						// One zero byte goes here and two zero bytes go at the next offset; undo
						// puts back 5 and the low two bytes of 1600.
						if (PolishEXE) stream.Position = 0x0028C3B4;
						else           stream.Position = 0x0028C4F4;
						stream.Write(empty, 0x00000000, 1);
						if (PolishEXE) stream.Position = 0x0028C3BA;
						else           stream.Position = 0x0028C4FA;
						stream.Write(empty, 0x00000000, 2);
						
						if (CheckBoxMovies.Checked)
						{
							// смена разрешения роликов
							stream.Position = 0x00003D6C;
							stream.Write(rWidth, 0x00000000, rWidth.Length);
							if (PolishEXE) stream.Position = 0x001F5D3B;
							else           stream.Position = 0x001F5B3B;
							stream.Write(rWidth, 0x00000000, rWidth.Length);
							
							stream.Position = 0x00003D78;
							stream.Write(rHeight, 0x00000000, rHeight.Length);
							if (PolishEXE) stream.Position = 0x001F5D43;
							else           stream.Position = 0x001F5B43;
							stream.Write(rHeight, 0x00000000, rHeight.Length);
						}

						if (CheckBoxHRM.Checked)
						{
							// сдвиг комбоэкранов
							byte[] hPos = BitConverter.GetBytes(65536-width);
							byte[] vPos = BitConverter.GetBytes(65536-height);
							byte[] hScreen = null;
							byte[] vScreen = null;
							
							if (PolishEXE) stream.Position = 0x0000AB05;
							else           stream.Position = 0x0000AA65;
							stream.Write(rWidth, 0x00000000, rWidth.Length);
							if (PolishEXE) stream.Position = 0x0000AB25;
							else           stream.Position = 0x0000AA85;
							stream.Write(rHeight, 0x00000000, rHeight.Length);
							
							hScreen = new byte[2];
							hScreen[0] = hPos[0];
							hScreen[1] = hPos[1];
							if (PolishEXE) stream.Position = 0x0000B7B7;
							else           stream.Position = 0x0000B6C7;
							stream.Write(hScreen, 0x00000000, hScreen.Length);
							if (PolishEXE) stream.Position = 0x0000BB5C;
							else           stream.Position = 0x0000BA6C;
							stream.Write(hScreen, 0x00000000, hScreen.Length);
							
							vScreen = new byte[2];
							vScreen[0] = vPos[0];
							vScreen[1] = vPos[1];
							if (PolishEXE) stream.Position = 0x0000B7CA;
							else           stream.Position = 0x0000B6DA;
							stream.Write(vScreen, 0x00000000, vScreen.Length);
							if (PolishEXE) stream.Position = 0x0000BB73;
							else           stream.Position = 0x0000BA83;
							stream.Write(vScreen, 0x00000000, vScreen.Length);
							
							if (CheckBoxLetterbox.Checked)
							{
								//масштабирование леттербокса
								float letterboxScaling = (float)(1.00000012/(((double)width/height)*1.75));
								if (float.IsPositiveInfinity(letterboxScaling)) letterboxScaling = float.MaxValue;
								else if (float.IsNegativeInfinity(letterboxScaling)) letterboxScaling = float.MinValue;
								byte[] normScale = BitConverter.GetBytes(letterboxScaling);
								if (PolishEXE) stream.Position = 0x003557A0;
								else           stream.Position = 0x00355788;
								stream.Write(normScale, 0x00000000, normScale.Length);
							}
							
							#region extract hrm
							// разбить строку с соотношением сторон
							char[] delimiters = new char[] {':'};
							// Ratio text such as "16:9" splits into "16" and "9", which form the
							// folder name looked up in hrm.dat.
							string[] AspectRatio = ComboAspectRatio.SelectedItem.ToString().Split(delimiters);
							string x = AspectRatio[0];
							string y = AspectRatio[1];
							
							// распаковать ресурсы с выбранным разрешением HRM
							using (ZipFile zip = ZipFile.Read(System.Windows.Forms.Application.StartupPath+"\\files\\hrm.dat"))
							{
								// Override is created here because both archives extract into it.
								if (!Directory.Exists(System.Windows.Forms.Application.StartupPath+"\\Override")) Directory.CreateDirectory(System.Windows.Forms.Application.StartupPath+"\\Override");
								zip.FlattenFoldersOnExtract = true;
								// Only entries under, for example, "16-by-9/gui.1920x1080" are
								// selected. Flattening puts them directly in Override, and with no
								// matching folder nothing is extracted.
								foreach (ZipEntry entry in zip.SelectEntries("*", x+"-by-"+y+"/gui." + ScreenResolution[0] + "x" + ScreenResolution[2]))
								{
									// An existing file with the same name is replaced without
									// asking.
									entry.Extract(System.Windows.Forms.Application.StartupPath+"\\Override", ExtractExistingFileAction.OverwriteSilently);
								}
							}
							using (ZipFile zip = ZipFile.Read(System.Windows.Forms.Application.StartupPath+"\\files\\interface.dat"))
							{
								// interface.dat is unpacked in full, whatever resolution was
								// chosen.
								zip.ExtractAll(System.Windows.Forms.Application.StartupPath+"\\Override", ExtractExistingFileAction.OverwriteSilently);
							}
							#endregion extract hrm
						}
						#endregion resolution

					}
					
					// The new size and the flag are written only after all exe writes and extractions
					// have finished without throwing.
					SaveConfig(Application.StartupPath+"\\swkotor.ini",data);
					// The flag and patched are set only on this success path.
					settings["Options"]["Exe patched"] = "1";
					SaveConfig(Application.StartupPath+"\\swconfig.ini",settings);
					patched = 1;
					MessageBox.Show("Готово!");
					// Setting DialogResult closes the dialog; undo does not set it, so the dialog
					// stays open after undo.
					this.DialogResult = DialogResult.OK;
				}
				else MessageBox.Show("Файл swkotor.exe не найден!","Ошибка",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				// Only the message text reaches the user, and any writes made before the error
				// remain in the exe.
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// The same offsets as the apply handler are written back with fixed values, whether or not
		/// each option was applied. Any exception is shown as a bare message.
		/// </summary>
		private void BtnCancelPatches_Click(object sender, EventArgs e)
		{
			try
			{
				if (File.Exists(Application.StartupPath+"\\swkotor.exe"))
				{
					#region unpatch exe
					using (Stream stream = File.Open(Application.StartupPath+"\\swkotor.exe", FileMode.Open))
					{
						#region unpatch LAA
						// This is the same single byte at 0x926 that apply writes, here taken from
						// the low byte of 0x0F.
						byte[] LAA = BitConverter.GetBytes(0x0F);
						byte[] laa = new byte[1];
						laa[0] = LAA[0];
						stream.Position = 0x00000926;
						stream.Write(laa, 0x00000000, laa.Length);
						#endregion unpatch LAA
						#region unpatch interface
						// Defaults written back: 800 and 1024 at the two width places, 600 for
						// height, 5 and 1600 at the window bytes, and 640 x 480 for movies and
						// HRM.
						byte[] bWidth640  = BitConverter.GetBytes(640);
						byte[] bWidth800  = BitConverter.GetBytes(800);
						byte[] rWidth800  = null;//ширина 800
					
						byte[] bWidth1024 = BitConverter.GetBytes(1024);
						byte[] rWidth1024 = null;//ширина 1024
					
						byte[] bHeight600 = BitConverter.GetBytes(600);
						byte[] rHeight600 = null;//высота 600
						byte[] bHeight480 = BitConverter.GetBytes(480);
					
						byte[] bUseWindow = BitConverter.GetBytes(5);
						byte[] setUseWindow = new byte[1];//сброс настройки окна
					
						byte[] bMaxWidth  = BitConverter.GetBytes(1600);
						byte[] rMaxWidth  = null;//длина развёртки
					
						rWidth800 = new byte[2];
						rWidth800[0] = bWidth800[0];
						rWidth800[1] = bWidth800[1];
						if (PolishEXE) stream.Position = 0x001F0E25;
						else           stream.Position = 0x001F0C65;
						stream.Write(rWidth800, 0x00000000, rWidth800.Length);
					
						rWidth1024 = new byte[2];
						rWidth1024[0] = bWidth1024[0];
						rWidth1024[1] = bWidth1024[1];
						if (PolishEXE) stream.Position = 0x0028C3A3;
						else           stream.Position = 0x0028C4E3;
						stream.Write(rWidth1024, 0x00000000, rWidth1024.Length);
					
						rHeight600 = new byte[2];
						rHeight600[0] = bHeight600[0];
						rHeight600[1] = bHeight600[1];
						if (PolishEXE) stream.Position = 0x001F0E2F;
						else           stream.Position = 0x001F0C6F;
						stream.Write(rHeight600, 0x00000000, rHeight600.Length);
					
						setUseWindow[0] = bUseWindow[0];
						if (PolishEXE) stream.Position = 0x0028C3B4;
						else           stream.Position = 0x0028C4F4;
						stream.Write(setUseWindow, 0x00000000, 1);
					
						rMaxWidth = new byte[2];
						rMaxWidth[0] = bMaxWidth[0];
						rMaxWidth[1] = bMaxWidth[1];
						if (PolishEXE) stream.Position = 0x0028C3BA;
						else           stream.Position = 0x0028C4FA;
						stream.Write(rMaxWidth, 0x00000000, rMaxWidth.Length);
						#endregion unpatch interface
						#region unpatch movies
						byte[] rWidth640  = null;
						byte[] rHeight480 = null;
					
						rWidth640 = new byte[2];
						rWidth640[0] = bWidth640[0];
						rWidth640[1] = bWidth640[1];
						stream.Position = 0x00003D6C;
						stream.Write(rWidth640, 0x00000000, rWidth640.Length);
						if (PolishEXE) stream.Position = 0x001F5D3B;
						else           stream.Position = 0x001F5B3B;
						stream.Write(rWidth640, 0x00000000, rWidth640.Length);
					
						rHeight480 = new byte[2];
						rHeight480[0] = bHeight480[0];
						rHeight480[1] = bHeight480[1];
						stream.Position = 0x00003D78;
						stream.Write(rHeight480, 0x00000000, rHeight480.Length);
						if (PolishEXE) stream.Position = 0x001F5D43;
						else           stream.Position = 0x001F5B43;
						stream.Write(rHeight480, 0x00000000, rHeight480.Length);
						#endregion unpatch movies
						#region unpatch HRM
						// These are 65536-640 and 65536-480, the same two's complement form that
						// apply uses for screen positions.
						byte[] bHPos640 = BitConverter.GetBytes(64896);
						byte[] bVPos480 = BitConverter.GetBytes(65056);
						byte[] hScreen640 = null;
						byte[] vScreen480 = null;
					
						// All four bytes of this int go to the letterbox float offset, so it is
						// restored even if letterbox was never applied.
						byte[] bLegacyLetterbox = BitConverter.GetBytes(1054567865);
						byte[] unScale = null;
					
						if (PolishEXE) stream.Position = 0x0000AB05;
						else           stream.Position = 0x0000AA65;
						stream.Write(rWidth640, 0x00000000, rWidth640.Length);
						if (PolishEXE) stream.Position = 0x0000AB25;
						else           stream.Position = 0x0000AA85;
						stream.Write(rHeight480, 0x00000000, rHeight480.Length);
					
						hScreen640 = new byte[2];
						hScreen640[0] = bHPos640[0];
						hScreen640[1] = bHPos640[1];
						if (PolishEXE) stream.Position = 0x0000B7B7;
						else           stream.Position = 0x0000B6C7;
						stream.Write(hScreen640, 0x00000000, hScreen640.Length);
						if (PolishEXE) stream.Position = 0x0000BB5C;
						else           stream.Position = 0x0000BA6C;
						stream.Write(hScreen640, 0x00000000, hScreen640.Length);
					
						vScreen480 = new byte[2];
						vScreen480[0] = bVPos480[0];
						vScreen480[1] = bVPos480[1];
						if (PolishEXE) stream.Position = 0x0000B7CA;
						else           stream.Position = 0x0000B6DA;
						stream.Write(vScreen480, 0x00000000, vScreen480.Length);
						if (PolishEXE) stream.Position = 0x0000BB73;
						else           stream.Position = 0x0000BA83;
						stream.Write(vScreen480, 0x00000000, vScreen480.Length);
					
						unScale = new byte[4];
						unScale[0] = bLegacyLetterbox[0];
						unScale[1] = bLegacyLetterbox[1];
						unScale[2] = bLegacyLetterbox[2];
						unScale[3] = bLegacyLetterbox[3];
						if (PolishEXE) stream.Position = 0x003557A0;
						else           stream.Position = 0x00355788;
						stream.Write(unScale, 0x00000000, unScale.Length);
						#endregion unpatch HRM
					}
					// Deletion runs after the exe stream is closed; names come from the lists
					// copied from MainForm, and names not present under Override are skipped.
					char[] delimiters = new char[] {','};
					string[] HRMFile = HRMfiles.Split(delimiters);/* удалить файлы HRM */
					foreach (string s in HRMFile)
					{
						if (File.Exists(System.Windows.Forms.Application.StartupPath+"\\Override\\"+s))
							File.Delete(System.Windows.Forms.Application.StartupPath+"\\Override\\"+s);
					}
					string[] InterfaceFile = InterfaceFiles.Split(delimiters);/* удалить файлы интерфейса */
					foreach (string s in InterfaceFile)
					{
						if (File.Exists(System.Windows.Forms.Application.StartupPath+"\\Override\\"+s))
							File.Delete(System.Windows.Forms.Application.StartupPath+"\\Override\\"+s);
					}
					#endregion unpatch exe
				
					// swkotor.ini is not rewritten here, so its Width and Height keep the last
					// applied values.
					settings["Options"]["Exe patched"] = "0";
					SaveConfig(Application.StartupPath+"\\swconfig.ini",settings);
					patched = 0;
					MessageBox.Show("Исполняемый файл возвращён в изначальный вид!");
				}
				else MessageBox.Show("Файл swkotor.exe не найден, изменения не были отменены!","Ошибка",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Disposes the designer container, which owns the tooltip, and then lets Form dispose its
		/// child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout: only the ratio box, BtnCancelPatches and BtnCancel start enabled, while
		/// the resolution box, the option boxes and BtnOk are enabled later by the handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.BoxGFX = new System.Windows.Forms.GroupBox();
			this.CheckBoxLAA = new System.Windows.Forms.CheckBox();
			this.CheckBoxHRM = new System.Windows.Forms.CheckBox();
			this.CheckBoxLetterbox = new System.Windows.Forms.CheckBox();
			this.CheckBoxMovies = new System.Windows.Forms.CheckBox();
			this.LblScreenResolution = new System.Windows.Forms.Label();
			this.ComboScreenResolution = new System.Windows.Forms.ComboBox();
			this.LblAspectRatio = new System.Windows.Forms.Label();
			this.ComboAspectRatio = new System.Windows.Forms.ComboBox();
			this.BtnOk = new System.Windows.Forms.Button();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.BtnCancelPatches = new System.Windows.Forms.Button();
			this.BoxGFX.SuspendLayout();
			this.SuspendLayout();
			// 
			// BoxGFX
			// 
			this.BoxGFX.BackColor = System.Drawing.Color.Transparent;
			this.BoxGFX.Controls.Add(this.CheckBoxLAA);
			this.BoxGFX.Controls.Add(this.CheckBoxHRM);
			this.BoxGFX.Controls.Add(this.CheckBoxLetterbox);
			this.BoxGFX.Controls.Add(this.CheckBoxMovies);
			this.BoxGFX.Controls.Add(this.LblScreenResolution);
			this.BoxGFX.Controls.Add(this.ComboScreenResolution);
			this.BoxGFX.Controls.Add(this.LblAspectRatio);
			this.BoxGFX.Controls.Add(this.ComboAspectRatio);
			this.BoxGFX.Location = new System.Drawing.Point(12, 12);
			this.BoxGFX.Name = "BoxGFX";
			this.BoxGFX.Size = new System.Drawing.Size(303, 161);
			this.BoxGFX.TabIndex = 0;
			this.BoxGFX.TabStop = false;
			this.BoxGFX.Text = "Разрешение и интерфейс";
			// 
			// CheckBoxLAA
			// 
			this.CheckBoxLAA.AutoSize = true;
			this.CheckBoxLAA.Enabled = false;
			this.CheckBoxLAA.Location = new System.Drawing.Point(10, 67);
			this.CheckBoxLAA.Name = "CheckBoxLAA";
			this.CheckBoxLAA.Size = new System.Drawing.Size(137, 17);
			this.CheckBoxLAA.TabIndex = 2;
			this.CheckBoxLAA.Text = "Установить флаг LAA";
			this.toolTip.SetToolTip(this.CheckBoxLAA, "Разрешить обрабатывать большие адреса (флаг Large Address Aware): в 64-битных сист" +
					"емах приложение сможет задействовать до 4Гб ОЗУ");
			this.CheckBoxLAA.UseVisualStyleBackColor = true;
			// 
			// CheckBoxHRM
			// 
			this.CheckBoxHRM.AutoSize = true;
			this.CheckBoxHRM.Enabled = false;
			this.CheckBoxHRM.Location = new System.Drawing.Point(10, 113);
			this.CheckBoxHRM.Name = "CheckBoxHRM";
			this.CheckBoxHRM.Size = new System.Drawing.Size(218, 17);
			this.CheckBoxHRM.TabIndex = 4;
			this.CheckBoxHRM.Text = "Интерфейс в выбранном разрешении";
			this.CheckBoxHRM.UseVisualStyleBackColor = true;
			this.CheckBoxHRM.CheckedChanged += new System.EventHandler(this.CheckBoxHRM_CheckedChanged);
			// 
			// CheckBoxLetterbox
			// 
			this.CheckBoxLetterbox.AutoSize = true;
			this.CheckBoxLetterbox.Enabled = false;
			this.CheckBoxLetterbox.Location = new System.Drawing.Point(10, 136);
			this.CheckBoxLetterbox.Name = "CheckBoxLetterbox";
			this.CheckBoxLetterbox.Size = new System.Drawing.Size(187, 17);
			this.CheckBoxLetterbox.TabIndex = 5;
			this.CheckBoxLetterbox.Text = "Масштабирование леттербокса";
			this.toolTip.SetToolTip(this.CheckBoxLetterbox, "Масштабировать экранное каше (letterbox) до оригинальных пропорций игры");
			this.CheckBoxLetterbox.UseVisualStyleBackColor = true;
			// 
			// CheckBoxMovies
			// 
			this.CheckBoxMovies.AutoSize = true;
			this.CheckBoxMovies.Enabled = false;
			this.CheckBoxMovies.Location = new System.Drawing.Point(10, 90);
			this.CheckBoxMovies.Name = "CheckBoxMovies";
			this.CheckBoxMovies.Size = new System.Drawing.Size(198, 17);
			this.CheckBoxMovies.TabIndex = 3;
			this.CheckBoxMovies.Text = "Ролики в выбранном разрешении";
			this.toolTip.SetToolTip(this.CheckBoxMovies, "Воспроизводить видеоролики в выбранном разрешении экрана вместо стандартного разр" +
					"ешения 640x480");
			this.CheckBoxMovies.UseVisualStyleBackColor = true;
			// 
			// LblScreenResolution
			// 
			this.LblScreenResolution.AutoSize = true;
			this.LblScreenResolution.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.LblScreenResolution.Location = new System.Drawing.Point(129, 16);
			this.LblScreenResolution.Name = "LblScreenResolution";
			this.LblScreenResolution.Size = new System.Drawing.Size(101, 21);
			this.LblScreenResolution.TabIndex = 47;
			this.LblScreenResolution.Text = "Разрешение:";
			// 
			// ComboScreenResolution
			// 
			this.ComboScreenResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboScreenResolution.Enabled = false;
			this.ComboScreenResolution.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ComboScreenResolution.FormattingEnabled = true;
			this.ComboScreenResolution.Location = new System.Drawing.Point(133, 40);
			this.ComboScreenResolution.Name = "ComboScreenResolution";
			this.ComboScreenResolution.Size = new System.Drawing.Size(116, 21);
			this.ComboScreenResolution.TabIndex = 1;
			this.ComboScreenResolution.SelectionChangeCommitted += new System.EventHandler(this.ComboScreenResolution_SelectionChangeCommitted);
			this.ComboScreenResolution.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Resolution_KeyDown);
			// 
			// LblAspectRatio
			// 
			this.LblAspectRatio.AutoSize = true;
			this.LblAspectRatio.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.LblAspectRatio.Location = new System.Drawing.Point(6, 16);
			this.LblAspectRatio.Name = "LblAspectRatio";
			this.LblAspectRatio.Size = new System.Drawing.Size(113, 21);
			this.LblAspectRatio.TabIndex = 25;
			this.LblAspectRatio.Text = "Соотношение:";
			// 
			// ComboAspectRatio
			// 
			this.ComboAspectRatio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboAspectRatio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ComboAspectRatio.FormattingEnabled = true;
			this.ComboAspectRatio.Items.AddRange(new object[] {
									"4:3",
									"16:9",
									"16:10",
									"21:9",
									"32:9"});
			this.ComboAspectRatio.Location = new System.Drawing.Point(10, 40);
			this.ComboAspectRatio.Name = "ComboAspectRatio";
			this.ComboAspectRatio.Size = new System.Drawing.Size(116, 21);
			this.ComboAspectRatio.TabIndex = 0;
			this.ComboAspectRatio.SelectionChangeCommitted += new System.EventHandler(this.ComboAspectRatio_SelectionChangeCommitted);
			this.ComboAspectRatio.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Resolution_KeyDown);
			// 
			// BtnOk
			// 
			this.BtnOk.Enabled = false;
			this.BtnOk.Location = new System.Drawing.Point(11, 179);
			this.BtnOk.Name = "BtnOk";
			this.BtnOk.Size = new System.Drawing.Size(98, 43);
			this.BtnOk.TabIndex = 6;
			this.BtnOk.Text = "Применить";
			this.BtnOk.UseVisualStyleBackColor = true;
			this.BtnOk.Click += new System.EventHandler(this.BtnOk_Click);
			// 
			// BtnCancel
			// 
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.Location = new System.Drawing.Point(219, 179);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(98, 43);
			this.BtnCancel.TabIndex = 8;
			this.BtnCancel.Text = "Отмена";
			this.BtnCancel.UseVisualStyleBackColor = true;
			// 
			// BtnCancelPatches
			// 
			this.BtnCancelPatches.Location = new System.Drawing.Point(115, 179);
			this.BtnCancelPatches.Name = "BtnCancelPatches";
			this.BtnCancelPatches.Size = new System.Drawing.Size(98, 43);
			this.BtnCancelPatches.TabIndex = 7;
			this.BtnCancelPatches.Text = "Отменить патчи";
			this.BtnCancelPatches.UseVisualStyleBackColor = true;
			this.BtnCancelPatches.Click += new System.EventHandler(this.BtnCancelPatches_Click);
			// 
			// Resolution
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = global::KotOR_Settings_Editor.Properties.Resources.Background;
			this.ClientSize = new System.Drawing.Size(327, 229);
			this.Controls.Add(this.BtnCancelPatches);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.BtnOk);
			this.Controls.Add(this.BoxGFX);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Resolution";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Настройка разрешения";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Resolution_KeyDown);
			this.BoxGFX.ResumeLayout(false);
			this.BoxGFX.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
