/*
 * Drives a kiosk form on which a customer picks the month range of a duplex desktop calendar.
 * Months are handled as zero-based indexes counted from January of the base year and shown twelve
 * to a page. The chosen first and last months are written to the form state as yyyyMM strings
 * under CALENDARFIRSTMONTH and CALENDARLASTMONTH. GetGeneratedPeriods should run before a range is
 * set, since it reads the product's page count and derives the bundle length that EnteringForm and
 * doRadioClick use to stretch a start month into a range. PeriodGeneration turns a start month and
 * that length into the period labels the form offers.
 */
namespace Velneto.PM.Views.Products
{
    using Velneto.PM.AppObjects;
    using Velneto.PM.Common.Session;
    using Velneto.RetailPlatform.Media;
    using Microsoft.ApplicationBlocks.UIProcess;
    using System;
    using System.Collections;

    public class FormSelectDuplexDesktopCalendarPeriodXLController : Microsoft.ApplicationBlocks.UIProcess.KioskFormController, FormSelectDuplexDesktopCalendarPeriodXL.IController
    {
        /// <summary>
        /// Zero-based index counted from January of _baseYear, so 0 is January and 13 is February
        /// of the following year.
        /// </summary>
        private int _monthInd;
        protected int _monthIndFirst;
        protected int _monthIndLast;
        private bool _isInitialized;
        /// <summary>
        /// Lower bound for a clamped start index; nothing in this class assigns it, so it holds 0.
        /// </summary>
        private int _firstRealMonth;
        protected int _baseYear;
        private int _numMonths;
        /// <summary>
        /// Number of months the chosen product covers, set by initialize; it stays -1 until then.
        /// </summary>
        private int _bundleSizeInMonths;
        private int _bundleSizeInPages;
        /// <summary>
        /// Last index of the 24-month window the form offers.
        /// </summary>
        private int _lastRealMonth;
        private PricingHelper _pricingHelper;

        public FormSelectDuplexDesktopCalendarPeriodXLController(Microsoft.ApplicationBlocks.UIProcess.Navigator navigator) : base(navigator)
        {
            this._baseYear = 2000;
            this._numMonths = 24;
            this._bundleSizeInMonths = -1;
            this._bundleSizeInPages = -1;
            this._lastRealMonth = 23;
            // This replaces the earlier value, so index 0 is January of the year in which the
            // controller was built.
            this._baseYear = DateTime.Now.Year;
        }

        /// <summary>
        /// newPos is the position on the current page, so page 1, position 2 gives index 14, and a
        /// 12-month bundle then ends at 25; the range is written to the state at once.
        /// </summary>
        public void doRadioClick(int newPos)
        {
            this._monthInd = newPos + (12 * this.CurrentPage);
            this._monthIndFirst = this._monthInd;
            this._monthIndLast = this._monthInd + (this._bundleSizeInMonths - 1);
            this.storeDates();
        }

        public void EnteringForm()
        {
            DateTime now = DateTime.Now;
            // Months already stored take priority; getMonthInd gives -1 when none is stored, which
            // selects the default below.
            this._monthIndFirst = this._monthInd = this.getMonthInd("CALENDARFIRSTMONTH");
            this._monthIndLast = this.getMonthInd("CALENDARLASTMONTH");
            if (this._monthInd < 0)
            {
                // With the base year equal to the current year this equals now.Month, so in March
                // it gives 3, which as a zero-based index is April.
                this._monthInd = ((now.Year - this._baseYear) * 12) + now.Month;
                if (this._monthInd < 0)
                {
                    this._monthInd = 0;
                }
                else if (this._monthInd > (this._numMonths - 1))
                {
                    this._monthInd = this._numMonths - 1;
                }
                // Pulls the start back so the bundle fits the window: with a bundle of 12 and
                // index 15, 15 + 12 > 23, so the start becomes 23 - 11 = 12; this only applies
                // once initialize has set a positive bundle size.
                if ((this._bundleSizeInMonths > 0) && ((this._monthInd + this._bundleSizeInMonths) > this._lastRealMonth))
                {
                    this._monthInd = this._lastRealMonth - (this._bundleSizeInMonths - 1);
                    if (this._monthInd < this._firstRealMonth)
                    {
                        this._monthInd = this._firstRealMonth;
                    }
                }
                this._monthIndFirst = this._monthInd;
            }
            if (this._bundleSizeInMonths > 0)
            {
                // A missing stored end, or one before the start, is rebuilt from the start and
                // capped at the window's last month.
                if ((this._monthIndLast < 0) || (this._monthIndLast < this._monthInd))
                {
                    this._monthIndLast = this._monthIndFirst + (this._bundleSizeInMonths - 1);
                    if (this._monthIndLast > this._lastRealMonth)
                    {
                        this._monthIndLast = this._lastRealMonth;
                    }
                }
            }
            // Opens the page that holds the selected month.
            this.CurrentPage = this._monthInd / 12;
        }

