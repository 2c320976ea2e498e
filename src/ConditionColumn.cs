/*
 * Grid column that edits a condition through a drop-down list instead of a text box. Edit lays the
 * ConditionComboBox over the hidden cell text box and hooks the grid's Scroll event. A committed
 * selection sets Editing, and then LeaveComboBox or Commit writes the chosen text back to the row
 * that Edit saved. Cells and list entries are filled with the color Background.Fill gives for
 * their text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace Inventory
{
	public class ConditionColumn : System.Windows.Forms.DataGridTextBoxColumn
	{
		public ConditionComboBox ConditionComboBox;
		/// <summary>
		/// Saved by Edit so that LeaveComboBox can still write to the edited row after focus has
		/// moved away.
		/// </summary>
		private CurrencyManager CurrencyManager;
		private int RowNum;
		/// <summary>
		/// True only between a committed selection and the write that consumes it, so a plain focus
		/// change never rewrites the cell.
		/// </summary>
		private bool Editing;
		public ConditionColumn():base()
		{
			CurrencyManager=null;
			Editing=false;
			this.ConditionComboBox=new ConditionComboBox();
			this.ConditionComboBox.DrawMode=DrawMode.OwnerDrawFixed;
			this.ConditionComboBox.DrawItem+=new DrawItemEventHandler(this.OnDrawItem);
			this.ConditionComboBox.DropDownStyle=ComboBoxStyle.DropDownList;
			this.ConditionComboBox.Leave+=new System.EventHandler(this.LeaveComboBox);
			this.ConditionComboBox.SelectionChangeCommitted+=new System.EventHandler(this.SelectionChangeCommit);
		}
		/// <summary>
		/// Hides the list on scroll, because the combo box is placed only once in Edit and would
		/// otherwise stay where the cell used to be.
		/// </summary>
		private void HandleScroll(Object sender, EventArgs e)
		{
			if(this.ConditionComboBox.Visible)
			{
				this.ConditionComboBox.Hide();
			}
		}
		private void SelectionChangeCommit(Object sender, EventArgs e)
		{
			Editing=true;
			// Reports to the grid that the cell is being edited, so the grid commits it when
			// editing ends.
			base.ColumnStartedEditing((Control)sender);				
		}
		private void LeaveComboBox(Object sender, EventArgs e)
		{
			if(Editing)
			{
				this.SetColumnValueAtRow(CurrencyManager,RowNum,this.ConditionComboBox.Text);
				Editing=false;
				this.Invalidate();
			}
			this.ConditionComboBox.Hide();
			// Takes off the handler that Edit added, so handlers do not pile up on the grid.
			this.DataGridTableStyle.DataGrid.Scroll-=new System.EventHandler(this.HandleScroll);
		}
		protected override void SetColumnValueAtRow(CurrencyManager Source, int RowNum, Object value)				
		{
			// The value argument is ignored: the stored value is always the text of the combo
			// box's selected item.
			base.SetColumnValueAtRow(Source,RowNum,this.ConditionComboBox.SelectedItem.ToString());					
		}
		protected override Object GetColumnValueAtRow(CurrencyManager Source, int RowNum)				
		{
			return System.Convert.ToString(base.GetColumnValueAtRow(Source,RowNum));
		}
		protected override void Edit(CurrencyManager Source,int _RowNum,Rectangle Bounds,bool ReadOnlyFlag,string InstantText,bool CellIsVisibleFlag)
		{
			base.Edit(Source,_RowNum,Bounds,ReadOnlyFlag,InstantText,CellIsVisibleFlag);
			RowNum=_RowNum;
			CurrencyManager=Source;
			Point p=this.TextBox.Location;
			p.X-=3;
			p.Y-=3;
			this.ConditionComboBox.Location=p;
			this.ConditionComboBox.Parent=this.TextBox.Parent;
			this.ConditionComboBox.Size=new Size(this.TextBox.Size.Width+3,this.ConditionComboBox.Size.Height);
			// FindStringExact returns -1 when the cell text matches no entry, which leaves the
			// list with nothing selected.
			this.ConditionComboBox.SelectedIndex=this.ConditionComboBox.FindStringExact(this.TextBox.Text);
			this.TextBox.Visible=false;
			this.ConditionComboBox.Visible=true;
			this.ConditionComboBox.BringToFront();
			this.ConditionComboBox.Focus();
			this.DataGridTableStyle.DataGrid.Scroll+=new System.EventHandler(this.HandleScroll);
		}
		/// <summary>
		/// Writes the list text only if a selection was committed, and reports success in every
		/// case.
		/// </summary>
		protected override Boolean Commit(CurrencyManager Source, int rowNum)
		{
			if(Editing)
			{
				Editing=false;
				SetColumnValueAtRow(Source,RowNum,this.ConditionComboBox.Text);
			}
			return true;
		}
		protected override void Paint(Graphics g,
									  Rectangle Bounds,
									  CurrencyManager Source,
									  int RowNum,
									  Brush BackBrush,
									  Brush ForeBrush,
									  Boolean AlignToRight)
		{
			string s=System.Convert.ToString(GetColumnValueAtRow(Source,RowNum));
			using(SolidBrush brush=new SolidBrush(Background.Fill(s)))
			{
				g.FillRectangle(brush,Bounds);
			}
			g.DrawString(s,Inventory.Column.Font(),Brushes.Black,Bounds.X,Bounds.Y);
		}
		private void OnDrawItem(object sender, DrawItemEventArgs e)
		{
			try
			{
				// e.Index is -1 when there is no item to draw; the indexer then throws, and that
				// area is left unpainted.
				string s=System.Convert.ToString(ConditionComboBox.Items[e.Index]);
				using(SolidBrush brush=new SolidBrush(Background.Fill(s)))
				{
					e.Graphics.FillRectangle(brush, e.Bounds); 
				}
				e.Graphics.DrawString(s, e.Font, Brushes.Black, e.Bounds);
			}
			catch(System.ArgumentOutOfRangeException)
			{
			}
		}
	}
}
