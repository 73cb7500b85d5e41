using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IniParser;
using IniParser.Model;
using KotOR_Settings_Editor;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The test exe's own folder is the game folder (Application.StartupPath).</summary>
static class Game
{
	public static readonly string Folder = Application.StartupPath;

	public static string PathOf(string name) => Path.Combine(Folder, name);

	/// <summary>Lays the game folder out anew from the samples, with the given ini lines changed.</summary>
	public static void Reset(string graphics = null, string options = null)
	{
		Directory.SetCurrentDirectory(Folder);
		Environment.SetEnvironmentVariable("VIDEO_CONTROLLERS", null);
		Environment.SetEnvironmentVariable("UPDATE_SERVER", "http://127.0.0.1:9");
		foreach (string name in new[] { "swkotor.exe", "dsound.dll", "dsound.ini", "opengl32.dll", "opengl32.ini", "modpack-placeholder.2da" })
			File.Delete(PathOf(name));
		if (Directory.Exists(PathOf("Override")))
			Directory.Delete(PathOf("Override"), true);
		File.WriteAllText(PathOf("swkotor.ini"), Change(File.ReadAllText(PathOf("sample/swkotor.ini")), graphics));
		File.WriteAllText(PathOf("swconfig.ini"), Change(File.ReadAllText(PathOf("sample/swconfig.ini")), "First run=0\n" + options));
	}

	static string Change(string ini, string lines)
	{
		foreach (string line in (lines ?? "").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
		{
			string key = line.Split('=')[0];
			ini = string.Join("\n", ini.Split('\n').Select(l => l.Split('=')[0] == key ? line : l));
		}
		return ini;
	}

	public static IniData Ini(string name) => new FileIniDataParser().ReadFile(PathOf(name));

	public static string Graphics(string key) => Ini("swkotor.ini")["Graphics Options"][key];
}

/// <summary>
/// The main window on the UI thread that all windows of the tests share, as the program runs
/// them on one; a person's clicks and choices reach its controls through that thread.
/// </summary>
sealed class Window : IDisposable
{
	static readonly Control ui = StartUi();
	public readonly MainForm Form;

	static Control StartUi()
	{
		Control control = null;
		ManualResetEvent ready = new ManualResetEvent(false);
		Thread thread = new Thread(() =>
		{
			control = new Control();
			IntPtr handle = control.Handle;
			ready.Set();
			Application.Run();
		}) { IsBackground = true };
		thread.SetApartmentState(ApartmentState.STA);
		thread.Start();
		ready.WaitOne();
		return control;
	}

	public Window()
	{
		Form = On(ui, () => { MainForm form = new MainForm(); form.Show(); return form; });
		// the startup timer lets the window write its files one second after it opens
		Wait(() => (bool)Field(Form, "ParsingCompleted"));
	}

	public static void Wait(Func<bool> done, int seconds = 20)
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (!done())
		{
			if (DateTime.Now > end) throw new TimeoutException();
			Thread.Sleep(50);
		}
	}

	public static object Field(object owner, string name) =>
		owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);

	public T Get<T>(string name) => On(Form, () => (T)Field(Form, name));

	public static T On<T>(Control control, Func<T> action) => (T)control.Invoke(action);

	/// <summary>A click on a switch; a handler that opens a dialog runs on after this returns.</summary>
	public void Click(string name) => Click(Form, name);

	public static void Click(Form owner, string name)
	{
		Control toggle = (Control)On(owner, () => Field(owner, name));
		owner.BeginInvoke((Action)(() => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(toggle, new object[] { EventArgs.Empty })));
		On(owner, () => 0);
	}

	/// <summary>An item picked in a list; the handler of a list that opens a dialog runs on after this returns.</summary>
	public void Pick(string name, int index) => Pick(Form, name, index);

	public static void Pick(Form owner, string name, int index)
	{
		ComboBox combo = (ComboBox)On(owner, () => Field(owner, name));
		owner.BeginInvoke((Action)(() =>
		{
			combo.SelectedIndex = index;
			typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(combo, new object[] { EventArgs.Empty });
		}));
		On(owner, () => 0);
	}

	/// <summary>A click on a button; a handler that opens a dialog runs on after this returns.</summary>
	public void Press(string name) => Press(Form, name);

	public static void Press(Form owner, string name)
	{
		Button button = (Button)On(owner, () => Field(owner, name));
		owner.BeginInvoke((Action)(() => button.PerformClick()));
		On(owner, () => 0);
	}

	/// <summary>The open dialog of the given kind (a message box is Mono's MessageBoxForm).</summary>
	public static Form Dialog(string type)
	{
		Form found = null;
		Wait(() => (found = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(f => f.GetType().Name == type && f.Visible)) != null);
		return found;
	}

	/// <summary>Answers the message box that is open by clicking the button with that text, and returns its message.</summary>
	public static string Answer(string button)
	{
		Form box = Dialog("MessageBoxForm");
		return On(box, () =>
		{
			string text = (string)Field(box, "msgbox_text");
			box.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
			return text;
		});
	}

	public void Dispose()
	{
		On(Form, () => { Form.Close(); return 0; });
	}
}
