/*
 * A dialog that edits five seller settings kept in Inventory.ini and, in publish mode, turns an
 * inventory XML file into an HTML page through an XSL stylesheet. The constructor creates
 * Inventory.ini from an embedded copy when the file is missing, fills each text box from
 * InventoryIni.Settings, and attaches Ok to one of two handlers depending on the publish flag. In
 * settings mode Ok writes the boxes back. In publish mode Ok puts the box values into named
 * stylesheet variables, compiles the stylesheet and transforms FileToPublish into a sibling .html
 * file, without saving the boxes.
 */
namespace Inventory
{
	using System;
	using System.IO;
	using System.Xml;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Xml.Xsl;
	
	public class PublishSettingsForm : Form
	{
		public TextBox NameTextBox;
		public TextBox EMailTextBox;
		public TextBox PaymentTextBox;
		public TextBox ShippingTextBox;
		public TextBox StyleSheetTextBox;
		
		/// <summary>
		/// Path of the inventory XML to publish; it is null in settings mode, where nothing reads
		/// it.
		/// </summary>
		public string FileToPublish;
		
		public PublishSettingsForm(string s, bool publish)
		{
			FileToPublish = s;
			
			// The path is relative, so the file is checked and created in the current working
			// directory; the embedded default is parsed as XML and saved out.
			if(!File.Exists("Inventory.ini"))
			{
				XmlDocument PublishSettingsXml = new XmlDocument();
				PublishSettingsXml.Load(InventoryDll.Assembly().GetManifestResourceStream("Inventory.ini"));
				PublishSettingsXml.Save(@"Inventory.ini");
			}
			
			this.Text = "Publish Settings";
			this.Icon = new Icon(InventoryDll.Assembly().GetManifestResourceStream("lanrivio.ico"),16,16);
			this.AutoScaleBaseSize = new Size(5,13);
			this.ClientSize = new Size(235,220);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;

			Label NameLabel = new Label();
			Label EMailLabel = new Label();
			Label PaymentLabel = new Label();
			Label ShippingLabel = new Label();
			Label StyleSheetLabel = new Label();
			NameTextBox = new TextBox();
			EMailTextBox = new TextBox();
			PaymentTextBox = new TextBox();
			ShippingTextBox = new TextBox();
			StyleSheetTextBox = new TextBox();
			
			NameLabel.Location = new Point(5,10);
			NameLabel.Size = new Size(70,20);
			NameLabel.Text = "My Name is ";
			
			NameTextBox.Location = new Point(75,5);
			NameTextBox.Size = new Size(150,50);
			// Settings slots: 0 name, 1 email, 2 payment, 3 shipping, 4 stylesheet. OkSaveClick
			// writes them back in the same order.
			NameTextBox.Text = InventoryIni.Settings(0);
			
			EMailLabel.Location = new Point(5,40);
			EMailLabel.Size = new Size(70,20);
			EMailLabel.Text = "My email is ";
			
			EMailTextBox.Location = new Point(75,35);
			EMailTextBox.Size = new Size(150,50);
			EMailTextBox.Text = InventoryIni.Settings(1);

			PaymentLabel.Location = new Point(5,70);
			PaymentLabel.Size = new Size(70,20);
			PaymentLabel.Text = "I accept ";
			
			PaymentTextBox.Location = new Point(75,65);
			PaymentTextBox.Size = new Size(150,50);
			PaymentTextBox.Text = InventoryIni.Settings(2);

			ShippingLabel.Location = new Point(5,100);
			ShippingLabel.Size = new Size(70,20);
			ShippingLabel.Text = "I ship via ";
			
			ShippingTextBox.Location = new Point(75,95);
			ShippingTextBox.Size = new Size(150,50);
			ShippingTextBox.Text = InventoryIni.Settings(3);

			StyleSheetLabel.Location = new Point(5,130);
			StyleSheetLabel.Size = new Size(70,20);
			StyleSheetLabel.Text = "Stylesheet";
			
			StyleSheetTextBox.Location = new Point(75,125);
			StyleSheetTextBox.Size = new Size(150,50);
			StyleSheetTextBox.Text = InventoryIni.Settings(4);

			Button BrowseButton = new Button();
			BrowseButton.Location = new Point(5,155);
			BrowseButton.Text = "Browse";
			BrowseButton.Click += new EventHandler(BrowseClick);

			Button DefaultButton = new Button();
			DefaultButton.Location = new Point(80,155);
			DefaultButton.Text = "Default";
			DefaultButton.Click += new EventHandler(DefaultClick);

			
			Button OkButton = new Button();
			Button CancelButton = new Button();

			OkButton.Location = new Point(75,190);
			OkButton.Text = "Ok";
			
			// Exactly one handler is attached: OkSaveClick in settings mode, OkPublishClick in
			// publish mode.
			if(!publish)
			{
				OkButton.Click += new EventHandler(OkSaveClick);
			}
			
			if(publish)
			{
				OkButton.Click += new EventHandler(OkPublishClick);
			}
			
			CancelButton.Location = new Point(150,190);
			CancelButton.Text = "Cancel";
			CancelButton.Click += new EventHandler(CancelClick);
			
			// AcceptButton and CancelButton let Enter and Escape trigger Ok and Cancel.
			AcceptButton = OkButton;
			this.CancelButton = CancelButton;
			
			this.Controls.Add(NameLabel);
			this.Controls.Add(EMailLabel);
			this.Controls.Add(PaymentLabel);
			this.Controls.Add(ShippingLabel);
			this.Controls.Add(StyleSheetLabel);
			this.Controls.Add(NameTextBox);
			this.Controls.Add(EMailTextBox);
			this.Controls.Add(PaymentTextBox);
			this.Controls.Add(ShippingTextBox);
			this.Controls.Add(StyleSheetTextBox);
			this.Controls.Add(BrowseButton);
			this.Controls.Add(DefaultButton);
			this.Controls.Add(OkButton);
			this.Controls.Add(CancelButton);

		}
		
