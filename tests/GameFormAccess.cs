using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using JaltaTro;
using JaltaTro.gameMenu;
using JaltaTro.gapiControls;
using JaltaTro.gui;

// Plays the game as the program joins it: its entry point runs on an STA thread, the test waits
// for the menus the form shows and clicks their private buttons on the form's thread. The
// game's confirmation dialogs and message boxes are confirmed while waiting. On Dispose the game
// ends, and the files the run wrote into the game's campaigns and saves folders and config.cfg
// go again.
sealed class GameRun : IDisposable
{
	const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
	public static readonly string Root = Path.GetDirectoryName(typeof(PoRoBa).Assembly.Location);
	public static readonly string Campaigns = Path.Combine(Root, Constants.DIRECTORY_CAMPAIGN);
	public static readonly string Saves = Path.Combine(Root, Constants.DIRECTORY_SAVES);

	readonly Dictionary<string, string[]> filesBefore = new Dictionary<string, string[]>();
	readonly string configBefore;
	Thread thread;
	Exception failure;
	Control lastClicked;
	public PoRoBa Form;

	// keeps the folders' files and config.cfg as they are, so Dispose can put them back
	public GameRun()
	{
		foreach (string dir in new[] { Campaigns, Saves })
			filesBefore[dir] = Directory.Exists(dir) ? Directory.GetFiles(dir) : null;
		configBefore = File.Exists(Constants.CONSTANTS_FILE_NAME) ? File.ReadAllText(Constants.CONSTANTS_FILE_NAME) : null;
	}

	// writes the tiny campaign into the game's campaigns folder
	public GameRun WithCampaign(string name)
	{
		TinyCampaign.Write(Campaigns, name);
		return this;
	}

	// runs JaltaTro.exe with args, up to its first menu
	public GameRun Start(params string[] args)
	{
		Constants.SHOW_INTRO = false;
		PoRoBa[] before = Application.OpenForms.OfType<PoRoBa>().ToArray();
		thread = new Thread(() =>
		{
			try { typeof(PoRoBa).Assembly.EntryPoint.Invoke(null, new object[] { args }); }
			catch (Exception e) { failure = e; }
		});
		thread.SetApartmentState(ApartmentState.STA);
		thread.Start();
		Until(() => (Form = Application.OpenForms.OfType<PoRoBa>().Except(before).FirstOrDefault()) != null && Form.IsHandleCreated);
		return this;
	}

	public static T Get<T>(object owner, string field)
	{
		for (Type type = owner.GetType(); type != null; type = type.BaseType)
		{
			FieldInfo info = type.GetField(field, Private);
			if (info != null)
				return (T)info.GetValue(owner);
		}
		throw new MissingFieldException(owner.GetType().Name, field);
	}

	// waits, confirming the game's dialogs meanwhile, until done holds (30 s at most)
	public void Until(Func<bool> done)
	{
		for (int i = 0; i < 300; i++)
		{
			if (failure != null)
				throw new Exception("the game failed", failure);
			foreach (Form dialog in Application.OpenForms.Cast<Form>().ToArray())
				if ((dialog is ConfirmationDialog || dialog.GetType().Name == "MessageBoxForm") && dialog.IsHandleCreated && dialog.Visible)
					try { dialog.Invoke((MethodInvoker)(() => dialog.DialogResult = DialogResult.OK)); }
					catch (ObjectDisposedException) { }
			if (done())
				return;
			Thread.Sleep(100);
		}
		throw new TimeoutException("the game did not get there");
	}

	public R OnForm<R>(Func<R> read)
	{
		R result = default(R);
		Form.Invoke((MethodInvoker)(() => result = read()));
		return result;
	}

	// the form's menu of type T, once it shows one other than the one last clicked
	public T Menu<T>(Func<T, bool> ready = null) where T : Control
	{
		T menu = null;
		Until(() => (menu = OnForm(() => Form.Controls.OfType<T>().FirstOrDefault(m => m != lastClicked))) != null
			&& (ready == null || OnForm(() => ready(menu))));
		return menu;
	}