        /// <summary>
        /// startMonth must be 1 to 12, or PeriodGeneration throws; if no product ID is in the state
        /// the bundle size stays -1 and the constructor throws as well, otherwise 24 labels are
        /// returned.
        /// </summary>
        public ArrayList GetGeneratedPeriods(int startMonth)
        {
            int monthsToGenerate = 24;
            ArrayList list = new ArrayList();
            this.initialize();
            PeriodGeneration generation = new PeriodGeneration(startMonth, this._baseYear, monthsToGenerate, this._bundleSizeInMonths);
            base.State["first-month-index"] = 1;
            if (monthsToGenerate <= 0)
            {
                this._numMonths = 0;
                return list;
            }
            foreach (string label in generation)
            {
                list.Add(label);
            }
            return list;
        }

        /// <summary>
        /// Takes the four characters after the first space, so "X 2025" gives "2025"; with no space
        /// it takes the first four, and a string too short gives an empty result.
        /// </summary>
        private string GetYearFromMonth(string month)
        {
            string str = "";
            try
            {
                str = month.Substring(month.IndexOf(' ') + 1, 4);
            }
            catch
            {
            }
            return str;
        }

        /// <summary>
        /// Turns a stored yyyyMM string back into an index: "202503" with base year 2025 gives 0 *
        /// 12 + 3 - 1 = 2. Gives -1 when the value is missing, is not six characters long or does
        /// not parse; a year before the base gives a negative index.
        /// </summary>
        protected int getMonthInd(string which)
        {
            int monthInd = -1;
            string stored = base.State[which] as string;
            if ((stored != null) && (stored.Length == 6))
            {
                try
                {
                    int year = int.Parse(stored.Substring(0, 4));
                    int month = int.Parse(stored.Substring(4));
                    monthInd = ((year - this._baseYear) * 12) + month - 1;
                    return monthInd;
                }
                catch (Exception)
                {
                    return monthInd;
                }
            }
            return monthInd;
        }

        private void initialize()
        {
            // Runs once per product chosen, and only when a product is in the session.
            if (!this._isInitialized && base.State.Contains("CURRENTPRODUCTID"))
            {
                string productID = (string) base.State["CURRENTPRODUCTID"];
                this._bundleSizeInPages = PhotoBookHelper.Instance.Current_PagesPerDuplexProduct(productID);
                // Two pages are taken off and the rest counted two per month, so 28 pages give (28
                // - 2) / 2 = 13 months; integer division drops an odd page.
                this._bundleSizeInMonths = (this._bundleSizeInPages - 2) / 2;
                this._isInitialized = true;
            }
        }

        public virtual ViewChange ShouldShowForm()
        {
            return default(ViewChange);
        }

        /// <summary>
        /// After removal getMonthInd returns -1, so the next EnteringForm falls back to the default
        /// month.
        /// </summary>
        private void ClearDates()
        {
            base.State.Remove("CALENDARFIRSTMONTH");
            base.State.Remove("CALENDARLASTMONTH");
            this._numMonths = 24;
        }

        public override void HandleAction()
        {
            // The range is written first so the stored months are in the state when the base class
            // moves on.
            this.storeDates();
            base.HandleAction();
        }

        public override void HandlePrevious()
        {
            // Going back forgets the choice, so returning to this form starts from the default
            // month again, and the bundle size, which is read again for the product chosen next.
            this.ClearDates();
            this._isInitialized = false;
            base.HandlePrevious();
        }

        /// <summary>
        /// ind is a position on the current page, turned into a full index for the comparison.
        /// </summary>
        public bool isChecked(int ind)
        {
            return ((ind + (this.CurrentPage * 12)) == this._monthInd);
        }

