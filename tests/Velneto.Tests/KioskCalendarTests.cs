using System;
using System.Collections;
using Microsoft.ApplicationBlocks.UIProcess;
using Velneto.PM.Views.Products;
using Velneto.RetailPlatform.Gui.WinForm;
using Xunit;
using static Velneto.Tests.KioskMenuTests;

namespace Velneto.Tests
{
	[Collection("WinForms")]
	public class KioskCalendarTests
	{
		private static readonly int Year = DateTime.Now.Year;

		private static string View(string name, string form, string controller, string attributes, string navigates)
		{
			return "<view name=\"" + name + "\" form=\"Velneto.PM.Views.Products." + form + "\" controller=\"Velneto.PM.Views.Products." + controller + "\">"
				+ attributes + navigates + "</view>";
		}

		private static string Label(Navigator navigator, string name)
		{
			TransparentLabel label = (TransparentLabel)Find(navigator, name);
			return label.Visible ? label.DatabaseKey : null;
		}

		[Fact]
		public void FirstMonthPagesThroughTheMonthsAndKeepsTheTouchedOneInTheState()
		{
			Sta(() =>
			{
				Navigator navigator = Graph(View("menu", "FormSelectMonthXL", "FormSelectMonthController",
					"<attribute name=\"SelectType\" value=\"firstMonth\"/>", "<navigate value=\"action\" view=\"next\"/>")
					+ Menu("next", "", ""));
				navigator.Start();
				Assert.Equal("FormSelectMonth.FirstMonthTitle", ((TransparentLabel)Find(navigator, "selectMonthTitleLabel")).TextDatabaseKey);
				Assert.Equal("January " + Year, Label(navigator, "month1Label"));
				Assert.Equal("December " + Year, Label(navigator, "month12Label"));
				Assert.False(Find(navigator, "previousBtn").Visible);

				Touch(navigator, "nextBtn");
				Assert.Equal("January " + (Year + 1), Label(navigator, "month1Label"));
				Assert.False(Find(navigator, "nextBtn").Visible);

				Touch(navigator, "month3RadioBtn");
				Assert.Equal((Year + 1) + "03", navigator.State["CALENDARFIRSTMONTH"]);
				Assert.True(((ImageToggleButton)Find(navigator, "month3RadioBtn")).Checked);

				Touch(navigator, "actionButton");
				Assert.Equal("next", navigator.CurrentView);
			});
		}

		[Fact]
		public void GeneratedMonthsRunTwoYearsFromTheStartMonthAndYearsNeedAllTwelve()
		{
			FormSelectMonthController controller = new FormSelectMonthController(null);
			ArrayList months = controller.GetGeneratedMonths(11);
			Assert.Equal(24, months.Count);
			Assert.Equal("November " + Year, months[0]);
			Assert.Equal("January " + (Year + 1), months[2]);
			Assert.Equal("October " + (Year + 2), months[23]);
			// Only the year after the start has all its months.
			Assert.Equal(new ArrayList { (Year + 1).ToString() }, controller.getAllYears(months));
			Assert.Equal(new ArrayList { (Year).ToString(), (Year + 1).ToString() }, controller.getAllYears(controller.GetGeneratedMonths(1)));
		}

		[Fact]
		public void PeriodsStartMonthByMonthAndEndAfterTheBundle()
		{
			ArrayList periods = new ArrayList();
			foreach (string period in new FormSelectDuplexDesktopCalendarPeriodXLController.PeriodGeneration(11, 2030, 3, 12))
				periods.Add(period);
			Assert.Equal(new ArrayList { "November 2030 - October 2031", "December 2030 - November 2031", "January 2031 - December 2031" }, periods);
			Assert.Throws<ArgumentOutOfRangeException>(() => new FormSelectDuplexDesktopCalendarPeriodXLController.PeriodGeneration(13, 2030, 3, 12));
			Assert.Throws<ArgumentOutOfRangeException>(() => new FormSelectDuplexDesktopCalendarPeriodXLController.PeriodGeneration(1, 2030, 3, -1));
		}
	}
}