	// the open dialog of type T (and of that type name)
	public T Dialog<T>(string typeName = null) where T : Form
	{
		T dialog = null;
		Until(() => (dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => typeName == null || f.GetType().Name == typeName)) != null
			&& dialog.IsHandleCreated && dialog.Visible);
		return dialog;
	}

	// clicks the control; the click runs on the form's thread and may go on there (a map runs
	// until it ends), so only its start is waited for
	public void Click(Control control)
	{
		Raise(control, "OnClick", EventArgs.Empty);
	}

	// presses the mouse on the control at x, y
	public void Press(Control control, int x, int y)
	{
		Raise(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
	}

	void Raise(Control control, string method, EventArgs args)
	{
		lastClicked = control.Parent ?? control;
		Do(control.IsHandleCreated ? control : Form, () => typeof(Control).GetMethod(method, Private).Invoke(control, new object[] { args }));
	}

	// runs the action on the control's thread; actions run in the order given, each waits until
	// the one before has started
	public void Do(Control on, MethodInvoker action)
	{
		ManualResetEvent started = new ManualResetEvent(false);
		on.BeginInvoke((MethodInvoker)(() =>
		{
			started.Set();
			try { action(); }
			catch (Exception e) { failure = e; }
		}));
		Until(() => started.WaitOne(0));
	}

	// selects the item in the list, as a tap on it does
	public void Choose(GapiListBox list, object item)
	{
		Form.Invoke((MethodInvoker)(() =>
		{
			list.setSelectedIndex(list.Items.ToList().IndexOf(item));
			list.OnIndexChanged();
		}));
	}

	// the briefing shown, once its go-on button is enabled, and its text
	public MenuBriefing Briefing(out string text)
	{
		MenuBriefing briefing = Menu<MenuBriefing>(m => Get<PictureButton>(m, "goOnButton").Enabled);
		text = Get<GAPIrichText>(Get<Control>(briefing, "briefingBox"), "richText").getPureText().Trim();
		return briefing;
	}

	// new game in the main menu, the campaign chosen and gone on with: the campaign's briefing
	public MenuBriefing NewCampaign(string campaign, out string text)
	{
		Click(Menu<MenuMain>(), "nuGameButton");
		MenuNewGame menu = Menu<MenuNewGame>(m => Get<GapiListBox>(m, "campaignsBox").Items.Contains(campaign));
		Choose(Get<GapiListBox>(menu, "campaignsBox"), campaign);
		Click(menu, "goOnButton");
		return Briefing(out text);
	}

	// on from the campaign's briefing with its first hero, through the first map's briefing
	public MenuCharakterSelect NewGame(string campaign)
	{
		string text;
		Click(NewCampaign(campaign, out text), "goOnButton");
		Click(Menu<MenuHeroSelect>(), "goOnButton");
		Click(Briefing(out text), "goOnButton");
		return Menu<MenuCharakterSelect>();
	}

	public void Click(object owner, string button)
	{
		Click(Get<Control>(owner, button));
		if (owner is Control && !(owner is Form))
			lastClicked = (Control)owner;
	}

	// the save menu: the name typed into its text input, then saved
	public void Save(MenuSave menu, string name)
	{
		Click(menu, "textInputButton");
		TextInputDialog input = Dialog<TextInputDialog>();
		input.Invoke((MethodInvoker)(() => input.setText(name)));
		Click(input, "okButton");
		// the dialog has returned the name to the menu
		Until(() => OnForm(() => Get<GapiTextBox>(menu, "fileName").getText() == name));
		Click(menu, "saveButton");
		Until(() => File.Exists(Path.Combine(Saves, name + ".pos")));
	}

	// the main menu's load: the save chosen in the load menu and loaded
	public void Load(string name)
	{
		Click(Menu<MenuMain>(), "loadButton");
		MenuLoad menu = Menu<MenuLoad>(m => Get<GapiListBox>(m, "availableSaves").Items.OfType<SaveTeaser>().Any(t => t.fileName == name));
		GapiListBox list = Get<GapiListBox>(menu, "availableSaves");
		Choose(list, list.Items.OfType<SaveTeaser>().First(t => t.fileName == name));
		Click(menu, "loadButton");
	}

	// the map running on the form: its gui, once a charakter of the player's team has its turn
	public MasterGUI PlayersTurn()
	{
		Until(() => OnForm(() => Form.Controls.OfType<MasterGUI>().Any() && MasterGUI.ActiveCharakter != null
			&& MasterGUI.ActiveCharakter.Team == Form.getCampaign().PlayerTeam));
		return OnForm(() => Form.Controls.OfType<MasterGUI>().First());
	}

	// whether the game's thread has ended within the time
	public bool Ended(int milliseconds)
	{
		return thread.Join(milliseconds);
	}

	public void Dispose()
	{
		try
		{
			if (thread != null && thread.IsAlive && Form != null)
			{
				// a running map is ended first, as its gui's quit does, so that the game's loop returns
				Form.Invoke((MethodInvoker)(() =>
				{
					if (Form.getCampaign() != null && Form.getCampaign().RunningGame != null)
						Form.getCampaign().RunningGame.stopGame();
					foreach (MasterGUI gui in Form.Controls.OfType<MasterGUI>())
						gui.endTurn();
				}));
				for (int i = 0; i < 100 && OnForm(() => Form.Controls.OfType<MasterGUI>().Any()); i++)
					Thread.Sleep(100);
				Form.BeginInvoke((MethodInvoker)Form.endGame);
			}
			if (thread != null && !thread.Join(30000))
				throw new TimeoutException("the game did not end");
		}
		finally
		{
			Constants.IS_IN_TEST_MODE = false;
			foreach (KeyValuePair<string, string[]> dir in filesBefore)
				if (Directory.Exists(dir.Key))
				{
					foreach (string file in Directory.GetFiles(dir.Key).Except(dir.Value ?? new string[0]))
						File.Delete(file);
					if (dir.Value == null && !Directory.EnumerateFileSystemEntries(dir.Key).Any())
						Directory.Delete(dir.Key);
				}
			if (configBefore == null)
				File.Delete(Constants.CONSTANTS_FILE_NAME);
			else
				File.WriteAllText(Constants.CONSTANTS_FILE_NAME, configBefore);
		}
	}
}
