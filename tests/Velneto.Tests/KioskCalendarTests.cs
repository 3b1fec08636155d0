/*
 * Drives the kiosk's calendar screens end to end. Most Facts run a job through Sta inside InKiosk,
 * start from the calendar size screen and tap named controls, then check the current view, label
 * keys, toggle states and the keys the choices leave in navigator.State. Two Facts pass InKiosk
 * product rows of their own, and the last two call the month and period controllers directly.
 * Expected months and years are computed from the current year.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using Velneto.PM.AppObjects;
using Velneto.PM.Common.Session;
using Velneto.PM.MIKEObjects;
using Velneto.PM.Views.Products;
using Velneto.RetailPlatform.Gui.WinForm;
using Xunit;
using static Velneto.Tests.KioskMenuTests;

namespace Velneto.Tests
{
	/// <summary>
	/// xUnit runs the tests of one collection one at a time, so these WinForms tests never overlap
	/// with others in the WinForms collection.
	/// </summary>
	[Collection("WinForms")]
	public class KioskCalendarTests
	{
		/// <summary>
		/// Read once for the class, so all expected dates below are relative to the same year.
		/// </summary>
		private static readonly int Year = DateTime.Now.Year;

		// The shipped graph from the menu's Calendars item to the calendar size screen.
		private static Navigator CalendarSize()
		{
			Navigator navigator = Shipped("calendars");
			Assert.Equal("calendarSize", navigator.CurrentView);
			return navigator;
		}

		private static string Label(Navigator navigator, string name)
		{
			TransparentLabel label = (TransparentLabel)Find(navigator, name);
			// A hidden label reads as null, which the paging checks use to tell an empty slot.
			return label.Visible ? label.DatabaseKey : null;
		}

		private static bool Checked(Navigator navigator, string name)
		{
			return ((ImageToggleButton)Find(navigator, name)).Checked;
		}

		// Two quick taps: the second is queued and comes in while the first is handled.
		private static void TapWhileTapping(Navigator navigator, string second, string first)
		{
			Control queued = Find(navigator, second);
			// BeginInvoke only queues the second touch. It runs when the form's thread next pumps
			// messages, during the first touch's handling or at DoEvents below, so it arrives
			// after the first tap has begun.
			navigator.CurrentForm.BeginInvoke(new Action(() => Touch(queued)));
			Touch(navigator, first);
			Application.DoEvents();
		}

		private static void SizeJob()
		{
			Sta(() =>
			{
				Navigator navigator = CalendarSize();
				Assert.Equal("Product.DuplexCalendarDesktop5x7", ((ImageButton)Find(navigator, "button3")).TextDatabaseKey);
				// button3 is the 5x7 desk calendar, whose route goes to the period screen rather
				// than the months. The first calendar of the session is not an upsell.
				Touch(navigator, "button3");
				Assert.Equal("calendarPeriod", navigator.CurrentView);
				Assert.Equal("DuplexCalendarDesktop5x7", navigator.State["CURRENTPRODUCTID"]);
				Assert.Equal("NextDay", navigator.State["CurrentProductServiceLevel"]);
				Assert.Equal(false, navigator.State["different-calendar-upsell"]);

				// Another calendar after the first is an upsell, and a wall calendar goes to the months.
				navigator.CurrentForm.HandlePrevious();
				Touch(navigator, "button1");
				Assert.Equal("calendarFirstMonth", navigator.CurrentView);
				Assert.Equal("CalendarWall12Month", navigator.State["CURRENTPRODUCTID"]);
				Assert.Equal(true, navigator.State["different-calendar-upsell"]);
				Assert.Equal(0, navigator.State["calendar-upsell-workflow-page"]);
			});
		}

		[Fact]
		public void CalendarSizeStoresTheProductAndGoesToItsRoute() { InKiosk(SizeJob); }

		private static void MonthJob()
		{
			Sta(() =>
			{
				Navigator navigator = CalendarSize();
				Touch(navigator, "button1");
				Assert.Equal("FormSelectMonth.FirstMonthTitle", ((TransparentLabel)Find(navigator, "selectMonthTitleLabel")).TextDatabaseKey);
				// The first page holds this year's twelve months. The previous arrow is hidden on
				// it, and nothing is priced yet.
				Assert.Equal("January " + Year, Label(navigator, "month1Label"));
				Assert.Equal("$0.00", ((Velneto.PM.GUIComponents.OrderInformationFieldsXL)Find(navigator, "orderFields")).OrderTotal);
				Assert.False(Find(navigator, "previousBtn").Visible);

				// Done with no month chosen stays.
				Touch(navigator, "actionButton");
				Assert.Equal("calendarFirstMonth", navigator.CurrentView);

				Touch(navigator, "nextBtn");
				// The second page is next year and is the last one, so there are 24 months in all.
				Assert.Equal("January " + (Year + 1), Label(navigator, "month1Label"));
				Assert.False(Find(navigator, "nextBtn").Visible);
				// A tap that comes in while the one before is handled is the choice, on the screen and in the state.
				TapWhileTapping(navigator, "month5RadioBtn", "month4RadioBtn");
				Assert.True(Checked(navigator, "month5RadioBtn"));
				Assert.False(Checked(navigator, "month4RadioBtn"));
				// The state keeps year then two-digit month. For a Year of 2025, May of the next
				// year is 202605.
				Assert.Equal((Year + 1) + "05", navigator.State["CALENDARFIRSTMONTH"]);
				Touch(navigator, "month3RadioBtn");
				Assert.Equal((Year + 1) + "03", navigator.State["CALENDARFIRSTMONTH"]);

				// Months before the first cannot be the last.
				Touch(navigator, "actionButton");
				Assert.Equal("calendarLastMonth", navigator.CurrentView);
				Assert.Equal("FormSelectMonth.LastMonthTitle", ((TransparentLabel)Find(navigator, "selectMonthTitleLabel")).TextDatabaseKey);
				Touch(navigator, "actionButton");
				Assert.Equal("calendarLastMonth", navigator.CurrentView);
				Touch(navigator, "nextBtn");
				// The first month, March of next year, can also be the last; February before it is
				// disabled.
				Assert.False(Find(navigator, "month2RadioBtn").Enabled);
				Assert.True(Find(navigator, "month3RadioBtn").Enabled);
				// A later first month, chosen back on the first-month view, forgets a last month before it.
				Touch(navigator, "month4RadioBtn");
				navigator.CurrentForm.HandlePrevious();
				Touch(navigator, "month5RadioBtn");
				Touch(navigator, "actionButton");
				// The last month, April, lies before the new first month, May, so it is gone from
				// the state, and the next Done stays on the last-month view.
				Assert.False(navigator.State.Contains("CALENDARLASTMONTH"));
				Touch(navigator, "actionButton");
				Assert.Equal("calendarLastMonth", navigator.CurrentView);
				Touch(navigator, "nextBtn");
				Touch(navigator, "month12RadioBtn");
				Assert.Equal((Year + 1) + "12", navigator.State["CALENDARLASTMONTH"]);
				Touch(navigator, "actionButton");
				Assert.Equal("calendarStyle", navigator.CurrentView);

				// A year-only calendar offers the whole years; a year sets both months and the
				// last-month view goes straight on.
				navigator = CalendarSize();
				Touch(navigator, "button2");
				Assert.Equal("FormSelectMonth.WholeYearTitle", ((TransparentLabel)Find(navigator, "selectMonthTitleLabel")).TextDatabaseKey);
				// On the year-only calendar the slots hold years: this year, next year, and
				// nothing after.
				Assert.Equal(Year.ToString(), Label(navigator, "month1Label"));
				Assert.Equal((Year + 1).ToString(), Label(navigator, "month2Label"));
				Assert.Null(Label(navigator, "month3Label"));
				Touch(navigator, "month2RadioBtn");
				Assert.True(Checked(navigator, "month2RadioBtn"));
				Assert.False(Checked(navigator, "month1RadioBtn"));
				Touch(navigator, "actionButton");
				Assert.Equal("calendarStyle", navigator.CurrentView);
				// Choosing next year sets January to December of that year, e.g. 202601 and 202612
				// when Year is 2025.
				Assert.Equal((Year + 1) + "01", navigator.State["CALENDARFIRSTMONTH"]);
				Assert.Equal((Year + 1) + "12", navigator.State["CALENDARLASTMONTH"]);
			});
		}

		[Fact]
		public void MonthsAndYearsArePagedAndTheChoiceIsKeptInTheState() { InKiosk(MonthJob); }

		private static void PeriodJob()
		{
			Sta(() =>
			{
				Navigator navigator = CalendarSize();
				Touch(navigator, "button3");
				// 24 periods from January; the one checked at first starts next month, moved back so
				// that its twelve months end within them.
				int start = Math.Min(DateTime.Now.Month, 12);
				// In March, start is 3, so the page of this year is shown and period4, starting
				// April, is checked. In December, start is 12, 12 / 12 adds a year, the page of
				// next year is shown with period1 checked, and nextBtn is not tapped.
				Assert.Equal("January " + (Year + start / 12) + " - December " + (Year + start / 12), Label(navigator, "period1Label"));
				Assert.True(Checked(navigator, "period" + (start % 12 + 1) + "RadioBtn"));
				Assert.Equal("$0.00", ((Velneto.PM.GUIComponents.OrderInformationFieldsXL)Find(navigator, "orderFields")).OrderTotal);
				if (start < 12)
					Touch(navigator, "nextBtn");

				// On the page of next year, the later of two quick taps wins, as on the month
				// screen.
				TapWhileTapping(navigator, "period5RadioBtn", "period4RadioBtn");
				Assert.True(Checked(navigator, "period5RadioBtn"));
				Assert.False(Checked(navigator, "period4RadioBtn"));
				Assert.Equal((Year + 1) + "05", navigator.State["CALENDARFIRSTMONTH"]);
				Touch(navigator, "period2RadioBtn");
				Assert.Equal((Year + 1) + "02", navigator.State["CALENDARFIRSTMONTH"]);
				// Twelve months from February of next year end in January of the year after.
				Assert.Equal((Year + 2) + "01", navigator.State["CALENDARLASTMONTH"]);
				Touch(navigator, "previousBtn");
				Assert.Equal("January " + Year + " - December " + Year, Label(navigator, "period1Label"));
				// The page of this year shows no check, since the chosen period lies on the other
				// page.
				Assert.False(Checked(navigator, "period2RadioBtn"));

				Touch(navigator, "actionButton");
				Assert.Equal("ddcStyle", navigator.CurrentView);
				Assert.Equal((Year + 1) + "02", navigator.State["CALENDARFIRSTMONTH"]);

				// Going back from the period screen forgets the choice.
				navigator.Previous();
				navigator.CurrentForm.HandlePrevious();
				Assert.Equal("calendarSize", navigator.CurrentView);
				Assert.False(navigator.State.Contains("CALENDARFIRSTMONTH"));
			});
		}

		[Fact]
		public void PeriodsOfTheDeskCalendarSaveTheirFirstAndLastMonth() { InKiosk(PeriodJob); }

		private static void OtherDeskJob()
		{
			Sta(() =>
			{
				Navigator navigator = CalendarSize();
				Touch(navigator, "button3");
				// The back-reference \1 requires both ends in the same year, so these are
				// twelve-month periods from January to December.
				Assert.Matches("^January (\\d+) - December \\1$", Label(navigator, "period1Label"));
				// Back on the size screen, a desk calendar of 14 pages has periods of six months.
				navigator.CurrentForm.HandlePrevious();
				Touch(navigator, "button4");
				// button4 is the product the Fact below adds, with PagesPerDuplexProduct 14.
				Assert.Matches("^January (\\d+) - June \\1$", Label(navigator, "period1Label"));
				Touch(navigator, "period1RadioBtn");
				// Period one runs January to June, so the last month is the first month's year
				// followed by 06.
				Assert.Equal(((string)navigator.State["CALENDARFIRSTMONTH"]).Substring(0, 4) + "06", navigator.State["CALENDARLASTMONTH"]);
			});
		}

		[Fact]
		public void EachDeskCalendarHasPeriodsOfItsOwnLength()
		{
			// The extra rows add a desk calendar in Calendars whose 14 pages per duplex product
			// give the six-month periods the job expects.
			InKiosk(OtherDeskJob, rows: "<ProductInfo><ProductIdentifier>DuplexCalendarDesktopMini</ProductIdentifier><Category>Calendars</Category><UIName>Mini</UIName><ImageHoleCount>1</ImageHoleCount></ProductInfo>"
				+ "<ProductProperty><ProductIdentifier>DuplexCalendarDesktopMini</ProductIdentifier><Destination>InStore</Destination><PropertyName>PagesPerDuplexProduct</PropertyName><PropertyValue>14</PropertyValue></ProductProperty>");
		}

		private static void ProductMonthsJob()
		{
			Sta(() =>
			{
				Navigator navigator = CalendarSize();
				Touch(navigator, "button2");
				// The test product's months from the rows built in the Fact below are offered, so
				// the first page is all of 2030.
				Assert.Equal("January 2030", Label(navigator, "month1Label"));
				Assert.Equal("December 2030", Label(navigator, "month12Label"));
				// The last page holds the two months left; the other slots are hidden.
				Touch(navigator, "month12RadioBtn");
				Touch(navigator, "nextBtn");
				Assert.Equal("January 2031", Label(navigator, "month1Label"));
				Assert.Equal("February 2031", Label(navigator, "month2Label"));
				Assert.Null(Label(navigator, "month3Label"));
				Assert.False(Find(navigator, "month12RadioBtn").Visible);
				Assert.False(Checked(navigator, "month12RadioBtn"));

				// So do the whole years: the 13th year is alone on the second page.
				navigator = CalendarSize();
				Touch(navigator, "button4");
				// Thirteen whole years, 2030 to 2042, fill twelve slots on the first page and one
				// on the second.
				Assert.Equal("2041", Label(navigator, "month12Label"));
				Touch(navigator, "nextBtn");
				Assert.Equal("2042", Label(navigator, "month1Label"));
				Assert.Null(Label(navigator, "month2Label"));
				Assert.False(Find(navigator, "month12RadioBtn").Visible);
			});
		}

		[Fact]
		public void TheProductsOwnMonthsEndOnAPartPage()
		{
			string rows = "<ProductInfo><ProductIdentifier>CalendarWallTest</ProductIdentifier><Category>Calendars</Category><UIName>Test</UIName><ImageHoleCount>1</ImageHoleCount></ProductInfo>";
			// Fourteen months, 203001 to 203102: a full page of twelve and a part page of two.
			for (int m = 0; m < 14; m++)
				rows += "<ProductProperty><ProductIdentifier>CalendarWallTest</ProductIdentifier><Destination>InStore</Destination><PropertyName>CalendarMonth</PropertyName><PropertyValue>"
					+ new DateTime(2030, 1, 1).AddMonths(m).ToString("yyyyMM") + "</PropertyValue></ProductProperty>";
			rows += "<ProductInfo><ProductIdentifier>CalendarWallYears</ProductIdentifier><Category>Calendars</Category><UIName>Years</UIName><ImageHoleCount>1</ImageHoleCount></ProductInfo>"
				+ "<ProductProperty><ProductIdentifier>CalendarWallYears</ProductIdentifier><Destination>InStore</Destination><PropertyName>CalendarType</PropertyName><PropertyValue>WholeYear</PropertyValue></ProductProperty>";
			// 156 months from 2030 are thirteen whole years, 2030 to 2042, each with all twelve
			// months.
			for (int m = 0; m < 13 * 12; m++)
				rows += "<ProductProperty><ProductIdentifier>CalendarWallYears</ProductIdentifier><Destination>InStore</Destination><PropertyName>CalendarMonth</PropertyName><PropertyValue>"
					+ new DateTime(2030, 1, 1).AddMonths(m).ToString("yyyyMM") + "</PropertyValue></ProductProperty>";
			InKiosk(ProductMonthsJob, rows: rows);
		}

		private class Product : IProductInstance
		{
			public string ProductID { get; set; }
			public int Quantity { get; set; }
			public object RenderProduct() { return null; }
		}

		private static void PricingJob()
		{
			// A fresh task session for each run, so its order starts empty and the total is $0.00.
			ISession session = SessionManager.Instance.GetTaskSession(Guid.NewGuid());
			MIKE mike = (MIKE)session.GetBusinessObject("mike");
			PricingHelper pricing = (PricingHelper)session.GetBusinessObject("pricing-helper");
			Assert.Equal("$0.00", PricingHelper.FormatAmount(pricing.Total));
			Product desk = new Product { ProductID = "DuplexCalendarDesktop5x7", Quantity = 6 };
			mike.AddProduct(desk);
			mike.AddProduct(new Product { ProductID = "CalendarWall12Month", Quantity = 1 });
			pricing.Refresh();
			// From five on, the desk calendar costs its band price.
			Assert.Equal(6 * 12.99m + 19.99m, pricing.Total);
			// The product object held by the order is changed in place, without another Refresh.
			desk.Quantity = 2;
			Assert.Equal(3, pricing.PrintsOrdered(true));
			// Two desk calendars plus one wall calendar make 3 prints. 49.97 fits 2 × 14.99 +
			// 19.99, with the desk calendar back below its band.
			Assert.Equal("$49.97", PricingHelper.FormatAmount(pricing.Total));
		}

		[Fact]
		public void TheOrderTotalPricesEachProductAtItsQuantityBand() { InKiosk(PricingJob); }

		[Fact]
		public void AYearIsOfferedOnlyWithAllTwelveMonths()
		{
			FormSelectMonthController controller = new FormSelectMonthController(null);
			// From February to February, neither year has all its months.
			Assert.Empty(controller.getAllYears(controller.GetGeneratedMonths(1).GetRange(1, 13)));
		}

		[Fact]
		public void PeriodsStartMonthByMonthAndEndAfterTheBundle()
		{
			ArrayList periods = new ArrayList();
			foreach (string period in new FormSelectDuplexDesktopCalendarPeriodXLController.PeriodGeneration(11, 2030, 3, 12))
				periods.Add(period);
			// As the expected list shows, the arguments are the first start month and year, the
			// number of periods and their length in months. That gives three twelve-month periods
			// from November 2030, rolling into 2031.
			Assert.Equal(new ArrayList { "November 2030 - October 2031", "December 2030 - November 2031", "January 2031 - December 2031" }, periods);
			// A start month of 13 is out of range, and so is a negative length.
			Assert.Throws<ArgumentOutOfRangeException>(() => new FormSelectDuplexDesktopCalendarPeriodXLController.PeriodGeneration(13, 2030, 3, 12));
			Assert.Throws<ArgumentOutOfRangeException>(() => new FormSelectDuplexDesktopCalendarPeriodXLController.PeriodGeneration(1, 2030, 3, -1));
		}
	}
}
