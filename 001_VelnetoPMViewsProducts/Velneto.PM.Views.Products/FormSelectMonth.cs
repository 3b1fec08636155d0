using System;
using System.Collections;
using Microsoft.ApplicationBlocks.UIProcess;
using Velneto.PM.AppObjects;
using Velneto.PM.Common.Session;
using Velneto.RetailPlatform.BusinessObjects;
using Velneto.RetailPlatform.Media;

namespace Velneto.PM.Views.Products
{
	public class FormSelectMonth
	{
		/// <summary>
		/// What the month screen asks of its controller: the months (or whole years) offered, page
		/// by page of 12 slots, and the choice of a slot.
		/// </summary>
		public interface IController
		{
			bool FirstMonth { get; set; }
			void CheckCalType();
			bool WholeYear { get; }
			ViewChange ShouldShowForm();
			int CurrentPage { get; set; }
			void doRadioClick(int slot);
			bool ShowOrderTotal { get; }
			string FormattedOrderTotal { get; }
			int toGlobalInd(int slot);
			bool isChecked(int slot);
			bool isEnabled(int slot);
			void HandlePrevious();
			void EnteringForm();
			bool bStaticMonths { get; }
			ArrayList GetGeneratedMonths(int startMonth);
			ArrayList getAllMonths();
			ArrayList getAllYears(ArrayList months);
		}
	}

	/// <summary>
	/// The first or last month of the calendar (CURRENTPRODUCTID), or a whole year, kept in the task
	/// state as CALENDARFIRSTMONTH and CALENDARLASTMONTH ("yyyyMM"). The product's properties in the
	/// data store say what is offered: CalendarType "WholeYear" offers whole years only, and
	/// CalendarMonth rows ("yyyyMM") the months it is made for; without them the 24 months from
	/// January of this year are offered.
	/// </summary>
	public class FormSelectMonthController : KioskFormController, FormSelectMonth.IController
	{
		private const int MonthsToGenerate = 24;
		private ArrayList _monthCodes = new ArrayList();
		private readonly ArrayList _years = new ArrayList();
		private string[] _productMonths = new string[0];
		private PricingHelper _pricingHelper;

		public FormSelectMonthController(Navigator navigator) : base(navigator)
		{
		}

		public bool FirstMonth { get; set; }

		public bool WholeYear { get; private set; }

		public int CurrentPage { get; set; }

		/// <summary>Reads what the current calendar product offers.</summary>
		public void CheckCalType()
		{
			WholeYear = false;
			_productMonths = new string[0];
			string productId = State["CURRENTPRODUCTID"] as string;
			if (productId == null)
				return;
			using (IRowCollection properties = (IRowCollection)new BOFactory().GetBO("ProductPropertyCollection"))
			{
				string product = "ProductIdentifier = '" + productId.Replace("'", "''") + "'";
				WholeYear = properties.GetRows(true, product + " AND PropertyName = 'CalendarType' AND PropertyValue = 'WholeYear'").Length > 0;
				IRow[] months = properties.GetRows(true, product + " AND PropertyName = 'CalendarMonth'");
				_productMonths = Array.ConvertAll(months, r => (string)r["PropertyValue"]);
				Array.Sort(_productMonths);
			}
		}

		public bool bStaticMonths
		{
			get { return _productMonths.Length == 0; }
		}

		/// <summary>A year sets the last month too, so the last-month view then goes straight on.</summary>
		public ViewChange ShouldShowForm()
		{
			if (WholeYear && !FirstMonth && State.Contains("CALENDARLASTMONTH"))
			{
				Redirect("action");
				return ViewChange.Switch;
			}
			return ViewChange.Default;
		}

		/// <summary>The 24 months from startMonth (1 to 12) of this year, as "Month Year" texts.</summary>
		public ArrayList GetGeneratedMonths(int startMonth)
		{
			_monthCodes = new ArrayList();
			DateTime month = new DateTime(DateTime.Now.Year, startMonth, 1);
			for (int i = 0; i < MonthsToGenerate; i++)
				_monthCodes.Add(month.AddMonths(i).ToString("yyyyMM"));
			return MonthTexts();
		}

