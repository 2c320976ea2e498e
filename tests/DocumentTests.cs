/*
 * Drives the main window through the Window helper and checks what an inventory document shows and
 * keeps: the New template, a Save As and Open round trip, price checking, which menu items are
 * enabled, and the status bar. Each test builds its own Window in a using block, so every child
 * window and the main form are disposed afterwards. NewFolder gives each file test a fresh folder,
 * so no earlier run's file can be read back.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Inventory.Tests
{
	public class DocumentTests
	{
		/// <summary>
		/// The full column list, in order, that both a new and a reopened document must expose;
		/// Total is read back as a decimal rather than typed in.
		/// </summary>
		static string[] Columns = { "Name", "Type", "Rarity", "Set", "Number", "Have", "Keep", "Condition", "Price", "Id", "Total" };

		public static string NewFolder()
		{
			string Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(Folder);
			return Folder;
		}

		[Fact]
		public void NewShowsTheTemplateWithTotalAndStatus()
		{
			using(Window Window = new Window())
			{
				Window.Menu(0, 0).PerformClick();
				Assert.Equal("New Inventory", Window.Main.ActiveMdiChild.Text);
				Assert.Equal("[New Inventory] [Row: 1, Column: 1]", Window.Main.StatusBarPanel.Text);
				DataView Rows = Window.Rows();
				Assert.Equal(5, Rows.Count);
				Assert.Equal(Columns, Window.Columns());
				foreach(DataRowView Row in Rows)
				{
					// Columns 1 and 2 are Type and Rarity; the test fails if Background.Fill gives
					// back the default empty Color for any template row's value.
					Assert.NotEqual(new Color(), Background.Fill((string)Row[1]));
					Assert.NotEqual(new Color(), Background.Fill((string)Row[2]));
					Assert.Equal(0m, Row["Total"]);
				}
			}
		}

		[Fact]
		public void SaveAsOpenSaveAndOpenGiveBackWhatWasTyped()
		{
			string Path = System.IO.Path.Combine(NewFolder(), "Cards.xml");
			using(Window Window = new Window())
			{
				Window.SaveNewAs(Path);
				Assert.Equal(Path, Window.Main.ActiveMdiChild.Text);
				Assert.Equal("[" + Path + "] [Row: 1, Column: 1]", Window.Main.StatusBarPanel.Text);
				Assert.True(Window.Popup(0)[2].Enabled);

				// Opening the file that was just saved adds a second child window titled with its
				// path.
				Window.Click(Window.Menu(0, 1), Dialog => Window.FileName(Dialog, Path));
				Assert.Equal(Path, Window.Main.ActiveMdiChild.Text);
				Window.Menu(0, 2).PerformClick();
				Window.Click(Window.Menu(0, 1), Dialog => Window.FileName(Dialog, Path));
				DataView Rows = Window.Rows();
				// New, then two opens of the same path: reopening adds another window rather than
				// reusing the first one.
				Assert.Equal(3, Window.Main.MdiChildren.Length);
				Assert.Equal(5, Rows.Count);
				Assert.Equal(Columns, Window.Columns());
				// Typed values come back as the strings entered, and Total is a decimal consistent
				// with (Have − Keep) × Price: (5 − 2) × 1.50 = 4.50.
				Assert.Equal("5", Rows[0]["Have"]);
				Assert.Equal("2", Rows[0]["Keep"]);
				Assert.Equal("Good", Rows[0]["Condition"]);
				Assert.Equal("1.50", Rows[0]["Price"]);
				Assert.Equal(4.50m, Rows[0]["Total"]);
			}
		}

		[Fact]
		public void PriceThatDoesNotConvertIsFlaggedAndStoredAsZero()
		{
			using(Window Window = new Window())
			{
				Window.Menu(0, 0).PerformClick();
				DataRowView Row = Window.Rows()[0];
				Row["Have"] = "3";
				// A price that cannot be read as a number is replaced by 0.00 and marked with a
				// column error instead of throwing.
				Row["Price"] = "1..5";
				Row.EndEdit();
				Assert.Equal("Price Error", Row.Row.GetColumnError("Price"));
				Assert.Equal("0.00", Row["Price"]);
				Assert.Equal(0m, Row["Total"]);
				Row["Price"] = "2";
				Row.EndEdit();
				// A valid price clears the row's errors, and because Keep was never typed the
				// Total becomes 3 × 2 = 6.
				Assert.False(Row.Row.HasErrors);
				Assert.Equal(6m, Row["Total"]);
			}
		}

		[Fact]
		public void FileAndWindowMenusFollowWhatIsOpen()
		{
			using(Window Window = new Window())
			{
				Menu.MenuItemCollection Items = Window.Popup(2);
				// With no child window open, items 0, 1, 2 and 4 of the third menu are all
				// disabled; item 4 needs two windows.
				Assert.False(Items[0].Enabled || Items[1].Enabled || Items[2].Enabled || Items[4].Enabled);
				Window.Menu(0, 0).PerformClick();
				Items = Window.Popup(2);
				Assert.True(Items[0].Enabled && Items[1].Enabled && Items[2].Enabled);
				Assert.False(Items[4].Enabled);
				Items = Window.Popup(0);
				// An unsaved document disables File items 2 and 5 but allows item 3, the Save As
				// that SaveNewAs uses.
				Assert.False(Items[2].Enabled || Items[5].Enabled);
				Assert.True(Items[3].Enabled);
				Window.Menu(0, 0).PerformClick();
				Assert.True(Window.Popup(2)[4].Enabled);
				// Item 2 of that menu lays out the open windows, so the two children no longer
				// share a left edge.
				Window.Menu(2, 2).PerformClick();
				Assert.NotEqual(Window.Main.MdiChildren[0].Left, Window.Main.MdiChildren[1].Left);
			}
		}

		[Fact]
		public void StatusFollowsTheCellUntilTheLastWindowCloses()
		{
			using(Window Window = new Window())
			{
				Window.Menu(0, 0).PerformClick();
				Window.Menu(0, 0).PerformClick();
				// DataGridCell takes the row and then the column, both counted from zero, while
				// the status bar counts from one, so (2, 3) reads Row 3, Column 4.
				Window.Grid().CurrentCell = new DataGridCell(2, 3);
				Assert.Equal("[New Inventory] [Row: 3, Column: 4]", Window.Main.StatusBarPanel.Text);
				// Closing one of two windows keeps a document's status; only closing the last one
				// returns it to Nothing Loaded.
				Window.Main.MdiChildren[1].Close();
				Assert.NotEqual("Nothing Loaded", Window.Main.StatusBarPanel.Text);
				Window.Main.MdiChildren[0].Close();
				Assert.Equal("Nothing Loaded", Window.Main.StatusBarPanel.Text);
			}
		}
	}
}
