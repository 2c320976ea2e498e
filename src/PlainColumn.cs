/*
 * Text column whose edit box takes the Background.Fill() colour and always opens editable and
 * visible, whatever read-only and visibility flags the grid passes.
 */
namespace Inventory
{
	using System.Drawing;
	using System.Windows.Forms;
	
	public class PlainColumn : DataGridTextBoxColumn
	{
		protected override void Edit(CurrencyManager Source,
		                             int RowNum,
		                             Rectangle Bounds,
		                             bool ReadOnlyFlag,
		                             string InstantText,
		                             bool CellIsVisibleFlag)
		{
			this.TextBox.BackColor = Background.Fill();
			base.Edit(Source,RowNum,Bounds,false,InstantText,true);
		}
	}
}
