using System;
using System.Collections;
using System.Drawing;
using Microsoft.ApplicationBlocks.UIProcess;
using Velneto.PM.Common.Session;
using Velneto.PM.GUIComponents;
using Velneto.PM.MIKEObjects;
using Velneto.PM.Views.Products;
using Velneto.RetailPlatform.Gui.WinForm;
using Velneto.RetailPlatform.ProductSupport;
using Velneto.RetailPlatform.ShoppingCart;
using Xunit;
using static Velneto.Tests.KioskMenuTests;

namespace Velneto.Tests
{
	// The calendar style and month screens with FormCreativeViewsDuplexDesktopCalendarController. They
	// read the kiosk's settings, data store, product support and pictures beside the program, while
	// the tests' folder holds the payment service's settings and store; so each test runs in an app
	// domain based in the kiosk's own folder.
	[Collection("WinForms")]
	public class KioskCalendarViewsTests
	{
		private const string ControllerType = "Velneto.PM.Views.Products.FormCreativeViewsDuplexDesktopCalendarController";

		private static string View(string name, string form, string attributes, string navigates)
		{
			return "<view name=\"" + name + "\" form=\"Velneto.PM.Views.Products." + form + "\" controller=\"" + ControllerType + "\">"
				+ attributes + navigates + "</view>";
		}

		private static string Attribute(string name, string value)
		{
			return "<attribute name=\"" + name + "\" value=\"" + value + "\"/>";
		}

		// A graph starting at the view, with the State a calendar's earlier steps leave.
		private static Navigator Calendar(string product, string first, string last, string views)
		{
			Navigator navigator = Graph(views + Menu("next", "", "") + Menu("preview", "", ""));
			navigator.State["CURRENTPRODUCTID"] = product;
			navigator.State["CALENDARFIRSTMONTH"] = first;
			navigator.State["CALENDARLASTMONTH"] = last;
			return navigator;
		}

		private static CreativeThumbXL Cell(Navigator navigator, string name)
		{
			return (CreativeThumbXL)Find(navigator, name);
		}

		// Lets the thumbnails rendered in the background reach the cells.
		private static void WaitForPicture(CreativeThumbXL cell)
		{
			WaitFor(() => cell.Picture != null);
		}

		[Fact]
		public void StyleShowsTheSetsForThePeriodWithThePicturesAndDoneStoresTheTouchedOne()
		{
			InKiosk(StyleJob, sta: true);
		}

		internal static void StyleJob()
		{
			Navigator navigator = Calendar("DuplexCalendarDesktop5x7", "202703", "202802",
				View("menu", "FormSelectStyleXL", "", "<navigate value=\"preview\" view=\"preview\"/><navigate value=\"action\" view=\"next\"/>"));
			navigator.Start();
			// The dated 2027 set lacks the 2028 months; the two perpetual sets serve any period.
			Assert.Equal("Seasons", Cell(navigator, "imageCell1").CreativeLabelText);
			Assert.Equal("Classic", Cell(navigator, "imageCell2").CreativeLabelText);
			Assert.False(Cell(navigator, "imageCell3").Visible);
			// Done with no design touched warns (a WPF window, none under Mono) and stays.
			Touch(navigator, "actionButton");
			Assert.Equal("menu", navigator.CurrentView);
			WaitForPicture(Cell(navigator, "imageCell2"));
			// The customer's picture in the cover's picture hole, above the caption.
			Bitmap cover = (Bitmap)Cell(navigator, "imageCell2").Picture;
			Assert.NotEqual(Color.White.ToArgb(), cover.GetPixel(cover.Width / 2, cover.Height * 2 / 5).ToArgb());

			TouchIn(navigator, "imageCell2", "creativeViewer");
			Touch(navigator, "actionButton");

			Assert.Equal("next", navigator.CurrentView);
			ProductSelectionList set = (ProductSelectionList)navigator.State["product-selection-list"];
			Assert.Equal("Border.Classic", set.Item(0).UIName);
			// The cover, the twelve months and the back page.
			Assert.Equal(14, set.Count);
			Assert.Equal("CalendarBack.Default", set.Item(13).ProductID);
		}
	

		private static ProductSelectionList Seasons(string product)
		{
			return (ProductSelectionList)ProductSupportMgr.Mgr.GetBorderSetsFor(product, "SEASONS", "en", null, null, "1")[0];
		}

		private static void WaitForPictures(Navigator navigator)
		{
			for (int i = 1; i <= 12; i++)
				if (Cell(navigator, "imageCell" + i).Visible)
					WaitForPicture(Cell(navigator, "imageCell" + i));
		}

		[Fact]
		public void MonthsPageTickAndReviewTheOrderWithItsQuantity()
		{
			InKiosk(MonthsJob, sta: true);
		}

