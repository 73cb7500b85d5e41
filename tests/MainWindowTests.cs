/*
 * Drives the main window as a person would and checks swkotor.ini and swconfig.ini on disk. Each
 * test lays the game folder out anew with Game.Reset, opens a Window and acts through Click, Pick
 * and Press. It then reads the files back through Game.Graphics or Game.Ini, some while the window
 * is open and some after it has closed.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using JCS;
using Xunit;

public class MainWindowTests
{
	[Fact]
	public async Task J1_OpenShowsTheIniAndAddsMissingKeys()
	{
		Game.Reset();
		using (Window window = new Window())
		{
			Assert.Equal(1, window.Get<ComboBox>("ComboTextures").SelectedIndex);
			Assert.Equal(1, window.Get<ComboBox>("ComboAntiAliasing").SelectedIndex);
			Assert.Equal(2, window.Get<ComboBox>("ComboAnisotropy").SelectedIndex);
			Assert.Equal(1, window.Get<ComboBox>("ComboScreenResolution").SelectedIndex);
			Assert.Equal(1, window.Get<ComboBox>("ComboScreenFrequency").SelectedIndex);
			Assert.Equal(0, window.Get<ComboBox>("ComboSound").SelectedIndex);
			Assert.True(window.Get<ToggleSwitch>("TglAllowSoftShadows").Checked);
			Assert.False(window.Get<ToggleSwitch>("TglVertexBufferObjects").Checked);
			Assert.False(window.Get<ToggleSwitch>("TglVSync").Checked);
			window.Click("TglVSync");
		}
		Assert.Equal("1", Game.Graphics("V-Sync"));
		Assert.Equal("1", Game.Graphics("Emitters"));
		Assert.Equal("1", Game.Ini("swkotor.ini")["Sound Options"]["Environment Effects Streaming"]);

		// started from another folder and with no swconfig.ini: the error shows and the game folder's ini is read
		Game.Reset();
		File.Delete(Game.PathOf("swconfig.ini"));
		// A new current folder shows that the window finds its files by the program's folder, not
		// by the current one.
		Directory.SetCurrentDirectory(Directory.CreateDirectory(Game.PathOf("elsewhere")).FullName);
		// The window is built on a pool thread so that this thread is free to answer the error box
		// with Answer before awaiting the finished window, whose constructor waits for parsing.
		Task<Window> opening = Task.Run(() => new Window());
		Assert.Contains("swconfig.ini", Window.Answer("OK"));
		using (Window window = await opening)
			Assert.Equal(1, window.Get<ComboBox>("ComboScreenResolution").SelectedIndex);
		// swconfig.ini was deleted before opening, so this reads a file the window wrote.
		Assert.Equal("0", Game.Ini("swconfig.ini")["Options"]["First run"]);
	}

	[Fact]
	public void J2_SwitchesWriteAtOnceAndLockTheirDependants()
	{
		// Soft Shadows starts at 1, so the 0 read after AllowSoftShadows is turned off can come
		// only from that click.
		Game.Reset("Soft Shadows=1");
		using (Window window = new Window())
		{
			window.Click("TglShadows");
			Assert.Equal("0", Game.Graphics("Shadows"));
			window.Click("TglAllowSoftShadows");
			Assert.False(window.Get<ToggleSwitch>("TglSoftShadows").Enabled);
			Assert.Equal("0", Game.Graphics("AllowSoftShadows"));
			Assert.Equal("0", Game.Graphics("Soft Shadows"));
			window.Click("TglGrass");
			Assert.False(window.Get<ToggleSwitch>("TglGrassFix").Enabled);
			Assert.Equal("0", Game.Graphics("Grass"));
			window.Click("TglFullScreen");
			Assert.False(window.Get<ToggleSwitch>("TglAllowWindowedMode").Enabled);
			Assert.Equal("0", Game.Graphics("FullScreen"));
			// AllowWindowedMode keeps 1 though its switch is locked, unlike Soft Shadows, whose
			// key is written 0 when its switch is locked.
			Assert.Equal("1", Game.Graphics("AllowWindowedMode"));
		}
	}

	[Fact]
	public void J3_QualityListsWriteTheirValues()
	{
		Game.Reset();
		using (Window window = new Window())
		{
			window.Pick("ComboTextures", 0);
			window.Pick("ComboAntiAliasing", 4);
			window.Pick("ComboAnisotropy", 3);
		}
		// Index 4 of the anti-aliasing list and index 3 of the anisotropy list both write 8, so a
		// list's index is not its value.
		Assert.Equal("0", Game.Graphics("Texture Quality"));
		Assert.Equal("8", Game.Graphics("Anti Aliasing"));
		Assert.Equal("8", Game.Graphics("Anisotropy"));
	}

	[Fact]
	public void J4_PresetSetsItsSwitchesAndTheListFollowsThem()
	{
		Game.Reset();
		using (Window window = new Window())
		{
			// Index 3 is what the list shows for the sample's switches, and it shows again once a
			// switch is flipped by hand after a preset.
			Assert.Equal(3, window.Get<ComboBox>("ComboGFX").SelectedIndex);
			window.Pick("ComboGFX", 1);
			window.Press("BtnApplyGFXPreset");
			Assert.Equal(1, window.Get<ComboBox>("ComboGFX").SelectedIndex);
			Assert.Equal(new[] { "1", "1", "1", "0", "0", "1" }, Preset());
			window.Pick("ComboGFX", 2);
			window.Press("BtnApplyGFXPreset");
			Assert.Equal(new[] { "0", "0", "0", "0", "0", "0" }, Preset());
			window.Click("TglFrameBuffer");
			Assert.Equal(3, window.Get<ComboBox>("ComboGFX").SelectedIndex);
		}
	}

	static string[] Preset() => new[] { "AllowSoftShadows", "Soft Shadows", "Frame Buffer", "Disable Vertex Buffer Objects", "Disable Vertex Buffer Shaders", "Grass" }.Select(Game.Graphics).ToArray();

	[Fact]
	public void J5_FirstRunAppliesThePresetOfTheVideoController()
	{
		// the preset is applied also while the update question is open
		Game.Reset(options: "First run=1");
		System.Environment.SetEnvironmentVariable("VIDEO_CONTROLLERS", "Microsoft Basic Display Adapter;AMD Radeon RX 580");
		// A local server answers updates.txt so the update question opens, and it is answered No
		// only after the preset is checked, which shows the preset does not wait for it.
		using (UpdateTests.Serve(("updates.txt", System.Text.Encoding.UTF8.GetBytes(UpdateTests.Updates))))
		using (Window window = new Window())
		{
			Assert.Equal(0, window.Get<ComboBox>("ComboGFX").SelectedIndex);
			Assert.Equal(new[] { "0", "0", "0", "1", "0", "1" }, Preset());
			Assert.Equal("0", Game.Ini("swconfig.ini")["Options"]["First run"]);
			Window.Answer("No");
		}

		// an unknown card applies no preset
		Game.Reset(options: "First run=1");
		System.Environment.SetEnvironmentVariable("VIDEO_CONTROLLERS", "Matrox G200");
		using (Window window = new Window())
			Assert.Equal(3, window.Get<ComboBox>("ComboGFX").SelectedIndex);
		// Text equal to the sample's shows that an unknown card leaves swkotor.ini as it was.
		Assert.Equal(System.IO.File.ReadAllText(Game.PathOf("sample/swkotor.ini")), System.IO.File.ReadAllText(Game.PathOf("swkotor.ini")));
		Assert.Equal("0", Game.Ini("swconfig.ini")["Options"]["First run"]);
	}

	[Fact]
	public void J6_ScreenModeIsWrittenOnApply()
	{
		Game.Reset();
		using (Window window = new Window())
		{
			window.Pick("ComboScreenResolution", 3);
			window.Pick("ComboScreenFrequency", 2);
			Assert.Equal("1024", Game.Graphics("Width"));
			window.Press("BtnApplyScreenMode");
		}
		// Index 3 of the resolution list gives 1280 x 1024, and index 2 of the rate list gives 85.
		Assert.Equal("1280", Game.Graphics("Width"));
		Assert.Equal("1024", Game.Graphics("Height"));
		Assert.Equal("85", Game.Graphics("RefreshRate"));
	}
}