		void BrowseClick(System.Object sender, EventArgs e)
		{
			OpenFileDialog Open = new OpenFileDialog();
			Open.Title = "Select Stylesheet";
			Open.Filter = "XSL File (*.xsl)|*.xsl";
			Open.RestoreDirectory = true;
			
			if(DialogResult.OK == Open.ShowDialog())
			{
				StyleSheetTextBox.Text = Open.FileName;
			}
			Open.Dispose();
		}
		
		void DefaultClick(System.Object sender, EventArgs e)
		{
			// "default" is a marker that OkPublishClick reads as a request for the embedded
			// Inventory.xsl.
			StyleSheetTextBox.Text = "default";
		}
		
		void OkSaveClick(System.Object sender, EventArgs e)
		{
			// Each box goes to the same slot it was read from in the constructor; storing the
			// values is left to InventoryIni.Settings.
			InventoryIni.Settings(0,NameTextBox.Text);
			InventoryIni.Settings(1,EMailTextBox.Text);
			InventoryIni.Settings(2,PaymentTextBox.Text);
			InventoryIni.Settings(3,ShippingTextBox.Text);
			InventoryIni.Settings(4,StyleSheetTextBox.Text);
			
			this.Close();
		}
		
		void OkPublishClick(System.Object sender, EventArgs e)
		{
			// Drops the last four characters, meant to be the .xml extension the open dialog
			// filters for: stock.xml becomes stock, and the output is written to stock.html.
			string NewFileName = FileToPublish.Substring(0,FileToPublish.Length - 4);
			
			XmlDocument InventoryXmlDocument = new XmlDocument();
			// With a null resolver, loading does not fetch external DTDs or entities.
			InventoryXmlDocument.XmlResolver = null;
			XmlDocument StyleSheetXml = new XmlDocument();
			StyleSheetXml.XmlResolver = null;
			XslCompiledTransform Transform = new XslCompiledTransform();
			
			// The inventory document supplies only its NameTable below; Transform reads
			// FileToPublish from disk again.
			InventoryXmlDocument.Load(FileToPublish);
			
			if(StyleSheetTextBox.Text == "default")
			{
				StyleSheetXml.Load(InventoryDll.Assembly().GetManifestResourceStream("Inventory.xsl"));
			}
			else
			{
				// Any failure to load the chosen stylesheet falls back, without notice, to the
				// embedded one.
				try
				{
					StyleSheetXml.Load(StyleSheetTextBox.Text);
				}
				catch(Exception)
				{
					StyleSheetXml.Load(InventoryDll.Assembly().GetManifestResourceStream("Inventory.xsl"));
				}
			}
			
			// Of these prefixes only xsl is used by the queries below, and it must map to the XSLT
			// namespace for the variables to be found.
			XmlNamespaceManager NamespaceManager = new XmlNamespaceManager(InventoryXmlDocument.NameTable);
			NamespaceManager.AddNamespace("am","http://www.lanrivio.com/");
			NamespaceManager.AddNamespace("db","http://www.lanrivio.com/database");
			NamespaceManager.AddNamespace("inv","http://www.lanrivio.com/inventory");
			NamespaceManager.AddNamespace("xsl","http://www.w3.org/1999/XSL/Transform");
			NamespaceManager.AddNamespace(String.Empty,"http://www.w3.org/1999/xhtml");
			
			XmlElement Root = StyleSheetXml.DocumentElement;
			
			// Every xsl:variable with a matching name anywhere in the stylesheet has its content
			// replaced by the field's text, so the values reach the output as constants; a
			// stylesheet without these variables is still transformed, just without them.
			foreach(XmlElement Variable in Root.SelectNodes("//xsl:variable[@name='Name']",NamespaceManager))
			{
				Variable.InnerText = NameTextBox.Text;
			}
			foreach(XmlElement Variable in Root.SelectNodes("//xsl:variable[@name='EMail']",NamespaceManager))
			{
				Variable.InnerText = EMailTextBox.Text;
			}
			foreach(XmlElement Variable in Root.SelectNodes("//xsl:variable[@name='Payment']",NamespaceManager))
			{
				Variable.InnerText = PaymentTextBox.Text;
			}
			foreach(XmlElement Variable in Root.SelectNodes("//xsl:variable[@name='Shipping']",NamespaceManager))
			{
				Variable.InnerText = ShippingTextBox.Text;
			}
			foreach(XmlElement Variable in Root.SelectNodes("//xsl:variable[@name='Date']",NamespaceManager))
			{
				// The date variable gets today's local date as full month name, unpadded day and
				// four-digit year.
				Variable.InnerText = DateTime.Today.ToString("MMMM d, yyyy");
			}
			
			// Compiles the edited in-memory document, so the injected values apply without
			// changing the stylesheet file.
			Transform.Load(StyleSheetXml,null,null);
			Transform.Transform(FileToPublish,NewFileName + ".html");
			
			this.Close();
		}
		
		void CancelClick(System.Object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