		internal static void MonthsJob()
		{
			Navigator navigator = Calendar("CalendarWall12Month", "202701", "202712",
				View("menu", "FormViewMonthsXL", Attribute("viewMode", "PreviewSelectMulti"), "<navigate value=\"action\" view=\"review\"/>")
				+ View("review", "FormViewMonthsXL", Attribute("viewMode", "Review") + Attribute("ShowQtyPanel", "true"), "<navigate value=\"action\" view=\"next\"/>"));
			navigator.State["product-selection-list"] = Seasons("CalendarWall12Month");
			navigator.Start();
			// The cover and twelve months: twelve a page.
			Assert.True(Cell(navigator, "imageCell12").Visible);
			Touch(navigator, "arrowNext");
			Assert.Equal(12, Cell(navigator, "imageCell1").CellIndex);
			Assert.False(Cell(navigator, "imageCell2").Visible);
			Assert.True(Find(navigator, "imageBoxSelectionBox1").Visible);
			Touch(navigator, "arrowPrev");

			WaitForPictures(navigator);
			Assert.Equal("TN6ImageCell.SelectedIcon", ((ImageBox)Find(navigator, "imageBoxSelectionBox2")).DatabaseKey);
			TouchIn(navigator, "imageCell2", "creativeViewer");
			Assert.Equal("TN6ImageCell.UnSelectedIcon", ((ImageBox)Find(navigator, "imageBoxSelectionBox2")).DatabaseKey);
			Touch(navigator, "actionButton");

			Assert.Equal(new ArrayList { 0, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 }, navigator.State["creative-set-selection-list"]);
			Assert.Equal("review", navigator.CurrentView);
			IMultiPageProductInstance calendar = (IMultiPageProductInstance)navigator.State["productInstance-array"];
			Assert.Equal(26, calendar.NumberofPagesInProduct);
			Assert.Equal("1", Find(navigator, "calendarQty").Text);
			Touch(navigator, "arrowUp");
			Assert.Equal("2", Find(navigator, "calendarQty").Text);
			Assert.Equal(2, calendar.Quantity);
			Assert.Equal("$39.98", ((OrderInformationFieldsXL)Find(navigator, "orderFields")).OrderTotal);

			WaitForPictures(navigator);
			TouchIn(navigator, "imageCell4", "creativeViewer");
			Assert.Equal(3, navigator.State["current-PI-index"]);
			Assert.Equal(6, calendar.CurrentPageIndex);
			Assert.Equal("menu", navigator.CurrentView);
		}

		[Fact]
		public void DuplexDesktopMonthsPreviewThePeriodThenReviewTheOrder()
		{
			InKiosk(DuplexMonthsJob, sta: true);
		}

		internal static void DuplexMonthsJob()
		{
			Navigator navigator = Calendar("DuplexCalendarDesktop5x7", "202703", "202802",
				View("menu", "FormViewDuplexDesktopCalendarMonthsXL", "", "<navigate value=\"action\" view=\"review\"/>")
				+ View("review", "FormViewDuplexDesktopCalendarMonthsXL", Attribute("viewMode", "Review") + Attribute("ShowQtyPanel", "true"), "<navigate value=\"action\" view=\"next\"/>"));
			navigator.State["product-selection-list"] = Seasons("DuplexCalendarDesktop5x7");
			navigator.Start();
			Assert.False(Find(navigator, "previousButton").Visible);
			WaitForPictures(navigator);
			Touch(navigator, "arrowNext");
			Assert.Equal(12, Cell(navigator, "imageCell1").CellIndex);
			Assert.False(Cell(navigator, "imageCell2").Visible);
			Touch(navigator, "actionButton");

			Assert.Equal("review", navigator.CurrentView);
			Assert.True(Find(navigator, "previousButton").Visible);
			WaitForPicture(Cell(navigator, "imageCell1"));
			Touch(navigator, "arrowUp");
			Assert.Equal(2, ((IMultiPageProductInstance)navigator.State["productInstance-array"]).Quantity);
			Assert.Equal("$29.98", ((OrderInformationFieldsXL)Find(navigator, "orderFields")).OrderTotal);
			Touch(navigator, "actionButton");
			Assert.Equal("next", navigator.CurrentView);
		}
	

		// The controller of a task that has gone from the first view to the next with the State given.
		private static FormCreativeViewsDuplexDesktopCalendarController Controller(Navigator navigator, bool sets)
		{
			navigator.Start();
			FormCreativeViewsDuplexDesktopCalendarController controller = new FormCreativeViewsDuplexDesktopCalendarController(navigator);
			if (sets)
				controller.HaveSets();
			controller.EnteringForm();
			controller.StopCaching();
			return controller;
		}

		private static Navigator Task(string first, string last)
		{
			return Calendar("DuplexCalendarDesktop5x7", first, last, Menu("menu", "", "<navigate value=\"action\" view=\"next\"/>"));
		}

