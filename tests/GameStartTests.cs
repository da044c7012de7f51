using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using JaltaTro;
using JaltaTro.gameMenu;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameStartTests
{
	[Fact]
	public void GameStartsToMainMenuAndQuits()
	{
		Exception failure = null;
		Thread game = new Thread(() =>
		{
			try { typeof(PoRoBa).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }); }
			catch (Exception e) { failure = e; }
		});
		game.SetApartmentState(ApartmentState.STA);
		game.Start();

		MenuMain menu = null;
		for (int i = 0; i < 300 && menu == null; i++)
		{
			Thread.Sleep(100);
			PoRoBa form = Application.OpenForms.OfType<PoRoBa>().FirstOrDefault();
			if (form != null)
				form.Invoke((MethodInvoker)(() => menu = form.Controls.OfType<MenuMain>().FirstOrDefault()));
		}
		Assert.NotNull(menu);

		FieldInfo quit = typeof(MenuMain).GetField("quitButton", BindingFlags.NonPublic | BindingFlags.Instance);
		Control quitButton = (Control)quit.GetValue(menu);
		menu.Invoke((MethodInvoker)(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
			.Invoke(quitButton, new object[] { EventArgs.Empty })));
		Assert.True(game.Join(20000), "the game did not end after quit");
		Assert.Null(failure);
	}
}
