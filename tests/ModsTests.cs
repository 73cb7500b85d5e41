/*
 * Checks the two installs the main window performs on request: the ALchemy files for the sound
 * mode and the Fast Grass files. Each confirmation box is answered Yes through Window.Answer. The
 * test then polls swkotor.ini or the folder, as the work goes on after the answer.
 */
using System.IO;
using Xunit;

public class ModsTests
{
	static string Sound(string key) => Game.Ini("swkotor.ini")["Sound Options"][key];

	[Fact]
	public void J11_SoundModeWritesVoicesAndInstallsOrRemovesALchemy()
	{
		Game.Reset();
		using (Window window = new Window())
		{
			window.Pick("ComboSound", 2);
			window.Press("BtnApplySoundPreset");
			Assert.Contains("Установить файлы ALchemy", Window.Answer("Yes"));
			// Index 2 writes EAX 3 with 62 and 64 voices; index 0 later writes EAX 0 with 16 and
			// 24.
			Window.Wait(() => Sound("EAX") == "3");
			Assert.Equal("62", Sound("Number 3D Voices"));
			Assert.Equal("64", Sound("Number 2D Voices"));
			Assert.True(File.Exists(Game.PathOf("dsound.dll")));
			Assert.True(File.Exists(Game.PathOf("dsound.ini")));

			window.Pick("ComboSound", 0);
			window.Press("BtnApplySoundPreset");
			Assert.Contains("Удалить?", Window.Answer("Yes"));
			Window.Wait(() => Sound("EAX") == "0");
			Assert.Equal("16", Sound("Number 3D Voices"));
			Assert.Equal("24", Sound("Number 2D Voices"));
			Assert.False(File.Exists(Game.PathOf("dsound.dll")));
			Assert.False(File.Exists(Game.PathOf("dsound.ini")));
		}
	}

	[Fact]
	public void J12_GrassFixInstallsAndRemovesItsFiles()
	{
		Game.Reset();
		using (Window window = new Window())
		{
			window.Click("TglGrassFix");
			Assert.Contains("Fast Grass", Window.Answer("Yes"));
			Window.Wait(() => File.Exists(Game.PathOf("Override/videoquality.2da")));
			Assert.True(File.Exists(Game.PathOf("opengl32.dll")));
			Assert.True(File.Exists(Game.PathOf("opengl32.ini")));

			// Turning the fix off asks nothing: no box is answered, and the files are already gone
			// when Click returns.
			window.Click("TglGrassFix");
			Assert.False(File.Exists(Game.PathOf("opengl32.dll")));
			Assert.False(File.Exists(Game.PathOf("opengl32.ini")));
			Assert.False(File.Exists(Game.PathOf("Override/videoquality.2da")));
		}
	}
}
