using System.Windows.Forms;
using Xunit;

namespace Inventory.Tests
{
	public class MainFormTests
	{
		[Fact]
		public void StartShowsMenusNothingLoadedAndNoSaving()
		{
			using(Window Window = new Window())
			{
				Assert.Equal("Nothing Loaded", Window.Main.StatusBarPanel.Text);
				Assert.Equal(new[] { "&File", "&Options", "&Window", "&Help" }, new[] { Window.Main.Menu.MenuItems[0].Text, Window.Main.Menu.MenuItems[1].Text, Window.Main.Menu.MenuItems[2].Text, Window.Main.Menu.MenuItems[3].Text });
				Menu.MenuItemCollection File = Window.Popup(0);
				Assert.True(File[0].Enabled);
				Assert.False(File[2].Enabled);
				Assert.False(File[3].Enabled);
				Assert.False(File[5].Enabled);
			}
		}

		[Fact]
		public void AboutOpensWithItsIconAndOkClosesIt()
		{
			using(Window Window = new Window())
			{
				Form About = Window.Click(Window.Menu(3, 2), Window.Accept);
				Assert.IsType<AboutForm>(About);
				Assert.Equal(16, About.Icon.Width);
				Assert.False(About.Visible);
			}
		}

		[Fact]
		public void ExitClosesTheMainWindow()
		{
			using(Window Window = new Window())
			{
				Window.Menu(0, 7).PerformClick();
				Assert.True(Window.Main.IsDisposed);
			}
		}
	}
}
