using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Inventory.Tests
{
	/// <summary>
	/// The main window as the program starts it, with its menus reached as a user reaches them.
	/// Runs from the folder that holds Inventory.dll, which is where the program reads its
	/// resources and writes Inventory.ini.
	/// </summary>
	public class Window : IDisposable
	{
		public MainForm Main;

		public Window()
		{
			Main = new MainForm();
			Main.Show();
		}

		public void Dispose()
		{
			foreach(Form Child in Main.MdiChildren)
			{
				Child.Dispose();
			}
			Main.Dispose();
		}

		public MenuItem Menu(int Top, int Item)
		{
			return Main.Menu.MenuItems[Top].MenuItems[Item];
		}

		/// <summary>
		/// Opens a top-level menu, which runs its Popup handler, and gives back its items.
		/// </summary>
		public Menu.MenuItemCollection Popup(int Top)
		{
			MenuItem Item = Main.Menu.MenuItems[Top];
			typeof(MenuItem).GetMethod("OnPopup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Item, new object[] { EventArgs.Empty });
			return Item.MenuItems;
		}

		/// <summary>
		/// Clicks a menu item whose handler shows a modal dialog, and answers the dialog with
		/// Answer once it is up. Gives back the dialog.
		/// </summary>
		public Form Click(MenuItem Item, Action<Form> Answer)
		{
			ArrayList Before = new ArrayList(Application.OpenForms);
			Form Dialog = null;
			Timer Wait = new Timer();
			Wait.Interval = 100;
			Wait.Tick += delegate
			{
				foreach(Form Open in Application.OpenForms)
				{
					if(!Before.Contains(Open) && Open.Visible && Dialog == null)
					{
						Wait.Stop();
						Dialog = Open;
						Answer(Open);
						return;
					}
				}
			};
			Wait.Start();
			Item.PerformClick();
			Wait.Dispose();
			return Dialog;
		}

		/// <summary>
		/// Types a path into an Open or Save As dialog and accepts it.
		/// </summary>
		public static void FileName(Form Dialog, string Path)
		{
			foreach(Control Field in Dialog.Controls)
			{
				// The file type list is a drop-down list; the file name box is the other one.
				if(Field is ComboBox && ((ComboBox)Field).DropDownStyle != ComboBoxStyle.DropDownList)
				{
					Field.Text = Path;
					break;
				}
			}
			Accept(Dialog);
		}

		public static void Accept(Form Dialog)
		{
			((Button)Dialog.AcceptButton).PerformClick();
		}

		/// <summary>
		/// File > New, types Have 5, Keep 2, Good and 1.50 into the first card, and saves it
		/// through File > Save As.
		/// </summary>
		public void SaveNewAs(string Path)
		{
			Menu(0, 0).PerformClick();
			System.Data.DataRowView Row = Rows()[0];
			Row["Have"] = "5";
			Row["Keep"] = "2";
			Row["Condition"] = "Good";
			Row["Price"] = "1.50";
			Row.EndEdit();
			Click(Menu(0, 3), Dialog => FileName(Dialog, Path));
		}

		public DataGrid Grid()
		{
			return (DataGrid)Main.ActiveMdiChild.Controls[0];
		}

		public System.Data.DataView Rows()
		{
			return (System.Data.DataView)Grid().DataSource;
		}

		public string[] Columns()
		{
			System.Data.DataColumnCollection Columns = Rows().Table.Columns;
			string[] Names = new string[Columns.Count];
			for(int Index = 0; Index < Names.Length; Index++)
			{
				Names[Index] = Columns[Index].ColumnName;
			}
			return Names;
		}
	}
}
