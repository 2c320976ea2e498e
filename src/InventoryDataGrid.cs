/*
 * Grid that loads an inventory XML document into a DataSet and shows it through a table style with
 * one column style per field. The constructor transforms the source through an embedded stylesheet
 * into memory and reads the result. It then rebuilds the computed Total column and binds a
 * DataView that forbids new rows. Key-press handlers limit the quantity and price boxes, and a
 * ColumnChanging handler turns each proposed Price into a decimal or flags the row.
 */
using System;
using System.Reflection;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Xml;
using System.Xml.Xsl;
namespace Inventory
{
	public class InventoryDataGrid : System.Windows.Forms.DataGrid
	{
		public InventoryDataGrid(string FileToOpen)
		{
			DataSet dataset=new DataSet();
			DataGridTableStyle dgts=new DataGridTableStyle();
			XmlDocument document=new XmlDocument();
			// With no resolver, the document does not fetch external resources such as DTDs while
			// loading.
			document.XmlResolver=null;
			XmlTextReader reader=new XmlTextReader(InventoryDll.Assembly().GetManifestResourceStream("XmlId.xsl"));
			XslCompiledTransform transform=new XslCompiledTransform();
			transform.Load(reader);
			reader.Close();
			MemoryStream stream=new MemoryStream();
			// The literal name "New Inventory" selects the template embedded in the assembly
			// instead of a file on disk.
			if(FileToOpen=="New Inventory")
			{
				document.Load(InventoryDll.Assembly().GetManifestResourceStream("New Inventory.xml"));
				transform.Transform(document,null,stream);
				// The stream is rewound because the transform leaves its position at the end of
				// the output.
				stream.Seek(0,SeekOrigin.Begin);
				dataset.ReadXml(stream);
			}
			else
			{
				document.Load(FileToOpen);
				transform.Transform(document,null,stream);
				stream.Seek(0,SeekOrigin.Begin);
				dataset.ReadXml(stream);
			}
			// A saved Total column is dropped so that it can be recreated as a computed one. This
			// test needs the table to have at least ten columns.
			if(dataset.Tables[0].Columns[9].ColumnName=="Total")
			{
				dataset.Tables[0].Columns.RemoveAt(9);
			}
			DataColumn dc=new DataColumn();
			dc.ColumnName="Total";
			dc.Caption="Total";
			dc.Prefix="inv";
			dc.Namespace="http://www.cardcollection.example/inventory";
			dc.ColumnMapping=MappingType.Element;
			dc.DataType=System.Type.GetType("System.Decimal");
			// For example, Have 5, Keep 2 and Price 1.50 give 4.50; the total turns negative when
			// Keep exceeds Have.
			dc.Expression="(Convert(Have, System.Int32) - Convert(Keep, System.Int32)) * Convert(Price, System.Decimal)";
			dataset.Tables[0].Columns.Add(dc);
			// Renamed to card so that it matches the table style's MappingName, which is what
			// makes the column styles apply.
			dataset.Tables[0].TableName="card";
			dataset.Tables[0].ColumnChanging+=new DataColumnChangeEventHandler(InventoryColumnChange);
			dgts.MappingName="card";
			dgts.AllowSorting=true;
			dgts.RowHeadersVisible=false;
			dgts.DataGrid=this;
			DataGridTextBoxColumn dgtbc;
			dgtbc=new PlainColumn();
			dgtbc.MappingName=dataset.Tables[0].Columns[0].ColumnName;
			dgtbc.HeaderText=dgtbc.MappingName;
			dgtbc.Width=200;
			dgtbc.ReadOnly=true;
			dgts.GridColumnStyles.Add(dgtbc);
			dgtbc=new ColoredColumn();
			dgtbc.MappingName=dataset.Tables[0].Columns[1].ColumnName;
			dgtbc.HeaderText=dgtbc.MappingName;
			dgtbc.Width=80;
			dgtbc.ReadOnly=true;
			dgts.GridColumnStyles.Add(dgtbc);
			dgtbc=new ColoredColumn();
			dgtbc.MappingName=dataset.Tables[0].Columns[2].ColumnName;
			dgtbc.HeaderText=dgtbc.MappingName;
			dgtbc.Width=65;
			dgtbc.ReadOnly=true;
			dgts.GridColumnStyles.Add(dgtbc);
			dgtbc=new PlainColumn();
			dgtbc.MappingName=dataset.Tables[0].Columns[3].ColumnName;
			dgtbc.HeaderText=dgtbc.MappingName;
			dgtbc.Width=150;
			dgtbc.ReadOnly=true;
			dgts.GridColumnStyles.Add(dgtbc);
			dgtbc=new PlainColumn();
			dgtbc.MappingName=dataset.Tables[0].Columns[4].ColumnName;
			dgtbc.HeaderText=dgtbc.MappingName;
			dgtbc.Width=65;
			dgtbc.ReadOnly=true;
			dgts.GridColumnStyles.Add(dgtbc);
			dgtbc=new QuantityColumn();
			dgtbc.MappingName=dataset.Tables[0].Columns[5].ColumnName;
			dgtbc.HeaderText=dgtbc.MappingName;
			dgtbc.Width=40;
			dgtbc.TextBox.KeyPress+=new KeyPressEventHandler(QuantityKeyPress);
			dgts.GridColumnStyles.Add(dgtbc);
			dgtbc=new QuantityColumn();
			dgtbc.MappingName=dataset.Tables[0].Columns[6].ColumnName;
			dgtbc.HeaderText=dgtbc.MappingName;
			dgtbc.Width=40;
			dgtbc.TextBox.KeyPress+=new KeyPressEventHandler(QuantityKeyPress);
			dgts.GridColumnStyles.Add(dgtbc);
			dgtbc=new ConditionColumn();
			dgtbc.MappingName=dataset.Tables[0].Columns[7].ColumnName;
			dgtbc.HeaderText=dgtbc.MappingName;
			dgtbc.Width=60;
			dgts.GridColumnStyles.Add(dgtbc);
			dgtbc=new PriceColumn();
			dgtbc.MappingName=dataset.Tables[0].Columns[8].ColumnName;
			dgtbc.HeaderText=dgtbc.MappingName;
			dgtbc.Width=50;
			dgtbc.TextBox.KeyPress+=new KeyPressEventHandler(PriceKeyPress);
			dgts.GridColumnStyles.Add(dgtbc);
			dgtbc=new TotalColumn();
			// Index 10 is the newly added Total only when the table held exactly ten columns
			// before the append; index 9 is then the remaining column, shown at zero width.
			dgtbc.MappingName=dataset.Tables[0].Columns[10].ColumnName;
			dgtbc.HeaderText=dgtbc.MappingName;
			dgtbc.Width=75;
			dgts.GridColumnStyles.Add(dgtbc);
			dgtbc=new DataGridTextBoxColumn();
			dgtbc.MappingName=dataset.Tables[0].Columns[9].ColumnName;
			dgtbc.HeaderText=dgtbc.MappingName;
			dgtbc.ReadOnly=true;
			dgtbc.Width=0;
			dgts.GridColumnStyles.Add(dgtbc);
			TableStyles.Add(dgts);
			DataView view=new DataView(dataset.Tables[0]);
			view.AllowNew=false;
			DataSource=view;
		}
		private void QuantityKeyPress(object sender, KeyPressEventArgs e)
		{
			switch(e.KeyChar)
			{
				// Only backspace and typed digits pass; Enter and every other character are
				// swallowed.
				case '\r':	e.Handled=true;	break;
				case '\b':	break;
				case '0':	break;
				case '1':	break;
				case '2':	break;
				case '3':	break;
				case '4':	break;
				case '5':	break;
				case '6':	break;
				case '7':	break;
				case '8':	break;
				case '9':	break;
				default:	e.Handled=true;	break;
			}
		}
		private void PriceKeyPress(object sender, KeyPressEventArgs e)
		{
			switch(e.KeyChar)
			{
				case '\r':	e.Handled=true;	break;
				case '\b':	break;
				// Unlike quantities, a dot is allowed. Repeated dots still get through and are
				// caught by InventoryColumnChange.
				case '.':	break;
				case '0':	break;
				case '1':	break;
				case '2':	break;
				case '3':	break;
				case '4':	break;
				case '5':	break;
				case '6':	break;
				case '7':	break;
				case '8':	break;
				case '9':	break;
				default:	e.Handled=true;	break;
			}
		}
		private void InventoryColumnChange(object sender, DataColumnChangeEventArgs e)
		{
			if(e.Column.ColumnName.Equals("Price"))
			{
				try
				{
					// A value that parses replaces the proposal and clears every error on the row.
					// For example, "1.2.3" fails, so the row gets Price Error and 0.00 is stored.
					e.ProposedValue=Convert.ToDecimal(e.ProposedValue.ToString());
					e.Row.ClearErrors();
				}
				catch(System.Exception)
				{
					e.Row.SetColumnError(e.Column,"Price Error");
					e.ProposedValue="0.00";
				}
			}
		}
	}
}
