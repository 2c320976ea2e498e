/*
 * Rewrites an existing XML file through the embedded Namespaces.xsl stylesheet. The output goes to
 * a .tmp file first, and the original is deleted and replaced only after the transform has
 * succeeded.
 */
using System.IO;
using System.Xml;
using System.Xml.Xsl;
namespace Inventory
{
	public class InventoryXml
	{
		public static void Save(string FileName)
		{
			XmlDocument document=new XmlDocument();
			XmlTextReader reader=new XmlTextReader(InventoryDll.Assembly().GetManifestResourceStream("Namespaces.xsl"));
			XslCompiledTransform transform=new XslCompiledTransform();
			transform.Load(reader);
			reader.Close();
			transform.Transform(FileName,FileName+".tmp");
			File.Delete(FileName);
			File.Move(FileName+".tmp",FileName);
		}
	}
}
