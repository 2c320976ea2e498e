/*
 * Exercises the Publish Settings dialog and File > Publish through the Window helper. Settings
 * that are typed and accepted are stored in Inventory.ini and read back by a new
 * PublishSettingsForm. Publish saves a one-card inventory first, because the page is written next
 * to the saved file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Inventory.Tests
{
	public class PublishTests
	{
		/// <summary>
		/// Types the seller's settings and the given stylesheet into the Publish Settings form,
		/// then clicks Ok.
		/// </summary>
		static void TypeAndAccept(Form Dialog, string StyleSheet)
		{
			PublishSettingsForm Settings = (PublishSettingsForm)Dialog;
			Settings.NameTextBox.Text = "Ann Seller";
			Settings.EMailTextBox.Text = "ann@example.com";
			Settings.PaymentTextBox.Text = "Money order";
			Settings.ShippingTextBox.Text = "Post";
			Settings.StyleSheetTextBox.Text = StyleSheet;
			Window.Accept(Dialog);
		}

		[Fact]
		public void SettingsOkStoresWhatWasTypedAndCancelStoresNothing()
		{
			// Removing the stored settings makes the dialog start from its defaults, whose
			// stylesheet is the text "default".
			File.Delete("Inventory.ini");
			using(Window Window = new Window())
			{
				string FirstStyleSheet = null;
				Window.Click(Window.Menu(1, 0), Dialog =>
				{
					FirstStyleSheet = ((PublishSettingsForm)Dialog).StyleSheetTextBox.Text;
					TypeAndAccept(Dialog, "/home/ann/Page.xsl");
				});
				Assert.Equal("default", FirstStyleSheet);
				Window.Click(Window.Menu(1, 0), Dialog =>
				{
					((PublishSettingsForm)Dialog).NameTextBox.Text = "Someone Else";
					((Button)Dialog.CancelButton).PerformClick();
				});
				// A fresh form shows what was stored, which proves that Ok kept the first values
				// and Cancel discarded the changed name.
				PublishSettingsForm Shown = new PublishSettingsForm(null, false);
				Assert.Equal(new[] { "Ann Seller", "ann@example.com", "Money order", "Post", "/home/ann/Page.xsl" }, new[] { Shown.NameTextBox.Text, Shown.EMailTextBox.Text, Shown.PaymentTextBox.Text, Shown.ShippingTextBox.Text, Shown.StyleSheetTextBox.Text });
				Shown.Dispose();
			}
		}

		/// <summary>
		/// Saves a new inventory with one card typed in, publishes it through the given
		/// stylesheet setting, and gives back the page written beside the saved file.
		/// </summary>
		static string Publish(string StyleSheet)
		{
			string Path = System.IO.Path.Combine(DocumentTests.NewFolder(), "Cards.xml");
			using(Window Window = new Window())
			{
				Window.SaveNewAs(Path);
				Window.Click(Window.Menu(0, 5), Dialog => TypeAndAccept(Dialog, StyleSheet));
			}
			// ChangeExtension turns Cards.xml into Cards.html in the same folder.
			return File.ReadAllText(System.IO.Path.ChangeExtension(Path, "html"));
		}

		[Fact]
		public void PublishWritesThePageBesideTheSavedFileWithTheSettings()
		{
			string Page = Publish("default");
			// The page must carry the typed card with prices as dollar amounts, 1.50 becoming
			// $1.50 and the total $4.50. It must also carry every seller setting and today's date
			// written as month name, day and year.
			foreach(string Shown in new[] { "Lantern Keeper", "Quiet Harbour", "Good", "$1.50", "$4.50", "Ann Seller", "ann@example.com", "Money order", "Post", DateTime.Today.ToString("MMMM d, yyyy") })
			{
				Assert.Contains(Shown, Page);
			}
		}

		[Fact]
		public void StyleSheetThatCannotBeLoadedFallsBackToTheDefault()
		{
			// A stylesheet path that does not exist still gives a page with the card and the
			// settings.
			string Page = Publish("/nowhere/Missing.xsl");
			Assert.Contains("Lantern Keeper", Page);
			Assert.Contains("Ann Seller", Page);
		}
	}
}