        /// <summary>
        /// Inverse of getMonthInd: index 14 with base year 2025 gives year 2026 and month 3, stored
        /// as "202603"; months below 10 get a leading zero so getMonthInd always finds six
        /// characters.
        /// </summary>
        protected void storeDates()
        {
            int monthInd = this._monthIndFirst;
            int year = this._baseYear + (monthInd / 12);
            int month = (monthInd % 12) + 1;
            string monthCode = month.ToString();
            if (monthCode.Length == 1)
            {
                monthCode = "0" + monthCode;
            }
            string stored = year.ToString() + monthCode;
            base.State["CALENDARFIRSTMONTH"] = stored;
            monthInd = this._monthIndLast;
            year = this._baseYear + (monthInd / 12);
            month = (monthInd % 12) + 1;
            monthCode = month.ToString();
            if (monthCode.Length == 1)
            {
                monthCode = "0" + monthCode;
            }
            stored = year.ToString() + monthCode;
            base.State["CALENDARLASTMONTH"] = stored;
        }

        public int CurrentPage { get; set; }

        public bool Exactly12Months
        {
            get
            {
                return false;
            }
        }

        public string FormattedOrderTotal
        {
            get
            {
                // The helper is fetched from the task session on the first read; later reads
                // refresh it before Total is read.
                if (this._pricingHelper == null)
                {
                    Velneto.PM.Common.Session.ISession taskSession = Velneto.PM.Common.Session.SessionManager.Instance.GetTaskSession(base.State.TaskId);
                    this._pricingHelper = (PricingHelper) taskSession.GetBusinessObject("pricing-helper");
                }
                else
                {
                    this._pricingHelper.Refresh();
                }
                return PricingHelper.FormatAmount(this._pricingHelper.Total);
            }
        }

        public bool ShowOrderTotal
        {
            get
            {
                return PricingHelper.PricingEnabled;
            }
        }

        public bool WholeYear
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Validates its arguments in the constructor and builds the labels only while it is
        /// enumerated.
        /// </summary>
        public class PeriodGeneration : IEnumerable
        {
            private int _monthsToGenerate;
            private int _monthStart;
            private int _yearStart;
            private int _monthsRange;

            public PeriodGeneration(int monthStart, int yearStart, int monthsToGenerate, int monthsRange)
            {
                if ((monthStart <= 0) || (monthStart > 12))
                {
                    throw new ArgumentOutOfRangeException("monthStart", monthStart, "monthStart needs to be between 1 and 12");
                }
                // Years of 2000 or below are rejected.
                if (yearStart <= 2000)
                {
                    throw new ArgumentOutOfRangeException("yearStart", yearStart, "yearStart needs to be greater than 1999");
                }
                if (monthsToGenerate < 0)
                {
                    throw new ArgumentOutOfRangeException("monthsToGenerate", monthsToGenerate, "monthsToGenerate needs to be greater than -1");
                }
                if (monthsRange < 0)
                {
                    throw new ArgumentOutOfRangeException("monthsRange", monthsRange, "monthsRange needs to be greater than -1");
                }
                this._monthStart = monthStart;
                this._yearStart = yearStart;
                this._monthsToGenerate = monthsToGenerate;
                this._monthsRange = monthsRange;
            }

            public IEnumerator GetEnumerator()
            {
                int i = this._monthsToGenerate;
                int startMonth = this._monthStart;
                int startYear = this._yearStart;
                while (i > 0)
                {
                    // Wraps past December to January of the next year before the label is built.
                    if (startMonth > 12)
                    {
                        startMonth = 1;
                        startYear++;
                    }
                    string monthCode = startMonth.ToString();
                    if (monthCode.Length == 1)
                    {
                        monthCode = "0" + monthCode;
                    }
                    string label = MediaSupport.Instance.GetTextString("Common.Month" + monthCode) + " " + startYear.ToString();
                    // End month of the range: a start of 11 in 2025 with a range of 13 gives 23,
                    // which the loop below turns into month 11 of 2026.
                    int endMonth = startMonth + (this._monthsRange - 1);
                    int endYear = startYear;
                    while (endMonth > 12)
                    {
                        endMonth -= 12;
                        endYear++;
                    }
                    monthCode = endMonth.ToString();
                    if (monthCode.Length == 1)
                    {
                        monthCode = "0" + monthCode;
                    }
                    label = label + " - ";
                    label = label + MediaSupport.Instance.GetTextString("Common.Month" + monthCode) + " " + endYear.ToString();
                    // Moves on one month per label; each label is produced only when the caller
                    // asks for the next item.
                    i--;
                    startMonth++;
                    yield return label;
                }
            }
        }
    }
}
