/*
 * Drop-down preloaded with five fixed condition names. Its WndProc drops every message with code
 * 0x101 and passes all others to the base ComboBox.
 */
using System.Windows.Forms;
namespace Inventory
{
	public class ConditionComboBox : ComboBox
	{
		public ConditionComboBox():base()
		{
			Items.Add("Mint");
			Items.Add("Near Mint");
			Items.Add("Fine");
			Items.Add("Good");
			Items.Add("Poor");
		}
		protected override void WndProc(ref Message theMessage)
		{
			if(theMessage.Msg==0x101)
			{
			}
			else
			{
				base.WndProc(ref theMessage);
			}
		}
	}
}