		/// <summary>The months the product is made for.</summary>
		public ArrayList getAllMonths()
		{
			_monthCodes = new ArrayList(_productMonths);
			return MonthTexts();
		}

		private ArrayList MonthTexts()
		{
			ArrayList texts = new ArrayList();
			foreach (string code in _monthCodes)
				texts.Add(MediaSupport.Instance.GetTextString("Common.Month" + code.Substring(4)) + " " + code.Substring(0, 4));
			return texts;
		}

		/// <summary>The years all 12 of whose months are in the list; the year is a text's last word.</summary>
		public ArrayList getAllYears(ArrayList months)
		{
			_years.Clear();
			ArrayList counted = new ArrayList();
			foreach (string text in months)
				counted.Add(text.Substring(text.LastIndexOf(' ') + 1));
			foreach (string year in counted)
			{
				if (!_years.Contains(year) && CountOf(counted, year) == 12)
					_years.Add(year);
			}
			return new ArrayList(_years);
		}

		private static int CountOf(ArrayList list, string value)
		{
			int count = 0;
			foreach (string s in list)
			{
				if (s == value)
					count++;
			}
			return count;
		}

		public int toGlobalInd(int slot)
		{
			return CurrentPage * 12 + slot;
		}

		/// <summary>A month sets the first or the last month; a year sets both, January to December.</summary>
		public void doRadioClick(int slot)
		{
			int index = toGlobalInd(slot);
			if (WholeYear)
			{
				State["CALENDARFIRSTMONTH"] = _years[index] + "01";
				State["CALENDARLASTMONTH"] = _years[index] + "12";
			}
			else
			{
				State[FirstMonth ? "CALENDARFIRSTMONTH" : "CALENDARLASTMONTH"] = _monthCodes[index];
				// A last month chosen before that now comes before the first is forgotten.
				string last = State["CALENDARLASTMONTH"] as string;
				if (FirstMonth && last != null && string.CompareOrdinal(last, (string)_monthCodes[index]) < 0)
					State.Remove("CALENDARLASTMONTH");
			}
		}

		public bool isChecked(int slot)
		{
			int index = toGlobalInd(slot);
			if (WholeYear)
				return index < _years.Count && (string)State["CALENDARFIRSTMONTH"] == _years[index] + "01"
					&& (string)State["CALENDARLASTMONTH"] == _years[index] + "12";
			return index < _monthCodes.Count && (string)State[FirstMonth ? "CALENDARFIRSTMONTH" : "CALENDARLASTMONTH"] == (string)_monthCodes[index];
		}

		/// <summary>The last month cannot come before the first.</summary>
		public bool isEnabled(int slot)
		{
			int index = toGlobalInd(slot);
			string first = State["CALENDARFIRSTMONTH"] as string;
			return WholeYear || FirstMonth || first == null || index >= _monthCodes.Count
				|| string.CompareOrdinal((string)_monthCodes[index], first) >= 0;
		}

		/// <summary>Opens the page that holds the month (or year) chosen before.</summary>
		public void EnteringForm()
		{
			string chosen = State[FirstMonth || WholeYear ? "CALENDARFIRSTMONTH" : "CALENDARLASTMONTH"] as string;
			int index = chosen == null ? -1 : WholeYear ? _years.IndexOf(chosen.Substring(0, 4)) : _monthCodes.IndexOf(chosen);
			CurrentPage = index < 0 ? 0 : index / 12;
		}

		/// <summary>Done goes on once a month (or year) is chosen; without one the screen stays.</summary>
		public override void HandleAction()
		{
			if (State.Contains(FirstMonth || WholeYear ? "CALENDARFIRSTMONTH" : "CALENDARLASTMONTH"))
				base.HandleAction();
		}

		public bool ShowOrderTotal
		{
			get { return PricingHelper.PricingEnabled; }
		}

		public string FormattedOrderTotal
		{
			get
			{
				if (_pricingHelper == null)
					_pricingHelper = (PricingHelper)SessionManager.Instance.GetTaskSession(State.TaskId).GetBusinessObject("pricing-helper");
				else
					_pricingHelper.Refresh();
				return PricingHelper.FormatAmount(_pricingHelper.Total);
			}
		}
	}
}