		[Fact]
		public void BorderSetsNeedEveryMonthOfThePeriodAndEndWithTheBackPage()
		{
			InKiosk(BorderSetRules, sta: true);
		}

		internal static void BorderSetRules()
		{
			FormCreativeViewsDuplexDesktopCalendarController controller = Controller(Task("202701", "202712"), true);
			Assert.Equal(3, controller.NumberOfCreatives(-1));
			Assert.Equal("Border.Landscapes2027", controller.GetCreativeID(2, 0));
			Assert.Equal(14, controller.NumberOfCreatives(2));
			Assert.Equal("CalendarBack.Default", controller.GetProductID(2, 13));
			Assert.Null(controller.GetCreativeID(3, 0));
			Assert.Null(controller.GetProductID(3, 0));

			// A period into 2027 from December 2026 lacks a month of the dated set.
			Assert.Equal(2, Controller(Task("202612", "202711"), true).NumberOfCreatives(-1));
		}

		[Fact]
		public void TickedMonthsKeepTheCoverAndEachTickCountsFromTheFirstMonth()
		{
			InKiosk(TickedSetRules, sta: true);
		}

		internal static void TickedSetRules()
		{
			Navigator navigator = Task("202701", "202712");
			FormCreativeViewsDuplexDesktopCalendarController controller = Controller(navigator, true);
			navigator.State["creative-set-selection-list"] = new ArrayList { 0, 2 };
			controller.HandleAction(1, false);

			ProductSelectionList set = (ProductSelectionList)navigator.State["product-selection-list"];
			Assert.Equal(new[] { "CLA00", "CLA01", "CLA03" }, new[] { set.Item(0).ProductID, set.Item(1).ProductID, set.Item(2).ProductID });
			Assert.Equal(3, set.Count);
			Assert.Equal("yes", navigator.State["changed-creative-set"]);
			Assert.Equal("next", navigator.CurrentView);
		}

		[Fact]
		public void MonthsOfAPerpetualSetMakeOneCalendarInTheOrderAndATouchPicksThatMonth()
		{
			InKiosk(PerpetualMonthRules, sta: true);
		}

		internal static void PerpetualMonthRules()
		{
			Navigator navigator = Task("202703", "202802");
			navigator.State["product-selection-list"] = Seasons("DuplexCalendarDesktop5x7");
			FormCreativeViewsDuplexDesktopCalendarController controller = Controller(navigator, false);
			CalendarProduct first = (CalendarProduct)navigator.State["productInstance-array"];
			// The last month shown is the last month picked.
			controller.HandleAction(12, false);
			Assert.Equal("SEA12", ((ProductSelectionItem)navigator.State["product-selection-item"]).ProductID);

			// Back on the months, the calendar is made again in place of the first.
			navigator.Previous();
			controller.EnteringForm();
			controller.StopCaching();
			MIKE mike = (MIKE)SessionManager.Instance.GetTaskSession(navigator.State.TaskId).GetBusinessObject("mike");
			CalendarProduct calendar = (CalendarProduct)navigator.State["productInstance-array"];
			Assert.NotSame(first, calendar);
			Assert.Equal(13, navigator.State["num-productInstance"]);
			Assert.Equal("2027 - 2028", ((IProductInfo)calendar.RenderProduct()).GetCaption("en"));
			calendar.CurrentPageIndex = 25;
			Assert.NotNull(calendar.GetPage());
			// Leaving takes the pages out of the order; the calendar stays.
			controller.HandleAction(0, false);
			Assert.Equal(new IProductInstance[] { calendar }, mike.Products);
		}
	

		[Fact]
		public void AOnePageReviewWithAPrintLimitOffersItsQuantities()
		{
			InKiosk(OnePageReview, sta: true);
		}

		internal static void OnePageReview()
		{
			Navigator navigator = Calendar("DuplexCalendarDesktop5x7", "202701", "202712",
				View("menu", "FormViewDuplexDesktopCalendarMonthsXL", Attribute("viewMode", "Review") + Attribute("ShowQtyPanel", "true"), ""));
			CalendarPage cover = new CalendarPage(ProductInfo.GetDefinition("SEA00"), null, 2027, 0, "Border.Seasons");
			navigator.State["productInstance-array"] = new CalendarProduct("DuplexCalendarDesktop5x7", new IProductInstance[] { cover }, 1);
			navigator.State["num-productInstance"] = 1;
			navigator.State["maximum-print-count"] = 3;
			navigator.Start();
			Assert.Equal("1", Find(navigator, "calendarQty").Text);
			Touch(navigator, "arrowUp");
			Touch(navigator, "arrowUp");
			Assert.Equal("3", Find(navigator, "calendarQty").Text);
			Assert.False(Find(navigator, "arrowUp").Enabled);
		}
	}
}
