/*
 * Shows a list of calendar periods twelve at a time, each as a label with a toggle button beside
 * it, and lets the user page through longer lists with previous and next arrows.
 * InitializeKioskFormView fetches the period list from the controller. KioskViewActivated then
 * tells the controller the view is entering, shows the order total if asked, and calls LoadMonths
 * to fill the twelve slots and refreshPageButton to set the arrows. The current page and the
 * chosen period live in the controller (CurrentPage, isChecked, doRadioClick). The form itself
 * keeps only the period list and _oldPos, the slot last checked on the visible page. A click on a
 * slot unchecks the earlier slot, reports the new slot to the controller and refreshes the shown
 * total.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using Velneto.RetailPlatform.Gui.WinForm;
using Velneto.RetailPlatform.Media;
using Velneto.PM.GUIComponents;
using Velneto.RetailPlatform.Logging;
using Velneto.PM.Views.Products;

namespace Velneto.PM.Views.Products
{
    /// <summary>
    /// Summary description for FormSelectDuplexDesktopCalendarPeriodXL.
    /// </summary>
    public class FormSelectDuplexDesktopCalendarPeriodXL : KioskFormBaseXL, IKioskActionSettings, IKioskViewTransition
    {
        #region Private Data Members

        /// <summary>
        /// Backing field for Logger; it stays null until that property is first read.
        /// </summary>
        private LoggingHelper _logger;

        // ArrayList for passed in periods
        private ArrayList periods;

        // Arrays of controls
        private TransparentLabel[] periodLabels;
        /// <summary>
        /// Both arrays are built in slot order in the constructor and must stay aligned with each
        /// other and with the button TabIndex values.
        /// </summary>
        private ImageToggleButton[] periodRadioBtns;

        // Generated period labels 
        private TransparentLabel period1Label;
        /// <summary>
        /// Each label is placed in periodLabels in slot order. The designer DatabaseKey values such
        /// as "period2Label" are replaced by period keys, or null, each time LoadMonths runs.
        /// </summary>
        private TransparentLabel period2Label;
        private TransparentLabel period3Label;
        private TransparentLabel period4Label;
        private TransparentLabel period5Label;
        private TransparentLabel period6Label;
        private TransparentLabel period7Label;
        private TransparentLabel period8Label;
        private TransparentLabel period9Label;
        private TransparentLabel period10Label;
        private TransparentLabel period11Label;
        private TransparentLabel period12Label;

        // Generated period radio buttons
        private ImageToggleButton period1RadioBtn;
        /// <summary>
        /// The designer lays the buttons out in two columns of six: slots 0 to 5 at x = 351 and
        /// slots 6 to 11 at x = 792, top to bottom. All twelve buttons share periodRadioBtn_Click.
        /// </summary>
        private ImageToggleButton period2RadioBtn;
        private ImageToggleButton period3RadioBtn;
        private ImageToggleButton period4RadioBtn;
        private ImageToggleButton period5RadioBtn;
        private ImageToggleButton period6RadioBtn;
        private ImageToggleButton period7RadioBtn;
        private ImageToggleButton period8RadioBtn;
        private ImageToggleButton period9RadioBtn;
        private ImageToggleButton period10RadioBtn;
        private ImageToggleButton period11RadioBtn;
        private ImageToggleButton period12RadioBtn;
        /// <summary>
        /// Visible and Enabled are set only by refreshPageButton. Each click moves CurrentPage back
        /// by exactly one and reloads the slots.
        /// </summary>
        private ImageButton previousBtn;
        /// <summary>
        /// The mirror of previousBtn: each click moves CurrentPage forward by one and reloads the
        /// slots.
        /// </summary>
        private ImageButton nextBtn;

        // Tracking of last control checked
        private int _oldPos = -1;

        /// <summary>
        /// At run time only OrderTotal and OrderTotalVisible are changed. The other fields keep the
        /// empty, hidden values the designer gives them.
        /// </summary>
        private OrderInformationFieldsXL orderFields;
        /// <summary>
        /// Its text comes from the resource key set in the designer, and no run-time code in this
        /// form changes it.
        /// </summary>
        private TransparentLabel disclaimerLabel;

        #endregion

        #region IKioskViewTransition Implementation
        /// <summary>
        /// Allows the view to control the ViewChange that should be called
        /// after this view is initialized and the new view should be displayed.
        /// </summary>
        /// <returns>An appropriate ActionFramework.ViewChange value</returns>
        public override ViewChange InitializeKioskFormView()
        {
            // Clear the ArrayList, this is probably not needed, but just to make sure
            try
            {
                // The catch also covers periods being null, which is then replaced on the next
                // line.
                periods.Clear();
            }
            catch { }

            // Regenerate the periods
            periods = MyController.GetGeneratedPeriods(1);

            // Regenerating the periods here means every entry to the view starts from a fresh
            // list. The page and selection stay with the controller.
            return ViewChange.Default;
        }
        #endregion

        /// <summary>
        /// Supplies a type-safe controller reference.
        /// </summary>
        /// <remarks>
        /// Assumes that the Controller instance passed in the constructor impelements the specified interface.
        /// </remarks>
        private IController MyController
        {
            get
            {
                // If the controller does not implement IController, this yields null, and every
                // call through MyController throws NullReferenceException.
                return this.Controller as IController;
            }
        }

        /// <summary>
        /// Interface for controlling this view. A controller for this view must implmentent
        /// this interface.
        /// </summary>
        public interface IController
        {
            /// <summary>
            /// KioskViewActivated calls this before it reads ShowOrderTotal or calls LoadMonths.
            /// The controller can therefore set its page and selection before the form asks for
            /// them.
            /// </summary>
            void EnteringForm();

            /// <summary>
            /// ind is a slot 0..11 on the current page, so the controller must apply CurrentPage
            /// itself.
            /// </summary>
            bool isChecked(int ind);

            /// <summary>
            /// Read only when ShowOrderTotal is true, and copied unchanged into
            /// orderFields.OrderTotal.
            /// </summary>
            string FormattedOrderTotal { get; }

            /// <summary>
            /// The form only changes this by one from the arrow buttons and never bounds it. The
            /// arrows are hidden at the first and last page.
            /// </summary>
            int CurrentPage { get; set; }

            /// <summary>
            /// newPos is a slot 0..11 on the current page, not a period index. The controller maps
            /// it using CurrentPage.
            /// </summary>
            void doRadioClick(int newPos);

            /// <summary>
            /// Checked both on activation and after every slot click. Once activation makes the
            /// total visible, nothing in this form hides it again.
            /// </summary>
            bool ShowOrderTotal { get; }

            /// <summary>
            /// The returned list holds the period keys as strings. Other element types show as null
            /// and hide their slot.
            /// </summary>
            ArrayList GetGeneratedPeriods(int startMonth);
        }

        /// <summary>
        /// Default constructor for FormSelectDuplexDesktopCalendarPeriodXL.
        /// </summary>
        /// <param name="viewSettings"></param>
        public FormSelectDuplexDesktopCalendarPeriodXL(ViewSettings viewSettings)
            : base(viewSettings)
        {
            // This must run before the two arrays below are built, because the arrays copy the
            // control references. If the arrays were built first, every entry would be null.
            InitializeComponent();

            // Array List of Periods
            periods = new ArrayList();

            // Initialize the period label array
            periodLabels = new TransparentLabel[]
			{
				this.period1Label , this.period2Label, this.period3Label, this.period4Label,
				this.period5Label, this.period6Label, this.period7Label, this.period8Label,
				this.period9Label, this.period10Label, this.period11Label , this.period12Label
			};

            // Initialize the period radio button array
            periodRadioBtns = new ImageToggleButton[]
			{
				this.period1RadioBtn , this.period2RadioBtn, this.period3RadioBtn, this.period4RadioBtn,
				this.period5RadioBtn, this.period6RadioBtn, this.period7RadioBtn, this.period8RadioBtn,
				this.period9RadioBtn, this.period10RadioBtn, this.period11RadioBtn, this.period12RadioBtn
			};
        }

        #region IKioskActionSettings Members

        /// <summary>
        /// Always true, so the done action is shown on this view whatever the selection state.
        /// </summary>
        public bool ActionVisible
        {
            get { return true; }
        }

        /// <summary>
        /// A constant resource key, not varied by page or selection.
        /// </summary>
        public string ActionGraphicKey
        {
            get { return "Navigate.Action.Done"; }
        }

        /// <summary>
        /// A constant resource key for the action text, paired with ActionGraphicKey.
        /// </summary>
        public string ActionTextKey
        {
            get { return "Navigate.Done"; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Protected, so derived forms share the same lazily created logger instance.
        /// </summary>
        protected LoggingHelper Logger
        {
            get
            {
                if (_logger == null)
                {
                    // The logger is created on first use and kept for the life of the form.
                    _logger = new LoggingHelper("FormSelectDuplexDesktopCalendarPeriodXL");
                }
                return _logger;
            }
        }

        #endregion

        /// <summary>
        /// Method is called when Previous Button is clicked, must move to previous page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void previousBtn_Click(object sender, EventArgs e)
        {
            // Go to the previous page
            MyController.CurrentPage--;

            // Load the new months
            LoadMonths();
        }

        /// <summary>
        /// Method is called when Next Button is clicked, must move forward to another page.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Go to the next page
            MyController.CurrentPage++;

            // Load the new months
            LoadMonths();
        }

        /// <summary>
        /// Should be pooled during run time
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void periodRadioBtn_Click(object sender, System.EventArgs e)
        {
            // The as cast yields null rather than throwing when the sender is another control
            // type, which the null check below relies on.
            ImageToggleButton iButton = sender as ImageToggleButton;
            // Each period radio button has a TabIndex from 1 to 12 in the same order as
            // periodRadioBtns, so TabIndex - 1 gives its slot 0..11 on the current page. Changing
            // a TabIndex in the designer moves the selection to another slot. If the sender is not
            // an ImageToggleButton, the position stays 0.
            int newPos = 0;

            if(iButton != null)
            {
                // This the number that was clicked on
                newPos = iButton.TabIndex - 1;
            }

            // Do not allow clicking on the button already checked (if this button was already
            // checked, that is, the user clicked on the button already checked)

            // Checking to see if the user did indeed click on a control, I don't think this
            // is needed since the radio button always lays over a label control, but just in case
            if (_oldPos >= 0 && _oldPos < 12)
            {
                // This makes the toggle buttons act as one radio group: the previously checked
                // slot is cleared unless the same slot was pressed again.
                if (_oldPos != newPos)
                {
                    // We did not click the control (button) already checked, so uncheck it
                    periodRadioBtns[_oldPos].Checked = false;
                }
                else
                {
                    // We did click on the cnotrol (button) already checked, so do not allow it to set it (check it)
                    // Shouldn't need this, because it's always checked Checked = true
                    periodRadioBtns[_oldPos].Checked = true;
                }
            }

            // _oldPos is a slot on the visible page, not an index into periods. LoadMonths resets
            // it from the controller after every page change.
            _oldPos = newPos;

            // Set the month to the month
            MyController.doRadioClick(newPos);

            // This processes pending window messages, including the repaint of the unchecked
            // button, after the controller has this choice. A click queued behind this one runs
            // here in full, so the later click is the one kept.
            Application.DoEvents();

            // This is read after doRadioClick and DoEvents, so the total shown reflects the
            // controller state after the new choice.
            if (MyController.ShowOrderTotal)
            {
                orderFields.OrderTotal = MyController.FormattedOrderTotal;
            }
        }

        /// <summary>
        /// Loads the radio buttons and labels with the new offsets.
        /// </summary>
        private void LoadMonths()
        {
            // The empty catch means an exception part way through the loop leaves the earlier
            // slots showing the new page and the later slots showing the old one.
            // refreshPageButton still runs after the catch.
            try
            {
                // Calculate the current offset into the period array used to get labels making  
                // the page buttons work (starting where you left off, for instance if you had already
                // gone to the next page, the new offset would be 12)
                int currentOffset = MyController.CurrentPage * 12;

                // The current page's slots map to consecutive periods. Example: with 18 periods on
                // page 1, the offset is 12, slots 0..5 show periods 12..17, and slots 6..11 get a
                // null key and are hidden.
                for (int i = 0; i < 12; i++)
                {
                    // Show the controls
                    periodLabels[i].DatabaseKey = (currentOffset + i < periods.Count) ? periods[currentOffset + i] as string : null;

                    // Last row selection may go beyond the months to be shown.  Need to either hide the
                    // selection button and label, or set its database key to blank.  Set the database key
                    // to blank seems more simple and safe.

                    if (periodLabels[i].DatabaseKey == null)
                    {
                        // If this control is has no database key, it must be at the end and must be hidden
                        periodLabels[i].Visible = false;
                        // A slot past the end of the list hides both its label and its button, so
                        // an empty period can never be chosen.
                        periodRadioBtns[i].Visible = false;
                    }
                    else
                    {
                        // This button must have a database key (has to see if it is visible first)
                        periodLabels[i].Visible = true;
                        // Visibility is set again on every load. A slot hidden on a short last
                        // page therefore reappears when the user pages back to a full page.
                        periodRadioBtns[i].Visible = true;
                    }

                    // Call controller to see if any of the (radio button) controls need to be checked
                    periodRadioBtns[i].Checked = MyController.isChecked(i);

                    // if the radio button is checked indicate  the _oldPosition variable
                    if (periodRadioBtns[i].Checked)
                    {
                        // If the controller reports more than one checked slot, the last one wins
                        // here.
                        _oldPos = i;
                    }
                }
            }
            catch { }

            // Refresh the page buttons so that we are not on a future page (start out page 0)
            refreshPageButton();
        }

        /// <summary>
        /// The previous and next arrows follow the period count and the controller's CurrentPage.
        /// This runs after every LoadMonths, even when loading the slots threw.
        /// </summary>
        private void refreshPageButton()
        {
            // Calculate the number of pages (starts with 0)
            int numberOfPages = (periods.Count - 1) / 12;

            // Get the current page
            int currentPage = MyController.CurrentPage;

            // If no other pages
            if (numberOfPages <= 0)
            {
                // With a single page, both arrows are hidden and the method returns before Enabled
                // is touched. Example: 12 periods gives (12 - 1) / 12 = 0, and an empty list gives
                // -1 / 12 = 0 through integer truncation.
                this.previousBtn.Visible = false;
                this.nextBtn.Visible = false;
                return;
            }

            // Is there a previous page
            if (currentPage == 0)
            {
                // The chained assignment sets Visible first and then gives Enabled the same value.
                // For example, page 0 with 20 periods (last index 1) hides and disables Previous
                // but shows Next.
                previousBtn.Enabled = previousBtn.Visible = false;
            }
            else
            {
                // Any page other than 0 shows Previous. Page 1 of 20 periods, for instance, shows
                // it and hides Next.
                previousBtn.Enabled = previousBtn.Visible = true;
            }

            // Is there another page
            if (currentPage == numberOfPages)
            {
                // numberOfPages is the index of the last page: 13 to 24 periods give 1. Next is
                // hidden only when CurrentPage equals that index exactly.
                nextBtn.Enabled = nextBtn.Visible = false;
            }
            else
            {
                // Next is shown whenever CurrentPage differs from the last page index. For
                // example, page 0 of 30 periods (last index 2) shows it.
                nextBtn.Enabled = nextBtn.Visible = true;
            }
        }

        #region Events

        #region IKioskViewTransition Members

        /// <summary>
        /// LoadMonths runs last so it can read the page and selection the controller set in
        /// EnteringForm. It also updates _oldPos from isChecked. If no slot reports checked,
        /// _oldPos keeps its earlier value.
        /// </summary>
        public void KioskViewActivated()
        {
            // All failures during activation are swallowed, so a controller error leaves the
            // previous page contents on screen.
            try
            {
                // Let's notify the model that the screen is active so it can refresh fields if necessary.
                MyController.EnteringForm();

                // The total is shown only when the controller asks for it. The click handler
                // refreshes it after each choice under the same condition.
                if (MyController.ShowOrderTotal)
                {
                    // The total text is set before the field is made visible, so it never shows
                    // the designer's empty value.
                    orderFields.OrderTotal = MyController.FormattedOrderTotal;
                    // Nothing in this form sets OrderTotalVisible back to false, so later
                    // activations keep the total visible.
                    orderFields.OrderTotalVisible = true;
                }

                // Load the initial period offset ( May 9th fix, initial load, was incorrectly loaded at contructor)
                LoadMonths();
            }
            catch { }
        }
        #endregion

        #endregion Events

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.period1Label = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
            this.period2Label = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
            this.period3Label = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
            this.period4Label = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
            this.period5Label = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
            this.period6Label = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
            this.period7Label = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
            this.period8Label = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
            this.period9Label = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
            this.period10Label = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
            this.period11Label = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
            this.period12Label = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
            this.period1RadioBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageToggleButton();
            this.period2RadioBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageToggleButton();
            this.period3RadioBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageToggleButton();
            this.period4RadioBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageToggleButton();
            this.period5RadioBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageToggleButton();
            this.period6RadioBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageToggleButton();
            this.period7RadioBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageToggleButton();
            this.period8RadioBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageToggleButton();
            this.period9RadioBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageToggleButton();
            this.period10RadioBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageToggleButton();
            this.period11RadioBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageToggleButton();
            this.period12RadioBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageToggleButton();
            this.previousBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageButton();
            this.nextBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageButton();
            this.orderFields = new GUIComponents.OrderInformationFieldsXL();
            this.disclaimerLabel = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
            this.SuspendLayout();
            // 
            // period1Label
            // 
            this.period1Label.DatabaseKey = "period1Label";
            this.period1Label.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.period1Label.FontCategory = Velneto.RetailPlatform.Media.TextCategory.BodyText;
            this.period1Label.ForeColor = System.Drawing.Color.White;
            this.period1Label.IdentifierForControl = null;
            this.period1Label.Location = new System.Drawing.Point(436, 348);
            this.period1Label.Name = "period1Label";
            this.period1Label.Size = new System.Drawing.Size(300, 33);
            this.period1Label.StaticContentControl = true;
            this.period1Label.TabIndex = 36;
            this.period1Label.Text = "period1Label";
            this.period1Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.period1Label.TextAlignLocked = false;
            this.period1Label.TextColorKey = null;
            this.period1Label.TextDatabaseKey = "period1Label";
            this.period1Label.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.BodyText;
            this.period1Label.TextMargin = 0;
            this.period1Label.TextOpacity = 255;
            this.period1Label.TextTrimming = System.Drawing.StringTrimming.Word;
            this.period1Label.TextUseParentText = true;
            this.period1Label.Trimming = System.Drawing.StringTrimming.Word;
            // 
            // period2Label
            // 
            this.period2Label.DatabaseKey = "period2Label";
            this.period2Label.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.period2Label.FontCategory = Velneto.RetailPlatform.Media.TextCategory.BodyText;
            this.period2Label.ForeColor = System.Drawing.Color.White;
            this.period2Label.IdentifierForControl = null;
            this.period2Label.Location = new System.Drawing.Point(436, 441);
            this.period2Label.Name = "period2Label";
            this.period2Label.Size = new System.Drawing.Size(300, 33);
            this.period2Label.StaticContentControl = true;
            this.period2Label.TabIndex = 35;
            this.period2Label.Text = "period2Label";
            this.period2Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.period2Label.TextAlignLocked = false;
            this.period2Label.TextColorKey = null;
            this.period2Label.TextDatabaseKey = "period2Label";
            this.period2Label.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.BodyText;
            this.period2Label.TextMargin = 0;
            this.period2Label.TextOpacity = 255;
            this.period2Label.TextTrimming = System.Drawing.StringTrimming.Word;
            this.period2Label.TextUseParentText = true;
            this.period2Label.Trimming = System.Drawing.StringTrimming.Word;
            // 
            // period3Label
            // 
            this.period3Label.DatabaseKey = "period3Label";
            this.period3Label.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.period3Label.FontCategory = Velneto.RetailPlatform.Media.TextCategory.BodyText;
            this.period3Label.ForeColor = System.Drawing.Color.White;
            this.period3Label.IdentifierForControl = null;
            this.period3Label.Location = new System.Drawing.Point(436, 534);
            this.period3Label.Name = "period3Label";
            this.period3Label.Size = new System.Drawing.Size(300, 33);
            this.period3Label.StaticContentControl = true;
            this.period3Label.TabIndex = 34;
            this.period3Label.Text = "period3Label";
            this.period3Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.period3Label.TextAlignLocked = false;
            this.period3Label.TextColorKey = null;
            this.period3Label.TextDatabaseKey = "period3Label";
            this.period3Label.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.BodyText;
            this.period3Label.TextMargin = 0;
            this.period3Label.TextOpacity = 255;
            this.period3Label.TextTrimming = System.Drawing.StringTrimming.Word;
            this.period3Label.TextUseParentText = true;
            this.period3Label.Trimming = System.Drawing.StringTrimming.Word;
            // 
            // period4Label
            // 
            this.period4Label.DatabaseKey = "period4Label";
            this.period4Label.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.period4Label.FontCategory = Velneto.RetailPlatform.Media.TextCategory.BodyText;
            this.period4Label.ForeColor = System.Drawing.Color.White;
            this.period4Label.IdentifierForControl = null;
            this.period4Label.Location = new System.Drawing.Point(436, 629);
            this.period4Label.Name = "period4Label";
            this.period4Label.Size = new System.Drawing.Size(300, 33);
            this.period4Label.StaticContentControl = true;
            this.period4Label.TabIndex = 33;
            this.period4Label.Text = "period4Label";
            this.period4Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.period4Label.TextAlignLocked = false;
            this.period4Label.TextColorKey = null;
            this.period4Label.TextDatabaseKey = "period4Label";
            this.period4Label.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.BodyText;
            this.period4Label.TextMargin = 0;
            this.period4Label.TextOpacity = 255;
            this.period4Label.TextTrimming = System.Drawing.StringTrimming.Word;
            this.period4Label.TextUseParentText = true;
            this.period4Label.Trimming = System.Drawing.StringTrimming.Word;
            // 
            // period5Label
            // 
            this.period5Label.DatabaseKey = "period5Label";
            this.period5Label.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.period5Label.FontCategory = Velneto.RetailPlatform.Media.TextCategory.BodyText;
            this.period5Label.ForeColor = System.Drawing.Color.White;
            this.period5Label.IdentifierForControl = null;
            this.period5Label.Location = new System.Drawing.Point(436, 723);
            this.period5Label.Name = "period5Label";
            this.period5Label.Size = new System.Drawing.Size(300, 33);
            this.period5Label.StaticContentControl = true;
            this.period5Label.TabIndex = 32;
            this.period5Label.Text = "period5Label";
            this.period5Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.period5Label.TextAlignLocked = false;
            this.period5Label.TextColorKey = null;
            this.period5Label.TextDatabaseKey = "period5Label";
            this.period5Label.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.BodyText;
            this.period5Label.TextMargin = 0;
            this.period5Label.TextOpacity = 255;
            this.period5Label.TextTrimming = System.Drawing.StringTrimming.Word;
            this.period5Label.TextUseParentText = true;
            this.period5Label.Trimming = System.Drawing.StringTrimming.Word;
            // 
            // period6Label
            // 
            this.period6Label.DatabaseKey = "period6Label";
            this.period6Label.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.period6Label.FontCategory = Velneto.RetailPlatform.Media.TextCategory.BodyText;
            this.period6Label.ForeColor = System.Drawing.Color.White;
            this.period6Label.IdentifierForControl = null;
            this.period6Label.Location = new System.Drawing.Point(436, 816);
            this.period6Label.Name = "period6Label";
            this.period6Label.Size = new System.Drawing.Size(300, 33);
            this.period6Label.StaticContentControl = true;
            this.period6Label.TabIndex = 31;
            this.period6Label.Text = "period6Label";
            this.period6Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.period6Label.TextAlignLocked = false;
            this.period6Label.TextColorKey = null;
            this.period6Label.TextDatabaseKey = "period6Label";
            this.period6Label.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.BodyText;
            this.period6Label.TextMargin = 0;
            this.period6Label.TextOpacity = 255;
            this.period6Label.TextTrimming = System.Drawing.StringTrimming.Word;
            this.period6Label.TextUseParentText = true;
            this.period6Label.Trimming = System.Drawing.StringTrimming.Word;
            // 
            // period7Label
            // 
            this.period7Label.DatabaseKey = "period7Label";
            this.period7Label.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.period7Label.FontCategory = Velneto.RetailPlatform.Media.TextCategory.BodyText;
            this.period7Label.ForeColor = System.Drawing.Color.White;
            this.period7Label.IdentifierForControl = null;
            this.period7Label.Location = new System.Drawing.Point(877, 348);
            this.period7Label.Name = "period7Label";
            this.period7Label.Size = new System.Drawing.Size(300, 33);
            this.period7Label.StaticContentControl = true;
            this.period7Label.TabIndex = 30;
            this.period7Label.Text = "period7Label";
            this.period7Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.period7Label.TextAlignLocked = false;
            this.period7Label.TextColorKey = null;
            this.period7Label.TextDatabaseKey = "period7Label";
            this.period7Label.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.BodyText;
            this.period7Label.TextMargin = 0;
            this.period7Label.TextOpacity = 255;
            this.period7Label.TextTrimming = System.Drawing.StringTrimming.Word;
            this.period7Label.TextUseParentText = true;
            this.period7Label.Trimming = System.Drawing.StringTrimming.Word;
            // 
            // period8Label
            // 
            this.period8Label.DatabaseKey = "period8Label";
            this.period8Label.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.period8Label.FontCategory = Velneto.RetailPlatform.Media.TextCategory.BodyText;
            this.period8Label.ForeColor = System.Drawing.Color.White;
            this.period8Label.IdentifierForControl = null;
            this.period8Label.Location = new System.Drawing.Point(877, 441);
            this.period8Label.Name = "period8Label";
            this.period8Label.Size = new System.Drawing.Size(300, 33);
            this.period8Label.StaticContentControl = true;
            this.period8Label.TabIndex = 29;
            this.period8Label.Text = "period8Label";
            this.period8Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.period8Label.TextAlignLocked = false;
            this.period8Label.TextColorKey = null;
            this.period8Label.TextDatabaseKey = "period8Label";
            this.period8Label.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.BodyText;
            this.period8Label.TextMargin = 0;
            this.period8Label.TextOpacity = 255;
            this.period8Label.TextTrimming = System.Drawing.StringTrimming.Word;
            this.period8Label.TextUseParentText = true;
            this.period8Label.Trimming = System.Drawing.StringTrimming.Word;
            // 
            // period9Label
            // 
            this.period9Label.DatabaseKey = "period9Label";
            this.period9Label.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.period9Label.FontCategory = Velneto.RetailPlatform.Media.TextCategory.BodyText;
            this.period9Label.ForeColor = System.Drawing.Color.White;
            this.period9Label.IdentifierForControl = null;
            this.period9Label.Location = new System.Drawing.Point(877, 535);
            this.period9Label.Name = "period9Label";
            this.period9Label.Size = new System.Drawing.Size(300, 33);
            this.period9Label.StaticContentControl = true;
            this.period9Label.TabIndex = 28;
            this.period9Label.Text = "period9Label";
            this.period9Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.period9Label.TextAlignLocked = false;
            this.period9Label.TextColorKey = null;
            this.period9Label.TextDatabaseKey = "period9Label";
            this.period9Label.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.BodyText;
            this.period9Label.TextMargin = 0;
            this.period9Label.TextOpacity = 255;
            this.period9Label.TextTrimming = System.Drawing.StringTrimming.Word;
            this.period9Label.TextUseParentText = true;
            this.period9Label.Trimming = System.Drawing.StringTrimming.Word;
            // 
            // period10Label
            // 
            this.period10Label.DatabaseKey = "period10Label";
            this.period10Label.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.period10Label.FontCategory = Velneto.RetailPlatform.Media.TextCategory.BodyText;
            this.period10Label.ForeColor = System.Drawing.Color.White;
            this.period10Label.IdentifierForControl = null;
            this.period10Label.Location = new System.Drawing.Point(877, 629);
            this.period10Label.Name = "period10Label";
            this.period10Label.Size = new System.Drawing.Size(300, 33);
            this.period10Label.StaticContentControl = true;
            this.period10Label.TabIndex = 27;
            this.period10Label.Text = "period10Label";
            this.period10Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.period10Label.TextAlignLocked = false;
            this.period10Label.TextColorKey = null;
            this.period10Label.TextDatabaseKey = "period10Label";
            this.period10Label.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.BodyText;
            this.period10Label.TextMargin = 0;
            this.period10Label.TextOpacity = 255;
            this.period10Label.TextTrimming = System.Drawing.StringTrimming.Word;
            this.period10Label.TextUseParentText = true;
            this.period10Label.Trimming = System.Drawing.StringTrimming.Word;
            // 
            // period11Label
            // 
            this.period11Label.DatabaseKey = "period11Label";
            this.period11Label.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.period11Label.FontCategory = Velneto.RetailPlatform.Media.TextCategory.BodyText;
            this.period11Label.ForeColor = System.Drawing.Color.White;
            this.period11Label.IdentifierForControl = null;
            this.period11Label.Location = new System.Drawing.Point(877, 723);
            this.period11Label.Name = "period11Label";
            this.period11Label.Size = new System.Drawing.Size(300, 33);
            this.period11Label.StaticContentControl = true;
            this.period11Label.TabIndex = 26;
            this.period11Label.Text = "period11Label";
            this.period11Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.period11Label.TextAlignLocked = false;
            this.period11Label.TextColorKey = null;
            this.period11Label.TextDatabaseKey = "period11Label";
            this.period11Label.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.BodyText;
            this.period11Label.TextMargin = 0;
            this.period11Label.TextOpacity = 255;
            this.period11Label.TextTrimming = System.Drawing.StringTrimming.Word;
            this.period11Label.TextUseParentText = true;
            this.period11Label.Trimming = System.Drawing.StringTrimming.Word;
            // 
            // period12Label
            // 
            this.period12Label.DatabaseKey = "period12Label";
            this.period12Label.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.period12Label.FontCategory = Velneto.RetailPlatform.Media.TextCategory.BodyText;
            this.period12Label.ForeColor = System.Drawing.Color.White;
            this.period12Label.IdentifierForControl = null;
            this.period12Label.Location = new System.Drawing.Point(877, 816);
            this.period12Label.Name = "period12Label";
            this.period12Label.Size = new System.Drawing.Size(300, 33);
            this.period12Label.StaticContentControl = true;
            this.period12Label.TabIndex = 25;
            this.period12Label.Text = "period12Label";
            this.period12Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.period12Label.TextAlignLocked = false;
            this.period12Label.TextColorKey = null;
            this.period12Label.TextDatabaseKey = "period12Label";
            this.period12Label.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.BodyText;
            this.period12Label.TextMargin = 0;
            this.period12Label.TextOpacity = 255;
            this.period12Label.TextTrimming = System.Drawing.StringTrimming.Word;
            this.period12Label.TextUseParentText = true;
            this.period12Label.Trimming = System.Drawing.StringTrimming.Word;
            // 
            // period1RadioBtn
            // 
            this.period1RadioBtn.Checked = false;
            this.period1RadioBtn.DatabaseKey = "Common.Radio";
            this.period1RadioBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.period1RadioBtn.Hilighted = false;
            this.period1RadioBtn.IdentifierForControl = null;
            this.period1RadioBtn.Location = new System.Drawing.Point(351, 331);
            this.period1RadioBtn.Name = "period1RadioBtn";
            this.period1RadioBtn.SecureLogging = false;
            this.period1RadioBtn.Size = new System.Drawing.Size(62, 62);
            this.period1RadioBtn.StaticContentControl = true;
            this.period1RadioBtn.TabIndex = 1;
            this.period1RadioBtn.Text = null;
            this.period1RadioBtn.TextAlignLocked = false;
            this.period1RadioBtn.TextColorKey = null;
            this.period1RadioBtn.TextDatabaseKey = null;
            this.period1RadioBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.period1RadioBtn.TextMargin = 0;
            this.period1RadioBtn.TextOpacity = 255;
            this.period1RadioBtn.TextTrimming = System.Drawing.StringTrimming.Word;
            this.period1RadioBtn.TextUseParentText = false;
            this.period1RadioBtn.Trimming = System.Drawing.StringTrimming.Word;
            this.period1RadioBtn.Click += new System.EventHandler(this.periodRadioBtn_Click);
            // 
            // period2RadioBtn
            // 
            this.period2RadioBtn.Checked = false;
            this.period2RadioBtn.DatabaseKey = "Common.Radio";
            this.period2RadioBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.period2RadioBtn.Hilighted = false;
            this.period2RadioBtn.IdentifierForControl = null;
            this.period2RadioBtn.Location = new System.Drawing.Point(351, 425);
            this.period2RadioBtn.Name = "period2RadioBtn";
            this.period2RadioBtn.SecureLogging = false;
            this.period2RadioBtn.Size = new System.Drawing.Size(62, 62);
            this.period2RadioBtn.StaticContentControl = true;
            this.period2RadioBtn.TabIndex = 2;
            this.period2RadioBtn.Text = null;
            this.period2RadioBtn.TextAlignLocked = false;
            this.period2RadioBtn.TextColorKey = null;
            this.period2RadioBtn.TextDatabaseKey = null;
            this.period2RadioBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.period2RadioBtn.TextMargin = 0;
            this.period2RadioBtn.TextOpacity = 255;
            this.period2RadioBtn.TextTrimming = System.Drawing.StringTrimming.Word;
            this.period2RadioBtn.TextUseParentText = false;
            this.period2RadioBtn.Trimming = System.Drawing.StringTrimming.Word;
            this.period2RadioBtn.Click += new System.EventHandler(this.periodRadioBtn_Click);
            // 
            // period3RadioBtn
            // 
            this.period3RadioBtn.Checked = false;
            this.period3RadioBtn.DatabaseKey = "Common.Radio";
            this.period3RadioBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.period3RadioBtn.Hilighted = false;
            this.period3RadioBtn.IdentifierForControl = null;
            this.period3RadioBtn.Location = new System.Drawing.Point(351, 519);
            this.period3RadioBtn.Name = "period3RadioBtn";
            this.period3RadioBtn.SecureLogging = false;
            this.period3RadioBtn.Size = new System.Drawing.Size(62, 62);
            this.period3RadioBtn.StaticContentControl = true;
            this.period3RadioBtn.TabIndex = 3;
            this.period3RadioBtn.Text = null;
            this.period3RadioBtn.TextAlignLocked = false;
            this.period3RadioBtn.TextColorKey = null;
            this.period3RadioBtn.TextDatabaseKey = null;
            this.period3RadioBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.period3RadioBtn.TextMargin = 0;
            this.period3RadioBtn.TextOpacity = 255;
            this.period3RadioBtn.TextTrimming = System.Drawing.StringTrimming.Word;
            this.period3RadioBtn.TextUseParentText = false;
            this.period3RadioBtn.Trimming = System.Drawing.StringTrimming.Word;
            this.period3RadioBtn.Click += new System.EventHandler(this.periodRadioBtn_Click);
            // 
            // period4RadioBtn
            // 
            this.period4RadioBtn.Checked = false;
            this.period4RadioBtn.DatabaseKey = "Common.Radio";
            this.period4RadioBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.period4RadioBtn.Hilighted = false;
            this.period4RadioBtn.IdentifierForControl = null;
            this.period4RadioBtn.Location = new System.Drawing.Point(351, 613);
            this.period4RadioBtn.Name = "period4RadioBtn";
            this.period4RadioBtn.SecureLogging = false;
            this.period4RadioBtn.Size = new System.Drawing.Size(62, 62);
            this.period4RadioBtn.StaticContentControl = true;
            this.period4RadioBtn.TabIndex = 4;
            this.period4RadioBtn.Text = null;
            this.period4RadioBtn.TextAlignLocked = false;
            this.period4RadioBtn.TextColorKey = null;
            this.period4RadioBtn.TextDatabaseKey = null;
            this.period4RadioBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.period4RadioBtn.TextMargin = 0;
            this.period4RadioBtn.TextOpacity = 255;
            this.period4RadioBtn.TextTrimming = System.Drawing.StringTrimming.Word;
            this.period4RadioBtn.TextUseParentText = false;
            this.period4RadioBtn.Trimming = System.Drawing.StringTrimming.Word;
            this.period4RadioBtn.Click += new System.EventHandler(this.periodRadioBtn_Click);
            // 
            // period5RadioBtn
            // 
            this.period5RadioBtn.Checked = false;
            this.period5RadioBtn.DatabaseKey = "Common.Radio";
            this.period5RadioBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.period5RadioBtn.Hilighted = false;
            this.period5RadioBtn.IdentifierForControl = null;
            this.period5RadioBtn.Location = new System.Drawing.Point(351, 706);
            this.period5RadioBtn.Name = "period5RadioBtn";
            this.period5RadioBtn.SecureLogging = false;
            this.period5RadioBtn.Size = new System.Drawing.Size(62, 62);
            this.period5RadioBtn.StaticContentControl = true;
            this.period5RadioBtn.TabIndex = 5;
            this.period5RadioBtn.Text = null;
            this.period5RadioBtn.TextAlignLocked = false;
            this.period5RadioBtn.TextColorKey = null;
            this.period5RadioBtn.TextDatabaseKey = null;
            this.period5RadioBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.period5RadioBtn.TextMargin = 0;
            this.period5RadioBtn.TextOpacity = 255;
            this.period5RadioBtn.TextTrimming = System.Drawing.StringTrimming.Word;
            this.period5RadioBtn.TextUseParentText = false;
            this.period5RadioBtn.Trimming = System.Drawing.StringTrimming.Word;
            this.period5RadioBtn.Click += new System.EventHandler(this.periodRadioBtn_Click);
            // 
            // period6RadioBtn
            // 
            this.period6RadioBtn.Checked = false;
            this.period6RadioBtn.DatabaseKey = "Common.Radio";
            this.period6RadioBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.period6RadioBtn.Hilighted = false;
            this.period6RadioBtn.IdentifierForControl = null;
            this.period6RadioBtn.Location = new System.Drawing.Point(351, 800);
            this.period6RadioBtn.Name = "period6RadioBtn";
            this.period6RadioBtn.SecureLogging = false;
            this.period6RadioBtn.Size = new System.Drawing.Size(62, 62);
            this.period6RadioBtn.StaticContentControl = true;
            this.period6RadioBtn.TabIndex = 6;
            this.period6RadioBtn.Text = null;
            this.period6RadioBtn.TextAlignLocked = false;
            this.period6RadioBtn.TextColorKey = null;
            this.period6RadioBtn.TextDatabaseKey = null;
            this.period6RadioBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.period6RadioBtn.TextMargin = 0;
            this.period6RadioBtn.TextOpacity = 255;
            this.period6RadioBtn.TextTrimming = System.Drawing.StringTrimming.Word;
            this.period6RadioBtn.TextUseParentText = false;
            this.period6RadioBtn.Trimming = System.Drawing.StringTrimming.Word;
            this.period6RadioBtn.Click += new System.EventHandler(this.periodRadioBtn_Click);
            // 
            // period7RadioBtn
            // 
            this.period7RadioBtn.Checked = false;
            this.period7RadioBtn.DatabaseKey = "Common.Radio";
            this.period7RadioBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.period7RadioBtn.Hilighted = false;
            this.period7RadioBtn.IdentifierForControl = null;
            this.period7RadioBtn.Location = new System.Drawing.Point(792, 331);
            this.period7RadioBtn.Name = "period7RadioBtn";
            this.period7RadioBtn.SecureLogging = false;
            this.period7RadioBtn.Size = new System.Drawing.Size(62, 62);
            this.period7RadioBtn.StaticContentControl = true;
            this.period7RadioBtn.TabIndex = 7;
            this.period7RadioBtn.Text = null;
            this.period7RadioBtn.TextAlignLocked = false;
            this.period7RadioBtn.TextColorKey = null;
            this.period7RadioBtn.TextDatabaseKey = null;
            this.period7RadioBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.period7RadioBtn.TextMargin = 0;
            this.period7RadioBtn.TextOpacity = 255;
            this.period7RadioBtn.TextTrimming = System.Drawing.StringTrimming.Word;
            this.period7RadioBtn.TextUseParentText = false;
            this.period7RadioBtn.Trimming = System.Drawing.StringTrimming.Word;
            this.period7RadioBtn.Click += new System.EventHandler(this.periodRadioBtn_Click);
            // 
            // period8RadioBtn
            // 
            this.period8RadioBtn.Checked = false;
            this.period8RadioBtn.DatabaseKey = "Common.Radio";
            this.period8RadioBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.period8RadioBtn.Hilighted = false;
            this.period8RadioBtn.IdentifierForControl = null;
            this.period8RadioBtn.Location = new System.Drawing.Point(792, 425);
            this.period8RadioBtn.Name = "period8RadioBtn";
            this.period8RadioBtn.SecureLogging = false;
            this.period8RadioBtn.Size = new System.Drawing.Size(62, 62);
            this.period8RadioBtn.StaticContentControl = true;
            this.period8RadioBtn.TabIndex = 8;
            this.period8RadioBtn.Text = null;
            this.period8RadioBtn.TextAlignLocked = false;
            this.period8RadioBtn.TextColorKey = null;
            this.period8RadioBtn.TextDatabaseKey = null;
            this.period8RadioBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.period8RadioBtn.TextMargin = 0;
            this.period8RadioBtn.TextOpacity = 255;
            this.period8RadioBtn.TextTrimming = System.Drawing.StringTrimming.Word;
            this.period8RadioBtn.TextUseParentText = false;
            this.period8RadioBtn.Trimming = System.Drawing.StringTrimming.Word;
            this.period8RadioBtn.Click += new System.EventHandler(this.periodRadioBtn_Click);
            // 
            // period9RadioBtn
            // 
            this.period9RadioBtn.Checked = false;
            this.period9RadioBtn.DatabaseKey = "Common.Radio";
            this.period9RadioBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.period9RadioBtn.Hilighted = false;
            this.period9RadioBtn.IdentifierForControl = null;
            this.period9RadioBtn.Location = new System.Drawing.Point(792, 519);
            this.period9RadioBtn.Name = "period9RadioBtn";
            this.period9RadioBtn.SecureLogging = false;
            this.period9RadioBtn.Size = new System.Drawing.Size(62, 62);
            this.period9RadioBtn.StaticContentControl = true;
            this.period9RadioBtn.TabIndex = 9;
            this.period9RadioBtn.Text = null;
            this.period9RadioBtn.TextAlignLocked = false;
            this.period9RadioBtn.TextColorKey = null;
            this.period9RadioBtn.TextDatabaseKey = null;
            this.period9RadioBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.period9RadioBtn.TextMargin = 0;
            this.period9RadioBtn.TextOpacity = 255;
            this.period9RadioBtn.TextTrimming = System.Drawing.StringTrimming.Word;
            this.period9RadioBtn.TextUseParentText = false;
            this.period9RadioBtn.Trimming = System.Drawing.StringTrimming.Word;
            this.period9RadioBtn.Click += new System.EventHandler(this.periodRadioBtn_Click);
            // 
            // period10RadioBtn
            // 
            this.period10RadioBtn.Checked = false;
            this.period10RadioBtn.DatabaseKey = "Common.Radio";
            this.period10RadioBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.period10RadioBtn.Hilighted = false;
            this.period10RadioBtn.IdentifierForControl = null;
            this.period10RadioBtn.Location = new System.Drawing.Point(792, 613);
            this.period10RadioBtn.Name = "period10RadioBtn";
            this.period10RadioBtn.SecureLogging = false;
            this.period10RadioBtn.Size = new System.Drawing.Size(62, 62);
            this.period10RadioBtn.StaticContentControl = true;
            this.period10RadioBtn.TabIndex = 10;
            this.period10RadioBtn.Text = null;
            this.period10RadioBtn.TextAlignLocked = false;
            this.period10RadioBtn.TextColorKey = null;
            this.period10RadioBtn.TextDatabaseKey = null;
            this.period10RadioBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.period10RadioBtn.TextMargin = 0;
            this.period10RadioBtn.TextOpacity = 255;
            this.period10RadioBtn.TextTrimming = System.Drawing.StringTrimming.Word;
            this.period10RadioBtn.TextUseParentText = false;
            this.period10RadioBtn.Trimming = System.Drawing.StringTrimming.Word;
            this.period10RadioBtn.Click += new System.EventHandler(this.periodRadioBtn_Click);
            // 
            // period11RadioBtn
            // 
            this.period11RadioBtn.Checked = false;
            this.period11RadioBtn.DatabaseKey = "Common.Radio";
            this.period11RadioBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.period11RadioBtn.Hilighted = false;
            this.period11RadioBtn.IdentifierForControl = null;
            this.period11RadioBtn.Location = new System.Drawing.Point(792, 706);
            this.period11RadioBtn.Name = "period11RadioBtn";
            this.period11RadioBtn.SecureLogging = false;
            this.period11RadioBtn.Size = new System.Drawing.Size(62, 62);
            this.period11RadioBtn.StaticContentControl = true;
            this.period11RadioBtn.TabIndex = 11;
            this.period11RadioBtn.Text = null;
            this.period11RadioBtn.TextAlignLocked = false;
            this.period11RadioBtn.TextColorKey = null;
            this.period11RadioBtn.TextDatabaseKey = null;
            this.period11RadioBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.period11RadioBtn.TextMargin = 0;
            this.period11RadioBtn.TextOpacity = 255;
            this.period11RadioBtn.TextTrimming = System.Drawing.StringTrimming.Word;
            this.period11RadioBtn.TextUseParentText = false;
            this.period11RadioBtn.Trimming = System.Drawing.StringTrimming.Word;
            this.period11RadioBtn.Click += new System.EventHandler(this.periodRadioBtn_Click);
            // 
            // period12RadioBtn
            // 
            this.period12RadioBtn.Checked = false;
            this.period12RadioBtn.DatabaseKey = "Common.Radio";
            this.period12RadioBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.period12RadioBtn.Hilighted = false;
            this.period12RadioBtn.IdentifierForControl = null;
            this.period12RadioBtn.Location = new System.Drawing.Point(792, 800);
            this.period12RadioBtn.Name = "period12RadioBtn";
            this.period12RadioBtn.SecureLogging = false;
            this.period12RadioBtn.Size = new System.Drawing.Size(62, 62);
            this.period12RadioBtn.StaticContentControl = true;
            this.period12RadioBtn.TabIndex = 12;
            this.period12RadioBtn.Text = null;
            this.period12RadioBtn.TextAlignLocked = false;
            this.period12RadioBtn.TextColorKey = null;
            this.period12RadioBtn.TextDatabaseKey = null;
            this.period12RadioBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.period12RadioBtn.TextMargin = 0;
            this.period12RadioBtn.TextOpacity = 255;
            this.period12RadioBtn.TextTrimming = System.Drawing.StringTrimming.Word;
            this.period12RadioBtn.TextUseParentText = false;
            this.period12RadioBtn.Trimming = System.Drawing.StringTrimming.Word;
            this.period12RadioBtn.Click += new System.EventHandler(this.periodRadioBtn_Click);
            // 
            // previousBtn
            // 
            this.previousBtn.AutoClickEnabled = true;
            this.previousBtn.DatabaseKey = "Common.LongArrowPrev";
            this.previousBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.previousBtn.Hilighted = false;
            this.previousBtn.IdentifierForControl = null;
            this.previousBtn.Location = new System.Drawing.Point(161, 578);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.SecureLogging = false;
            this.previousBtn.Size = new System.Drawing.Size(44, 44);
            this.previousBtn.StaticContentControl = true;
            this.previousBtn.TabIndex = 6;
            this.previousBtn.Text = "previousBtn";
            this.previousBtn.TextAlignLocked = false;
            this.previousBtn.TextColorKey = null;
            this.previousBtn.TextDatabaseKey = null;
            this.previousBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.previousBtn.TextMargin = 0;
            this.previousBtn.TextOpacity = 255;
            this.previousBtn.TextTrimming = System.Drawing.StringTrimming.Word;
            this.previousBtn.TextUseParentText = false;
            this.previousBtn.Trimming = System.Drawing.StringTrimming.Word;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // nextBtn
            // 
            this.nextBtn.AutoClickEnabled = true;
            this.nextBtn.DatabaseKey = "Common.LongArrowNext";
            this.nextBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.nextBtn.Hilighted = false;
            this.nextBtn.IdentifierForControl = null;
            this.nextBtn.Location = new System.Drawing.Point(1273, 578);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.SecureLogging = false;
            this.nextBtn.Size = new System.Drawing.Size(44, 44);
            this.nextBtn.StaticContentControl = true;
            this.nextBtn.TabIndex = 6;
            this.nextBtn.Text = "nextBtn";
            this.nextBtn.TextAlignLocked = false;
            this.nextBtn.TextColorKey = null;
            this.nextBtn.TextDatabaseKey = null;
            this.nextBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.SystemButton;
            this.nextBtn.TextMargin = 0;
            this.nextBtn.TextOpacity = 255;
            this.nextBtn.TextTrimming = System.Drawing.StringTrimming.Word;
            this.nextBtn.TextUseParentText = false;
            this.nextBtn.Trimming = System.Drawing.StringTrimming.Word;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // orderFields
            // 
            this.orderFields.IdentifierForControl = null;
            this.orderFields.LocalizedCoordsLanguage = "";
            this.orderFields.Location = new System.Drawing.Point(1491, 890);
            this.orderFields.MaxSelectable = "";
            this.orderFields.MaxSelectableLabelKey = "OrderInformation.MaxSelectable";
            this.orderFields.MaxSelectableVisible = false;
            this.orderFields.Name = "orderFields";
            this.orderFields.OrderTotal = "";
            this.orderFields.OrderTotalVisible = false;
            this.orderFields.PrintsOrdered = "";
            this.orderFields.PrintsOrderedVisible = false;
            this.orderFields.PrintsRemaining = "";
            this.orderFields.PrintsRemainingVisible = false;
            this.orderFields.setPrintsOrderedLabel = "OrderInformation.PrintsOrdered";
            this.orderFields.setTotalPicturesLabel = "OrderInformation.TotalPictures";
            this.orderFields.Size = new System.Drawing.Size(421, 175);
            this.orderFields.StaticContentControl = true;
            this.orderFields.TabIndex = 24;
            this.orderFields.TotalPictures = "";
            this.orderFields.TotalPicturesVisible = false;
            // 
            // disclaimerLabel
            // 
            this.disclaimerLabel.DatabaseKey = "FormSelectDuplexDesktopCalendarPeriodXL.Disclaimer";
            this.disclaimerLabel.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.disclaimerLabel.FontCategory = Velneto.RetailPlatform.Media.TextCategory.LegalText;
            this.disclaimerLabel.ForeColor = System.Drawing.Color.White;
            this.disclaimerLabel.IdentifierForControl = null;
            this.disclaimerLabel.Location = new System.Drawing.Point(310, 150);
            this.disclaimerLabel.Name = "disclaimerLabel";
            this.disclaimerLabel.Size = new System.Drawing.Size(877, 75);
            this.disclaimerLabel.StaticContentControl = true;
            this.disclaimerLabel.TabIndex = 43;
            this.disclaimerLabel.Text = "disclaimerLabel";
            this.disclaimerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.disclaimerLabel.TextAlignLocked = false;
            this.disclaimerLabel.TextColorKey = null;
            this.disclaimerLabel.TextDatabaseKey = "FormSelectDuplexDesktopCalendarPeriodXL.Disclaimer";
            this.disclaimerLabel.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.LegalText;
            this.disclaimerLabel.TextMargin = 0;
            this.disclaimerLabel.TextOpacity = 255;
            this.disclaimerLabel.TextTrimming = System.Drawing.StringTrimming.Word;
            this.disclaimerLabel.TextUseParentText = true;
            this.disclaimerLabel.Trimming = System.Drawing.StringTrimming.Word;
            // 
            // FormSelectDuplexDesktopCalendarPeriodXL
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1920, 1080);
            this.Controls.Add(this.disclaimerLabel);
            this.Controls.Add(this.orderFields);
            this.Controls.Add(this.nextBtn);
            this.Controls.Add(this.previousBtn);
            this.Controls.Add(this.period12RadioBtn);
            this.Controls.Add(this.period11RadioBtn);
            this.Controls.Add(this.period10RadioBtn);
            this.Controls.Add(this.period9RadioBtn);
            this.Controls.Add(this.period8RadioBtn);
            this.Controls.Add(this.period7RadioBtn);
            this.Controls.Add(this.period6RadioBtn);
            this.Controls.Add(this.period5RadioBtn);
            this.Controls.Add(this.period4RadioBtn);
            this.Controls.Add(this.period3RadioBtn);
            this.Controls.Add(this.period2RadioBtn);
            this.Controls.Add(this.period1RadioBtn);
            this.Controls.Add(this.period12Label);
            this.Controls.Add(this.period11Label);
            this.Controls.Add(this.period10Label);
            this.Controls.Add(this.period9Label);
            this.Controls.Add(this.period8Label);
            this.Controls.Add(this.period7Label);
            this.Controls.Add(this.period6Label);
            this.Controls.Add(this.period5Label);
            this.Controls.Add(this.period4Label);
            this.Controls.Add(this.period3Label);
            this.Controls.Add(this.period2Label);
            this.Controls.Add(this.period1Label);
            this.MessageTextKey = "FormSelectDuplexDesktopCalendarPeriodXL.Instructions";
            this.Name = "FormSelectDuplexDesktopCalendarPeriodXL";
            this.Text = "FormSelectDuplexDesktopCalendarPeriodXL";
            this.Controls.SetChildIndex(this.period1Label, 0);
            this.Controls.SetChildIndex(this.period2Label, 0);
            this.Controls.SetChildIndex(this.period3Label, 0);
            this.Controls.SetChildIndex(this.period4Label, 0);
            this.Controls.SetChildIndex(this.period5Label, 0);
            this.Controls.SetChildIndex(this.period6Label, 0);
            this.Controls.SetChildIndex(this.period7Label, 0);
            this.Controls.SetChildIndex(this.period8Label, 0);
            this.Controls.SetChildIndex(this.period9Label, 0);
            this.Controls.SetChildIndex(this.period10Label, 0);
            this.Controls.SetChildIndex(this.period11Label, 0);
            this.Controls.SetChildIndex(this.period12Label, 0);
            this.Controls.SetChildIndex(this.period1RadioBtn, 0);
            this.Controls.SetChildIndex(this.period2RadioBtn, 0);
            this.Controls.SetChildIndex(this.period3RadioBtn, 0);
            this.Controls.SetChildIndex(this.period4RadioBtn, 0);
            this.Controls.SetChildIndex(this.period5RadioBtn, 0);
            this.Controls.SetChildIndex(this.period6RadioBtn, 0);
            this.Controls.SetChildIndex(this.period7RadioBtn, 0);
            this.Controls.SetChildIndex(this.period8RadioBtn, 0);
            this.Controls.SetChildIndex(this.period9RadioBtn, 0);
            this.Controls.SetChildIndex(this.period10RadioBtn, 0);
            this.Controls.SetChildIndex(this.period11RadioBtn, 0);
            this.Controls.SetChildIndex(this.period12RadioBtn, 0);
            this.Controls.SetChildIndex(this.previousBtn, 0);
            this.Controls.SetChildIndex(this.nextBtn, 0);
            this.Controls.SetChildIndex(this.orderFields, 0);
            this.Controls.SetChildIndex(this.disclaimerLabel, 0);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
