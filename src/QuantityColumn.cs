/*
 * Quantity column whose edit box takes at most five characters and always opens editable and
 * visible, whatever flags the grid passes.
 */
namespace Inventory
{
	using System.Drawing;
	using System.Windows.Forms;
	
	public class QuantityColumn : DataGridTextBoxColumn
	{
		protected override void Edit(CurrencyManager Source,
		                             int RowNum,
		                             Rectangle Bounds,
		                             bool ReadOnlyFlag,
		                             string InstantText,
		                             bool CellIsVisibleFlag)
		{
			this.TextBox.MaxLength = 5;
			base.Edit(Source,RowNum,Bounds,false,InstantText,true);
		}
	}
}
