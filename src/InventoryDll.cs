/*
 * Loads Inventory.dll by path on every call so that its embedded resources can be read.
 */
using System.Reflection;
using System.Xml.Xsl;
namespace Inventory
{
	public class InventoryDll
	{
		public static Assembly Assembly()
		{
			return System.Reflection.Assembly.LoadFrom("Inventory.dll");
		}
	}
}
