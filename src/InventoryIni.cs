/*
 * Gets or sets the text of the root element's child at a given position in Inventory.ini. The file
 * is reloaded on every call and saved after each set.
 */
using System.Xml;
namespace Inventory
{
	public class InventoryIni
	{
		public static string Settings(int Node)
		{
			XmlDocument load=new XmlDocument();
			load.Load("Inventory.ini");
			return load.DocumentElement.ChildNodes[Node].InnerText;
		}
		public static void Settings(int Node, string Value)
		{
			XmlDocument save=new XmlDocument();
			save.Load("Inventory.ini");
			save.DocumentElement.ChildNodes[Node].InnerText=Value;
			save.Save("Inventory.ini");
		}
	}
}
