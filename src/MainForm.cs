/*
 * Builds the settings window that edits the game's swkotor.ini and the tool's own swconfig.ini,
 * and it runs a background update check. The constructor parses both files with IniParser and
 * turns each key into a control state. Any key that is missing or does not parse gets a default
 * added. Toggle and combo handlers then write single keys back into the in-memory IniData and call
 * SaveConfig, which writes nothing until StartupTimer_Tick sets ParsingCompleted a second after
 * Load. That tick also applies a graphics preset on first run and starts backgroundUpdateChecker,
 * whose DoWork hands its dialogs to the UI thread with Invoke. The grass, sound and
 * executable-revert actions extract archives from the files folder or delete files in the game
 * folder and its Override folder.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using System.Collections.Generic;

using System.Diagnostics;

using Ionic.Zip;
using IniParser;
using IniParser.Model;

using MIBENIX;
using nrcupdate;
using Updater;

using System.Management;


namespace KotOR_Settings_Editor
{
	/// <summary>
	/// Most private int fields hold raw ini values rather than toggle states, so a toggle that
	/// reads "on" can correspond to a stored 0 where the ini key is a Disable flag.
	/// </summary>
	public class MainForm : Form
	{
        /// <summary>
        /// Tool state read from swconfig.ini: the Options section (First run, Exe patched) and the
        /// Versions section (one number per updatable component); it reaches disk only through
        /// SaveConfig.
        /// </summary>
        IniData settings = null;
        /// <summary>
        /// Game settings parsed from swkotor.ini; every handler edits this one object, and each
        /// SaveConfig call rewrites the whole file from it.
        /// </summary>
        IniData data = null;
        /// <summary>
        /// Gate checked by SaveConfig; it stays false through the constructor and is set by the
        /// first StartupTimer tick, so control changes made while loading never hit the disk.
        /// </summary>
        bool ParsingCompleted = false;
        /// <summary>
        /// Set only when the constructor finds both opengl32 files, so the next
        /// TglGrassFix_CheckedChanged clears the flag instead of extracting the archives that are
        /// already in place.
        /// </summary>
        bool GrassInit = false;
        /// <summary>
        /// The six values from AllowSoftShadows to Grass are the only inputs of CheckGFXPreset;
        /// VertexBufferObjects and VertexBufferShaders store the ini's Disable flags, so 0 there
        /// means the feature is on.
        /// </summary>
        int AllowSoftShadows = 1;
        int SoftShadows = 0;
        int FrameBuffer = 0;
        int VertexBufferObjects = 1;
        int VertexBufferShaders = 0;
        int Grass = 1;
        /// <summary>
        /// Combo index restored when the custom-resolution dialog is cancelled; values 0-4 are
        /// presets and 6 is the appended custom entry.
        /// </summary>
        int LastResolutionIndex;
        /// <summary>
        /// Defaults of 1280 x 1024 remain when the Width or Height key does not parse; after a
        /// confirmed Resolution dialog these hold the custom size that BtnApplyScreenMode writes
        /// for index 6.
        /// </summary>
        int GameWidth = 1280;
        int GameHeight = 1024;
        /// <summary>
        /// Combo index restored when the custom-frequency dialog is cancelled; 4 is the appended
        /// custom entry.
        /// </summary>
        int LastFrequencyIndex = 0;
        /// <summary>
        /// Custom refresh rate, from the ini or the Frequency dialog, written by BtnApplyScreenMode
        /// when ComboScreenFrequency is at index 4.
        /// </summary>
        int RefreshRate = 60;
        int FullScreen = 1;
        int AllowWindowedMode = 0;
        int HardwareMouse = 1;
        int VSync = 1;
        /// <summary>
        /// EAX level and voice counts as read at startup; ComboSound index 3 writes these same
        /// numbers back unchanged.
        /// </summary>
        int EAX = 0;
        int Num3DVoices = 16;
        int Num2DVoices = 24;
        /// <summary>
        /// The initializer 1 survives when the First run key is missing or unparsable, so that case
        /// still takes the first-run path in the constructor and in StartupTimer_Tick.
        /// </summary>
        int firstRun = 1;
        int Movies = 0;
        /// <summary>
        /// -1 means no video controller matched; 0, 1 and 2 are the first three ComboGFX items in
        /// order.
        /// </summary>
        int GPU = -1;
        /// <summary>
        /// Copied from Exe patched and from the Resolution dialog; while it is 1, choosing a preset
        /// resolution offers to revert swkotor.exe.
        /// </summary>
        int patched = 0;
        /// <summary>
        /// These four fields are compared with the offered version in
        /// backgroundUpdateChecker_DoWork; when a key is absent the field keeps its initializer
        /// even though the key is written as 1.
        /// </summary>
        int currentUpdaterVersion = 4;
        int currentApplicationVersion = 3;
        int currentTranslationVersion = 1;
        int currentModPackVersion = 3;
        /// <summary>
        /// Comma-separated names with no spaces, so Split(',') yields one file name per entry; each
        /// is deleted from Override when the executable is reverted.
        /// </summary>
        public string HRMfiles = "abchrgen.gui,abilities.gui,areatransition.gui,barkbubble.gui,character.gui,classsel.gui,computer.gui,computercamera.gui,confirm.gui,container.gui,credits.gui,custpnl.gui,debug.gui,equip.gui,fade.gui,ftchrgen.gui,galaxymap.gui,inventory.gui,journal.gui,kex-galaxymap.gui,leveluppnl.gui,loadscreen.gui,maincg.gui,maininterface.gui,mainmenu.gui,mainmenu10x7.gui,mainmenu12x9.gui,mainmenu16x12.gui,mainmenu8x6.gui,map.gui,messages.gui,mi8x6.gui,mipc10x7.gui,mipc12x9.gui,mipc16x12.gui,mipc210x7.gui,mipc212x9.gui,mipc216x12.gui,mipc28x6.gui,mipc8x6.gui,name.gui,ntscpat.gui,optautopause.gui,optfeedback.gui,optgameplay.gui,optgraphics.gui,optgraphicsadv.gui,optionsingame.gui,optionsmain.gui,optkeyentry.gui,optkeymapping.gui,optmouse.gui,optresolution.gui,optsound.gui,optsoundadv.gui,partyselection.gui,pause.gui,pazaakgame.gui,pazaaksetup.gui,pazaakwager.gui,portcust.gui,pwrlvlup.gui,qorcpnl.gui,questitem.gui,quickpnl.gui,saveload.gui,savename.gui,scriptselect.gui,skchrgen.gui,skillinfo.gui,splashscreen.gui,store.gui,titlemovie.gui,tooltip10x8.gui,tooltip12x9.gui,tooltip16x12.gui,tooltip6x4.gui,tooltip8x6.gui,top.gui,upgrade.gui,upgradeitems.gui,upgradesel.gui";
        /// <summary>
        /// Second list removed from Override on revert, after the names in HRMfiles.
        /// </summary>
        public string InterfaceFiles = "DP_K1MenuBack.tga,lbl_abilities.tpc,lbl_abi_cost.tpc,lbl_align.tpc,lbl_alignarr.tpc,lbl_align_r.tpc,lbl_cg_abilbk.tpc,lbl_cg_clsssel.tpc,lbl_cg_featsbk.tpc,lbl_cg_mcgbk.tpc,lbl_cg_mcgtopl.tpc,lbl_cg_mcgtopm.tpc,lbl_cg_mcgtopr.tpc,lbl_cg_namebk.tpc,lbl_cg_portar.tpc,lbl_cg_portbb.tpc,lbl_cg_portbk.tpc,lbl_cg_skillbk.tpc,lbl_character.tpc,lbl_char_blcur.tpc,lbl_char_scr.tpc,lbl_custpnl.tpc,lbl_c_topm.tpc,lbl_equip.tpc,lbl_eq_attack.tpc,lbl_eq_hlth.tpc,lbl_invent.tpc,lbl_keymap.tpc,lbl_lvluppnl.tpc,lbl_map.tpc,lbl_msg.tpc,lbl_optback.tpc,lbl_optingame.tpc,lbl_options.tpc,lbl_optmainbk.tpc,lbl_party.tpc,lbl_qorcpnl.tpc,lbl_qorcustbox.tpc,lbl_quest.tpc,lbl_questitems.tpc,lbl_quickpnl.tpc,lbl_saveload.tpc,lbl_titlemovie.tpc,lbl_wupgrade.tpc,lbl_wupsel.tpc,mainmenu.mdl,mainmenu.mdx,PO_pbastila.tpc,PO_pbastila2.tpc,PO_pcanderous.tpc,PO_pcanderous2.tpc,PO_pcarth.tpc,PO_pcarth2.tpc,PO_PFHA1.tpc,PO_PFHA1d.tpc,PO_PFHA1d1.tpc,PO_PFHA1d2.tpc,PO_PFHA1d3.tpc,PO_PFHA2.tpc,PO_PFHA2d.tpc,PO_PFHA2d1.tpc,PO_PFHA2d2.tpc,PO_PFHA2d3.tpc,PO_PFHA3.tpc,PO_PFHA3d.tpc,PO_PFHA3d1.tpc,PO_PFHA3d2.tpc,PO_PFHA3d3.tpc,PO_PFHA4.tpc,PO_PFHA4d.tpc,PO_PFHA4d1.tpc,PO_PFHA4d2.tpc,PO_PFHA4d3.tpc,PO_PFHA5.tpc,PO_PFHA5d.tpc,PO_PFHA5d1.tpc,PO_PFHA5d2.tpc,PO_PFHA5d3.tpc,PO_PFHB1.tpc,PO_PFHB1d.tpc,PO_PFHB1d1.tpc,PO_PFHB1d2.tpc,PO_PFHB1d3.tpc,PO_PFHB2.tpc,PO_PFHB2d.tpc,PO_PFHB2d1.tpc,PO_PFHB2d2.tpc,PO_PFHB2d3.tpc,PO_PFHB3.tpc,PO_PFHB3d.tpc,PO_PFHB3d1.tpc,PO_PFHB3d2.tpc,PO_PFHB3d3.tpc,PO_PFHB4.tpc,PO_PFHB4d.tpc,PO_PFHB4d1.tpc,PO_PFHB4d2.tpc,PO_PFHB4d3.tpc,PO_PFHB5.tpc,PO_PFHB5d.tpc,PO_PFHB5d1.tpc,PO_PFHB5d2.tpc,PO_PFHB5d3.tpc,PO_PFHC1.tpc,PO_PFHC1d.tpc,PO_PFHC1d1.tpc,PO_PFHC1d2.tpc,PO_PFHC1d3.tpc,PO_PFHC2.tpc,PO_PFHC2d.tpc,PO_PFHC2d1.tpc,PO_PFHC2d2.tpc,PO_PFHC2d3.tpc,PO_PFHC3.tpc,PO_PFHC3d.tpc,PO_PFHC3d1.tpc,PO_PFHC3d2.tpc,PO_PFHC3d3.tpc,PO_PFHC4.tpc,PO_PFHC4d.tpc,PO_PFHC4d1.tpc,PO_PFHC4d2.tpc,PO_PFHC4d3.tpc,PO_PFHC5.tpc,PO_PFHC5d.tpc,PO_PFHC5d1.tpc,PO_PFHC5d2.tpc,PO_PFHC5d3.tpc,PO_phk47.tpc,PO_phk472.tpc,PO_pjolee.tpc,PO_pjolee2.tpc,PO_pjuhani.tpc,PO_pjuhani2.tpc,PO_PMHA1.tpc,PO_PMHA1d.tpc,PO_PMHA1d1.tpc,PO_PMHA1d2.tpc,PO_PMHA1d3.tpc,PO_PMHA2.tpc,PO_PMHA2d.tpc,PO_PMHA2d1.tpc,PO_PMHA2d2.tpc,PO_PMHA2d3.tpc,PO_PMHA3.tpc,PO_PMHA3d.tpc,PO_PMHA3d1.tpc,PO_PMHA3d2.tpc,PO_PMHA3d3.tpc,PO_PMHA4.tpc,PO_PMHA4d.tpc,PO_PMHA4d1.tpc,PO_PMHA4d2.tpc,PO_PMHA4d3.tpc,PO_PMHA5.tpc,PO_PMHA5d.tpc,PO_PMHA5d1.tpc,PO_PMHA5d2.tpc,PO_PMHA5d3.tpc,PO_PMHB1.tpc,PO_PMHB1d.tpc,PO_PMHB1d1.tpc,PO_PMHB1d2.tpc,PO_PMHB1d3.tpc,PO_PMHB2.tpc,PO_PMHB2d.tpc,PO_PMHB2d1.tpc,PO_PMHB2d2.tpc,PO_PMHB2d3.tpc,PO_PMHB3.tpc,PO_PMHB3d.tpc,PO_PMHB3d1.tpc,PO_PMHB3d2.tpc,PO_PMHB3d3.tpc,PO_PMHB4.tpc,PO_PMHB4d.tpc,PO_PMHB4d1.tpc,PO_PMHB4d2.tpc,PO_PMHB4d3.tpc,PO_PMHB5.tpc,PO_PMHB5d.tpc,PO_PMHB5d1.tpc,PO_PMHB5d2.tpc,PO_PMHB5d3.tpc,PO_PMHC1.tpc,PO_PMHC1d.tpc,PO_PMHC1d1.tpc,PO_PMHC1d2.tpc,PO_PMHC1d3.tpc,PO_PMHC2.tpc,PO_PMHC2d.tpc,PO_PMHC2d1.tpc,PO_PMHC2d2.tpc,PO_PMHC2d3.tpc,PO_PMHC3.tpc,PO_PMHC3d.tpc,PO_PMHC3d1.tpc,PO_PMHC3d2.tpc,PO_PMHC3d3.tpc,PO_PMHC4.tpc,PO_PMHC4d.tpc,PO_PMHC4d1.tpc,PO_PMHC4d2.tpc,PO_PMHC4d3.tpc,PO_PMHC5.tpc,PO_PMHC5d.tpc,PO_PMHC5d1.tpc,PO_PMHC5d2.tpc,PO_PMHC5d3.tpc,PO_pmission.tpc,PO_pmission2.tpc,po_pt3m3.tpc,po_pt3m32.tpc,PO_ptrask.tpc,PO_ptrask2.tpc,PO_pzaalbar.tpc,PO_pzaalbar2.tpc";
        /// <summary>
        /// Passed to installUpdateRestart together with postProcess, the path of this tool's exe
        /// built from the same name, and updater, the path of update.exe.
        /// </summary>
        static string processToEnd = "KotOR Settings Editor";
        static string postProcess = Application.StartupPath + "\\" + processToEnd + ".exe";
        static string updater = Application.StartupPath + "\\update.exe";
        /// <summary>
        /// Fields of the latest getUpdateInfo result: index 1 is the offered version, 3 and 4 go to
        /// the install calls, and 5 and 6 are the silent and changelog flags; it is reassigned once
        /// per channel.
        /// </summary>
        static List<string> info = new List<string>();

        /// <summary>
        /// Local file name the update list is saved under in the startup folder.
        /// </summary>
        public const string updateInfoFile = "updates.txt";
		/// <summary>
		/// Source of the update list that getUpdateInfo downloads.
		/// </summary>
		private const string versionFileLink  = "https://updates.example/updates.txt";
		public const string changesFile = "changes.txt";
		/// <summary>
		/// Downloaded to changesFile only when an update entry asks for a changelog.
		/// </summary>
		private const string changesFileLink = "https://updates.example/changes.txt";
		/// <summary>
		/// Order matters: swconfig values come first, then swkotor.ini keys in groups, then the
		/// video-controller probe. Each try/catch guards one key or one small group, so one bad
		/// value resets only itself.
		/// </summary>
		public MainForm()
		{
			InitializeComponent();
            // The tool exits with code 1 before reading anything when swkotor.ini is absent from
            // the startup folder, because the later ReadFile of that file has no try.
            if (!File.Exists(Application.StartupPath + "\\swkotor.ini"))
            {
                MessageBox.Show("swkotor.ini не найден! Проверьте, установлено ли приложение в каталог с игрой!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }
            try
            {
                var iniParser = new FileIniDataParser();
                // An empty AssigmentSpacer keeps "Key=Value" with no spaces around the equals
                // sign; every parser and writer in this class uses the same setting.
                iniParser.Parser.Configuration.AssigmentSpacer = "";
                settings = iniParser.ReadFile(Application.StartupPath + "\\swconfig.ini");
            }
            catch
            {
                // With swconfig.ini unreadable, loading goes on with an empty IniData, so the
                // option and version fields keep their initializers.
                MessageBox.Show("Не удаётся открыть файл swconfig.ini!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                settings = new IniData();
            }
            try
			{
                // int.Parse throws on a missing key, which the indexer returns as null, and on
                // non-numeric text; either way the catch adds the key with a default.
                firstRun = int.Parse(settings["Options"]["First run"]);
			}
			catch
			{
                // The key is added as 0 while firstRun stays 1, so this launch is still handled as
                // a first run; StartupTimer_Tick later stores 0 itself.
                settings["Options"].AddKey("First run", "0");
			}
            try
            {
                patched = int.Parse(settings["Options"]["Exe patched"]);
            }
            catch
            {
                settings["Options"].AddKey("Exe patched", "0");
            }
            try
            {
                // When this key is absent it is written as 1 but currentUpdaterVersion keeps 4;
                // the update check compares against the field, not the key.
                currentUpdaterVersion = int.Parse(settings["Versions"]["Updater Version"]);
            }
            catch
            {
                settings["Versions"].AddKey("Updater Version", "1");
            }
            try
            {
                currentApplicationVersion = int.Parse(settings["Versions"]["Application Version"]);
            }
            catch
            {
                settings["Versions"].AddKey("Application Version", "1");
            }
            try
            {
                currentTranslationVersion = int.Parse(settings["Versions"]["Translation Version"]);
            }
            catch
            {
                settings["Versions"].AddKey("Translation Version", "1");
            }
            try
            {
                currentModPackVersion = int.Parse(settings["Versions"]["ModPack Version"]);
            }
            catch
            {
                settings["Versions"].AddKey("ModPack Version", "1");
            }
            FileIniDataParser config = new FileIniDataParser();
			config.Parser.Configuration.AssigmentSpacer = "";
			// Parsed outside any try, so a malformed swkotor.ini throws out of the constructor.
			data = config.ReadFile(Application.StartupPath + "\\swkotor.ini");
			try
			{
				// Values 0, 1 and 2 map straight to the combo index; any other number leaves the
				// combo unselected and writes nothing. Setting SelectedIndex in code does not
				// raise SelectionChangeCommitted, so none of these assignments reach the combo
				// handlers.
				int tmp = int.Parse(data["Graphics Options"]["Texture Quality"]);
				if (tmp == 0)
				{
					ComboTextures.SelectedIndex = 0;
				}
				else if (tmp == 1)
				{
					ComboTextures.SelectedIndex = 1;
				}
				else if (tmp == 2)
				{
					ComboTextures.SelectedIndex = 2;
				}
			}
			catch
			{
                // A missing or bad key becomes 2, the highest item.
                data["Graphics Options"].AddKey("Texture Quality", "2");
				ComboTextures.SelectedIndex = 2;
			}
			try
			{
				// The ini stores sample counts 0, 2, 4, 6 and 8, and the index is the count
				// divided by two; e.g. 6 selects index 3.
				// ComboAntiAliasing_SelectionChangeCommitted does the reverse mapping.
				int tmp = int.Parse(data["Graphics Options"]["Anti Aliasing"]);
				if (tmp == 0)
				{
					ComboAntiAliasing.SelectedIndex = 0;
				}
				else if (tmp == 2)
				{
					ComboAntiAliasing.SelectedIndex = 1;
				}
				else if (tmp == 4)
				{
					ComboAntiAliasing.SelectedIndex = 2;
				}
                else if (tmp == 6)
                {
                    ComboAntiAliasing.SelectedIndex = 3;
                }
                else if (tmp == 8)
                {
                    ComboAntiAliasing.SelectedIndex = 4;
                }
			}
			catch
			{
                data["Graphics Options"].AddKey("Anti Aliasing", "0");
                ComboAntiAliasing.SelectedIndex = 0;
			}
			try
			{
				// The ini stores 1, 2, 4, 8 and 16, and the index is the base-2 logarithm; e.g. 8
				// selects index 3. A missing key becomes 16, index 4.
				int tmp = int.Parse(data["Graphics Options"]["Anisotropy"]);
				if (tmp == 1)
				{
					ComboAnisotropy.SelectedIndex = 0;
				}
				else if (tmp == 2)
				{
					ComboAnisotropy.SelectedIndex = 1;
				}
				else if (tmp == 4)
				{
					ComboAnisotropy.SelectedIndex = 2;
				}
                else if (tmp == 8)
                {
                    ComboAnisotropy.SelectedIndex = 3;
                }
                else if (tmp == 16)
                {
                    ComboAnisotropy.SelectedIndex = 4;
                }
			}
			catch
			{
                data["Graphics Options"].AddKey("Anisotropy", "16");
                ComboAnisotropy.SelectedIndex = 4;
			}
            try
            {
                // The three sound keys are parsed in one try, so a bad value in any of them sends
                // the whole group to the catch.
                EAX = int.Parse(data["Sound Options"]["EAX"]);
                Num3DVoices = int.Parse(data["Sound Options"]["Number 3D Voices"]);
                Num2DVoices = int.Parse(data["Sound Options"]["Number 2D Voices"]);
                // A known preset is recognized only when EAX and both voice counts all match.
                // Anything else becomes a fourth combo item: the designer lists three items, so
                // Add puts it at index 3, the index BtnApplySoundPreset treats as "write the
                // startup values back". Example: EAX=0 with 24/32 voices adds "Польз. (24/32
                // голосов)" and selects 3.
                if (EAX == 0)
                {
                    if (Num3DVoices == 16 && Num2DVoices == 24)
                    {
                        ComboSound.SelectedIndex = 0;
                    }
                    else if (Num3DVoices == 32 && Num2DVoices == 32)
                    {
                        ComboSound.SelectedIndex = 1;
                    }
                    else
                    {
                        ComboSound.Items.Add("Польз. (" + Num3DVoices.ToString() + "/" + Num2DVoices.ToString() + " голосов)");
                        ComboSound.SelectedIndex = 3;
                    }
                }
                else if (EAX == 3)
                {
                    // EAX 3 is only the third preset with exactly 62/64 voices; e.g. EAX 3 with
                    // 32/32 becomes a custom item instead.
                    if (Num3DVoices == 62 && Num2DVoices == 64)
                    {
                        ComboSound.SelectedIndex = 2;
                    }
                    else
                    {
                        ComboSound.Items.Add("Польз. (" + Num3DVoices.ToString() + "/" + Num2DVoices.ToString() + " голосов + EAX3)");
                        ComboSound.SelectedIndex = 3;
                    }
                }
                else
                {
                    // Other EAX levels, such as 2, appear in the label and stay in EAX, so
                    // applying index 3 writes that level back.
                    ComboSound.Items.Add("Польз. (" + Num3DVoices.ToString() + "/" + Num2DVoices.ToString() + " голосов + EAX" + EAX.ToString() + ")");
                    ComboSound.SelectedIndex = 3;
                }
            }
            catch
            {
                // The fallback is the 32/32 preset without EAX, index 1.
                data["Sound Options"].AddKey("EAX", "0");
                data["Sound Options"].AddKey("Number 3D Voices", "32");
                data["Sound Options"].AddKey("Number 2D Voices", "32");
                ComboSound.SelectedIndex = 1;
            }
            try
            {
                // TglSoftShadows is usable only while soft shadows are allowed; a DimGray
                // OffForeColor marks it as locked.
                AllowSoftShadows = int.Parse(data["Graphics Options"]["AllowSoftShadows"]);
                if (AllowSoftShadows == 1)
                {
                    // SaveConfig is still gated here, so any handler run by these Checked
                    // assignments only edits data in memory.
                    TglAllowSoftShadows.Checked = true;
                    TglSoftShadows.Enabled = true;
                    TglSoftShadows.OffForeColor = Color.White;
                }
                else
                {
                    TglAllowSoftShadows.Checked = false;
                    TglSoftShadows.Enabled = false;
                    TglSoftShadows.OffForeColor = Color.DimGray;
                }
            }
            catch
            {
                // A bad key only gets a default in data; the toggle keeps its designer state and
                // the field its initializer.
                data["Graphics Options"].AddKey("AllowSoftShadows", "1");
            }
            try
            {
                SoftShadows = int.Parse(data["Graphics Options"]["Soft Shadows"]);
                if (SoftShadows == 1)
                {
                    TglSoftShadows.Checked = true;
                }
                else
                {
                    TglSoftShadows.Checked = false;
                }
            }
            catch
            {
                data["Graphics Options"].AddKey("Soft Shadows", "0");
            }
            try
            {
                FrameBuffer = int.Parse(data["Graphics Options"]["Frame Buffer"]);
                if (FrameBuffer == 1)
                {
                    TglFrameBuffer.Checked = true;
                }
                else
                {
                    TglFrameBuffer.Checked = false;
                }
            }
            catch
            {
                data["Graphics Options"].AddKey("Frame Buffer", "0");
            }
            try
            {
                // The key is "Disable Movies", so the logic is inverted: 0 turns the toggle on.
                Movies = int.Parse(data["Game Options"]["Disable Movies"]);
                if (Movies == 0)
                {
                    TglMovies.Checked = true;
                }
                else
                {
                    TglMovies.Checked = false;
                }
            }
            catch
            {
                data["Game Options"].AddKey("Disable Movies", "0");
            }
            try
            {
                // Same inversion, while VertexBufferObjects keeps the raw Disable flag that
                // CheckGFXPreset compares.
                VertexBufferObjects = int.Parse(data["Graphics Options"]["Disable Vertex Buffer Objects"]);
                if (VertexBufferObjects == 0)
                {
                    TglVertexBufferObjects.Checked = true;
                }
                else
                {
                    TglVertexBufferObjects.Checked = false;
                }
            }
            catch
            {
                data["Graphics Options"].AddKey("Disable Vertex Buffer Objects", "1");
            }
            try
            {
                VertexBufferShaders = int.Parse(data["Graphics Options"]["Disable Vertex Buffer Shaders"]);
                if (VertexBufferShaders == 0)
                {
                    TglVertexBufferShaders.Checked = true;
                }
                else
                {
                    TglVertexBufferShaders.Checked = false;
                }
            }
            catch
            {
                data["Graphics Options"].AddKey("Disable Vertex Buffer Shaders", "0");
            }
            try
            {
                // TglGrassFix is enabled only while grass is on.
                Grass = int.Parse(data["Graphics Options"]["Grass"]);
                if (Grass == 1)
                {
                    TglGrass.Checked = true;
                    TglGrassFix.Enabled = true;
                    TglGrassFix.OffForeColor = Color.White;
                }
                else
                {
                    TglGrass.Checked = false;
                    TglGrassFix.Enabled = false;
                    TglGrassFix.OffForeColor = Color.DimGray;
                }
            }
            catch
            {
                data["Graphics Options"].AddKey("Grass", "1");
            }
            try
            {
                // The grass extras count as installed only when both opengl32 files exist in the
                // startup folder.
                if (File.Exists(Application.StartupPath + "\\opengl32.dll") && File.Exists(Application.StartupPath + "\\opengl32.ini"))
                {
                    // GrassInit is set before Checked so that the handler's first call clears the
                    // flag instead of unpacking the archives again.
                    GrassInit = true;
                    TglGrassFix.Checked = true;
                }
            }
            catch
            {
                TglGrassFix.Checked = false;
            }
            try
            {
                // When fullscreen is off, windowed mode is forced on and greyed out; the next
                // block can still set that toggle from AllowWindowedMode.
                FullScreen = int.Parse(data["Graphics Options"]["FullScreen"]);
                if (FullScreen == 1)
                {
                    TglFullScreen.Checked = true;
                    TglAllowWindowedMode.Enabled = true;
                    TglAllowWindowedMode.OnForeColor = Color.White;
                }
                else
                {
                    TglFullScreen.Checked = false;
                    TglAllowWindowedMode.Checked = true;
                    TglAllowWindowedMode.Enabled = false;
                    TglAllowWindowedMode.OnForeColor = Color.DimGray;
                }
            }
            catch
            {
                data["Graphics Options"].AddKey("FullScreen", "1");
            }
            try
            {
                // This runs after the FullScreen block, so the ini value has the last word on the
                // toggle's checked state.
                AllowWindowedMode = int.Parse(data["Graphics Options"]["AllowWindowedMode"]);
                if (AllowWindowedMode == 1)
                {
                    TglAllowWindowedMode.Checked = true;
                }
                else
                {
                    TglAllowWindowedMode.Checked = false;
                }
            }
            catch
            {
                data["Graphics Options"].AddKey("AllowWindowedMode", "0");
            }
            try
            {
                HardwareMouse = int.Parse(data["Graphics Options"]["EnableHardwareMouse"]);
                if (HardwareMouse == 1)
                {
                    TglHardwareMouse.Checked = true;
                }
                else
                {
                    TglHardwareMouse.Checked = false;
                }
            }
            catch
            {
                data["Graphics Options"].AddKey("EnableHardwareMouse", "1");
            }
            try
            {
                VSync = int.Parse(data["Graphics Options"]["V-Sync"]);
                if (VSync == 1)
                {
                    TglVSync.Checked = true;
                }
                else
                {
                    TglVSync.Checked = false;
                }
            }
            catch
            {
                data["Graphics Options"].AddKey("V-Sync", "1");
            }
            try
            {
                // Width and Height are parsed separately; a bad key leaves the 1280 or 1024
                // initializer for the matching below.
                GameWidth = int.Parse(data["Graphics Options"]["Width"]);
            }
            catch
            {
                data["Graphics Options"].AddKey("Width", "1280");
            }
            try
            {
                GameHeight = int.Parse(data["Graphics Options"]["Height"]);
            }
            catch
            {
                data["Graphics Options"].AddKey("Height", "1024");
            }
            try
            {
                // Width alone picks indices 0, 1 and 4, so 800 x 500 still shows "800 x 600".
                // Width 1280 needs height 960 or 1024, and every other pair is appended. The
                // designer has six items, with index 5 being the entry that opens the dialog, so
                // Add lands at index 6; e.g. 1920 x 1080 becomes item 6 "1920 x 1080".
                if (GameWidth == 800)
                {
                    LastResolutionIndex = 0;
                    ComboScreenResolution.SelectedIndex = 0;
                }
                else if (GameWidth == 1024)
                {
                    LastResolutionIndex = 1;
                    ComboScreenResolution.SelectedIndex = 1;
                }
                else if (GameWidth == 1280 && (GameHeight == 960 || GameHeight == 1024))
                {
                    if(GameHeight == 960)
                    {
                        LastResolutionIndex = 2;
                        ComboScreenResolution.SelectedIndex = 2;
                    }
                    else if (GameHeight == 1024)
                    {
                        LastResolutionIndex = 3;
                        ComboScreenResolution.SelectedIndex = 3;
                    }
                }
                else if (GameWidth == 1600)
                {
                    LastResolutionIndex = 4;
                    ComboScreenResolution.SelectedIndex = 4;
                }
                else
				{
					ComboScreenResolution.Items.Add(GameWidth.ToString() + " x " + GameHeight.ToString());
					LastResolutionIndex = 6;
					ComboScreenResolution.SelectedIndex = 6;
				}
            }
            catch
            {
                // Reached only if a combo call throws; it falls back to 1280 x 1024.
                LastResolutionIndex = 3;
                ComboScreenResolution.SelectedIndex = 3;
            }
            try
            {
                // 60, 75 and 85 map to indices 0-2. Any other rate is appended after the "other"
                // entry at index 3, so it lands at index 4; e.g. 144 adds "144 Гц".
                RefreshRate = int.Parse(data["Graphics Options"]["RefreshRate"]);
                if (RefreshRate == 60)
                {
                    LastFrequencyIndex = 0;
                    ComboScreenFrequency.SelectedIndex = 0;
                }
                else if (RefreshRate == 75)
                {
                    LastFrequencyIndex = 1;
                    ComboScreenFrequency.SelectedIndex = 1;
                }
                else if (RefreshRate == 85)
                {
                    LastFrequencyIndex = 2;
                    ComboScreenFrequency.SelectedIndex = 2;
                }
                else
				{
					ComboScreenFrequency.Items.Add(RefreshRate.ToString() + " Гц");
					LastFrequencyIndex = 4;
					ComboScreenFrequency.SelectedIndex = 4;
				}
            }
            catch
            {
                // After a bad RefreshRate key the combo keeps no selection, and 0 is what a
                // cancelled frequency dialog will later restore.
                LastFrequencyIndex = 0;
                data["Graphics Options"].AddKey("RefreshRate", "60");
            }
            try
            {
                // These keys have no backing field; the toggle is the only copy of their state.
                if (int.Parse(data["Graphics Options"]["Shadows"]) == 1)
                {
                    TglShadows.Checked = true;
                }
                else
                {
                    TglShadows.Checked = false;
                }
            }
            catch
            {
                data["Graphics Options"].AddKey("Shadows", "1");
            }
            try
            {
                if (int.Parse(data["Graphics Options"]["Emitters"]) == 1)
                {
                    TglEmitters.Checked = true;
                }
                else
                {
                    TglEmitters.Checked = false;
                }
            }
            catch
            {
                data["Graphics Options"].AddKey("Emitters", "1");
            }
            try
            {
                // The key is "Disable Sound", inverted like "Disable Movies".
                if (int.Parse(data["Sound Options"]["Disable Sound"]) == 0)
                {
                    TglSound.Checked = true;
                }
                else
                {
                    TglSound.Checked = false;
                }
            }
            catch
            {
                data["Sound Options"].AddKey("Disable Sound", "0");
            }
            try
            {
                if (int.Parse(data["Sound Options"]["Force Software"]) == 1)
                {
                    TglForceSoftware.Checked = true;
                }
                else
                {
                    TglForceSoftware.Checked = false;
                }
            }
            catch
            {
                data["Sound Options"].AddKey("Force Software", "0");
            }
            try
            {
                if (int.Parse(data["Sound Options"]["Environment Effects Streaming"]) == 1)
                {
                    TglEffectsStreaming.Checked = true;
                }
                else
                {
                    TglEffectsStreaming.Checked = false;
                }
            }
            catch
            {
                data["Sound Options"].AddKey("Environment Effects Streaming", "1");
            }
            try
            {
                if (int.Parse(data["Sound Options"]["Environment Effects Nonstreaming"]) == 1)
                {
                    TglEffectsNonstreaming.Checked = true;
                }
                else
                {
                    TglEffectsNonstreaming.Checked = false;
                }
            }
            catch
            {
                data["Sound Options"].AddKey("Environment Effects Nonstreaming", "1");
            }
            // The video-controller probe runs only on first run, where it decides which preset
            // StartupTimer_Tick applies; later runs show which preset the loaded values already
            // match.
            if(firstRun == 1)
            {
                // Each WMI Win32_VideoController entry is scanned for its Description property.
                // The first space-separated word is compared with three exact vendor strings, in
                // the same order as ComboGFX items 0-2.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_VideoController");
                string graphics = string.Empty;
                foreach (ManagementObject controller in searcher.Get())
                {
                    foreach (PropertyData property in controller.Properties)
                    {
                        if (property.Name == "Description")
                        {
                            // Description may contain several words; only the first one is used.
                            graphics = property.Value.ToString();
                            string[] tmp = graphics.Split(' ');
                            if (tmp[0] == "AMD")
                            {
                                GPU = 0;
                                break;
                            }
                            else if (tmp[0] == "NVIDIA")
                            {
                                GPU = 1;
                                break;
                            }
                            else if (tmp[0] == "Intel(R)")
                            {
                                GPU = 2;
                                break;
                            }
                        }
                    }
                    // The outer loop stops only for GPU 0 or 1, so after a match for 2 the next
                    // controller is still examined and can replace it. Example: controllers listed
                    // as matching 2 then 1 end with GPU = 1.
                    if (GPU == 0)
                    {
                        break;
                    }
                    else if (GPU == 1)
                    {
                        break;
                    }
                }
            }
            else
            {
                // SelectedIndex set in code raises no handler, so this only shows the matching
                // preset, or 3 when none match.
                ComboGFX.SelectedIndex = CheckGFXPreset();
            }
        }
        /// <summary>
        /// Returns the ComboGFX index whose preset BtnApplyGFXPreset would produce from the six
        /// fields, or 3 when none match. Row 0: everything off except grass, with VBOs disabled
        /// (1). Row 1: everything on, both Disable flags 0. Row 2: everything off including grass,
        /// both Disable flags 0. Example: after applying preset 2, changing only Frame Buffer to 1
        /// makes the result 3.
        /// </summary>
        int CheckGFXPreset()
        {
            if(AllowSoftShadows == 0 && SoftShadows == 0 && FrameBuffer == 0 && VertexBufferObjects == 1 && VertexBufferShaders == 0 && Grass == 1)
            {
                return 0;
            }
            else if (AllowSoftShadows == 1 && SoftShadows == 1 && FrameBuffer == 1 && VertexBufferObjects == 0 && VertexBufferShaders == 0 && Grass == 1)
            {
                return 1;
            }
            else if (AllowSoftShadows == 0 && SoftShadows == 0 && FrameBuffer == 0 && VertexBufferObjects == 0 && VertexBufferShaders == 0 && Grass == 0)
            {
                return 2;
            }
            else
            {
                return 3;
            }
        }
        /// <summary>
        /// Writes the whole IniData to iniName as UTF-8 without a byte-order mark, with no spaces
        /// around "=". It does nothing while ParsingCompleted is false, and it has no try, so a
        /// write failure reaches the calling handler.
        /// </summary>
        private void SaveConfig(string iniName, IniData iniData)
		{
            if (ParsingCompleted == true)
            {
                FileIniDataParser iniparser = new FileIniDataParser();
                Encoding Utf8WithoutBom = new UTF8Encoding(false);
                iniparser.Parser.Configuration.AssigmentSpacer = "";
                iniparser.WriteFile(iniName, iniData, Utf8WithoutBom);
            }
		}
		/// <summary>
		/// Turning "allow" off also clears and locks TglSoftShadows so the two cannot disagree. The
		/// handler then saves and re-derives ComboGFX from CheckGFXPreset.
		/// </summary>
		private void TglAllowSoftShadows_CheckedChanged(object sender, EventArgs e)
		{
			if (TglAllowSoftShadows.Checked)
			{
				AllowSoftShadows = 1;
                data["Graphics Options"]["AllowSoftShadows"] = "1";
                TglSoftShadows.Enabled = true;
                TglSoftShadows.OffForeColor = Color.White;
			}
			else
			{
				AllowSoftShadows = 0;
                data["Graphics Options"]["AllowSoftShadows"] = "0";
                // Cleared before it is disabled; if this raises the toggle's handler, Soft Shadows
                // is written as 0 and SoftShadows is reset before CheckGFXPreset runs below.
                TglSoftShadows.Checked = false;
                TglSoftShadows.Enabled = false;
                TglSoftShadows.OffForeColor = Color.DimGray;
			}
            SaveConfig(Application.StartupPath + "\\swkotor.ini", data);
            ComboGFX.SelectedIndex = CheckGFXPreset();
		}
        /// <summary>
        /// Mirrors the toggle into both the field and the key, then saves and refreshes the preset
        /// display; each of the six preset inputs follows this pattern.
        /// </summary>
        private void TglSoftShadows_CheckedChanged(object sender, EventArgs e)
        {
            if (TglSoftShadows.Checked)
            {
                SoftShadows = 1;
                data["Graphics Options"]["Soft Shadows"] = "1";
            }
            else
            {
                SoftShadows = 0;
                data["Graphics Options"]["Soft Shadows"] = "0";
            }
            SaveConfig(Application.StartupPath + "\\swkotor.ini", data);
            ComboGFX.SelectedIndex = CheckGFXPreset();
        }
		private void TglFrameBuffer_CheckedChanged(object sender, EventArgs e)
        {
            if (TglFrameBuffer.Checked)
            {
                FrameBuffer = 1;
                data["Graphics Options"]["Frame Buffer"] = "1";
            }
            else
            {
                FrameBuffer = 0;
                data["Graphics Options"]["Frame Buffer"] = "0";
            }
            SaveConfig(Application.StartupPath + "\\swkotor.ini", data);
            ComboGFX.SelectedIndex = CheckGFXPreset();
        }
        /// <summary>
        /// Writes the inverted flag; Movies is not a preset input, so ComboGFX is left alone.
        /// </summary>
        private void TglMovies_CheckedChanged(object sender, EventArgs e)
        {
            if (TglMovies.Checked)
            {
                data["Game Options"]["Disable Movies"] = "0";
            }
            else
            {
                data["Game Options"]["Disable Movies"] = "1";
            }
            SaveConfig(Application.StartupPath + "\\swkotor.ini", data);
        }
        /// <summary>
        /// Toggle on means "Disable Vertex Buffer Objects" = 0, and the field stores that same 0,
        /// which is what CheckGFXPreset compares.
        /// </summary>
        private void TglVertexBuffer_CheckedChanged(object sender, EventArgs e)
        {
            if (TglVertexBufferObjects.Checked)
            {
                VertexBufferObjects = 0;
                data["Graphics Options"]["Disable Vertex Buffer Objects"] = "0";
            }
            else
            {
                VertexBufferObjects = 1;
                data["Graphics Options"]["Disable Vertex Buffer Objects"] = "1";
            }
            SaveConfig(Application.StartupPath + "\\swkotor.ini", data);
            ComboGFX.SelectedIndex = CheckGFXPreset();
        }
        /// <summary>
        /// Same inversion as the VBO toggle: checked stores Disable = 0 in both the key and the
        /// field.
        /// </summary>
        private void TglVertexBufferShaders_CheckedChanged(object sender, EventArgs e)
        {
            if (TglVertexBufferShaders.Checked)
            {
                VertexBufferShaders = 0;
                data["Graphics Options"]["Disable Vertex Buffer Shaders"] = "0";
            }
            else
            {
                VertexBufferShaders = 1;
                data["Graphics Options"]["Disable Vertex Buffer Shaders"] = "1";
            }
            SaveConfig(Application.StartupPath + "\\swkotor.ini", data);
            ComboGFX.SelectedIndex = CheckGFXPreset();
        }
        /// <summary>
        /// Turning grass off also clears and locks TglGrassFix; if clearing it raises that handler,
        /// its removal branch deletes the files it manages.
        /// </summary>
        private void TglGrass_CheckedChanged(object sender, EventArgs e)
        {
            if (TglGrass.Checked)
            {
                Grass = 1;
                data["Graphics Options"]["Grass"] = "1";
                TglGrassFix.Enabled = true;
                TglGrassFix.OffForeColor = Color.White;
            }
            else
            {
                Grass = 0;
                data["Graphics Options"]["Grass"] = "0";
                TglGrassFix.Checked = false;
                TglGrassFix.Enabled = false;
                TglGrassFix.OffForeColor = Color.DimGray;
            }
            SaveConfig(Application.StartupPath + "\\swkotor.ini", data);
            ComboGFX.SelectedIndex = CheckGFXPreset();
        }
        /// <summary>
        /// Installs or removes files directly instead of editing data, and it does not look at
        /// ParsingCompleted. While GrassInit is set, the first call only resets the flag, so
        /// reflecting the found files in the toggle causes no extraction.
        /// </summary>
        private void TglGrassFix_CheckedChanged(object sender, EventArgs e)
        {
            if (GrassInit == false)
            {
                if (TglGrassFix.Checked) //install
                {
                    // alph.dat is a zip archive read with DotNetZip and unpacked into the game
                    // folder, overwriting existing files without asking; a missing archive throws
                    // out of the handler.
                    using (ZipFile alphaFix = ZipFile.Read(Application.StartupPath + "\\files\\alph.dat"))
                    {
                        alphaFix.ExtractAll(Application.StartupPath, ExtractExistingFileAction.OverwriteSilently);
                    }
                    // The optional second archive goes into Override. A new topmost Form used as
                    // the owner keeps the prompt above other windows.
                    if (MessageBox.Show(new Form() { TopMost = true }, "Включить Fast Grass при максимальных настройках (Dantooine Grass Fix V1.0.1 от GrassModder)?", "Включение Fast Grass", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        using (ZipFile grassFix = ZipFile.Read(Application.StartupPath + "\\files\\gf.dat"))
                        {
                            grassFix.ExtractAll(Application.StartupPath + "\\Override", ExtractExistingFileAction.OverwriteSilently);
                        }
                    }
                }
                else //uninstall
                {
                    // Removal deletes exactly the two files the constructor's install check looks
                    // for, plus Override\videoquality.2da.
                    if (File.Exists(Application.StartupPath + "\\opengl32.dll"))
                    {
                        File.Delete(Application.StartupPath + "\\opengl32.dll");
                    }
                    if (File.Exists(Application.StartupPath + "\\opengl32.ini"))
                    {
                        File.Delete(Application.StartupPath + "\\opengl32.ini");
                    }
                    if (File.Exists(Application.StartupPath + "\\Override\\videoquality.2da"))
                    {
                        File.Delete(Application.StartupPath + "\\Override\\videoquality.2da");
                    }
                }
            }
            else
            {
                GrassInit = false;
            }
        }
        /// <summary>
        /// Same coupling as the constructor: fullscreen off forces windowed mode on and greys it
        /// out. Only FullScreen is written here; AllowWindowedMode is written through its own
        /// handler.
        /// </summary>
        private void TglFullScreen_CheckedChanged(object sender, EventArgs e)
        {
            if (TglFullScreen.Checked)
            {
                data["Graphics Options"]["FullScreen"] = "1";
                TglAllowWindowedMode.Enabled = true;
                TglAllowWindowedMode.OnForeColor = Color.White;
            }
            else
            {
                data["Graphics Options"]["FullScreen"] = "0";
                TglAllowWindowedMode.Checked = true;
                TglAllowWindowedMode.Enabled = false;
                TglAllowWindowedMode.OnForeColor = Color.DimGray;
            }
            SaveConfig(Application.StartupPath + "\\swkotor.ini", data);
        }
        /// <summary>
        /// Writes one key and saves the whole file; like the other plain toggles it does not touch
        /// ComboGFX.
        /// </summary>
        private void TglAllowWindowedMode_CheckedChanged(object sender, EventArgs e)
        {
            if (TglAllowWindowedMode.Checked)
            {
                data["Graphics Options"]["AllowWindowedMode"] = "1";
            }
            else
            {
                data["Graphics Options"]["AllowWindowedMode"] = "0";
            }
            SaveConfig(Application.StartupPath + "\\swkotor.ini", data);
        }
        private void TglHardwareMouse_CheckedChanged(object sender, EventArgs e)
        {
            if (TglHardwareMouse.Checked)
            {
                data["Graphics Options"]["EnableHardwareMouse"] = "1";
            }
            else
            {
                data["Graphics Options"]["EnableHardwareMouse"] = "0";
            }
            SaveConfig(Application.StartupPath + "\\swkotor.ini", data);
        }
        private void TglVSync_CheckedChanged(object sender, EventArgs e)
        {
            if (TglVSync.Checked)
            {
                data["Graphics Options"]["V-Sync"] = "1";
            }
            else
            {
                data["Graphics Options"]["V-Sync"] = "0";
            }
            SaveConfig(Application.StartupPath + "\\swkotor.ini", data);
        }
        private void TglShadows_CheckedChanged(object sender, EventArgs e)
        {
            if (TglShadows.Checked)
            {
                data["Graphics Options"]["Shadows"] = "1";
            }
            else
            {
                data["Graphics Options"]["Shadows"] = "0";
            }
            SaveConfig(Application.StartupPath + "\\swkotor.ini", data);
        }
        private void TglEmitters_CheckedChanged(object sender, EventArgs e)
        {
            if (TglEmitters.Checked)
            {
                data["Graphics Options"]["Emitters"] = "1";
            }
            else
            {
                data["Graphics Options"]["Emitters"] = "0";
            }
            SaveConfig(Application.StartupPath + "\\swkotor.ini", data);
        }
        /// <summary>
        /// The key is "Disable Sound", so checked writes 0.
        /// </summary>
        private void TglSound_CheckedChanged(object sender, EventArgs e)
        {
            if (TglSound.Checked)
            {
                data["Sound Options"]["Disable Sound"] = "0";
            }
            else
            {
                data["Sound Options"]["Disable Sound"] = "1";
            }
            SaveConfig(Application.StartupPath + "\\swkotor.ini", data);
        }
        private void TglForceSoftware_CheckedChanged(object sender, EventArgs e)
        {
            if (TglForceSoftware.Checked)
            {
                data["Sound Options"]["Force Software"] = "1";
            }
            else
            {
                data["Sound Options"]["Force Software"] = "0";
            }
            SaveConfig(Application.StartupPath + "\\swkotor.ini", data);
        }
        private void TglEffectsStreaming_CheckedChanged(object sender, EventArgs e)
        {
            if (TglEffectsStreaming.Checked)
            {
                data["Sound Options"]["Environment Effects Streaming"] = "1";
            }
            else
            {
                data["Sound Options"]["Environment Effects Streaming"] = "0";
            }
            SaveConfig(Application.StartupPath + "\\swkotor.ini", data);
        }
        private void TglEffectsNonstreaming_CheckedChanged(object sender, EventArgs e)
        {
            if (TglEffectsNonstreaming.Checked)
            {
                data["Sound Options"]["Environment Effects Nonstreaming"] = "1";
            }
            else
            {
                data["Sound Options"]["Environment Effects Nonstreaming"] = "0";
            }
            SaveConfig(Application.StartupPath + "\\swkotor.ini", data);
        }
		/// <summary>
		/// SelectionChangeCommitted fires only for choices made by the user, so the constructor's
		/// SelectedIndex writes never run these handlers; here the index equals the stored value.
		/// </summary>
		private void ComboTextures_SelectionChangeCommitted(object sender, EventArgs e)
		{
			if (ComboTextures.SelectedIndex == 0)
			{
				data["Graphics Options"]["Texture Quality"] = "0";
			}
			else if (ComboTextures.SelectedIndex == 1)
			{
				data["Graphics Options"]["Texture Quality"] = "1";
			}
			else if (ComboTextures.SelectedIndex == 2)
			{
				data["Graphics Options"]["Texture Quality"] = "2";
			}
            SaveConfig(Application.StartupPath + "\\swkotor.ini", data);
		}
		/// <summary>
		/// Reverse of the constructor mapping: the index times two, e.g. index 2 writes "4".
		/// </summary>
		private void ComboAntiAliasing_SelectionChangeCommitted(object sender, EventArgs e)
		{
			if (ComboAntiAliasing.SelectedIndex == 0)
			{
				data["Graphics Options"]["Anti Aliasing"] = "0";
			}
			else if (ComboAntiAliasing.SelectedIndex == 1)
			{
				data["Graphics Options"]["Anti Aliasing"] = "2";
			}
			else if (ComboAntiAliasing.SelectedIndex == 2)
			{
				data["Graphics Options"]["Anti Aliasing"] = "4";
			}
			else if (ComboAntiAliasing.SelectedIndex == 3)
			{
                data["Graphics Options"]["Anti Aliasing"] = "6";
            }
			else if (ComboAntiAliasing.SelectedIndex == 4)
			{
                data["Graphics Options"]["Anti Aliasing"] = "8";
            }
            SaveConfig(Application.StartupPath + "\\swkotor.ini", data);
		}
		/// <summary>
		/// Index n writes 2 to the power n, e.g. index 3 writes "8" and index 0 writes "1".
		/// </summary>
		private void ComboAnisotropy_SelectionChangeCommitted(object sender, EventArgs e)
		{
			if (ComboAnisotropy.SelectedIndex == 0)
			{
				data["Graphics Options"]["Anisotropy"] = "1";
			}
			else if (ComboAnisotropy.SelectedIndex == 1)
			{
				data["Graphics Options"]["Anisotropy"] = "2";
			}
			else if (ComboAnisotropy.SelectedIndex == 2)
			{
				data["Graphics Options"]["Anisotropy"] = "4";
			}
            else if (ComboAnisotropy.SelectedIndex == 3)
            {
                data["Graphics Options"]["Anisotropy"] = "8";
            }
            else if (ComboAnisotropy.SelectedIndex == 4)
            {
                data["Graphics Options"]["Anisotropy"] = "16";
            }
            SaveConfig(Application.StartupPath + "\\swkotor.ini", data);
		}
        /// <summary>
        /// Finishing setup is deferred to the timer, one second later on the message loop, rather
        /// than done inside Load.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            StartupTimer.Start();
        }

        private void StartupTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first keeps the setup from running on a second tick.
            StartupTimer.Stop();
            // Saving is enabled before the first-run preset so that preset reaches swkotor.ini
            // through the toggle handlers.
            ParsingCompleted = true;
            if (firstRun == 1)
            {
                if (GPU != -1)
                {
                    // GPU indices 0-2 match ComboGFX items; with no match, 3 is selected, and its
                    // apply branch changes nothing.
                    ComboGFX.SelectedIndex = GPU;
                }
                else
                {
                    ComboGFX.SelectedIndex = 3;
                }
                // Called directly with the button as sender; it only sets toggles, so their
                // handlers do the saving.
                BtnApplyGFXPreset_Click(BtnApplyGFXPreset, EventArgs.Empty);
                // Stored after the preset is applied, so a crash during it leaves the next launch
                // treated as a first run again.
                settings["Options"]["First run"] = "0";
                SaveConfig(Application.StartupPath + "\\swconfig.ini", settings);
            }
            // Started only here, once, after ParsingCompleted is true, so version saves from the
            // worker reach disk.
            backgroundUpdateChecker.RunWorkerAsync();
        }

        /// <summary>
        /// Only sets toggle states; values reach data and disk through each toggle's CheckedChanged
        /// handler, which also re-derives ComboGFX. Index 3 has no branch and changes nothing.
        /// TglAllowSoftShadows is set before TglSoftShadows so that soft shadows is unlocked again
        /// before preset 1 switches it on.
        /// </summary>
        private void BtnApplyGFXPreset_Click(object sender, EventArgs e)
        {
            if(ComboGFX.SelectedIndex == 0)
            {
                TglAllowSoftShadows.Checked = false;
                TglSoftShadows.Checked = false;
                TglFrameBuffer.Checked = false;
                TglVertexBufferObjects.Checked = false;
                TglVertexBufferShaders.Checked = true;
                TglGrass.Checked = true;
            }
            else if(ComboGFX.SelectedIndex == 1)
            {
                TglAllowSoftShadows.Checked = true;
                TglSoftShadows.Checked = true;
                TglFrameBuffer.Checked = true;
                TglVertexBufferObjects.Checked = true;
                TglVertexBufferShaders.Checked = true;
                TglGrass.Checked = true;
            }
            else if(ComboGFX.SelectedIndex == 2)
            {
                TglAllowSoftShadows.Checked = false;
                TglSoftShadows.Checked = false;
                TglFrameBuffer.Checked = false;
                TglVertexBufferObjects.Checked = true;
                TglVertexBufferShaders.Checked = true;
                TglGrass.Checked = false;
            }
        }
        /// <summary>
        /// Resolution and refresh rate are written only from this button, not when the combos
        /// change. Indices 5 and 3 are the "other" entries and write nothing for their part, while
        /// 6 and 4 write the custom values in GameWidth, GameHeight and RefreshRate. Example: index
        /// 6 showing "1920 x 1080" writes Width=1920 and Height=1080.
        /// </summary>
        private void BtnApplyScreenMode_Click(object sender, EventArgs e)
        {
            if (ComboScreenResolution.SelectedIndex == 0)
            {
                LastResolutionIndex = 0;
                data["Graphics Options"]["Width"] = "800";
                data["Graphics Options"]["Height"] = "600";
            }
            else if (ComboScreenResolution.SelectedIndex == 1)
            {
                LastResolutionIndex = 1;
                data["Graphics Options"]["Width"] = "1024";
                data["Graphics Options"]["Height"] = "768";
            }
            else if (ComboScreenResolution.SelectedIndex == 2)
            {
                LastResolutionIndex = 2;
                data["Graphics Options"]["Width"] = "1280";
                data["Graphics Options"]["Height"] = "960";
            }
            else if (ComboScreenResolution.SelectedIndex == 3)
            {
                LastResolutionIndex = 3;
                data["Graphics Options"]["Width"] = "1280";
                data["Graphics Options"]["Height"] = "1024";
            }
            else if (ComboScreenResolution.SelectedIndex == 4)
            {
                LastResolutionIndex = 4;
                data["Graphics Options"]["Width"] = "1600";
                data["Graphics Options"]["Height"] = "1200";
            }
            else if (ComboScreenResolution.SelectedIndex == 6)
			{
				LastResolutionIndex = 6;
				data["Graphics Options"]["Width"] = GameWidth.ToString();
				data["Graphics Options"]["Height"] = GameHeight.ToString();
			}
            if (ComboScreenFrequency.SelectedIndex == 0)
            {
                LastFrequencyIndex = 0;
                data["Graphics Options"]["RefreshRate"] = "60";
            }
            else if (ComboScreenFrequency.SelectedIndex == 1)
            {
                LastFrequencyIndex = 1;
                data["Graphics Options"]["RefreshRate"] = "75";
            }
            else if (ComboScreenFrequency.SelectedIndex == 2)
            {
                LastFrequencyIndex = 2;
                data["Graphics Options"]["RefreshRate"] = "85";
            }
            else if (ComboScreenFrequency.SelectedIndex == 4)
            {
                // Unlike the other branches this one leaves LastFrequencyIndex as it is.
                data["Graphics Options"]["RefreshRate"] = RefreshRate.ToString();
            }
            SaveConfig(Application.StartupPath + "\\swkotor.ini", data);
        }
        /// <summary>
        /// Writes EAX and both voice counts, then deals with the dsound files. Presets without EAX
        /// offer to delete dsound.dll and dsound.ini; the EAX preset offers to unpack
        /// files\alch.dat into the game folder. Index 3 rewrites the values read at startup and
        /// picks the file action by whether EAX is 0. The ini is saved after the prompts, whatever
        /// the answer.
        /// </summary>
        private void BtnApplySoundPreset_Click(object sender, EventArgs e)
        {
            if (ComboSound.SelectedIndex == 0)
            {
                data["Sound Options"]["EAX"] = "0";
                data["Sound Options"]["Number 3D Voices"] = "16";
                data["Sound Options"]["Number 2D Voices"] = "24";
                // Either file triggers the prompt, and each is then deleted only if it exists.
                if (File.Exists(Application.StartupPath + "\\dsound.dll") || File.Exists(Application.StartupPath + "\\dsound.ini"))
                {
                    if (MessageBox.Show(new Form() { TopMost = true }, "В каталоге с игрой обнаружены файлы ALchemy. Удалить?", "Удаление ALchemy", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        if (File.Exists(Application.StartupPath + "\\dsound.dll"))
                        {
                            File.Delete(Application.StartupPath + "\\dsound.dll");
                        }
                        if (File.Exists(Application.StartupPath + "\\dsound.ini"))
                        {
                            File.Delete(Application.StartupPath + "\\dsound.ini");
                        }
                    } 
                }
            }
            else if (ComboSound.SelectedIndex == 1)
            {
                data["Sound Options"]["EAX"] = "0";
                data["Sound Options"]["Number 3D Voices"] = "32";
                data["Sound Options"]["Number 2D Voices"] = "32";
                if (File.Exists(Application.StartupPath + "\\dsound.dll") || File.Exists(Application.StartupPath + "\\dsound.ini"))
                {
                    if (MessageBox.Show(new Form() { TopMost = true }, "В каталоге с игрой обнаружены файлы ALchemy. Удалить?", "Удаление ALchemy", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        if (File.Exists(Application.StartupPath + "\\dsound.dll"))
                        {
                            File.Delete(Application.StartupPath + "\\dsound.dll");
                        }
                        if (File.Exists(Application.StartupPath + "\\dsound.ini"))
                        {
                            File.Delete(Application.StartupPath + "\\dsound.ini");
                        }
                    }
                }
            }
            else if (ComboSound.SelectedIndex == 2)
            {
                data["Sound Options"]["EAX"] = "3";
                data["Sound Options"]["Number 3D Voices"] = "62";
                data["Sound Options"]["Number 2D Voices"] = "64";
                if (MessageBox.Show(new Form() { TopMost = true }, "Установить файлы ALchemy в каталог с игрой?", "Установка ALchemy", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    // Extraction goes through Updater.update.unZip into the startup folder, with a
                    // trailing backslash on the target path.
                    Updater.update.unZip(Application.StartupPath + "\\files\\alch.dat", Application.StartupPath + "\\", false);
                }
            }
            else if (ComboSound.SelectedIndex == 3)
            {
                data["Sound Options"]["EAX"] = EAX.ToString();
                data["Sound Options"]["Number 3D Voices"] = Num3DVoices.ToString();
                data["Sound Options"]["Number 2D Voices"] = Num2DVoices.ToString();
                // For custom values the file action follows the stored EAX level: 0 offers
                // deletion, any other level offers installation.
                if (EAX == 0)
                {
                    if (File.Exists(Application.StartupPath + "\\dsound.dll") || File.Exists(Application.StartupPath + "\\dsound.ini"))
                    {
                        if (MessageBox.Show(new Form() { TopMost = true }, "В каталоге с игрой обнаружены файлы ALchemy. Удалить?", "Удаление ALchemy", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            if (File.Exists(Application.StartupPath + "\\dsound.dll"))
                            {
                                File.Delete(Application.StartupPath + "\\dsound.dll");
                            }
                            if (File.Exists(Application.StartupPath + "\\dsound.ini"))
                            {
                                File.Delete(Application.StartupPath + "\\dsound.ini");
                            }
                        }
                    }
                }
                else
                {
                    if (MessageBox.Show(new Form() { TopMost = true }, "Установить файлы ALchemy в каталог с игрой?", "Установка ALchemy", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        Updater.update.unZip(Application.StartupPath + "\\files\\alch.dat", Application.StartupPath + "\\", false);
                    }
                }
            }
            SaveConfig(Application.StartupPath + "\\swkotor.ini", data);
        }
        /// <summary>
        /// Starts swkotor.exe by relative name with no arguments and ends this process with code 0
        /// right away, without waiting for the game.
        /// </summary>
        private void BtnLaunchGame_Click(object sender, EventArgs e)
        {
            Process.Start("swkotor.exe", "");
            Environment.Exit(0);
        }

        /// <summary>
        /// Runs on the BackgroundWorker thread and queries the update list three times, with
        /// channel numbers 1, 2 and 4, handling each result in turn. A null result skips that
        /// channel. Anything that shows UI goes through Invoke, which runs it on the UI thread and
        /// blocks this thread until the dialog closes.
        /// </summary>
        private void backgroundUpdateChecker_DoWork(object sender, DoWorkEventArgs e)
        {
            info = Updater.update.getUpdateInfo(versionFileLink, updateInfoFile, Application.StartupPath + "\\", 1);
            if (info != null)
            {
                // Updater channel: it installs when the offered version is higher, or, at any
                // version, when update.exe is missing from the startup folder; update.exe is the
                // path the later calls pass as updater.
                if (Convert.ToInt32(info[1]) > currentUpdaterVersion) //install update
                {
                    if (Updater.update.installSingleFileUpdateNow(info[3], info[4], Application.StartupPath + "\\"))
                    {
                        // The version is recorded in the key and the field only after the install
                        // call returns true.
                        settings["Versions"]["Updater Version"] = info[1];
                        SaveConfig(Application.StartupPath + "\\swconfig.ini", settings);
                        currentUpdaterVersion = Convert.ToInt32(info[1]);
                    }
                }
                else if(!File.Exists(Application.StartupPath + "\\update.exe"))
                {
                    if (Updater.update.installSingleFileUpdateNow(info[3], info[4], Application.StartupPath + "\\"))
                    {
                        settings["Versions"]["Updater Version"] = info[1];
                        SaveConfig(Application.StartupPath + "\\swconfig.ini", settings);
                        currentUpdaterVersion = Convert.ToInt32(info[1]);
                    }
                }
            }
            // Application channel; its result replaces info, so the updater list is no longer
            // available after this line.
            info = Updater.update.getUpdateInfo(versionFileLink, updateInfoFile, Application.StartupPath + "\\", 2);
            if (info != null)
            {
                if (Convert.ToInt32(info[1]) > currentApplicationVersion)
                {
                    // info[5] == 1 installs without asking. Otherwise info[6] == 1 shows the
                    // downloaded changelog, and any other value asks Yes/No. On this channel the
                    // new version is saved before installUpdateRestart is called, not after it.
                    if (Convert.ToInt32(info[5]) == 1) //without confirmation
                    {
                        settings["Versions"]["Application Version"] = info[1];
                        SaveConfig(Application.StartupPath + "\\swconfig.ini", settings);
                        Updater.update.installUpdateRestart(info[3], info[4], "\"" + Application.StartupPath + "\\", processToEnd, postProcess, "updated", updater);
                    }
                    else if (Convert.ToInt32(info[6]) == 1) //with changelog
                    {
                        // When the download returns false, no dialog is shown and the application
                        // update is skipped for this launch.
                        bool changesDownloaded = webdata.downloadFromWeb(changesFileLink, changesFile, Application.StartupPath + "\\");
                        if (changesDownloaded)
                        {
                            // Invoke is synchronous, so the lambda reads the shared static info
                            // before the next getUpdateInfo call replaces it; BeginInvoke would
                            // let it see a later channel's list.
                            Invoke(new Action(() =>
                            {
                                // UpdateChanges shows the contents of changes.txt; DialogResult.OK
                                // is the only answer that installs.
                                UpdateChanges updateChanges = new UpdateChanges();
                                updateChanges.ChangesText.Text = File.ReadAllText(Application.StartupPath + "\\" + changesFile);
                                if (updateChanges.ShowDialog() == DialogResult.OK)
                                {
                                    settings["Versions"]["Application Version"] = info[1];
                                    SaveConfig(Application.StartupPath + "\\swconfig.ini", settings);
                                    Updater.update.installUpdateRestart(info[3], info[4], "\"" + Application.StartupPath + "\\", processToEnd, postProcess, "updated", updater);
                                }
                            }));
                        }
                    }
                    else //ask update
                    {
                        Invoke(new Action(() =>
                        {
                            if (MessageBox.Show(new Form() { TopMost = true }, "Доступно обновление программы. Установить?", "Доступно обновление", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                            {
                                settings["Versions"]["Application Version"] = info[1];
                                SaveConfig(Application.StartupPath + "\\swconfig.ini", settings);
                                Updater.update.installUpdateRestart(info[3], info[4], "\"" + Application.StartupPath + "\\", processToEnd, postProcess, "updated", updater);
                            }
                        }));
                    }
                }
            }
            // Mod-pack channel; it is checked after the application channel, whatever that channel
            // did.
            info = Updater.update.getUpdateInfo(versionFileLink, updateInfoFile, Application.StartupPath + "\\", 4);
            if (info != null)
            {
                // info[5] is not read here, so there is no silent branch: the changelog flag or a
                // Yes/No prompt decides. installUpdateNow runs without a restart, after both the
                // key and the field hold the new version.
                if (Convert.ToInt32(info[1]) > currentModPackVersion)
                {
                    if (Convert.ToInt32(info[6]) == 1) //with changelog
                    {
                        // Same changes.txt download as the application channel, overwriting that
                        // copy if both channels ask for it.
                        bool changesDownloaded = webdata.downloadFromWeb(changesFileLink, changesFile, Application.StartupPath + "\\");
                        if (changesDownloaded)
                        {
                            Invoke(new Action(() =>
                            {
                                UpdateChanges updateChanges = new UpdateChanges();
                                updateChanges.ChangesText.Text = File.ReadAllText(Application.StartupPath + "\\" + changesFile);
                                if (updateChanges.ShowDialog() == DialogResult.OK)
                                {
                                    settings["Versions"]["ModPack Version"] = info[1];
                                    SaveConfig(Application.StartupPath + "\\swconfig.ini", settings);
                                    currentModPackVersion = Convert.ToInt32(info[1]);
                                    Updater.update.installUpdateNow(info[3], info[4], Application.StartupPath + "\\", true);
                                }
                            }));
                        }
                    }
                    else //ask update
                    {
                        Invoke(new Action(() =>
                        {
                            if (MessageBox.Show(new Form() { TopMost = true }, "Доступно обновление модификаций. Установить?", "Доступно обновление", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                            {
                                settings["Versions"]["ModPack Version"] = info[1];
                                SaveConfig(Application.StartupPath + "\\swconfig.ini", settings);
                                currentModPackVersion = Convert.ToInt32(info[1]);
                                Updater.update.installUpdateNow(info[3], info[4], Application.StartupPath + "\\", true);
                            }
                        }));
                    }
                }
			}
        }
		
		/// <summary>
		/// Index 5 opens the Resolution dialog to create or replace the custom entry at index 6,
		/// and index 6 reopens it to edit that entry. Indices 0-4 matter only when the executable
		/// is patched, where the user can revert it. Nothing here writes swkotor.ini;
		/// BtnApplyScreenMode does that. Exceptions are shown as a message box, and GC.Collect runs
		/// on every path.
		/// </summary>
		private void ComboScreenResolution_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				if (ComboScreenResolution.SelectedIndex == 5)
				{
					Resolution resolution = new Resolution(this);
					if (resolution.ShowDialog() == DialogResult.OK)
					{
						// The dialog exposes its own IniData, and only Width and Height are read
						// from it; a non-numeric value throws into the catch below.
						GameWidth = Convert.ToInt32(resolution.data["Graphics Options"]["Width"]);
						GameHeight = Convert.ToInt32(resolution.data["Graphics Options"]["Height"]);
						// Count 6 means there is no custom entry yet, so one is added; 7 means it
						// exists and is replaced. Either way the custom size ends up at index 6.
						if (ComboScreenResolution.Items.Count == 6)
						{
							ComboScreenResolution.Items.Add(GameWidth.ToString() + " x " + GameHeight.ToString());
						}
						else if (ComboScreenResolution.Items.Count == 7)
						{
							ComboScreenResolution.Items[6] = GameWidth.ToString() + " x " + GameHeight.ToString();
						}
						LastResolutionIndex = 6;
						ComboScreenResolution.SelectedIndex = 6;
					}
					else
					{
						// Cancelling returns to the previous selection so the "other" entry does
						// not stay selected.
						ComboScreenResolution.SelectedIndex = LastResolutionIndex;
					}
					// patched is taken from the dialog after both OK and cancel, so a later preset
					// pick knows whether to offer a revert.
					patched = resolution.patched;
					resolution.Dispose();
                }
				else if (ComboScreenResolution.SelectedIndex == 6)
				{
					// Editing an existing custom entry: OK updates its text and
					// GameWidth/GameHeight, and cancel leaves index 6 selected with the old size.
					Resolution resolution = new Resolution(this);
					if (resolution.ShowDialog() == DialogResult.OK)
					{
						GameWidth = Convert.ToInt32(resolution.data["Graphics Options"]["Width"]);
						GameHeight = Convert.ToInt32(resolution.data["Graphics Options"]["Height"]);
						ComboScreenResolution.Items[6] = GameWidth.ToString() + " x " + GameHeight.ToString();
					}
					patched = resolution.patched;
					resolution.Dispose();
                }
				else
				{
					// Choosing a preset while patched == 1 offers to undo the patch; with patched
					// 0 nothing happens until BtnApplyScreenMode.
					if (patched == 1)
					{
						if (MessageBox.Show(new Form() { TopMost = true }, "Исполняемый файл модифицирован под нестандартное разрешение. Убрать изменения?", "Откат изменений исполняемого файла", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
						{
							// File.Open with only a FileMode opens read/write with no sharing, so
							// a running or locked swkotor.exe makes this throw into the catch
							// before any byte is written.
							using (System.IO.Stream fs = System.IO.File.Open(Application.StartupPath + "\\swkotor.exe", System.IO.FileMode.Open))
							{
								// Each value goes through BitConverter.GetBytes, which returns the
								// int's bytes in machine order (little-endian on x86/x64). Only
								// the low 1, 2 or 4 bytes are written at a fixed offset; e.g. 800
								// = 0x0320 gives the bytes 0x20, 0x03.
								byte[] LAA = BitConverter.GetBytes(15);
								byte[] laa = new byte[1] { LAA[0] }; //LAA
								fs.Position = 2342;
								fs.Write(laa, 0, laa.Length);
								byte[] bWidth640 = BitConverter.GetBytes(640);
								byte[] bWidth800 = BitConverter.GetBytes(800);
								byte[] rWidth800 = null;
								byte[] bWidth1024 = BitConverter.GetBytes(1024);
								byte[] rWidth1024 = null;
								byte[] bHeight600 = BitConverter.GetBytes(600);
								byte[] rHeight600 = null;
								byte[] bHeight480 = BitConverter.GetBytes(480);
								byte[] bUseWindow = BitConverter.GetBytes(5);
								byte[] setUseWindow = null;
								byte[] bMaxWidth = BitConverter.GetBytes(1600);
								byte[] rMaxWidth = null;
								rWidth800 = new byte[2] { bWidth800[0], bWidth800[1] }; //800
								fs.Position = 2034789;
								fs.Write(rWidth800, 0, rWidth800.Length);
								rWidth1024 = new byte[2] { bWidth1024[0], bWidth1024[1] }; //1024
								fs.Position = 2671843;
								fs.Write(rWidth1024, 0, rWidth1024.Length);
								rHeight600 = new byte[2] { bHeight600[0], bHeight600[1] }; //600
								fs.Position = 2034799;
								fs.Write(rHeight600, 0, rHeight600.Length);
								setUseWindow = new byte[1] { bUseWindow[0] }; //5
								fs.Position = 2671860;
								fs.Write(setUseWindow, 0, setUseWindow.Length);
								rMaxWidth = new byte[2] { bMaxWidth[0], bMaxWidth[1] }; //1600
								fs.Position = 2671866;
								fs.Write(rMaxWidth, 0, rMaxWidth.Length);
								byte[] rWidth640 = null;
								byte[] rHeight480 = null;
								rWidth640 = new byte[2] { bWidth640[0], bWidth640[1] };
								fs.Position = 15724;
								fs.Write(rWidth640, 0, rWidth640.Length); //WIDTH
								fs.Position = 2054971;
								fs.Write(rWidth640, 0, rWidth640.Length); //WIDTH
								rHeight480 = new byte[2] { bHeight480[0], bHeight480[1] };
								fs.Position = 15736;
								fs.Write(rHeight480, 0, rHeight480.Length); //HEIGHT
								fs.Position = 2054979;
								fs.Write(rHeight480, 0, rHeight480.Length); //HEIGHT
								// Same scheme for the rest: the two low bytes of 64896 and of
								// 65056 go to two offsets each, and all four bytes of 1054567865
								// go to the last offset.
								byte[] bHPos640 = BitConverter.GetBytes(64896);
								byte[] bVPos480 = BitConverter.GetBytes(65056);
								byte[] hScreen640 = null;
								byte[] vScreen480 = null;
								byte[] bLegacyLetterbox = BitConverter.GetBytes(1054567865);
								byte[] unScale = null;
								fs.Position = 43621;
								fs.Write(rWidth640, 0, rWidth640.Length); //WIDTH
								fs.Position = 43653;
								fs.Write(rHeight480, 0, rHeight480.Length); //HEIGHT
								hScreen640 = new byte[2] { bHPos640[0], bHPos640[1] };
								fs.Position = 46791;
								fs.Write(hScreen640, 0, hScreen640.Length);
								fs.Position = 47724;
								fs.Write(hScreen640, 0, hScreen640.Length);
								vScreen480 = new byte[2] { bVPos480[0], bVPos480[1] };
								fs.Position = 46810;
								fs.Write(vScreen480, 0, vScreen480.Length);
								fs.Position = 47747;
								fs.Write(vScreen480, 0, vScreen480.Length);
								unScale = new byte[4] { bLegacyLetterbox[0], bLegacyLetterbox[1], bLegacyLetterbox[2], bLegacyLetterbox[3] };
								fs.Position = 3495816;
								fs.Write(unScale, 0, unScale.Length);
							}
							// After the byte writes, every name in HRMfiles and then
							// InterfaceFiles is deleted from Override if present; missing names
							// are skipped.
							char[] delimiterChars = { ',' };
							string[] tmpfiles = HRMfiles.Split(delimiterChars);
							foreach (string tmpfile in tmpfiles)
							{
								if (File.Exists(Application.StartupPath + "\\Override\\" + tmpfile))
								{
									File.Delete(Application.StartupPath + "\\Override\\" + tmpfile);
								}
							}
							tmpfiles = InterfaceFiles.Split(delimiterChars);
							foreach (string tmpfile in tmpfiles)
							{
								if (File.Exists(Application.StartupPath + "\\Override\\" + tmpfile))
								{
									File.Delete(Application.StartupPath + "\\Override\\" + tmpfile);
								}
							}
							// The flag is cleared only after all writes and deletions succeed; an
							// exception earlier leaves Exe patched at 1 and keeps the bytes
							// already written.
							settings["Options"]["Exe patched"] = "0";
							SaveConfig(Application.StartupPath + "\\swconfig.ini", settings);
							patched = 0;
							MessageBox.Show("Исполняемый файл возвращён в изначальный вид!");
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			// Runs on every path after the dialogs have been disposed.
			GC.Collect();
		}
		
		/// <summary>
		/// Same pattern as the resolution combo. Index 3, the "other" entry, opens Frequency and
		/// adds or replaces the custom item at index 4; index 4 edits that item. A cancelled dialog
		/// restores LastFrequencyIndex, and preset indices need no action here.
		/// </summary>
		private void ComboScreenFrequency_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				if (ComboScreenFrequency.SelectedIndex == 3)
				{
					Frequency frequency = new Frequency(this);
					if (frequency.ShowDialog() == DialogResult.OK)
					{
						// Only RefreshRate is read from the dialog's IniData; a non-numeric value
						// throws into the catch.
						RefreshRate = Convert.ToInt32(frequency.data["Graphics Options"]["RefreshRate"]);
						// Count 4 means there is no custom item yet, and 5 means one exists;
						// either way the custom rate ends up at index 4.
						if (ComboScreenFrequency.Items.Count == 4)
						{
							ComboScreenFrequency.Items.Add(RefreshRate.ToString() + " Гц");
						}
						else if (ComboScreenFrequency.Items.Count == 5)
						{
							ComboScreenFrequency.Items[4] = RefreshRate.ToString() + " Гц";
						}
						LastFrequencyIndex = 4;
						ComboScreenFrequency.SelectedIndex = 4;
					}
					else
					{
						// Cancelling returns to the last confirmed choice so "other" does not stay
						// selected.
						ComboScreenFrequency.SelectedIndex = LastFrequencyIndex;
					}
					frequency.Dispose();
				}
				else if (ComboScreenFrequency.SelectedIndex == 4)
				{
					// Editing the existing custom rate: OK updates both the text and RefreshRate,
					// while cancel keeps the old rate.
					Frequency frequency = new Frequency(this);
					if (frequency.ShowDialog() == DialogResult.OK)
					{
						RefreshRate = Convert.ToInt32(frequency.data["Graphics Options"]["RefreshRate"]);
						ComboScreenFrequency.Items[4] = RefreshRate.ToString() + " Гц";
					}
					frequency.Dispose();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			GC.Collect();
		}

        /// <summary>
        /// Designer pattern: the components container, which owns StartupTimer, is disposed only
        /// when called through Dispose() rather than from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Container passed to the StartupTimer constructor, so disposing the form releases the
        /// timer.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The JCS.ToggleSwitch controls raise CheckedChanged, which InitializeComponent wires to
        /// the matching Tgl handlers.
        /// </summary>
        private JCS.ToggleSwitch TglFullScreen;
        private System.Windows.Forms.Label LblFullScreen;
        private System.Windows.Forms.Label LblVertexBufferObjects;
        private JCS.ToggleSwitch TglVertexBufferObjects;
        /// <summary>
        /// Has no change handler: its index is read only by BtnApplyGFXPreset and written from GPU
        /// or CheckGFXPreset.
        /// </summary>
        private System.Windows.Forms.ComboBox ComboGFX;
        private System.Windows.Forms.Label LblGFXPreset;
        private System.Windows.Forms.Button BtnApplyGFXPreset;
        private System.Windows.Forms.Button BtnApplySoundPreset;
        private System.Windows.Forms.Label LblSoundPreset;
        /// <summary>
        /// Starts with three designer items; the constructor may append a fourth custom item at
        /// index 3.
        /// </summary>
        private System.Windows.Forms.ComboBox ComboSound;
        private System.Windows.Forms.GroupBox BoxProblems;
        private System.Windows.Forms.GroupBox BoxSound;
        private System.Windows.Forms.GroupBox BoxGFX;
        private JCS.ToggleSwitch TglVSync;
        private System.Windows.Forms.Label LblVSync;
        private JCS.ToggleSwitch TglHardwareMouse;
        private System.Windows.Forms.Label LblHardwareMouse;
        private JCS.ToggleSwitch TglAllowWindowedMode;
        private System.Windows.Forms.Label LblAllowWindowedMode;
        private System.Windows.Forms.Label LblGrass;
        private JCS.ToggleSwitch TglGrass;
        private System.Windows.Forms.Label LblVertexBufferShaders;
        private JCS.ToggleSwitch TglVertexBufferShaders;
        private JCS.ToggleSwitch TglSoftShadows;
        private System.Windows.Forms.Label LblSoftShadows;
        private System.Windows.Forms.Label LblAllowSoftShadows;
        private JCS.ToggleSwitch TglAllowSoftShadows;
        private System.Windows.Forms.Label LblFrameBuffer;
        private JCS.ToggleSwitch TglFrameBuffer;
        private JCS.ToggleSwitch TglShadows;
        private System.Windows.Forms.Label LblScreenResolution;
        private System.Windows.Forms.Label LblShadows;
        /// <summary>
        /// Starts with six designer items; a custom size is kept at index 6.
        /// </summary>
        private System.Windows.Forms.ComboBox ComboScreenResolution;
        private System.Windows.Forms.Button BtnApplyScreenMode;
        private JCS.ToggleSwitch TglMovies;
        private System.Windows.Forms.Label LblMovies;
        private System.Windows.Forms.Label LblGrassFix;
        private JCS.ToggleSwitch TglGrassFix;
        private JCS.ToggleSwitch TglEmitters;
        private System.Windows.Forms.Label LblEmitters;
        private System.Windows.Forms.Label LblTextures;
        private System.Windows.Forms.ComboBox ComboTextures;
        private JCS.ToggleSwitch TglForceSoftware;
        private System.Windows.Forms.Label LblForceSoftware;
        private JCS.ToggleSwitch TglSound;
        private System.Windows.Forms.Label LblSound;
        private System.Windows.Forms.Label LblAntiAliasing;
        private System.Windows.Forms.ComboBox ComboAntiAliasing;
        private JCS.ToggleSwitch TglEffectsNonstreaming;
        private System.Windows.Forms.Label LblEffectsNonstreaming;
        private JCS.ToggleSwitch TglEffectsStreaming;
        private System.Windows.Forms.Label LblEffectsStreaming;
        /// <summary>
        /// Interval 1000 ms, started in MainForm_Load and stopped on its first tick.
        /// </summary>
        private System.Windows.Forms.Timer StartupTimer;
        private System.Windows.Forms.Label LblAnisotropy;
        private System.Windows.Forms.ComboBox ComboAnisotropy;
        /// <summary>
        /// Starts with four designer items; a custom rate is kept at index 4.
        /// </summary>
        private System.Windows.Forms.ComboBox ComboScreenFrequency;
        private System.Windows.Forms.Label LblScreenFrequency;
        private System.Windows.Forms.Button BtnLaunchGame;
        /// <summary>
        /// Only DoWork is wired, so no completion handler runs and exceptions inside DoWork are not
        /// shown.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundUpdateChecker;

        /// <summary>
        /// Designer-generated layout with three group boxes and the launch button. The handlers
        /// depend on item positions in the fixed lists: ComboScreenResolution has six items,
        /// ComboScreenFrequency four and ComboSound three, so appended custom items land at 6, 4
        /// and 3. It must run before the constructor touches any control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.TglFullScreen = new JCS.ToggleSwitch();
            this.LblFullScreen = new System.Windows.Forms.Label();
            this.LblVertexBufferObjects = new System.Windows.Forms.Label();
            this.TglVertexBufferObjects = new JCS.ToggleSwitch();
            this.ComboGFX = new System.Windows.Forms.ComboBox();
            this.LblGFXPreset = new System.Windows.Forms.Label();
            this.BtnApplyGFXPreset = new System.Windows.Forms.Button();
            this.BtnApplySoundPreset = new System.Windows.Forms.Button();
            this.LblSoundPreset = new System.Windows.Forms.Label();
            this.ComboSound = new System.Windows.Forms.ComboBox();
            this.BoxProblems = new System.Windows.Forms.GroupBox();
            this.LblGrassFix = new System.Windows.Forms.Label();
            this.TglGrassFix = new JCS.ToggleSwitch();
            this.TglMovies = new JCS.ToggleSwitch();
            this.TglVSync = new JCS.ToggleSwitch();
            this.LblVSync = new System.Windows.Forms.Label();
            this.LblGrass = new System.Windows.Forms.Label();
            this.TglGrass = new JCS.ToggleSwitch();
            this.LblMovies = new System.Windows.Forms.Label();
            this.TglHardwareMouse = new JCS.ToggleSwitch();
            this.LblHardwareMouse = new System.Windows.Forms.Label();
            this.TglAllowWindowedMode = new JCS.ToggleSwitch();
            this.LblAllowWindowedMode = new System.Windows.Forms.Label();
            this.LblVertexBufferShaders = new System.Windows.Forms.Label();
            this.TglVertexBufferShaders = new JCS.ToggleSwitch();
            this.TglSoftShadows = new JCS.ToggleSwitch();
            this.LblSoftShadows = new System.Windows.Forms.Label();
            this.LblAllowSoftShadows = new System.Windows.Forms.Label();
            this.TglAllowSoftShadows = new JCS.ToggleSwitch();
            this.LblFrameBuffer = new System.Windows.Forms.Label();
            this.TglFrameBuffer = new JCS.ToggleSwitch();
            this.BoxSound = new System.Windows.Forms.GroupBox();
            this.TglEffectsNonstreaming = new JCS.ToggleSwitch();
            this.LblEffectsNonstreaming = new System.Windows.Forms.Label();
            this.TglEffectsStreaming = new JCS.ToggleSwitch();
            this.LblEffectsStreaming = new System.Windows.Forms.Label();
            this.TglForceSoftware = new JCS.ToggleSwitch();
            this.LblForceSoftware = new System.Windows.Forms.Label();
            this.TglSound = new JCS.ToggleSwitch();
            this.LblSound = new System.Windows.Forms.Label();
            this.BoxGFX = new System.Windows.Forms.GroupBox();
            this.LblScreenFrequency = new System.Windows.Forms.Label();
            this.ComboScreenFrequency = new System.Windows.Forms.ComboBox();
            this.LblAnisotropy = new System.Windows.Forms.Label();
            this.ComboAnisotropy = new System.Windows.Forms.ComboBox();
            this.LblAntiAliasing = new System.Windows.Forms.Label();
            this.ComboAntiAliasing = new System.Windows.Forms.ComboBox();
            this.TglEmitters = new JCS.ToggleSwitch();
            this.LblEmitters = new System.Windows.Forms.Label();
            this.LblTextures = new System.Windows.Forms.Label();
            this.ComboTextures = new System.Windows.Forms.ComboBox();
            this.TglShadows = new JCS.ToggleSwitch();
            this.LblScreenResolution = new System.Windows.Forms.Label();
            this.LblShadows = new System.Windows.Forms.Label();
            this.ComboScreenResolution = new System.Windows.Forms.ComboBox();
            this.BtnApplyScreenMode = new System.Windows.Forms.Button();
            this.StartupTimer = new System.Windows.Forms.Timer(this.components);
            this.BtnLaunchGame = new System.Windows.Forms.Button();
            this.backgroundUpdateChecker = new System.ComponentModel.BackgroundWorker();
            this.BoxProblems.SuspendLayout();
            this.BoxSound.SuspendLayout();
            this.BoxGFX.SuspendLayout();
            this.SuspendLayout();
            // 
            // TglFullScreen
            // 
            this.TglFullScreen.Location = new System.Drawing.Point(10, 342);
            this.TglFullScreen.Name = "TglFullScreen";
            this.TglFullScreen.OffFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglFullScreen.OffForeColor = System.Drawing.Color.White;
            this.TglFullScreen.OffText = "ВЫКЛ.";
            this.TglFullScreen.OnFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglFullScreen.OnForeColor = System.Drawing.Color.White;
            this.TglFullScreen.OnText = "ВКЛ.";
            this.TglFullScreen.Size = new System.Drawing.Size(93, 30);
            this.TglFullScreen.Style = JCS.ToggleSwitch.ToggleSwitchStyle.BrushedMetal;
            this.TglFullScreen.TabIndex = 21;
            this.TglFullScreen.CheckedChanged += new JCS.ToggleSwitch.CheckedChangedDelegate(this.TglFullScreen_CheckedChanged);
            // 
            // LblFullScreen
            // 
            this.LblFullScreen.AutoSize = true;
            this.LblFullScreen.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.LblFullScreen.Location = new System.Drawing.Point(6, 318);
            this.LblFullScreen.Name = "LblFullScreen";
            this.LblFullScreen.Size = new System.Drawing.Size(112, 21);
            this.LblFullScreen.TabIndex = 14;
            this.LblFullScreen.Text = "Полный экран";
            // 
            // LblVertexBufferObjects
            // 
            this.LblVertexBufferObjects.AutoSize = true;
            this.LblVertexBufferObjects.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.LblVertexBufferObjects.Location = new System.Drawing.Point(6, 194);
            this.LblVertexBufferObjects.Name = "LblVertexBufferObjects";
            this.LblVertexBufferObjects.Size = new System.Drawing.Size(117, 21);
            this.LblVertexBufferObjects.TabIndex = 15;
            this.LblVertexBufferObjects.Text = "Верш. объекты";
            // 
            // TglVertexBufferObjects
            // 
            this.TglVertexBufferObjects.Location = new System.Drawing.Point(10, 218);
            this.TglVertexBufferObjects.Name = "TglVertexBufferObjects";
            this.TglVertexBufferObjects.OffFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglVertexBufferObjects.OffForeColor = System.Drawing.Color.White;
            this.TglVertexBufferObjects.OffText = "ВЫКЛ.";
            this.TglVertexBufferObjects.OnFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglVertexBufferObjects.OnForeColor = System.Drawing.Color.White;
            this.TglVertexBufferObjects.OnText = "ВКЛ.";
            this.TglVertexBufferObjects.Size = new System.Drawing.Size(93, 30);
            this.TglVertexBufferObjects.Style = JCS.ToggleSwitch.ToggleSwitchStyle.BrushedMetal;
            this.TglVertexBufferObjects.TabIndex = 17;
            this.TglVertexBufferObjects.CheckedChanged += new JCS.ToggleSwitch.CheckedChangedDelegate(this.TglVertexBuffer_CheckedChanged);
            // 
            // ComboGFX
            // 
            this.ComboGFX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboGFX.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboGFX.FormattingEnabled = true;
            this.ComboGFX.Items.AddRange(new object[] {
            "AMD",
            "NVidia",
            "Intel",
            "Пользовательские"});
            this.ComboGFX.Location = new System.Drawing.Point(10, 40);
            this.ComboGFX.Name = "ComboGFX";
            this.ComboGFX.Size = new System.Drawing.Size(129, 21);
            this.ComboGFX.TabIndex = 0;
            // 
            // LblGFXPreset
            // 
            this.LblGFXPreset.AutoSize = true;
            this.LblGFXPreset.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.LblGFXPreset.Location = new System.Drawing.Point(6, 16);
            this.LblGFXPreset.Name = "LblGFXPreset";
            this.LblGFXPreset.Size = new System.Drawing.Size(187, 21);
            this.LblGFXPreset.TabIndex = 19;
            this.LblGFXPreset.Text = "Предустановки графики:";
            // 
            // BtnApplyGFXPreset
            // 
            this.BtnApplyGFXPreset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnApplyGFXPreset.Location = new System.Drawing.Point(144, 39);
            this.BtnApplyGFXPreset.Name = "BtnApplyGFXPreset";
            this.BtnApplyGFXPreset.Size = new System.Drawing.Size(75, 23);
            this.BtnApplyGFXPreset.TabIndex = 1;
            this.BtnApplyGFXPreset.Text = "Применить";
            this.BtnApplyGFXPreset.UseVisualStyleBackColor = true;
            this.BtnApplyGFXPreset.Click += new System.EventHandler(this.BtnApplyGFXPreset_Click);
            // 
            // BtnApplySoundPreset
            // 
            this.BtnApplySoundPreset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnApplySoundPreset.Location = new System.Drawing.Point(222, 39);
            this.BtnApplySoundPreset.Name = "BtnApplySoundPreset";
            this.BtnApplySoundPreset.Size = new System.Drawing.Size(75, 23);
            this.BtnApplySoundPreset.TabIndex = 9;
            this.BtnApplySoundPreset.Text = "Применить";
            this.BtnApplySoundPreset.UseVisualStyleBackColor = true;
            this.BtnApplySoundPreset.Click += new System.EventHandler(this.BtnApplySoundPreset_Click);
            // 
            // LblSoundPreset
            // 
            this.LblSoundPreset.AutoSize = true;
            this.LblSoundPreset.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.LblSoundPreset.Location = new System.Drawing.Point(6, 16);
            this.LblSoundPreset.Name = "LblSoundPreset";
            this.LblSoundPreset.Size = new System.Drawing.Size(105, 21);
            this.LblSoundPreset.TabIndex = 22;
            this.LblSoundPreset.Text = "Режим звука:";
            // 
            // ComboSound
            // 
            this.ComboSound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboSound.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboSound.FormattingEnabled = true;
            this.ComboSound.Items.AddRange(new object[] {
            "Стандартный (16/24 голосов)",
            "Обычный (32/32 голосов)",
            "Creative (62/64 голосов + EAX3)"});
            this.ComboSound.Location = new System.Drawing.Point(10, 40);
            this.ComboSound.Name = "ComboSound";
            this.ComboSound.Size = new System.Drawing.Size(207, 21);
            this.ComboSound.TabIndex = 8;
            // 
            // BoxProblems
            // 
            this.BoxProblems.BackColor = System.Drawing.Color.Transparent;
            this.BoxProblems.Controls.Add(this.LblGrassFix);
            this.BoxProblems.Controls.Add(this.TglGrassFix);
            this.BoxProblems.Controls.Add(this.TglMovies);
            this.BoxProblems.Controls.Add(this.TglVSync);
            this.BoxProblems.Controls.Add(this.LblVSync);
            this.BoxProblems.Controls.Add(this.LblGrass);
            this.BoxProblems.Controls.Add(this.TglGrass);
            this.BoxProblems.Controls.Add(this.LblMovies);
            this.BoxProblems.Controls.Add(this.TglHardwareMouse);
            this.BoxProblems.Controls.Add(this.LblHardwareMouse);
            this.BoxProblems.Controls.Add(this.TglAllowWindowedMode);
            this.BoxProblems.Controls.Add(this.LblAllowWindowedMode);
            this.BoxProblems.Controls.Add(this.LblVertexBufferShaders);
            this.BoxProblems.Controls.Add(this.TglVertexBufferShaders);
            this.BoxProblems.Controls.Add(this.TglSoftShadows);
            this.BoxProblems.Controls.Add(this.LblSoftShadows);
            this.BoxProblems.Controls.Add(this.LblAllowSoftShadows);
            this.BoxProblems.Controls.Add(this.TglAllowSoftShadows);
            this.BoxProblems.Controls.Add(this.LblFrameBuffer);
            this.BoxProblems.Controls.Add(this.TglFrameBuffer);
            this.BoxProblems.Controls.Add(this.LblGFXPreset);
            this.BoxProblems.Controls.Add(this.TglFullScreen);
            this.BoxProblems.Controls.Add(this.LblFullScreen);
            this.BoxProblems.Controls.Add(this.LblVertexBufferObjects);
            this.BoxProblems.Controls.Add(this.BtnApplyGFXPreset);
            this.BoxProblems.Controls.Add(this.TglVertexBufferObjects);
            this.BoxProblems.Controls.Add(this.ComboGFX);
            this.BoxProblems.Location = new System.Drawing.Point(12, 12);
            this.BoxProblems.Name = "BoxProblems";
            this.BoxProblems.Size = new System.Drawing.Size(350, 445);
            this.BoxProblems.TabIndex = 24;
            this.BoxProblems.TabStop = false;
            this.BoxProblems.Text = "Устранение проблем";
            // 
            // LblGrassFix
            // 
            this.LblGrassFix.AutoSize = true;
            this.LblGrassFix.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.LblGrassFix.Location = new System.Drawing.Point(186, 256);
            this.LblGrassFix.Name = "LblGrassFix";
            this.LblGrassFix.Size = new System.Drawing.Size(93, 21);
            this.LblGrassFix.TabIndex = 38;
            this.LblGrassFix.Text = "Фикс травы";
            // 
            // TglGrassFix
            // 
            this.TglGrassFix.Location = new System.Drawing.Point(190, 280);
            this.TglGrassFix.Name = "TglGrassFix";
            this.TglGrassFix.OffFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglGrassFix.OffForeColor = System.Drawing.Color.White;
            this.TglGrassFix.OffText = "ВЫКЛ.";
            this.TglGrassFix.OnFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglGrassFix.OnForeColor = System.Drawing.Color.White;
            this.TglGrassFix.OnText = "ВКЛ.";
            this.TglGrassFix.Size = new System.Drawing.Size(93, 30);
            this.TglGrassFix.Style = JCS.ToggleSwitch.ToggleSwitchStyle.BrushedMetal;
            this.TglGrassFix.TabIndex = 20;
            this.TglGrassFix.CheckedChanged += new JCS.ToggleSwitch.CheckedChangedDelegate(this.TglGrassFix_CheckedChanged);
            // 
            // TglMovies
            // 
            this.TglMovies.Location = new System.Drawing.Point(190, 156);
            this.TglMovies.Name = "TglMovies";
            this.TglMovies.OffFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglMovies.OffForeColor = System.Drawing.Color.White;
            this.TglMovies.OffText = "ВЫКЛ.";
            this.TglMovies.OnFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglMovies.OnForeColor = System.Drawing.Color.White;
            this.TglMovies.OnText = "ВКЛ.";
            this.TglMovies.Size = new System.Drawing.Size(93, 30);
            this.TglMovies.Style = JCS.ToggleSwitch.ToggleSwitchStyle.BrushedMetal;
            this.TglMovies.TabIndex = 16;
            this.TglMovies.CheckedChanged += new JCS.ToggleSwitch.CheckedChangedDelegate(this.TglMovies_CheckedChanged);
            // 
            // TglVSync
            // 
            this.TglVSync.Location = new System.Drawing.Point(190, 404);
            this.TglVSync.Name = "TglVSync";
            this.TglVSync.OffFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglVSync.OffForeColor = System.Drawing.Color.White;
            this.TglVSync.OffText = "ВЫКЛ.";
            this.TglVSync.OnFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglVSync.OnForeColor = System.Drawing.Color.White;
            this.TglVSync.OnText = "ВКЛ.";
            this.TglVSync.Size = new System.Drawing.Size(93, 30);
            this.TglVSync.Style = JCS.ToggleSwitch.ToggleSwitchStyle.BrushedMetal;
            this.TglVSync.TabIndex = 24;
            this.TglVSync.CheckedChanged += new JCS.ToggleSwitch.CheckedChangedDelegate(this.TglVSync_CheckedChanged);
            // 
            // LblVSync
            // 
            this.LblVSync.AutoSize = true;
            this.LblVSync.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.LblVSync.Location = new System.Drawing.Point(186, 380);
            this.LblVSync.Name = "LblVSync";
            this.LblVSync.Size = new System.Drawing.Size(94, 21);
            this.LblVSync.TabIndex = 35;
            this.LblVSync.Text = "Верт. синхр.";
            // 
            // LblGrass
            // 
            this.LblGrass.AutoSize = true;
            this.LblGrass.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.LblGrass.Location = new System.Drawing.Point(6, 256);
            this.LblGrass.Name = "LblGrass";
            this.LblGrass.Size = new System.Drawing.Size(51, 21);
            this.LblGrass.TabIndex = 28;
            this.LblGrass.Text = "Трава";
            // 
            // TglGrass
            // 
            this.TglGrass.Location = new System.Drawing.Point(10, 280);
            this.TglGrass.Name = "TglGrass";
            this.TglGrass.OffFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglGrass.OffForeColor = System.Drawing.Color.White;
            this.TglGrass.OffText = "ВЫКЛ.";
            this.TglGrass.OnFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglGrass.OnForeColor = System.Drawing.Color.White;
            this.TglGrass.OnText = "ВКЛ.";
            this.TglGrass.Size = new System.Drawing.Size(93, 30);
            this.TglGrass.Style = JCS.ToggleSwitch.ToggleSwitchStyle.BrushedMetal;
            this.TglGrass.TabIndex = 19;
            this.TglGrass.CheckedChanged += new JCS.ToggleSwitch.CheckedChangedDelegate(this.TglGrass_CheckedChanged);
            // 
            // LblMovies
            // 
            this.LblMovies.AutoSize = true;
            this.LblMovies.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.LblMovies.Location = new System.Drawing.Point(186, 132);
            this.LblMovies.Name = "LblMovies";
            this.LblMovies.Size = new System.Drawing.Size(62, 21);
            this.LblMovies.TabIndex = 37;
            this.LblMovies.Text = "Ролики";
            // 
            // TglHardwareMouse
            // 
            this.TglHardwareMouse.Location = new System.Drawing.Point(10, 404);
            this.TglHardwareMouse.Name = "TglHardwareMouse";
            this.TglHardwareMouse.OffFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglHardwareMouse.OffForeColor = System.Drawing.Color.White;
            this.TglHardwareMouse.OffText = "ВЫКЛ.";
            this.TglHardwareMouse.OnFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglHardwareMouse.OnForeColor = System.Drawing.Color.White;
            this.TglHardwareMouse.OnText = "ВКЛ.";
            this.TglHardwareMouse.Size = new System.Drawing.Size(93, 30);
            this.TglHardwareMouse.Style = JCS.ToggleSwitch.ToggleSwitchStyle.BrushedMetal;
            this.TglHardwareMouse.TabIndex = 23;
            this.TglHardwareMouse.CheckedChanged += new JCS.ToggleSwitch.CheckedChangedDelegate(this.TglHardwareMouse_CheckedChanged);
            // 
            // LblHardwareMouse
            // 
            this.LblHardwareMouse.AutoSize = true;
            this.LblHardwareMouse.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.LblHardwareMouse.Location = new System.Drawing.Point(6, 380);
            this.LblHardwareMouse.Name = "LblHardwareMouse";
            this.LblHardwareMouse.Size = new System.Drawing.Size(142, 21);
            this.LblHardwareMouse.TabIndex = 33;
            this.LblHardwareMouse.Text = "Аппаратная мышь";
            // 
            // TglAllowWindowedMode
            // 
            this.TglAllowWindowedMode.Location = new System.Drawing.Point(190, 342);
            this.TglAllowWindowedMode.Name = "TglAllowWindowedMode";
            this.TglAllowWindowedMode.OffFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglAllowWindowedMode.OffForeColor = System.Drawing.Color.White;
            this.TglAllowWindowedMode.OffText = "ВЫКЛ.";
            this.TglAllowWindowedMode.OnFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglAllowWindowedMode.OnForeColor = System.Drawing.Color.White;
            this.TglAllowWindowedMode.OnText = "ВКЛ.";
            this.TglAllowWindowedMode.Size = new System.Drawing.Size(93, 30);
            this.TglAllowWindowedMode.Style = JCS.ToggleSwitch.ToggleSwitchStyle.BrushedMetal;
            this.TglAllowWindowedMode.TabIndex = 22;
            this.TglAllowWindowedMode.CheckedChanged += new JCS.ToggleSwitch.CheckedChangedDelegate(this.TglAllowWindowedMode_CheckedChanged);
            // 
            // LblAllowWindowedMode
            // 
            this.LblAllowWindowedMode.AutoSize = true;
            this.LblAllowWindowedMode.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.LblAllowWindowedMode.Location = new System.Drawing.Point(186, 318);
            this.LblAllowWindowedMode.Name = "LblAllowWindowedMode";
            this.LblAllowWindowedMode.Size = new System.Drawing.Size(150, 21);
            this.LblAllowWindowedMode.TabIndex = 31;
            this.LblAllowWindowedMode.Text = "Разр. оконный реж.";
            // 
            // LblVertexBufferShaders
            // 
            this.LblVertexBufferShaders.AutoSize = true;
            this.LblVertexBufferShaders.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.LblVertexBufferShaders.Location = new System.Drawing.Point(186, 194);
            this.LblVertexBufferShaders.Name = "LblVertexBufferShaders";
            this.LblVertexBufferShaders.Size = new System.Drawing.Size(123, 21);
            this.LblVertexBufferShaders.TabIndex = 26;
            this.LblVertexBufferShaders.Text = "Верш. шейдеры";
            // 
            // TglVertexBufferShaders
            // 
            this.TglVertexBufferShaders.Location = new System.Drawing.Point(190, 218);
            this.TglVertexBufferShaders.Name = "TglVertexBufferShaders";
            this.TglVertexBufferShaders.OffFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglVertexBufferShaders.OffForeColor = System.Drawing.Color.White;
            this.TglVertexBufferShaders.OffText = "ВЫКЛ.";
            this.TglVertexBufferShaders.OnFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglVertexBufferShaders.OnForeColor = System.Drawing.Color.White;
            this.TglVertexBufferShaders.OnText = "ВКЛ.";
            this.TglVertexBufferShaders.Size = new System.Drawing.Size(93, 30);
            this.TglVertexBufferShaders.Style = JCS.ToggleSwitch.ToggleSwitchStyle.BrushedMetal;
            this.TglVertexBufferShaders.TabIndex = 18;
            this.TglVertexBufferShaders.CheckedChanged += new JCS.ToggleSwitch.CheckedChangedDelegate(this.TglVertexBufferShaders_CheckedChanged);
            // 
            // TglSoftShadows
            // 
            this.TglSoftShadows.Location = new System.Drawing.Point(190, 94);
            this.TglSoftShadows.Name = "TglSoftShadows";
            this.TglSoftShadows.OffFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglSoftShadows.OffForeColor = System.Drawing.Color.White;
            this.TglSoftShadows.OffText = "ВЫКЛ.";
            this.TglSoftShadows.OnFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglSoftShadows.OnForeColor = System.Drawing.Color.White;
            this.TglSoftShadows.OnText = "ВКЛ.";
            this.TglSoftShadows.Size = new System.Drawing.Size(93, 30);
            this.TglSoftShadows.Style = JCS.ToggleSwitch.ToggleSwitchStyle.BrushedMetal;
            this.TglSoftShadows.TabIndex = 14;
            this.TglSoftShadows.CheckedChanged += new JCS.ToggleSwitch.CheckedChangedDelegate(this.TglSoftShadows_CheckedChanged);
            // 
            // LblSoftShadows
            // 
            this.LblSoftShadows.AutoSize = true;
            this.LblSoftShadows.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.LblSoftShadows.Location = new System.Drawing.Point(186, 70);
            this.LblSoftShadows.Name = "LblSoftShadows";
            this.LblSoftShadows.Size = new System.Drawing.Size(129, 21);
            this.LblSoftShadows.TabIndex = 23;
            this.LblSoftShadows.Text = "Вкл. мягкие тени";
            // 
            // LblAllowSoftShadows
            // 
            this.LblAllowSoftShadows.AutoSize = true;
            this.LblAllowSoftShadows.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.LblAllowSoftShadows.Location = new System.Drawing.Point(6, 70);
            this.LblAllowSoftShadows.Name = "LblAllowSoftShadows";
            this.LblAllowSoftShadows.Size = new System.Drawing.Size(100, 21);
            this.LblAllowSoftShadows.TabIndex = 24;
            this.LblAllowSoftShadows.Text = "Мягкие тени";
            // 
            // TglAllowSoftShadows
            // 
            this.TglAllowSoftShadows.Location = new System.Drawing.Point(10, 94);
            this.TglAllowSoftShadows.Name = "TglAllowSoftShadows";
            this.TglAllowSoftShadows.OffFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglAllowSoftShadows.OffForeColor = System.Drawing.Color.White;
            this.TglAllowSoftShadows.OffText = "ВЫКЛ.";
            this.TglAllowSoftShadows.OnFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglAllowSoftShadows.OnForeColor = System.Drawing.Color.White;
            this.TglAllowSoftShadows.OnText = "ВКЛ.";
            this.TglAllowSoftShadows.Size = new System.Drawing.Size(93, 30);
            this.TglAllowSoftShadows.Style = JCS.ToggleSwitch.ToggleSwitchStyle.BrushedMetal;
            this.TglAllowSoftShadows.TabIndex = 13;
            this.TglAllowSoftShadows.CheckedChanged += new JCS.ToggleSwitch.CheckedChangedDelegate(this.TglAllowSoftShadows_CheckedChanged);
            // 
            // LblFrameBuffer
            // 
            this.LblFrameBuffer.AutoSize = true;
            this.LblFrameBuffer.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.LblFrameBuffer.Location = new System.Drawing.Point(6, 132);
            this.LblFrameBuffer.Name = "LblFrameBuffer";
            this.LblFrameBuffer.Size = new System.Drawing.Size(109, 21);
            this.LblFrameBuffer.TabIndex = 20;
            this.LblFrameBuffer.Text = "Доп. эффекты";
            // 
            // TglFrameBuffer
            // 
            this.TglFrameBuffer.Location = new System.Drawing.Point(10, 156);
            this.TglFrameBuffer.Name = "TglFrameBuffer";
            this.TglFrameBuffer.OffFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglFrameBuffer.OffForeColor = System.Drawing.Color.White;
            this.TglFrameBuffer.OffText = "ВЫКЛ.";
            this.TglFrameBuffer.OnFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglFrameBuffer.OnForeColor = System.Drawing.Color.White;
            this.TglFrameBuffer.OnText = "ВКЛ.";
            this.TglFrameBuffer.Size = new System.Drawing.Size(93, 30);
            this.TglFrameBuffer.Style = JCS.ToggleSwitch.ToggleSwitchStyle.BrushedMetal;
            this.TglFrameBuffer.TabIndex = 15;
            this.TglFrameBuffer.CheckedChanged += new JCS.ToggleSwitch.CheckedChangedDelegate(this.TglFrameBuffer_CheckedChanged);
            // 
            // BoxSound
            // 
            this.BoxSound.BackColor = System.Drawing.Color.Transparent;
            this.BoxSound.Controls.Add(this.TglEffectsNonstreaming);
            this.BoxSound.Controls.Add(this.LblEffectsNonstreaming);
            this.BoxSound.Controls.Add(this.TglEffectsStreaming);
            this.BoxSound.Controls.Add(this.LblEffectsStreaming);
            this.BoxSound.Controls.Add(this.TglForceSoftware);
            this.BoxSound.Controls.Add(this.LblForceSoftware);
            this.BoxSound.Controls.Add(this.TglSound);
            this.BoxSound.Controls.Add(this.LblSoundPreset);
            this.BoxSound.Controls.Add(this.LblSound);
            this.BoxSound.Controls.Add(this.ComboSound);
            this.BoxSound.Controls.Add(this.BtnApplySoundPreset);
            this.BoxSound.Location = new System.Drawing.Point(368, 207);
            this.BoxSound.Name = "BoxSound";
            this.BoxSound.Size = new System.Drawing.Size(306, 197);
            this.BoxSound.TabIndex = 25;
            this.BoxSound.TabStop = false;
            this.BoxSound.Text = "Настройки звука";
            // 
            // TglEffectsNonstreaming
            // 
            this.TglEffectsNonstreaming.Location = new System.Drawing.Point(165, 156);
            this.TglEffectsNonstreaming.Name = "TglEffectsNonstreaming";
            this.TglEffectsNonstreaming.OffFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglEffectsNonstreaming.OffForeColor = System.Drawing.Color.White;
            this.TglEffectsNonstreaming.OffText = "ВЫКЛ.";
            this.TglEffectsNonstreaming.OnFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglEffectsNonstreaming.OnForeColor = System.Drawing.Color.White;
            this.TglEffectsNonstreaming.OnText = "ВКЛ.";
            this.TglEffectsNonstreaming.Size = new System.Drawing.Size(93, 30);
            this.TglEffectsNonstreaming.Style = JCS.ToggleSwitch.ToggleSwitchStyle.BrushedMetal;
            this.TglEffectsNonstreaming.TabIndex = 30;
            this.TglEffectsNonstreaming.CheckedChanged += new JCS.ToggleSwitch.CheckedChangedDelegate(this.TglEffectsNonstreaming_CheckedChanged);
            // 
            // LblEffectsNonstreaming
            // 
            this.LblEffectsNonstreaming.AutoSize = true;
            this.LblEffectsNonstreaming.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.LblEffectsNonstreaming.Location = new System.Drawing.Point(161, 132);
            this.LblEffectsNonstreaming.Name = "LblEffectsNonstreaming";
            this.LblEffectsNonstreaming.Size = new System.Drawing.Size(141, 21);
            this.LblEffectsNonstreaming.TabIndex = 49;
            this.LblEffectsNonstreaming.Text = "Непоток. эффекты";
            // 
            // TglEffectsStreaming
            // 
            this.TglEffectsStreaming.Location = new System.Drawing.Point(10, 156);
            this.TglEffectsStreaming.Name = "TglEffectsStreaming";
            this.TglEffectsStreaming.OffFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglEffectsStreaming.OffForeColor = System.Drawing.Color.White;
            this.TglEffectsStreaming.OffText = "ВЫКЛ.";
            this.TglEffectsStreaming.OnFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglEffectsStreaming.OnForeColor = System.Drawing.Color.White;
            this.TglEffectsStreaming.OnText = "ВКЛ.";
            this.TglEffectsStreaming.Size = new System.Drawing.Size(93, 30);
            this.TglEffectsStreaming.Style = JCS.ToggleSwitch.ToggleSwitchStyle.BrushedMetal;
            this.TglEffectsStreaming.TabIndex = 29;
            this.TglEffectsStreaming.CheckedChanged += new JCS.ToggleSwitch.CheckedChangedDelegate(this.TglEffectsStreaming_CheckedChanged);
            // 
            // LblEffectsStreaming
            // 
            this.LblEffectsStreaming.AutoSize = true;
            this.LblEffectsStreaming.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.LblEffectsStreaming.Location = new System.Drawing.Point(6, 132);
            this.LblEffectsStreaming.Name = "LblEffectsStreaming";
            this.LblEffectsStreaming.Size = new System.Drawing.Size(124, 21);
            this.LblEffectsStreaming.TabIndex = 47;
            this.LblEffectsStreaming.Text = "Поток. эффекты";
            // 
            // TglForceSoftware
            // 
            this.TglForceSoftware.Location = new System.Drawing.Point(165, 94);
            this.TglForceSoftware.Name = "TglForceSoftware";
            this.TglForceSoftware.OffFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglForceSoftware.OffForeColor = System.Drawing.Color.White;
            this.TglForceSoftware.OffText = "ВЫКЛ.";
            this.TglForceSoftware.OnFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglForceSoftware.OnForeColor = System.Drawing.Color.White;
            this.TglForceSoftware.OnText = "ВКЛ.";
            this.TglForceSoftware.Size = new System.Drawing.Size(93, 30);
            this.TglForceSoftware.Style = JCS.ToggleSwitch.ToggleSwitchStyle.BrushedMetal;
            this.TglForceSoftware.TabIndex = 28;
            this.TglForceSoftware.CheckedChanged += new JCS.ToggleSwitch.CheckedChangedDelegate(this.TglForceSoftware_CheckedChanged);
            // 
            // LblForceSoftware
            // 
            this.LblForceSoftware.AutoSize = true;
            this.LblForceSoftware.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.LblForceSoftware.Location = new System.Drawing.Point(161, 70);
            this.LblForceSoftware.Name = "LblForceSoftware";
            this.LblForceSoftware.Size = new System.Drawing.Size(131, 21);
            this.LblForceSoftware.TabIndex = 45;
            this.LblForceSoftware.Text = "Программн. звук";
            // 
            // TglSound
            // 
            this.TglSound.Location = new System.Drawing.Point(10, 94);
            this.TglSound.Name = "TglSound";
            this.TglSound.OffFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglSound.OffForeColor = System.Drawing.Color.White;
            this.TglSound.OffText = "ВЫКЛ.";
            this.TglSound.OnFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglSound.OnForeColor = System.Drawing.Color.White;
            this.TglSound.OnText = "ВКЛ.";
            this.TglSound.Size = new System.Drawing.Size(93, 30);
            this.TglSound.Style = JCS.ToggleSwitch.ToggleSwitchStyle.BrushedMetal;
            this.TglSound.TabIndex = 27;
            this.TglSound.CheckedChanged += new JCS.ToggleSwitch.CheckedChangedDelegate(this.TglSound_CheckedChanged);
            // 
            // LblSound
            // 
            this.LblSound.AutoSize = true;
            this.LblSound.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.LblSound.Location = new System.Drawing.Point(6, 70);
            this.LblSound.Name = "LblSound";
            this.LblSound.Size = new System.Drawing.Size(43, 21);
            this.LblSound.TabIndex = 43;
            this.LblSound.Text = "Звук";
            // 
            // BoxGFX
            // 
            this.BoxGFX.BackColor = System.Drawing.Color.Transparent;
            this.BoxGFX.Controls.Add(this.LblScreenFrequency);
            this.BoxGFX.Controls.Add(this.ComboScreenFrequency);
            this.BoxGFX.Controls.Add(this.LblAnisotropy);
            this.BoxGFX.Controls.Add(this.ComboAnisotropy);
            this.BoxGFX.Controls.Add(this.LblAntiAliasing);
            this.BoxGFX.Controls.Add(this.ComboAntiAliasing);
            this.BoxGFX.Controls.Add(this.TglEmitters);
            this.BoxGFX.Controls.Add(this.LblEmitters);
            this.BoxGFX.Controls.Add(this.LblTextures);
            this.BoxGFX.Controls.Add(this.ComboTextures);
            this.BoxGFX.Controls.Add(this.TglShadows);
            this.BoxGFX.Controls.Add(this.LblScreenResolution);
            this.BoxGFX.Controls.Add(this.LblShadows);
            this.BoxGFX.Controls.Add(this.ComboScreenResolution);
            this.BoxGFX.Controls.Add(this.BtnApplyScreenMode);
            this.BoxGFX.Location = new System.Drawing.Point(368, 12);
            this.BoxGFX.Name = "BoxGFX";
            this.BoxGFX.Size = new System.Drawing.Size(306, 189);
            this.BoxGFX.TabIndex = 26;
            this.BoxGFX.TabStop = false;
            this.BoxGFX.Text = "Настройки графики";
            // 
            // LblScreenFrequency
            // 
            this.LblScreenFrequency.AutoSize = true;
            this.LblScreenFrequency.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.LblScreenFrequency.Location = new System.Drawing.Point(128, 16);
            this.LblScreenFrequency.Name = "LblScreenFrequency";
            this.LblScreenFrequency.Size = new System.Drawing.Size(70, 21);
            this.LblScreenFrequency.TabIndex = 47;
            this.LblScreenFrequency.Text = "Частота:";
            // 
            // ComboScreenFrequency
            // 
            this.ComboScreenFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboScreenFrequency.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboScreenFrequency.FormattingEnabled = true;
            this.ComboScreenFrequency.Items.AddRange(new object[] {
            "60 Гц",
            "75 Гц",
            "85 Гц",
            "Другая..."});
            this.ComboScreenFrequency.Location = new System.Drawing.Point(132, 40);
            this.ComboScreenFrequency.Name = "ComboScreenFrequency";
            this.ComboScreenFrequency.Size = new System.Drawing.Size(85, 21);
            this.ComboScreenFrequency.TabIndex = 3;
            this.ComboScreenFrequency.SelectionChangeCommitted += new System.EventHandler(this.ComboScreenFrequency_SelectionChangeCommitted);
            // 
            // LblAnisotropy
            // 
            this.LblAnisotropy.AutoSize = true;
            this.LblAnisotropy.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.LblAnisotropy.Location = new System.Drawing.Point(201, 70);
            this.LblAnisotropy.Name = "LblAnisotropy";
            this.LblAnisotropy.Size = new System.Drawing.Size(94, 21);
            this.LblAnisotropy.TabIndex = 45;
            this.LblAnisotropy.Text = "Анизотроп.:";
            // 
            // ComboAnisotropy
            // 
            this.ComboAnisotropy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboAnisotropy.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboAnisotropy.FormattingEnabled = true;
            this.ComboAnisotropy.Items.AddRange(new object[] {
            "Нет",
            "2X",
            "4X",
            "8X",
            "16X"});
            this.ComboAnisotropy.Location = new System.Drawing.Point(205, 94);
            this.ComboAnisotropy.Name = "ComboAnisotropy";
            this.ComboAnisotropy.Size = new System.Drawing.Size(91, 21);
            this.ComboAnisotropy.TabIndex = 7;
            this.ComboAnisotropy.SelectionChangeCommitted += new System.EventHandler(this.ComboAnisotropy_SelectionChangeCommitted);
            // 
            // LblAntiAliasing
            // 
            this.LblAntiAliasing.AutoSize = true;
            this.LblAntiAliasing.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.LblAntiAliasing.Location = new System.Drawing.Point(103, 70);
            this.LblAntiAliasing.Name = "LblAntiAliasing";
            this.LblAntiAliasing.Size = new System.Drawing.Size(60, 21);
            this.LblAntiAliasing.TabIndex = 43;
            this.LblAntiAliasing.Text = "Сглаж.:";
            // 
            // ComboAntiAliasing
            // 
            this.ComboAntiAliasing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboAntiAliasing.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboAntiAliasing.FormattingEnabled = true;
            this.ComboAntiAliasing.Items.AddRange(new object[] {
            "Нет",
            "2X",
            "4X",
            "6X",
            "8X"});
            this.ComboAntiAliasing.Location = new System.Drawing.Point(107, 94);
            this.ComboAntiAliasing.Name = "ComboAntiAliasing";
            this.ComboAntiAliasing.Size = new System.Drawing.Size(91, 21);
            this.ComboAntiAliasing.TabIndex = 6;
            this.ComboAntiAliasing.SelectionChangeCommitted += new System.EventHandler(this.ComboAntiAliasing_SelectionChangeCommitted);
            // 
            // TglEmitters
            // 
            this.TglEmitters.Location = new System.Drawing.Point(165, 148);
            this.TglEmitters.Name = "TglEmitters";
            this.TglEmitters.OffFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglEmitters.OffForeColor = System.Drawing.Color.White;
            this.TglEmitters.OffText = "ВЫКЛ.";
            this.TglEmitters.OnFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglEmitters.OnForeColor = System.Drawing.Color.White;
            this.TglEmitters.OnText = "ВКЛ.";
            this.TglEmitters.Size = new System.Drawing.Size(93, 30);
            this.TglEmitters.Style = JCS.ToggleSwitch.ToggleSwitchStyle.BrushedMetal;
            this.TglEmitters.TabIndex = 26;
            this.TglEmitters.CheckedChanged += new JCS.ToggleSwitch.CheckedChangedDelegate(this.TglEmitters_CheckedChanged);
            // 
            // LblEmitters
            // 
            this.LblEmitters.AutoSize = true;
            this.LblEmitters.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.LblEmitters.Location = new System.Drawing.Point(161, 124);
            this.LblEmitters.Name = "LblEmitters";
            this.LblEmitters.Size = new System.Drawing.Size(137, 21);
            this.LblEmitters.TabIndex = 41;
            this.LblEmitters.Text = "Источники излуч.";
            // 
            // LblTextures
            // 
            this.LblTextures.AutoSize = true;
            this.LblTextures.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.LblTextures.Location = new System.Drawing.Point(6, 70);
            this.LblTextures.Name = "LblTextures";
            this.LblTextures.Size = new System.Drawing.Size(79, 21);
            this.LblTextures.TabIndex = 39;
            this.LblTextures.Text = "Текстуры:";
            // 
            // ComboTextures
            // 
            this.ComboTextures.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboTextures.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboTextures.FormattingEnabled = true;
            this.ComboTextures.Items.AddRange(new object[] {
            "Низкие",
            "Средние",
            "Высокие"});
            this.ComboTextures.Location = new System.Drawing.Point(10, 94);
            this.ComboTextures.Name = "ComboTextures";
            this.ComboTextures.Size = new System.Drawing.Size(90, 21);
            this.ComboTextures.TabIndex = 5;
            this.ComboTextures.SelectionChangeCommitted += new System.EventHandler(this.ComboTextures_SelectionChangeCommitted);
            // 
            // TglShadows
            // 
            this.TglShadows.Location = new System.Drawing.Point(10, 148);
            this.TglShadows.Name = "TglShadows";
            this.TglShadows.OffFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglShadows.OffForeColor = System.Drawing.Color.White;
            this.TglShadows.OffText = "ВЫКЛ.";
            this.TglShadows.OnFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TglShadows.OnForeColor = System.Drawing.Color.White;
            this.TglShadows.OnText = "ВКЛ.";
            this.TglShadows.Size = new System.Drawing.Size(93, 30);
            this.TglShadows.Style = JCS.ToggleSwitch.ToggleSwitchStyle.BrushedMetal;
            this.TglShadows.TabIndex = 25;
            this.TglShadows.CheckedChanged += new JCS.ToggleSwitch.CheckedChangedDelegate(this.TglShadows_CheckedChanged);
            // 
            // LblScreenResolution
            // 
            this.LblScreenResolution.AutoSize = true;
            this.LblScreenResolution.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.LblScreenResolution.Location = new System.Drawing.Point(6, 16);
            this.LblScreenResolution.Name = "LblScreenResolution";
            this.LblScreenResolution.Size = new System.Drawing.Size(101, 21);
            this.LblScreenResolution.TabIndex = 25;
            this.LblScreenResolution.Text = "Разрешение:";
            // 
            // LblShadows
            // 
            this.LblShadows.AutoSize = true;
            this.LblShadows.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.LblShadows.Location = new System.Drawing.Point(6, 124);
            this.LblShadows.Name = "LblShadows";
            this.LblShadows.Size = new System.Drawing.Size(44, 21);
            this.LblShadows.TabIndex = 37;
            this.LblShadows.Text = "Тени";
            // 
            // ComboScreenResolution
            // 
            this.ComboScreenResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboScreenResolution.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboScreenResolution.FormattingEnabled = true;
            this.ComboScreenResolution.Items.AddRange(new object[] {
            "800 x 600",
            "1024 x 768",
            "1280 x 960",
            "1280 x 1024",
            "1600 x 1200",
            "Другое..."});
            this.ComboScreenResolution.Location = new System.Drawing.Point(10, 40);
            this.ComboScreenResolution.Name = "ComboScreenResolution";
            this.ComboScreenResolution.Size = new System.Drawing.Size(116, 21);
            this.ComboScreenResolution.TabIndex = 2;
            this.ComboScreenResolution.SelectionChangeCommitted += new System.EventHandler(this.ComboScreenResolution_SelectionChangeCommitted);
            // 
            // BtnApplyScreenMode
            // 
            this.BtnApplyScreenMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnApplyScreenMode.Location = new System.Drawing.Point(222, 39);
            this.BtnApplyScreenMode.Name = "BtnApplyScreenMode";
            this.BtnApplyScreenMode.Size = new System.Drawing.Size(75, 23);
            this.BtnApplyScreenMode.TabIndex = 4;
            this.BtnApplyScreenMode.Text = "Применить";
            this.BtnApplyScreenMode.UseVisualStyleBackColor = true;
            this.BtnApplyScreenMode.Click += new System.EventHandler(this.BtnApplyScreenMode_Click);
            // 
            // StartupTimer
            // 
            this.StartupTimer.Interval = 1000;
            this.StartupTimer.Tick += new System.EventHandler(this.StartupTimer_Tick);
            // 
            // BtnLaunchGame
            // 
            this.BtnLaunchGame.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnLaunchGame.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.BtnLaunchGame.Location = new System.Drawing.Point(456, 414);
            this.BtnLaunchGame.Name = "BtnLaunchGame";
            this.BtnLaunchGame.Size = new System.Drawing.Size(130, 43);
            this.BtnLaunchGame.TabIndex = 10;
            this.BtnLaunchGame.Text = "Запустить игру";
            this.BtnLaunchGame.UseVisualStyleBackColor = true;
            this.BtnLaunchGame.Click += new System.EventHandler(this.BtnLaunchGame_Click);
            // 
            // backgroundUpdateChecker
            // 
            this.backgroundUpdateChecker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundUpdateChecker_DoWork);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::KotOR_Settings_Editor.Properties.Resources.Background;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.BtnLaunchGame);
            this.Controls.Add(this.BoxGFX);
            this.Controls.Add(this.BoxSound);
            this.Controls.Add(this.BoxProblems);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(692, 497);
            this.MinimumSize = new System.Drawing.Size(692, 497);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Звёздные Войны: Рыцари Старой Республики - Программа настройки";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.BoxProblems.ResumeLayout(false);
            this.BoxProblems.PerformLayout();
            this.BoxSound.ResumeLayout(false);
            this.BoxSound.PerformLayout();
            this.BoxGFX.ResumeLayout(false);
            this.BoxGFX.PerformLayout();
            this.ResumeLayout(false);
        }
	}
}
