/*
 * Read-only total column that shows each value with a "$" prefix and colours the cell through
 * Background.Fill(decimal) of that value, both when painting and when its edit box opens.
 */
namespace Inventory
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	
	public class TotalColumn : DataGridTextBoxColumn
	{
		protected override void Edit(CurrencyManager Source,
		                             int RowNum,
		                             Rectangle Bounds,
		                             bool ReadOnlyFlag,
		                             string InstantText,
		                             bool CellIsVisibleFlag)
		{
			string TotalValue = Convert.ToString(this.GetColumnValueAtRow(Source,RowNum));
			this.TextBox.BackColor = Background.Fill(Convert.ToDecimal(TotalValue));
			// base.Edit fills the box with the raw value, so the text is replaced with the "$"
			// form afterwards and fully selected; setting ReadOnly also marks the whole column
			// read-only.
			base.Edit(Source,RowNum,Bounds,true,InstantText,true);
			base.TextBox.Text = "$" + TotalValue;
			base.TextBox.SelectionStart = 0;
			base.TextBox.SelectionLength = base.TextBox.Text.Length;
			base.ReadOnly = true;
		}
		
		protected override void Paint(Graphics g,Rectangle Bounds,CurrencyManager Source,int RowNum,Brush BackBrush,Brush ForeBrush,bool AlignToRight)
		{
			// Paint repeats Edit's colouring, so the cell looks the same whether it is being
			// edited or not.
			string TotalValue = Convert.ToString(this.GetColumnValueAtRow(Source,RowNum));
			using(SolidBrush Brush = new SolidBrush(Background.Fill(Convert.ToDecimal(TotalValue))))
			{
				g.FillRectangle(Brush,Bounds);
			}
			g.DrawString("$" + TotalValue,Column.Font(),Brushes.Black,Bounds.X + 1,Bounds.Y + 1);
		}
	}
}
