/*
 * Runs the main window: a maximized MDI container where each inventory opens as a child form
 * holding one grid, with a status bar that reports the active child's title and current cell. The
 * constructor builds the status bar and the File, Options, Window and Help menus. Popup handlers
 * enable menu items from the count and titles of open children just before a menu shows. Each
 * child's title is also its file path, or reads "New Inventory" until Save As gives it one, and
 * Save, Save As and Publish all read that title. Cell changes, Save As and child creation all lead
 * to InitializeCoordinatesUpdater, which refreshes the status text.
 */
namespace Inventory
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Diagnostics;
	using System.Windows.Forms;
	using System.ComponentModel;

	public class MainForm : Form
	{
		/// <summary>
		/// The single panel that the status text is written to; the methods below overwrite its
		/// Text rather than adding panels.
		/// </summary>
		public StatusBarPanel StatusBarPanel;

		public MainForm()
		{
			this.Icon = new Icon(InventoryDll.Assembly().GetManifestResourceStream("lanrivio.ico"),32,32);
			this.Text = "LanriVio: Inventory";
			this.AutoScaleBaseSize = new Size(5,13);
			this.ClientSize = new Size(350,550);
			this.WindowState = FormWindowState.Maximized;
			this.BackColor = Background.Fill();
			// Being an MDI container is what lets InitializeInventoryDataGrid parent each child
			// here and lets LayoutMdi and MdiList work.
			this.IsMdiContainer = true;

			StatusBar StatusBar = new StatusBar();
			StatusBar.ShowPanels = true;
			StatusBar.SizingGrip = false;
			StatusBarPanel = new StatusBarPanel();
			StatusBarPanel.BorderStyle = StatusBarPanelBorderStyle.Sunken;
			StatusBarPanel.Text = "Nothing Loaded";
			// Spring stretches this panel across the bar's full width.
			StatusBarPanel.AutoSize = StatusBarPanelAutoSize.Spring;
			StatusBar.Panels.Add(StatusBarPanel);
			this.Controls.Add(StatusBar);
			
			MainMenu MainMenu = new MainMenu();

			MenuItem FileMenuItem = new MenuItem();
			MenuItem FileNewMenuItem = new MenuItem();
			MenuItem FileOpenMenuItem = new MenuItem();
			MenuItem FileSaveMenuItem = new MenuItem();
			MenuItem FileSaveAsMenuItem = new MenuItem();
			MenuItem FileSeparatorOne = new MenuItem();
			MenuItem FilePublishMenuItem = new MenuItem();
			MenuItem FileSeparatorTwo = new MenuItem();
			MenuItem FileExitMenuItem = new MenuItem();
			
			MenuItem OptionsMenuItem = new MenuItem();
			MenuItem OptionsPublishSettingsMenuItem = new MenuItem();

			MenuItem WindowMenuItem = new MenuItem();
			MenuItem WindowCascadeMenuItem = new MenuItem();
			MenuItem WindowHorizontalMenuItem = new MenuItem();
			MenuItem WindowVerticalMenuItem = new MenuItem();
			MenuItem WindowSeparator = new MenuItem();
			MenuItem WindowOpenDocumentsMenuItem = new MenuItem();
			
			MenuItem HelpMenuItem = new MenuItem();
			MenuItem HelpHelpMenuItem = new MenuItem();
			MenuItem HelpSeparatorOne = new MenuItem();
			MenuItem HelpAboutMenuItem = new MenuItem();

			FileMenuItem.Text = "&File";
			FileNewMenuItem.Text = "&New";
			FileNewMenuItem.Shortcut = Shortcut.CtrlN;
			FileOpenMenuItem.Text = "&Open";
			FileOpenMenuItem.Shortcut = Shortcut.CtrlO;
			FileSaveMenuItem.Text = "&Save";
			FileSaveMenuItem.Shortcut = Shortcut.CtrlS;
			FileSaveAsMenuItem.Text = "Save &As...";
			FileSeparatorOne.Text = "-";
			FilePublishMenuItem.Text = "Publish";
			FileSeparatorTwo.Text = "-";
			FileExitMenuItem.Text = "E&xit";
			FileExitMenuItem.Shortcut = Shortcut.CtrlQ;

			OptionsMenuItem.Text = "&Options";
			OptionsPublishSettingsMenuItem.Text = "&Publish Settings";
			OptionsPublishSettingsMenuItem.Shortcut = Shortcut.CtrlP;

			WindowMenuItem.Text = "&Window";
			WindowCascadeMenuItem.Text = "&Cascade";
			WindowCascadeMenuItem.Shortcut = Shortcut.CtrlShiftC;
			WindowHorizontalMenuItem.Text = "Tile &Horizontal";
			WindowHorizontalMenuItem.Shortcut = Shortcut.CtrlH;
			WindowVerticalMenuItem.Text = "Tile &Vertical";
			WindowVerticalMenuItem.Shortcut = Shortcut.CtrlShiftV;
			WindowSeparator.Text = "-";
			WindowOpenDocumentsMenuItem.Text = "Open Documents";
			// MdiList makes Windows Forms append one entry per open MDI child under this item.
			WindowOpenDocumentsMenuItem.MdiList = true;
			
			HelpMenuItem.Text = "&Help";
			HelpHelpMenuItem.Text = "Help";
			HelpHelpMenuItem.Shortcut = Shortcut.F1;
			HelpSeparatorOne.Text = "-";
			HelpAboutMenuItem.Text = "&About Inventory";
			HelpAboutMenuItem.Shortcut = Shortcut.CtrlA;


			
			//EventHandler Implementations
			FileMenuItem.Popup += new EventHandler(FileClick);
			FileNewMenuItem.Click += new EventHandler(NewClick);
			FileOpenMenuItem.Click += new EventHandler(OpenClick);
			FileSaveMenuItem.Click += new EventHandler(SaveClick);
			FileSaveAsMenuItem.Click += new EventHandler(SaveAsClick);
			FilePublishMenuItem.Click += new EventHandler(PublishClick);
			FileExitMenuItem.Click += new EventHandler(ExitClick);

			OptionsPublishSettingsMenuItem.Click += new EventHandler(PublishSettingsClick);
			
			// These use Popup rather than Click (File's handler is wired the same way just above),
			// so enabled states are recomputed each time the menu opens, before an item can be
			// picked.
			WindowMenuItem.Popup += new EventHandler(WindowClick);
			WindowCascadeMenuItem.Click += new EventHandler(CascadeClick);
			WindowHorizontalMenuItem.Click += new EventHandler(HorizontalClick);
			WindowVerticalMenuItem.Click += new EventHandler(VerticalClick);

			HelpHelpMenuItem.Click += new EventHandler(HelpClick);
			HelpAboutMenuItem.Click += new EventHandler(AboutClick);
			
			//Add Menus and Sub-Menus
			FileMenuItem.MenuItems.Add(FileNewMenuItem);
			// The order of these adds fixes the indexes FileClick relies on: 0 New, 1 Open, 2
			// Save, 3 Save As, 4 separator, 5 Publish, 6 separator, 7 Exit.
			FileMenuItem.MenuItems.Add(FileOpenMenuItem);
			FileMenuItem.MenuItems.Add(FileSaveMenuItem);
			FileMenuItem.MenuItems.Add(FileSaveAsMenuItem);
			FileMenuItem.MenuItems.Add(FileSeparatorOne);
			FileMenuItem.MenuItems.Add(FilePublishMenuItem);
			FileMenuItem.MenuItems.Add(FileSeparatorTwo);
			FileMenuItem.MenuItems.Add(FileExitMenuItem);

			OptionsMenuItem.MenuItems.Add(OptionsPublishSettingsMenuItem);
			
			// Resulting indexes used by WindowClick: 0 Cascade, 1 Tile Horizontal, 2 Tile
			// Vertical, 3 separator, 4 Open Documents.
			WindowMenuItem.MenuItems.Add(WindowCascadeMenuItem);
			WindowMenuItem.MenuItems.Add(WindowHorizontalMenuItem);
			WindowMenuItem.MenuItems.Add(WindowVerticalMenuItem);
			WindowMenuItem.MenuItems.Add(WindowSeparator);
			WindowMenuItem.MenuItems.Add(WindowOpenDocumentsMenuItem);
			
			HelpMenuItem.MenuItems.Add(HelpHelpMenuItem);
			HelpMenuItem.MenuItems.Add(HelpSeparatorOne);
			HelpMenuItem.MenuItems.Add(HelpAboutMenuItem);
			
			MainMenu.MenuItems.Add(FileMenuItem);
			MainMenu.MenuItems.Add(OptionsMenuItem);
			MainMenu.MenuItems.Add(WindowMenuItem);
			MainMenu.MenuItems.Add(HelpMenuItem);

			this.Menu = MainMenu;
		}
		
		
		/// <summary>
		/// Windows Forms needs a single-threaded apartment for common dialogs such as the open and
		/// save dialogs used here.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			Application.Run(new MainForm());
		}
		
		private void FileClick(System.Object sender, EventArgs e)
		{
			MenuItem FileChild = (MenuItem)sender;
			
			// With no children there is nothing to save, save as or publish, so indexes 2, 3, 5
			// and 6 are greyed out while New and Open stay enabled.
			if(this.MdiChildren.Length == 0)
			{
				FileChild.MenuItems[2].Enabled = false;
				FileChild.MenuItems[3].Enabled = false;
				FileChild.MenuItems[5].Enabled = false;
				FileChild.MenuItems[6].Enabled = false;
			}
			else
			{
				// The grid is the only control InitializeInventoryDataGrid adds to a child, so
				// Controls[0] is always it.
				DataGrid DataGrid = (DataGrid)ActiveMdiChild.Controls[0];
				// Stepping the current cell one row down and back ends any cell edit in progress,
				// so the typed value is committed to the bound table before a save writes it out;
				// each move also raises CurrentCellChanged and refreshes the status bar.
				DataGrid.CurrentCell = new DataGridCell(DataGrid.CurrentCell.RowNumber + 1, DataGrid.CurrentCell.ColumnNumber);
				DataGrid.CurrentCell = new DataGridCell(DataGrid.CurrentCell.RowNumber - 1, DataGrid.CurrentCell.ColumnNumber);
				
				// An unsaved grid has no path to save to or publish from, so only Save As (index
				// 3) is enabled for it; a grid with a file path gets Save and Publish too.
				if(ActiveMdiChild.Text == "New Inventory")
				{
					FileChild.MenuItems[2].Enabled = false;
					FileChild.MenuItems[5].Enabled = false;
					FileChild.MenuItems[6].Enabled = false;
				}
				else
				{
					FileChild.MenuItems[2].Enabled = true;
					FileChild.MenuItems[5].Enabled = true;
					FileChild.MenuItems[6].Enabled = true;
				}
				FileChild.MenuItems[3].Enabled = true;
			}

		}
		
		private void OpenClick(System.Object sender, EventArgs e)
		{
			OpenFileDialog Open = new OpenFileDialog();
			Open.Title = "Load LanriVio Inventory File";
			Open.Filter = "XML File (*.xml)|*.xml";
			Open.RestoreDirectory = true;
			
			// The chosen path becomes both the grid's load source and the child's title.
			if(DialogResult.OK == Open.ShowDialog())
			{
				this.InitializeInventoryDataGrid(Open.FileName);
			}
		}
		
		private void NewClick(System.Object sender, EventArgs e)
		{
			// This literal becomes the child's title, which FileClick and SaveAsClick treat as the
			// mark of an unsaved grid.
			this.InitializeInventoryDataGrid("New Inventory");
		}
		
		private void SaveClick(System.Object sender, EventArgs e)
		{
			// Save is only reachable when the title is a file path (FileClick disables it
			// otherwise), so the title is used directly as the target path.
			DataGrid DataGrid = (DataGrid)ActiveMdiChild.Controls[0];
			
			// The grid is bound to a DataView; walking from view to table to DataSet lets WriteXml
			// write the whole set, and the same path is then passed to InventoryXml.Save.
			DataView DataView = (DataView)DataGrid.DataSource;
			DataTable DataTable = DataView.Table;
			DataSet DataSet = DataTable.DataSet;
			DataSet.WriteXml(ActiveMdiChild.Text);
			InventoryXml.Save(ActiveMdiChild.Text);
		}
		
		private void SaveAsClick(System.Object sender, EventArgs e)
		{
			SaveFileDialog SaveAs = new SaveFileDialog();
			SaveAs.DefaultExt = "xml";
			SaveAs.Filter = "XML File (*.xml)|*.xml";
			
			// An unsaved grid starts the dialog with "Inventory" as the name; DefaultExt adds .xml
			// when the user types no extension.
			if(ActiveMdiChild.Text == "New Inventory")
			{
				SaveAs.FileName = "Inventory";
			}
			else
			{
				SaveAs.FileName = ActiveMdiChild.Text;
			}
			
			SaveAs.RestoreDirectory = true;
			
			if(DialogResult.OK == SaveAs.ShowDialog())
			{
				DataGrid DataGrid = (DataGrid)ActiveMdiChild.Controls[0];
			
				DataView DataView = (DataView)DataGrid.DataSource;
				DataTable DataTable = DataView.Table;
				DataSet DataSet = DataTable.DataSet;
				DataSet.WriteXml(SaveAs.FileName);

				InventoryXml.Save(SaveAs.FileName);
				// Retitling the child makes the new path the target of later Save and Publish, and
				// CoordinatesUpdater repaints the status bar because the title appears in it.
				ActiveMdiChild.Text = SaveAs.FileName;
				this.CoordinatesUpdater();
			}
		}
		
		private void PublishClick(System.Object sender, EventArgs e)
		{
			// Passing true opens the dialog in publish mode, so its Ok transforms the active
			// child's file, taken from the title, instead of saving settings.
			Form Publish = new PublishSettingsForm(ActiveMdiChild.Text,true);
			Publish.ShowDialog();
		}
		
		private void ExitClick(System.Object sender, EventArgs e)
		{
			this.Close();
		}
		
		private void PublishSettingsClick(System.Object sender, EventArgs e)
		{
			// A null file with false opens the dialog in settings mode, where Ok writes the fields
			// back.
			Form PublishSettings = new PublishSettingsForm(null,false);
			PublishSettings.ShowDialog();
		}
		
		private void WindowClick(System.Object sender, EventArgs e)
		{
			MenuItem WindowsChild = (MenuItem)sender;
			
			// Cascade and tiling need at least one child; Open Documents (index 4) is enabled only
			// with two or more, since with one child there is no other window to switch to.
			switch(this.MdiChildren.Length)
			{
				case 0:
					WindowsChild.MenuItems[0].Enabled = false;
					WindowsChild.MenuItems[1].Enabled = false;
					WindowsChild.MenuItems[2].Enabled = false;
					WindowsChild.MenuItems[4].Enabled = false;
					break;
				case 1:
					WindowsChild.MenuItems[0].Enabled = true;
					WindowsChild.MenuItems[1].Enabled = true;
					WindowsChild.MenuItems[2].Enabled = true;
					WindowsChild.MenuItems[4].Enabled = false;
					break;
				default:
					WindowsChild.MenuItems[0].Enabled = true;
					WindowsChild.MenuItems[1].Enabled = true;
					WindowsChild.MenuItems[2].Enabled = true;
					WindowsChild.MenuItems[4].Enabled = true;
					break;
			}
		}
		
		private void CascadeClick(System.Object sender, EventArgs e)
		{
			this.LayoutMdi(MdiLayout.Cascade);
		}
		
		private void HorizontalClick(System.Object sender, EventArgs e)
		{
			this.LayoutMdi(MdiLayout.TileHorizontal);
		}
		
		private void VerticalClick(System.Object sender, EventArgs e)
		{
			this.LayoutMdi(MdiLayout.TileVertical);
		}
		
		private void HelpClick(System.Object sender, EventArgs e)
		{
			Process.Start("http://www.lanrivio.com/inventory/");
		}
		
		private void AboutClick(System.Object sender, EventArgs e)
		{
			Form About = new AboutForm();
			About.ShowDialog();
		}
		
		/// <summary>
		/// Runs while a child is closing and is still counted in MdiChildren, so a count of 1 means
		/// the last child is going away and the status text resets; it never cancels the close.
		/// </summary>
		private void StatusbarUpdater(System.Object sender, CancelEventArgs e)
		{
			if(MdiChildren.Length == 1)
			{
				StatusBarPanel.Text = "Nothing Loaded";	
			}
		}
		
		/// <summary>
		/// The parameterless overload serves direct calls, and the EventHandler overload is what
		/// each grid's CurrentCellChanged is wired to; both do the same refresh.
		/// </summary>
		private void CoordinatesUpdater()
		{
			this.InitializeCoordinatesUpdater();
		}
		
		private void CoordinatesUpdater(System.Object sender, EventArgs e)
		{
			this.InitializeCoordinatesUpdater();
		}
		
		/// <summary>
		/// Builds the status text from the active child's title and its grid's current cell, shown
		/// 1-based: cell (0,0) in a child titled stock.xml gives "[stock.xml] [Row: 1, Column: 1]".
		/// It needs an active MDI child.
		/// </summary>
		public void InitializeCoordinatesUpdater()
		{
			Form Form = this.ActiveMdiChild;
			
			DataGrid DataGrid = (DataGrid)ActiveMdiChild.Controls[0];
			
			string CurrentRow = Convert.ToString(DataGrid.CurrentCell.RowNumber + 1);
			string CurrentColumn = Convert.ToString(DataGrid.CurrentCell.ColumnNumber + 1);
			
			StatusBarPanel.Text = "[" + Form.Text + "] [Row: " + CurrentRow + ", Column: " + CurrentColumn + "]";
		}
		
		/// <summary>
		/// Load is either a file path or "New Inventory"; it goes to the InventoryDataGrid
		/// constructor and also becomes the child's title.
		/// </summary>
		public void InitializeInventoryDataGrid(string Load)
		{
			Form Form = new Form();
			DataGrid InventoryDataGrid = new InventoryDataGrid(Load);
			
			Form.MdiParent = this;
			Form.ClientSize = new Size(450,450);
			Form.WindowState = FormWindowState.Maximized;
			Form.Text = Load;
			
			InventoryDataGrid.BorderStyle = BorderStyle.None;
			InventoryDataGrid.CaptionVisible = false;
			InventoryDataGrid.ColumnHeadersVisible = true;
			InventoryDataGrid.RowHeadersVisible = false;
			InventoryDataGrid.Dock = DockStyle.Fill;
			// The handler is subscribed before the CurrentCell assignment below so that this move
			// already updates the status bar.
			InventoryDataGrid.CurrentCellChanged += new EventHandler(this.CoordinatesUpdater);
			
			Form.Controls.Add(InventoryDataGrid);
			// The child is shown before the cell is set, so it is the active child when the status
			// refresh reads ActiveMdiChild.
			Form.Show();
			
			InventoryDataGrid.CurrentCell = new DataGridCell(0,0);
			Form.Closing += new CancelEventHandler(StatusbarUpdater);
			// This explicit refresh covers the case where setting (0,0) raises no
			// CurrentCellChanged because the cell was already (0,0).
			this.CoordinatesUpdater();
		}
	}
}
