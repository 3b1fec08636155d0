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
	// The calendar design, month and review screens with FormCreativeViewsDuplexDesktopCalendarController:
	// the jobs from the shipped menu's Calendars, the controller's other rules on graphs of their own.
	// They read the kiosk's settings, data store, product support and pictures beside the program,
	// while the tests' folder holds the payment service's settings and store; so each test runs in an
	// app domain based in the kiosk's own folder.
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

		private static ProductSelectionList Set(Navigator navigator)
		{
			return (ProductSelectionList)navigator.State["product-selection-list"];
		}

		private static string Total(Navigator navigator)
		{
			return ((OrderInformationFieldsXL)Find(navigator, "orderFields")).OrderTotal;
		}

		// Touches the cell once its picture is there: a cell takes touches from then on.
		private static void TouchCell(Navigator navigator, string cell)
		{
			WaitForPicture(Cell(navigator, cell));
			TouchIn(navigator, cell, "creativeViewer");
		}

		[Fact]
		public void AWallCalendarGoesFromItsMonthsThroughItsDesignAndItsMonthsToTheReview()
		{
			InKiosk(WallCalendarJob, sta: true);
		}

		// Calendars, the wall calendar from December to November, the Classic design previewed,
		// its months ticked, one month picked, the review.
		internal static void WallCalendarJob()
		{
			int year = DateTime.Now.Year;
			Navigator navigator = Shipped("calendars");
			Touch(navigator, "button1");
			Touch(navigator, "month12RadioBtn");
			Touch(navigator, "actionButton");
			Touch(navigator, "nextBtn");
			Touch(navigator, "month11RadioBtn");
			Touch(navigator, "actionButton");

			Assert.Equal("calendarStyle", navigator.CurrentView);
			// A dated set lacks a month of a period over two years; the two perpetual sets serve any.
			Assert.Equal("Seasons", Cell(navigator, "imageCell1").CreativeLabelText);
			Assert.Equal("Classic", Cell(navigator, "imageCell2").CreativeLabelText);
			Assert.False(Cell(navigator, "imageCell3").Visible);
			// Done with no design touched warns (a WPF window, none under Mono) and stays.
			Touch(navigator, "actionButton");
			Assert.Equal("calendarStyle", navigator.CurrentView);
			// The customer's picture in the cover's picture hole, above the caption.
			WaitForPicture(Cell(navigator, "imageCell2"));
			Bitmap cover = (Bitmap)Cell(navigator, "imageCell2").Picture;
			Assert.NotEqual(Color.White.ToArgb(), cover.GetPixel(cover.Width / 2, cover.Height * 2 / 5).ToArgb());
			TouchCell(navigator, "imageCell2");
			Touch(navigator, "previewBtn");

			// The cover, December to November and the back page; a touch on a month does nothing.
			Assert.Equal("calendarPreview", navigator.CurrentView);
			Assert.Equal(new[] { "CLA00", "CLA12", "CLA01", "CLA11", "CalendarBack.Default" },
				new[] { Set(navigator).Item(0).ProductID, Set(navigator).Item(1).ProductID, Set(navigator).Item(2).ProductID, Set(navigator).Item(12).ProductID, Set(navigator).Item(13).ProductID });
			Assert.True(Cell(navigator, "imageCell12").Visible);
			TouchCell(navigator, "imageCell2");
			Assert.Equal("calendarPreview", navigator.CurrentView);
			Touch(navigator, "arrowNext");
			Assert.Equal(13, Cell(navigator, "imageCell2").CellIndex);
			Assert.False(Cell(navigator, "imageCell3").Visible);
			Touch(navigator, "actionButton");

			// Every month starts ticked; a touch unticks it; Done keeps the ticks of the page.
			Assert.Equal("calendarMonths", navigator.CurrentView);
			Assert.True(Find(navigator, "imageBoxSelectionBox1").Visible);
			Assert.Equal("TN6ImageCell.SelectedIcon", ((ImageBox)Find(navigator, "imageBoxSelectionBox2")).DatabaseKey);
			TouchCell(navigator, "imageCell2");
			Assert.Equal("TN6ImageCell.UnSelectedIcon", ((ImageBox)Find(navigator, "imageBoxSelectionBox2")).DatabaseKey);
			Touch(navigator, "actionButton");
			Assert.Equal(new ArrayList { 0, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 }, navigator.State["creative-set-selection-list"]);

			// The month screen has no Done: a touch on a month picks it.
			Assert.Equal("calendarMonth", navigator.CurrentView);
			Assert.False(Find(navigator, "actionButton").Visible);
			TouchCell(navigator, "imageCell2");
			Assert.Equal("CLA12", ((ProductSelectionItem)navigator.State["product-selection-item"]).ProductID);

			// The calendar alone is in the order, at the store's price, once a copy more.
			Assert.Equal("calendarReview", navigator.CurrentView);
			IMultiPageProductInstance calendar = (IMultiPageProductInstance)navigator.State["productInstance-array"];
			Assert.Equal(year + " - " + (year + 1), ((IProductInfo)calendar.RenderProduct()).GetCaption("en"));
			MIKE mike = (MIKE)SessionManager.Instance.GetTaskSession(navigator.State.TaskId).GetBusinessObject("mike");
			Assert.Equal(new IProductInstance[] { calendar }, mike.Products);
			Assert.Equal("$19.99", Total(navigator));
			Touch(navigator, "arrowUp");
			Assert.Equal("2", Find(navigator, "calendarQty").Text);
			Assert.Equal("$39.98", Total(navigator));

			// A touch on a month of the review opens its page on the month screen, whose calendar
			// is made again in place of the first; the review keeps the quantity.
			TouchCell(navigator, "imageCell4");
			Assert.Equal(3, navigator.State["current-PI-index"]);
			Assert.Equal(6, calendar.CurrentPageIndex);
			Assert.Equal("calendarMonth", navigator.CurrentView);
			TouchCell(navigator, "imageCell2");
			Assert.NotSame(calendar, navigator.State["productInstance-array"]);
			Assert.Equal(new[] { (IProductInstance)navigator.State["productInstance-array"] }, mike.Products);
			Assert.Equal("$39.98", Total(navigator));
			Touch(navigator, "actionButton");
			Assert.Equal("menu", navigator.CurrentView);
		}

		[Fact]
		public void ADeskCalendarGoesFromItsPeriodThroughItsDesignAndItsMonthsToTheReview()
		{
			InKiosk(DeskCalendarJob, sta: true);
		}

		// Calendars, the desk calendar from February to January, the Classic design, its months,
		// the review.
		internal static void DeskCalendarJob()
		{
			int year = DateTime.Now.Year;
			Navigator navigator = Shipped("calendars");
			Touch(navigator, "button3");
			if (DateTime.Now.Month < 12)
				Touch(navigator, "nextBtn");
			Touch(navigator, "period2RadioBtn");
			Touch(navigator, "actionButton");

			Assert.Equal("ddcStyle", navigator.CurrentView);
			Assert.Equal("Classic", Cell(navigator, "imageCell2").CreativeLabelText);
			Assert.False(Cell(navigator, "imageCell3").Visible);
			TouchCell(navigator, "imageCell2");
			Touch(navigator, "actionButton");

			// The cover, February to January and the back page, twelve a page.
			Assert.Equal("ddcMonths", navigator.CurrentView);
			Assert.False(Find(navigator, "previousButton").Visible);
			Assert.Equal(new[] { "CLA00", "CLA02", "CLA01", "CalendarBack.Default" },
				new[] { Set(navigator).Item(0).ProductID, Set(navigator).Item(1).ProductID, Set(navigator).Item(12).ProductID, Set(navigator).Item(13).ProductID });
			Touch(navigator, "arrowNext");
			Assert.Equal(13, Cell(navigator, "imageCell2").CellIndex);
			Assert.False(Cell(navigator, "imageCell3").Visible);
			// Only the view chosen is framed.
			Touch(navigator, "view1Btn");
			Assert.True(Shows(Painted(Find(navigator, "view1Btn"), "OnPaint"), Color.Gold));
			Assert.False(Shows(Painted(Find(navigator, "view12Btn"), "OnPaint"), Color.Gold));
			Touch(navigator, "actionButton");

			Assert.Equal("ddcReview", navigator.CurrentView);
			Assert.True(Find(navigator, "previousButton").Visible);
			Assert.Equal((year + 1) + " - " + (year + 2), ((IProductInfo)((IMultiPageProductInstance)navigator.State["productInstance-array"]).RenderProduct()).GetCaption("en"));
			Assert.Equal("$14.99", Total(navigator));
			Touch(navigator, "arrowUp");
			Assert.Equal("$29.98", Total(navigator));
			Touch(navigator, "actionButton");
			Assert.Equal("menu", navigator.CurrentView);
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
		public void ADatedBorderSetServesAPeriodWithinItsYear()
		{
			InKiosk(BorderSetRules, sta: true);
		}

		internal static void BorderSetRules()
		{
			FormCreativeViewsDuplexDesktopCalendarController controller = Controller(Task("202701", "202712"), true);
			Assert.Equal(3, controller.NumberOfCreatives(-1));
			Assert.Equal("Border.Landscapes2027", controller.GetCreativeID(2, 0));
			Assert.Null(controller.GetCreativeID(3, 0));
			Assert.Null(controller.GetProductID(3, 0));

			// Sets without an intro get a placeholder cover from their first month; the perpetual
			// sets still serve the period, each with its cover, twelve months and back page.
			Navigator navigator = Task("202701", "202712");
			navigator.Start();
			controller = new WithoutIntros(navigator);
			controller.HaveSets();
			controller.EnteringForm();
			controller.StopCaching();
			Assert.Equal(3, controller.NumberOfCreatives(-1));
			Assert.Equal("SEA01", controller.GetProductID(0, 0));
			Assert.Equal(14, controller.NumberOfCreatives(0));
		}

		// The controller on sets shipped without their intro: the first border of each shipped set.
		private class WithoutIntros : FormCreativeViewsDuplexDesktopCalendarController
		{
			public WithoutIntros(Navigator navigator) : base(navigator)
			{
			}

			protected override void PareDisabledBorders()
			{
				foreach (ProductSelectionList set in _currentProductList)
					set.RemoveAt(0);
				base.PareDisabledBorders();
			}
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
