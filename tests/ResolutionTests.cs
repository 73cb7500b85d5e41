/*
 * Checks the custom resolution path, which writes words into swkotor.exe, fills Override and
 * records Exe patched in swconfig.ini, and the two ways of undoing it. WriteExe lays down a
 * zero-filled exe whose bytes at 0xF8 choose the offset table, so any nonzero value read back was
 * written by the editor. Apply1920x1080 walks the Resolution dialog, Lock holds a read-only handle
 * so writing fails, and AssertRestored checks what a revert writes. A missing or locked exe is
 * reported and leaves Width and Exe patched unchanged. J10 covers the Frequency dialog the same
 * way.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

public class ResolutionTests
{
	const string Rich = "Rich";

	/// <summary>A swkotor.exe long enough for the last offset; "Rich" at 0xF8 marks the standard table.</summary>
	static void WriteExe(string mark)
	{
		byte[] exe = new byte[0x355800];
		System.Text.Encoding.ASCII.GetBytes(mark).CopyTo(exe, 0xF8);
		File.WriteAllBytes(Game.PathOf("swkotor.exe"), exe);
	}

	static byte[] Exe => File.ReadAllBytes(Game.PathOf("swkotor.exe"));

	static int Word(int offset) => BitConverter.ToUInt16(Exe, offset);

	static string Patched => Game.Ini("swconfig.ini")["Options"]["Exe patched"];

	/// <summary>Another handle on swkotor.exe, which keeps the editor from opening it for writing.</summary>
	static Stream Lock() => File.Open(Game.PathOf("swkotor.exe"), FileMode.Open, FileAccess.Read, FileShare.Read);

	/// <summary>"Другое..." in the main list, then 16:9 and 1920 x 1080 in the dialog, and Применить (with the exe locked if asked).</summary>
	static void Apply1920x1080(Window window, bool locked = false)
	{
		window.Pick("ComboScreenResolution", 5);
		Form dialog = Window.Dialog("Resolution");
		Window.Pick(dialog, "ComboAspectRatio", 1);
		Window.Pick(dialog, "ComboScreenResolution", 6);
		// using accepts null and then skips Dispose, so the exe is locked only when locked is
		// true, and only while BtnOk is pressed.
		using (locked ? Lock() : null)
			Window.Press(dialog, "BtnOk");
	}

	[Fact]
	public void J7_CustomResolutionPatchesTheExeAndFillsOverride()
	{
		Game.Reset();
		WriteExe(Rich);
		using (Window window = new Window())
		{
			Apply1920x1080(window);
			Assert.Equal("Готово!", Window.Answer("OK"));
			// Polled rather than read once, as the main list may change after Answer returns.
			Window.Wait(() => window.Get<ComboBox>("ComboScreenResolution").SelectedIndex == 6);
			Assert.Equal("1920 x 1080", window.Get<ComboBox>("ComboScreenResolution").Text);
		}
		Assert.Equal("1920", Game.Graphics("Width"));
		Assert.Equal("1080", Game.Graphics("Height"));
		Assert.Equal(0x2F, Exe[0x926]);
		Assert.Equal(1920, Word(0x1F0C65));
		Assert.Equal(1920, Word(0x28C4E3));
		Assert.Equal(1080, Word(0x1F0C6F));
		Assert.Equal(0, Exe[0x28C4F4]);
		Assert.Equal(0, Word(0x28C4FA));
		Assert.Equal(1920, Word(0x3D6C));
		Assert.Equal(1080, Word(0x1F5B43));
		Assert.Equal(1920, Word(0xAA65));
		// The word is read as unsigned, so 65536 - 1920 = 63616 is -1920 in 16 bits.
		Assert.Equal(65536 - 1920, Word(0xB6C7));
		Assert.Equal(65536 - 1080, Word(0xBA83));
		// 1.00000012 / (1.7778 * 1.75) is about 0.3214, computed in double and rounded to float to
		// match the stored single.
		Assert.Equal((float)(1.00000012 / ((1920.0 / 1080.0) * 1.75)), BitConverter.ToSingle(Exe, 0x355788));
		Assert.True(File.Exists(Game.PathOf("Override/optresolution.gui")));
		Assert.True(File.Exists(Game.PathOf("Override/mainmenu.mdl")));
		Assert.Equal("1", Patched);
	}

	[Fact]
	public void J7_PolishExeTakesTheOtherTableAndMissingFilesAreReported()
	{
		Game.Reset();
		WriteExe("MZ..");
		using (Window window = new Window())
		{
			Apply1920x1080(window);
			Window.Answer("OK");
		}
		Assert.Equal(1920, Word(0x1F0E25));
		// WriteExe fills with zeros, so a zero at a standard-table offset shows nothing was
		// written there for this mark.
		Assert.Equal(0, Word(0x1F0C65));
		Assert.Equal(1080, Word(0x1F5D43));
		Assert.Equal(65536 - 1920, Word(0xB7B7));
		Assert.NotEqual(0f, BitConverter.ToSingle(Exe, 0x3557A0));
		Assert.Equal(0f, BitConverter.ToSingle(Exe, 0x355788));

		Game.Reset();
		using (Window window = new Window())
		{
			Apply1920x1080(window);
			Assert.Contains("swkotor.exe не найден", Window.Answer("OK"));
			Window.Press(Window.Dialog("Resolution"), "BtnCancel");
			// Cancel puts the main list back on index 1, the entry shown before Другое... was
			// picked.
			Window.Wait(() => window.Get<ComboBox>("ComboScreenResolution").SelectedIndex == 1);
		}
		Assert.Equal("1024", Game.Graphics("Width"));
		Assert.Equal("0", Patched);
		Assert.False(Directory.Exists(Game.PathOf("Override")));

		// a locked exe is reported and leaves swkotor.ini as it was
		Game.Reset();
		WriteExe(Rich);
		using (Window window = new Window())
		{
			Apply1920x1080(window, true);
			// Only checks that the message is not the success one; its wording is not fixed here.
			Assert.NotEqual("Готово!", Window.Answer("OK"));
			Window.Press(Window.Dialog("Resolution"), "BtnCancel");
		}
		Assert.Equal("1024", Game.Graphics("Width"));
		Assert.Equal("0", Patched);

		// with no swconfig.ini the error shows and the dialog still opens
		Game.Reset();
		using (Window window = new Window())
		{
			// swconfig.ini is removed after the window has opened, so the error comes from picking
			// Другое..., not from startup.
			File.Delete(Game.PathOf("swconfig.ini"));
			window.Pick("ComboScreenResolution", 5);
			Assert.Contains("swconfig.ini", Window.Answer("OK"));
			Window.Press(Window.Dialog("Resolution"), "BtnCancel");
		}
	}

	/// <summary>
	/// Each value differs from the zeros WriteExe lays down, so each one must have been written by
	/// the revert. GetFiles throws on a missing folder, so Override must exist yet be empty.
	/// </summary>
	static void AssertRestored()
	{
		Assert.Equal(0x0F, Exe[0x926]);
		Assert.Equal(800, Word(0x1F0C65));
		Assert.Equal(1024, Word(0x28C4E3));
		Assert.Equal(600, Word(0x1F0C6F));
		Assert.Equal(5, Exe[0x28C4F4]);
		Assert.Equal(1600, Word(0x28C4FA));
		Assert.Equal(640, Word(0x3D6C));
		Assert.Equal(480, Word(0x1F5B43));
		Assert.Equal(64896, Word(0xB6C7));
		Assert.Equal(65056, Word(0xBA83));
		Assert.Equal(1054567865, BitConverter.ToInt32(Exe, 0x355788));
		Assert.Empty(Directory.GetFiles(Game.PathOf("Override")));
		Assert.Equal("0", Patched);
	}

	[Fact]
	public void J8_CancelPatchesRestoresTheExe()
	{
		Game.Reset();
		WriteExe(Rich);
		using (Window window = new Window())
		{
			Apply1920x1080(window);
			Window.Answer("OK");
			Window.Wait(() => window.Get<ComboBox>("ComboScreenResolution").SelectedIndex == 6);
			window.Pick("ComboScreenResolution", 6);
			Form dialog = Window.Dialog("Resolution");
			// The first attempt runs with the exe locked and must not report the restore; the
			// second, unlocked, must.
			using (Lock())
				Window.Press(dialog, "BtnCancelPatches");
			Assert.DoesNotContain("возвращён", Window.Answer("OK"));
			Window.Press(dialog, "BtnCancelPatches");
			Assert.Contains("возвращён", Window.Answer("OK"));
			Window.Press(dialog, "BtnCancel");
		}
		AssertRestored();
	}

	[Fact]
	public void J9_ListedResolutionOffersToRevertThePatches()
	{
		Game.Reset();
		WriteExe(Rich);
		using (Window window = new Window())
		{
			Apply1920x1080(window);
			Window.Answer("OK");
			Window.Wait(() => window.Get<ComboBox>("ComboScreenResolution").SelectedIndex == 6);
			// Index 1 is a listed resolution, so the editor offers to undo the patches before
			// using it.
			window.Pick("ComboScreenResolution", 1);
			Assert.Contains("Убрать изменения?", Window.Answer("Yes"));
			Assert.Contains("возвращён", Window.Answer("OK"));
		}
		AssertRestored();
	}

	[Fact]
	public void J10_CustomRefreshRate()
	{
		Game.Reset();
		using (Window window = new Window())
		{
			window.Pick("ComboScreenFrequency", 3);
			Window.Press(Window.Dialog("Frequency"), "BtnCancel");
			Window.Wait(() => window.Get<ComboBox>("ComboScreenFrequency").SelectedIndex == 1);
			Assert.Equal("75", Game.Graphics("RefreshRate"));

			window.Pick("ComboScreenFrequency", 3);
			Form dialog = Window.Dialog("Frequency");
			// Index 3 of the dialog's own list is "144 Гц"; the main list then shows that text at
			// index 4.
			Window.Pick(dialog, "ComboScreenFrequency", 3);
			Window.Press(dialog, "BtnOk");
			Window.Wait(() => window.Get<ComboBox>("ComboScreenFrequency").SelectedIndex == 4);
			Assert.Equal("144 Гц", window.Get<ComboBox>("ComboScreenFrequency").Text);
		}
		Assert.Equal("144", Game.Graphics("RefreshRate"));
	}
}
