/*
 * Builds a fixed-size, screen-centered about dialog entirely in its constructor. The dialog holds
 * an icon picture, a three-line text label and one button that closes the form. The application
 * icon is read from the same embedded resource name twice: once for the title bar and once for the
 * picture.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace Inventory
{
	public class AboutForm : System.Windows.Forms.Form
	{
		public AboutForm()
		{
			// Sized 16 by 16 for the title bar.
			this.Icon=new Icon(InventoryDll.Assembly().GetManifestResourceStream("ani-mayhem.ico"),16,16);
			this.Text="About Ani-Mayhem: Inventory";
			this.AutoScaleBaseSize=new System.Drawing.Size(5,13);
			this.ClientSize=new System.Drawing.Size(225,95);
			this.MaximizeBox=false;
			this.MinimizeBox=false;
			this.SizeGripStyle=System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition=System.Windows.Forms.FormStartPosition.CenterScreen;
			this.FormBorderStyle=System.Windows.Forms.FormBorderStyle.FixedDialog;
			System.Windows.Forms.Button ok=new System.Windows.Forms.Button();
			ok.Location=new System.Drawing.Point(80,58);
			ok.Text="Ok";
			ok.Click+=new System.EventHandler(this.OkClick);
			System.Windows.Forms.PictureBox picture=new System.Windows.Forms.PictureBox();
			picture.Image=new Icon(InventoryDll.Assembly().GetManifestResourceStream("ani-mayhem.ico"),32,32).ToBitmap();
			picture.Location=new System.Drawing.Point(16,16);
			picture.Size=new System.Drawing.Size(32,32);
			picture.SizeMode=System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			System.Windows.Forms.Label text=new System.Windows.Forms.Label();
			text.Location=new System.Drawing.Point(50,8);
			text.Size=new System.Drawing.Size(200,50);
			text.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
			text.Text=" Version 1.0 \n Copyright 2007-2001 \n Jordan Vale";
			// Setting the button as both accept and cancel button lets Enter and Escape close the
			// dialog, just as a click does.
			this.AcceptButton=ok;
			this.CancelButton=ok;
			this.Controls.Add(picture);
			this.Controls.Add(text);
			this.Controls.Add(ok);
		}
		private void OkClick(System.Object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
