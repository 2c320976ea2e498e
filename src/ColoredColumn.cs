/*
 * Grid text column whose cells are painted with a background color that Background.Fill picks from
 * the cell's own text, both when the cell is drawn and when its edit box is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace Inventory
{
	public class ColoredColumn : System.Windows.Forms.DataGridTextBoxColumn
	{
		protected override void Edit(CurrencyManager Source,
									 int RowNum,
									 Rectangle Bounds,
									 bool ReadOnlyFlag,
									 string InstantText,
									 bool CellIsVisibleFlag)
		{
			this.TextBox.BackColor=Background.Fill(System.Convert.ToString(this.GetColumnValueAtRow(Source,RowNum)));
			// ReadOnlyFlag and CellIsVisibleFlag are replaced by false and true, whatever the grid
			// passes in.
			base.Edit(Source,RowNum,Bounds,false,InstantText,true);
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
			g.DrawString(s,Inventory.Column.Font(),Brushes.Black,Bounds.X+1,Bounds.Y+1);
		}
	}
}
