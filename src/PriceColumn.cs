/*
 * Price column whose edits are capped at five characters; it paints each cell with the
 * Background.Fill() colour and a "$" before the value.
 */
namespace Inventory
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	
	public class PriceColumn : DataGridTextBoxColumn
	{
		protected override void Edit(CurrencyManager Source,
		                             int RowNum,
		                             Rectangle Bounds,
		                             bool ReadOnlyFlag,
		                             string InstantText,
		                             bool CellIsVisibleFlag)
		{
			// Five characters fit values such as "12.50" or "99999"; the read-only flag the grid
			// passes is replaced with false.
			this.TextBox.MaxLength = 5;
			base.Edit(Source,RowNum,Bounds,false,InstantText,true);
		}
		
		protected override void Paint(Graphics g,Rectangle Bounds,CurrencyManager Source,int RowNum,Brush BackBrush,Brush ForeBrush,bool AlignToRight)
		{
			using(SolidBrush Brush = new SolidBrush(Background.Fill()))
			{
				g.FillRectangle(Brush,Bounds);
			}
			// The supplied brushes and AlignToRight are ignored, so text is always black,
			// left-aligned and inset by 1 pixel.
			g.DrawString("$" + Convert.ToString(this.GetColumnValueAtRow(Source,RowNum)),Column.Font(),Brushes.Black,Bounds.X + 1,Bounds.Y + 1);
		}
	}
}
