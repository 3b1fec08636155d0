/*
 * Drives the shipped kiosk from its start menu through the package, cover, print/scan, scan-size
 * and tiled menu screens by touching named controls in turn. It then checks the view reached, the
 * text keys on the buttons and the values written to State. Each scenario is a static method whose
 * body runs under Sta, and its Fact hands it to InKiosk. Key reports a hidden button as null, so
 * one assertion covers both what is offered and which slots stay empty. SecondPage alone builds
 * its own two-view graph to reach items beyond the first page.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using Velneto.RetailPlatform.Gui.WinForm;
using Xunit;
using static Velneto.Tests.KioskMenuTests;

namespace Velneto.Tests
{
	// The package, cover, print/scan, scan-size, 3-up and 4-up screens from the kiosk's menu, on the
	// shipped graph, settings and product store.
	[Collection("WinForms")]
	public class KioskProductScreensTests
	{
		// The shipped kiosk, started and led through the touches given (control names in turn).
		static Navigator Kiosk(params string[] touches)
		{
			Navigator navigator = Shipped();
			// Each name is looked up on whatever screen the previous touch left, so the order of
			// the names is the path through the graph.
			foreach (string name in touches)
				Touch(navigator, name);
			return navigator;
		}

		static string Key(Navigator navigator, string button)
		{
			// Visibility is checked first, so an unused slot gives null whatever key it still
			// holds; a visible control must be an ImageButton or the cast throws.
			return Find(navigator, button).Visible ? ((ImageButton)Find(navigator, button)).TextDatabaseKey : null;
		}

		static void Packages()
		{
			Sta(() =>
			{
				// On the menu button2 leads to printScan, and on printScan button1 leads to
				// packages.
				Navigator navigator = Kiosk("button2", "button1");
				Assert.Equal("packages", navigator.CurrentView);
				Assert.Equal("1-hour service", Find(navigator, "serviceLevelLabel").Text);
				Assert.Equal("Product.Print8x10", Key(navigator, "button3"));
				// The fourth slot is hidden, so Key gives null.
				Assert.Null(Key(navigator, "button4"));

				Touch(navigator, "button2");

				Assert.Equal("productChosen", navigator.CurrentView);
				// One touch stores both the product's id and its service level.
				Assert.Equal("Print5x7", navigator.State["CURRENTPRODUCTID"]);
				Assert.Equal("OneHour", navigator.State["CurrentProductServiceLevel"]);
			});
		}

		[Fact]
		public void PackagesOfferTheCategoriesProductsAndStoreTheTouchedOne() { InKiosk(Packages); }

		static void OneProduct()
		{
			Sta(() =>
			{
				// Show all moves to printScanAll, where button3 is Posters; as a category with one
				// product, its touch goes straight to productChosen.
				Navigator navigator = Kiosk("button2", "showAllButton", "button3");
				Assert.Equal("productChosen", navigator.CurrentView);
				Assert.Equal("Poster20x30", navigator.State["CURRENTPRODUCTID"]);
				// Previous skips the product screen that was never shown and returns to
				// printScanAll.
				Touch(navigator, "previousButton");
				Assert.Equal("printScanAll", navigator.CurrentView);
			});
		}

		[Fact]
		public void ASingleProductIsChosenWithoutItsScreenAndPreviousSkipsIt() { InKiosk(OneProduct); }

		static void Cover()
		{
			Sta(() =>
			{
				Navigator navigator = Kiosk("button3");
				Assert.Equal("photoBookCover", navigator.CurrentView);
				Assert.Equal("Product.PhotoBookHardCover", Key(navigator, "button1"));

				Touch(navigator, "button2");

				Assert.Equal("productChosen", navigator.CurrentView);
				Assert.Equal("PhotoBookSoftCover", navigator.State["CURRENTPRODUCTID"]);
			});
		}

		[Fact]
		public void CoverTypesAreOfferedAndTheTouchedOneIsStored() { InKiosk(Cover); }

		static void PrintScan()
		{
			Sta(() =>
			{
				Navigator navigator = Kiosk("button2");
				Assert.Equal("printScan", navigator.CurrentView);
				// Posters are not of the view's product usage: hidden, so Show all is offered.
				Assert.Equal("ProdCat_Enlargements", Key(navigator, "button2"));
				Assert.Null(Key(navigator, "button3"));
				Assert.True(Find(navigator, "showAllButton").Visible);
				Assert.True(Find(navigator, "scanNowButton").Visible);

				// The scan option on printScan stores the destination and flow type before
				// scanSize is shown.
				Touch(navigator, "button4");

				Assert.Equal("scanSize", navigator.CurrentView);
				Assert.Equal("InStore", navigator.State["Destination"]);
				Assert.Equal("scan", navigator.State["FlowType"]);

				// A fresh kiosk is started, because the first one has already moved on to
				// scanSize.
				navigator = Kiosk("button2", "showAllButton");
				Assert.Equal("ProdCat_Posters", Key(navigator, "button3"));
				Assert.False(Find(navigator, "showAllButton").Visible);
			});
		}

		[Fact]
		public void PrintScanOffersTheStoresCategoriesAndStoresTheTouchedOptionsFlow() { InKiosk(PrintScan); }

		static void ScanSize()
		{
			Sta(() =>
			{
				Navigator navigator = Kiosk("button2", "scanNowButton");
				Assert.Equal("scanSize", navigator.CurrentView);
				Assert.Equal("8x10", Key(navigator, "button4"));
				// buttonAlt switches the size set: before, button4 shows 8x10; after, button1
				// shows 4x7 and button4 is hidden, and touching button2 stores 4x10.
				Touch(navigator, "buttonAlt");
				Assert.Equal("4x7", Key(navigator, "button1"));
				Assert.Null(Key(navigator, "button4"));

				Touch(navigator, "button2");

				Assert.Equal("productChosen", navigator.CurrentView);
				Assert.Equal("4x10", navigator.State["ScanSize"]);
			});
		}

		[Fact]
		public void ScanSizesSwitchToApsAndTheTouchedSizeIsStored() { InKiosk(ScanSize); }

		static void ThreeUp()
		{
			Sta(() =>
			{
				Navigator navigator = Kiosk("button4");
				Assert.Equal("cards", navigator.CurrentView);
				// One double tile (the item with a marketing text) over two singles.
				Assert.True(Find(navigator, "DoubleControl1").Visible);
				// The double tile takes the place of the first quad tile, so QuadControl1 is
				// hidden while QuadControl4 still shows.
				Assert.False(Find(navigator, "QuadControl1").Visible);
				Assert.True(Find(navigator, "QuadControl4").Visible);
				Control detail = Find(navigator, "MarketingTextDetail");
				Assert.Same(Find(navigator, "DoubleControl1"), detail.Parent);
				Assert.Equal("Cards.Stationery.MarketingDetail", ((TransparentLabel)detail).TextDatabaseKey);

				Touch(navigator, "QuadControl4");

				Assert.Equal("photoBookCover", navigator.CurrentView);
			});
		}

		[Fact]
		public void ThreeUpShowsTheMixedLayoutAndATileGoesToItsItem() { InKiosk(ThreeUp); }

		static void MarketingDetail()
		{
			Sta(() =>
			{
				Navigator navigator = Kiosk("button4");
				// The marketing text's label lies over the detail: the detail's text shows through it.
				Control detail = Find(navigator, "MarketingTextDetail");
				Assert.Equal("Folded cards with envelopes", ((TransparentLabel)detail).DisplayText);
				// Painting MarketingText's background shows the detail's fore colour, so the label
				// lets the detail's text underneath show through.
				Assert.True(Shows(Painted(Find(navigator, "MarketingText"), "OnPaintBackground"), detail.ForeColor));
			});
		}

		[Fact]
		public void ThreeUpDoubleTileShowsTheMarketingDetail() { InKiosk(MarketingDetail); }

		static void FourUp()
		{
			Sta(() =>
			{
				Navigator navigator = Kiosk("button5");
				Assert.Equal("products", navigator.CurrentView);
				Assert.False(Find(navigator, "button4").Visible);
				Touch(navigator, "button2");
				Assert.Equal("photoBookCover", navigator.CurrentView);

				navigator = Kiosk("button6");
				Assert.Equal("productsWide", navigator.CurrentView);
				// The wide menu's button4 has wide bounds, 576 by 192 at x 819, y 660.
				Assert.Equal(new System.Drawing.Rectangle(819, 660, 576, 192), Find(navigator, "button4").Bounds);
				Touch(navigator, "button4");
				Assert.Equal("scanSize", navigator.CurrentView);
			});
		}

		[Fact]
		public void FourUpAndWideMenusGoToTheTouchedItem() { InKiosk(FourUp); }

		static void SecondPage()
		{
			Sta(() =>
			{
				// Twelve ",Prints" pieces; dropping the leading comma gives twelve comma-separated
				// Prints, and ",Scan" makes thirteen categories.
				StringBuilder twelve = new StringBuilder();
				for (int i = 0; i < 12; i++)
					twelve.Append(",Prints");
				// NavValues replaces Prints with p, giving 24 characters; taking 23 from the
				// second drops the leading comma, leaving twelve p values, and ",last" makes
				// thirteen, matching the categories; only last has a navigate rule.
				Navigator navigator = Graph(
					"<view name=\"menu\" form=\"Velneto.PM.Views.Products.FormPrintScanOptionsXL\" controller=\"Velneto.PM.Views.Products.FormPrintScanOptionsController\">"
					+ "<attribute name=\"Categories\" value=\"" + twelve.ToString(1, twelve.Length - 1) + ",Scan\"/>"
					+ "<attribute name=\"NavValues\" value=\"" + twelve.Replace("Prints", "p").ToString(1, 23) + ",last\"/>"
					+ "<navigate value=\"last\" view=\"size\"/></view>"
					+ "<view name=\"size\" form=\"Velneto.PM.Views.Products.FormScanSelectSizeXL\" controller=\"Velneto.PM.Views.Products.FormScanSelectSizeController\">"
					+ "<attribute name=\"SizeChoices\" value=\"1,2,3,4,5,6,7,8,9,10,11,12,13\"/></view>");
				navigator.Start();
				// With thirteen items, the second page starts with the thirteenth, Scan, in
				// button1.
				Touch(navigator, "nextButton");
				Assert.Equal("ProdCat_Scan", Key(navigator, "button1"));
				// Scan's value is last, the only value with a navigate rule, so this touch leads
				// to the size view.
				Touch(navigator, "button1");
				Assert.Equal("size", navigator.CurrentView);
				Touch(navigator, "nextButton");
				// The thirteen sizes page the same way: size 13 is first on the second page.
				Assert.Equal("13", Key(navigator, "button1"));
			});
		}

		[Fact]
		public void OptionAndSizeScreensShowTheSecondPagesItems() { InKiosk(SecondPage); }
	}
}
