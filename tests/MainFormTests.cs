/*
 * Checks the main window on its own: its start state with no document, the About dialog, that cut,
 * copy and paste keys are left to a cell being edited, and that Exit disposes the form.
 */
using System;
using System.Reflection;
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
				// Items 2, 3 and 5 of File need an open document; the other tests use 3 as Save As
				// and 5 as Publish.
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
				// Click gives back the dialog after it returns, so its type, icon and visibility
				// are checked once Ok has closed it.
				Form About = Window.Click(Window.Menu(3, 2), Window.Accept);
				Assert.IsType<AboutForm>(About);
				Assert.Equal(16, About.Icon.Width);
				Assert.False(About.Visible);
			}
		}

		/// <summary>
		/// Cut, copy and paste pressed in a cell that is being edited stay with the cell, and
		/// neither close the program nor lay out the windows.
		/// </summary>
		[Fact]
		public void CutCopyAndPasteKeysReachTheEditedCell()
		{
			using(Window Window = new Window())
			{
				Window.Menu(0, 0).PerformClick();
				Window.Menu(0, 0).PerformClick();
				// Laying out two windows first records a Left that the end of the test compares
				// against.
				Window.Menu(2, 2).PerformClick();
				int Left = Window.Main.MdiChildren[1].Left;
				Window.Grid().CurrentCell = new DataGridCell(0, 5);
				TextBox Cell = ((DataGridTextBoxColumn)Window.Grid().TableStyles[0].GridColumnStyles[5]).TextBox;
				// ProcessCmdKey is protected, so reflection calls it on the cell's TextBox the way
				// a key press would.
				MethodInfo ProcessCmdKey = typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance);
				foreach(Keys Key in new[] { Keys.X, Keys.C, Keys.V })
				{
					Message Press = Message.Create(Cell.Handle, 0x100, (IntPtr)Key, IntPtr.Zero);
					// False means no menu shortcut or other command took the key, so it is left to
					// the TextBox.
					Assert.False((bool)ProcessCmdKey.Invoke(Cell, new object[] { Press, Keys.Control | Key }));
				}
				Assert.False(Window.Main.IsDisposed);
				Assert.Equal(Left, Window.Main.MdiChildren[1].Left);
			}
		}

		[Fact]
		public void ExitClosesTheMainWindow()
		{
			using(Window Window = new Window())
			{
				// Item 7 of File is Exit.
				Window.Menu(0, 7).PerformClick();
				Assert.True(Window.Main.IsDisposed);
			}
		}
	}
}
