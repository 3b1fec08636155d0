/*
 * Lets the customer pick one entry from a paged grid of twelve label-and-toggle-button slots,
 * showing either months (first-month or last-month mode) or years (whole-year mode), while the
 * controller holds the mode, the page and the selection. InitializeKioskFormView reads the
 * SelectType attribute into the controller, rebuilds the month list and the year list derived from
 * it, and decides whether the form is shown. KioskViewActivated then picks the title, message and
 * audio keys and fills the current page through LoadButtons. LoadMonths and LoadYears map the
 * controller's page onto the twelve slots and hide slots with no entry, and refreshPageButton
 * shows or hides the arrows from the list size. Toggle clicks are reported to the controller by
 * slot index, with _oldPos making the buttons act as one group, and when whole-year mode has no
 * years a warning dialog is posted while HandleAction is suppressed until it closes.
 */
using System.Windows.Forms;
using System.Collections;
using Velneto.RetailPlatform.Gui.WinForm;
using Velneto.RetailPlatform.Logging;
using System;
using Microsoft.ApplicationBlocks.UIProcess;
using System.Drawing;
using Velneto.RetailPlatform.Media;
using Velneto.RetailPlatform.Gui.WPF;
using Velneto.PM.GUIComponents;

namespace Velneto.PM.Views.Products
{
	/// <summary>
	/// This form class is implemented for selecting the FIRST or LAST month shot of the roll of film.
	/// It supports the one month or one year selection as well. Using the FIRST or LAST, this form is actually the same.
	/// From binding MIKE item, the difference is got.
	/// </summary>
	public class FormSelectMonthXL : KioskFormBaseXL, IKioskActionSettings, IKioskViewTransition
	{
		#region Constructor
		/// <summary>
		/// Builds the designer controls, keeps the view settings for InitializeKioskFormView and
		/// gathers the twelve labels and buttons into arrays, so the load methods can address them
		/// by slot index 0 to 11.
		/// </summary>
		public FormSelectMonthXL(ViewSettings viewSettings): base(viewSettings)
		{
			// Must run before the arrays below are filled, because the designer fields stay null
			// until it assigns them and the arrays would then hold null entries.
			InitializeComponent();

			this._holdViewSettings = viewSettings;
			this.months = new ArrayList();

			//	Local all month labels and month buttons for using
			monthLables = new TransparentLabel[12] {	month1Label, month2Label, month3Label, month4Label, month5Label, month6Label, 
			month7Label, month8Label, month9Label, month10Label, month11Label, month12Label };
			// The order of this array must match the radio buttons' TabIndex order, because the
			// click handler indexes it by TabIndex - 1.
			monthRadioBtns = new ImageToggleButton[12] {	month1RadioBtn, month2RadioBtn, month3RadioBtn, month4RadioBtn, month5RadioBtn, month6RadioBtn,
			month7RadioBtn, month8RadioBtn, month9RadioBtn, month10RadioBtn, month11RadioBtn, month12RadioBtn };
		}
		#endregion
		/// <summary>
		/// FirstMonth and the two lists set here are read later by KioskViewActivated and the load
		/// methods, which assume this method has already run.
		/// </summary>
		public override ViewChange InitializeKioskFormView()
		{
			//	Get FIRST or LAST month
			string selectType = _holdViewSettings.Navigator.GetAttribute("SelectType", "");
			// Any value not starting with "firstMonth", including the empty default when the
			// attribute is absent, selects last-month mode.
			MyController.FirstMonth = selectType.StartsWith("firstMonth");

			// Runs after FirstMonth is assigned, so it sees the mode chosen above.
			MyController.CheckCalType();

			// The lists must be cleared and reloaded before the years count is tested below.
			initialization();
			LocalizeMonths();

			// Returning None here keeps the form so that KioskViewActivated can show the no-years
			// warning and then go back.
			if(MyController.WholeYear && years.Count == 0)
			{
				return Microsoft.ApplicationBlocks.UIProcess.ViewChange.None;
			}

			// In every other case the controller makes the show-or-skip decision, including month
			// mode with an empty month list.
			return MyController.ShouldShowForm();
		}

		/// <summary>
		/// The cast is repeated on each read, and as yields null when the base Controller does not
		/// implement FormSelectMonth.IController.
		/// </summary>
		private FormSelectMonth.IController MyController
		{
			get { return Controller as FormSelectMonth.IController; }
		}

		#region Event Handling

		// determines which button is current selected
		private int _oldPos = -1;

		/// <summary>
		/// Go to previous month section
		/// </summary>
		private void previousBtn_Click(object sender, System.EventArgs e)
		{
			// This relies on refreshPageButton hiding Previous on page 0.
			MyController.CurrentPage--;
			// LoadButtons ends in refreshPageButton, so the arrows are updated for the new page as
			// well as the slots.
			LoadButtons();
		}

		/// <summary>
		/// Go to next month section
		/// </summary>
		private void nextBtn_Click(object sender, System.EventArgs e)
		{
			// This relies on refreshPageButton hiding Next on the last page.
			MyController.CurrentPage++;
			LoadButtons();
		}

		/// <summary>
		/// Handle for the radio buttons
		/// </summary>
		private void monthRadioBtn_Click(object sender, System.EventArgs e)
		{
			// A sender that is not an ImageToggleButton leaves buttonPos at 0, so the click counts
			// as the first slot.
			ImageToggleButton ImageToggleBtn = sender as ImageToggleButton;
			int buttonPos = 0;
			if(ImageToggleBtn!=null)
			{
				// The radio buttons have TabIndex 1 to 12 in the designer, so subtracting one
				// gives the slot index 0 to 11 into monthRadioBtns. Renumbering the tab order
				// changes which slot a click selects.
				buttonPos = ImageToggleBtn.TabIndex - 1;
			}
			
			// The range check keeps the array access inside the twelve slots; -1 means no slot has
			// been selected yet on this page.
			if(_oldPos >= 0 && _oldPos <12)
			{
				// Re-clicking the remembered slot sets it checked again instead of leaving
				// whatever state the click gave it.
				if(_oldPos != buttonPos)// not the same
				{
					// uncheck the previous one
					monthRadioBtns[_oldPos].Checked = false;
				}
				else
				{
					// clicking the same one
					monthRadioBtns[_oldPos].Checked=true;
				}
			}

			// The next click unchecks the slot remembered here, which makes the toggle buttons
			// behave as one radio group.
			_oldPos = buttonPos;

			// The controller is told of the click before pending messages run, so a click queued
			// behind this one is told after it and is the one kept; the total is read afterwards.
			MyController.doRadioClick(buttonPos);

			// workaround for the update problem of the radio buttons 
			Application.DoEvents();
			if(MyController.ShowOrderTotal)
			{
				orderFields.OrderTotal = MyController.FormattedOrderTotal;
			}
		}
	#endregion

	#region private methods

		/// <summary>
		/// Slot i of monthLables and monthRadioBtns is the same on-screen row; both arrays hold
		/// twelve entries and the load loops index them 0 to 11.
		/// </summary>
		private TransparentLabel[] monthLables;
		private ImageToggleButton[] monthRadioBtns;

		/// <summary>
		/// Initialize the form's paramters before load the buttons
		/// </summary>
		private void initialization()
		{
			try
			{
				// On the first call years is still null; the catch absorbs that, and
				// LocalizeMonths then assigns both lists.
				months.Clear();
				years.Clear();
			}
			catch
			{
			}
		}
		/// <summary>
		/// Load all buttons according to the string from MIKE item and localizing
		/// </summary>
		private void LoadMonths()
		{
			// The empty catch absorbs any failure in the slot loop, leaving the slots not yet
			// reached as they were.
			try
			{
				// This is the list index shown in the first slot of the current page; slot i shows
				// entry currentInd + i.
				int currentInd = MyController.toGlobalInd(0);
				for(int i=0; i<12; i++)
				{
					// Example: if toGlobalInd(0) gives 12 and months holds 15 entries, slots 0 to
					// 2 show entries 12 to 14 and slots 3 to 11 get null; a non-string entry also
					// becomes null through as.
					monthLables[i].DatabaseKey = (currentInd+i < months.Count) ? months[currentInd+i] as string : null;
					if(monthLables[i].DatabaseKey == null)
					{
						monthLables[i].Visible = false;
						monthRadioBtns[i].Visible = false;
					}
					else
					{
						monthLables[i].Visible = true;
						monthRadioBtns[i].Visible = true;
					}
					// isChecked and isEnabled are passed the slot index 0 to 11, not the list
					// index used for the key above.
					monthRadioBtns[i].Checked = MyController.isChecked(i);
					monthRadioBtns[i].Enabled = MyController.isEnabled(i);
					// The checked slot from the controller becomes _oldPos, so the first click
					// after a page change unchecks the right button.
					if(monthRadioBtns[i].Checked)
						_oldPos = i;
				}
			}
			catch
			{
			}
			
			// This runs after the catch, so the arrows are updated even if the loop failed.
			refreshPageButton();
		}

		/// <summary>
		/// Mirrors LoadMonths over the years list, so a change to the slot logic there needs the
		/// same change here.
		/// </summary>
		private void LoadYears()
		{
			try
			{
				int currentInd = MyController.toGlobalInd(0);

				int iYearCount = years.Count;

				for(int i=0; i<12; i++)
				{
					// Slots past the number of years get a null key, which hides them below.
					if(currentInd+i<iYearCount)
						monthLables[i].DatabaseKey = years[currentInd+i] as string;
					else
						monthLables[i].DatabaseKey = null;

					if(monthLables[i].DatabaseKey == null)
					{
						monthLables[i].Visible = false;
						monthRadioBtns[i].Visible = false;
					}
					else
					{
						monthLables[i].Visible = true;
						monthRadioBtns[i].Visible = true;
					}
					monthRadioBtns[i].Checked = MyController.isChecked(i);
					monthRadioBtns[i].Enabled = MyController.isEnabled(i);
					// If no slot on this page is checked, _oldPos is left with its earlier value.
					if(monthRadioBtns[i].Checked)
						_oldPos = i;
				}
			}
			catch
			{
			}
			
			refreshPageButton();
		}

		/// <summary>
		/// Show the warning dialog while there is no year left
		/// Go back to previous view by clicking 'OK' at the dialog
		/// </summary>
		static bool _bInShowNoYears = false;
		/// <summary>
		/// The flag is static, so it is shared by every instance of this form.
		/// </summary>
		private void ShowNoYearsWarning(object sender, System.EventArgs args)
		{
			// While this flag is set, HandleAction ignores the action, so it cannot run a second
			// time while the modal dialog is open.
			_bInShowNoYears = true;

			KioskMessageWindowXL dialog = new KioskMessageWindowXL();
			// NOTE: this won't make more dialogs, this is just putting these keys into the 
			// newline delimited list.
			dialog.ButtonDatabaseKeys = "Dialog.Button.OK";
			dialog.LabelDatabaseKeys = "Common.OK";
			dialog.AutoDismissButtonIndex = 0;
			dialog.AutoDismissSeconds = 0;
			dialog.MessageDatabaseKey = "FormSelectMonth.NoWholeYears";
			dialog.BackgroundDatabaseKey = "Dialog.Background.Info";
			dialog.ShowDialog();

			// This runs only after ShowDialog returns, that is, after the customer dismisses the
			// dialog.
			MyController.HandlePrevious();

			// Cleared only after HandlePrevious returns, so actions raised while going back are
			// ignored too.
			_bInShowNoYears = false;
		}
	#endregion

		/// <summary>
		/// For Version 4.x. A method to call after the View has been added to the form. Perform initialization here.
		/// </summary>
		public void KioskViewActivated()
		{
			// Any exception stops the remaining steps, including LoadButtons, and the empty catch
			// swallows it.
			try
			{
				// setting up the title and message text according to the current view
				if(!MyController.WholeYear)
				{
					if(MyController.FirstMonth)
					{
						selectMonthTitleLabel.TextDatabaseKey = "FormSelectMonth.FirstMonthTitle";
						MessageTextKey = "FormSelectMonth.MessageFirstMonth";
					}
					else
					{
						selectMonthTitleLabel.TextDatabaseKey = "FormSelectMonth.LastMonthTitle";
						MessageTextKey = "FormSelectMonth.MessageLastMonth";
					}
				}
				else
				{
					// The whole-year title and message keys below are still set while the warning
					// is pending.
					if(years.Count == 0)
					{
						// The warning is posted with BeginInvoke rather than shown directly, so
						// the modal dialog opens after activation finishes, from the message loop.
						this.BeginInvoke(new EventHandler(ShowNoYearsWarning), new object[]{this, null});
					}
					selectMonthTitleLabel.TextDatabaseKey = "FormSelectMonth.WholeYearTitle";
					MessageTextKey = "FormSelectMonth.MessageWholeYear";
					// Only whole-year mode assigns AudioKey; the month modes keep whatever value
					// the base form holds.
					AudioKey = "FormSelectYear.Audio";
				}
				//
				//	If the view is returning from image edit form, Clear the first month / last month.
				//
				MyController.EnteringForm();

				// The total field stays hidden, as the designer leaves it, unless the controller
				// asks for it.
				if(MyController.ShowOrderTotal)
				{
					orderFields.OrderTotalVisible = true;
				}
				if(MyController.ShowOrderTotal)
				{
					orderFields.OrderTotal = MyController.FormattedOrderTotal;
				}

				//	Load buttons according to DB, timezones etc.
				LoadButtons();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Load buttons according to different mode
		/// </summary>
		private void LoadButtons()
		{
			// Both branches end in refreshPageButton, which sizes the arrows from the same list
			// that was just loaded.
			if(!MyController.WholeYear)
			{
				LoadMonths();
			}
			else
			{
				LoadYears();
			}
		}

		/// <summary>
		/// Get the months' name list from database, localize them to different ArrayLists
		/// </summary>
		private void LocalizeMonths()
		{
			// The result replaces the months reference in either branch, with a generated list
			// when bStaticMonths is set and the controller's full list otherwise.
			if(MyController.bStaticMonths)
			{
				months = MyController.GetGeneratedMonths(1);
			}
			else
			{
				months = MyController.getAllMonths();
			}

			// Years are derived from the month list, so this must come after months is assigned.
			years = MyController.getAllYears(months);
		}

		/// <summary>
		/// Refresh the "Previous" and "Next" buttons
		/// </summary>
		private void refreshPageButton()
		{
			// totalPage is the zero-based index of the last page, and current is the controller's
			// page; both branches read the same CurrentPage.
			int totalPage = 0;
			int current = 0;
			if(!MyController.WholeYear)
			{
				// This is the zero-based index of the last page. For example, 25 months gives 24 /
				// 12 = 2, so pages 0 to 2 exist. Twelve or fewer entries give 0, and an empty list
				// gives -1 / 12 = 0 through integer truncation; in both cases the arrows are
				// hidden.
				totalPage = (months.Count-1)/12;
				current = MyController.CurrentPage;
			}
			else
			{
				// Example: 13 years gives 12 / 12 = 1, so there are two pages and Next is shown on
				// page 0.
				totalPage = (years.Count-1)/12;
				current = MyController.CurrentPage;
			}

			// When both arrows are hidden here, their Enabled state is left as it was.
			if(totalPage <=0)
			{
				previousBtn.Visible = false;
				nextBtn.Visible = false;
			}
			else
			{
				if(current == 0)
				{
					previousBtn.Visible = false;
					previousBtn.Enabled = false;
				}
				else
				{
					previousBtn.Visible = true;
					previousBtn.Enabled = true;
				}

				// Next is hidden on the last page and Previous on page 0. That is the only thing
				// that keeps CurrentPage within 0 to totalPage when the arrow handlers change it.
				if(current == totalPage)
				{
					nextBtn.Visible = false;
					nextBtn.Enabled = false;
				}
				else
				{
					nextBtn.Visible = true;
					nextBtn.Enabled = true;
				}
			}
		}
		#region IKioskActionSettings Members

		/// <summary>
		/// The action button is always shown and uses the Done graphic and text keys below.
		/// </summary>
		public bool ActionVisible // IKioskActionSettings interface
		{
			get
			{
				return true;
			}
		}

		public string ActionGraphicKey // IKioskActionSettings interface
		{
			get
			{
				return "Navigate.Action.Done";
			}
		}

		public string ActionTextKey // IKioskActionSettings interface
		{
			get
			{
				return "Navigate.Done";
			}
		}

		#endregion

		#region Designer Generated Code

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.month1Label = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
			this.month2Label = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
			this.month3Label = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
			this.month4Label = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
			this.month5Label = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
			this.month6Label = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
			this.month7Label = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
			this.month8Label = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
			this.month9Label = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
			this.month10Label = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
			this.month11Label = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
			this.month12Label = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
			this.selectMonthTitleLabel = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
			this.month1RadioBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageToggleButton();
			this.month2RadioBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageToggleButton();
			this.month3RadioBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageToggleButton();
			this.month4RadioBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageToggleButton();
			this.month5RadioBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageToggleButton();
			this.month6RadioBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageToggleButton();
			this.month7RadioBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageToggleButton();
			this.month8RadioBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageToggleButton();
			this.month9RadioBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageToggleButton();
			this.month10RadioBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageToggleButton();
			this.month11RadioBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageToggleButton();
			this.month12RadioBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageToggleButton();
			this.previousBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageButton();
			this.nextBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageButton();
			this.orderFields = new Velneto.PM.GUIComponents.OrderInformationFieldsXL();
			this.separater2 = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
			this.SuspendLayout();
			// 
			// month1Label
			// 
			this.month1Label.DatabaseKey = "month1Label";
			this.month1Label.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
			this.month1Label.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading3;
			this.month1Label.ForeColor = System.Drawing.Color.White;
			this.month1Label.IdentifierForControl = null;
			this.month1Label.Location = new System.Drawing.Point(436, 348);
			this.month1Label.Name = "month1Label";
			this.month1Label.Size = new System.Drawing.Size(300, 33);
			this.month1Label.StaticContentControl = true;
			this.month1Label.TabIndex = 36;
			this.month1Label.Text = "month1Label";
			this.month1Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.month1Label.TextAlignLocked = false;
			this.month1Label.TextColorKey = null;
			this.month1Label.TextDatabaseKey = "month1Label";
			this.month1Label.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading3;
			this.month1Label.TextMargin = 0;
			this.month1Label.TextOpacity = ((System.Byte)(255));
			this.month1Label.TextTrimming = System.Drawing.StringTrimming.Word;
			this.month1Label.TextUseParentText = true;
			this.month1Label.Trimming = System.Drawing.StringTrimming.Word;
			// 
			// month2Label
			// 
			this.month2Label.DatabaseKey = "month2Label";
			this.month2Label.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
			this.month2Label.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading3;
			this.month2Label.ForeColor = System.Drawing.Color.White;
			this.month2Label.IdentifierForControl = null;
			this.month2Label.Location = new System.Drawing.Point(436, 441);
			this.month2Label.Name = "month2Label";
			this.month2Label.Size = new System.Drawing.Size(300, 33);
			this.month2Label.StaticContentControl = true;
			this.month2Label.TabIndex = 35;
			this.month2Label.Text = "month2Label";
			this.month2Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.month2Label.TextAlignLocked = false;
			this.month2Label.TextColorKey = null;
			this.month2Label.TextDatabaseKey = "month2Label";
			this.month2Label.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading3;
			this.month2Label.TextMargin = 0;
			this.month2Label.TextOpacity = ((System.Byte)(255));
			this.month2Label.TextTrimming = System.Drawing.StringTrimming.Word;
			this.month2Label.TextUseParentText = true;
			this.month2Label.Trimming = System.Drawing.StringTrimming.Word;
			// 
			// month3Label
			// 
			this.month3Label.DatabaseKey = "month3Label";
			this.month3Label.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
			this.month3Label.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading3;
			this.month3Label.ForeColor = System.Drawing.Color.White;
			this.month3Label.IdentifierForControl = null;
			this.month3Label.Location = new System.Drawing.Point(436, 534);
			this.month3Label.Name = "month3Label";
			this.month3Label.Size = new System.Drawing.Size(300, 33);
			this.month3Label.StaticContentControl = true;
			this.month3Label.TabIndex = 34;
			this.month3Label.Text = "month3Label";
			this.month3Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.month3Label.TextAlignLocked = false;
			this.month3Label.TextColorKey = null;
			this.month3Label.TextDatabaseKey = "month3Label";
			this.month3Label.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading3;
			this.month3Label.TextMargin = 0;
			this.month3Label.TextOpacity = ((System.Byte)(255));
			this.month3Label.TextTrimming = System.Drawing.StringTrimming.Word;
			this.month3Label.TextUseParentText = true;
			this.month3Label.Trimming = System.Drawing.StringTrimming.Word;
			// 
			// month4Label
			// 
			this.month4Label.DatabaseKey = "month4Label";
			this.month4Label.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
			this.month4Label.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading3;
			this.month4Label.ForeColor = System.Drawing.Color.White;
			this.month4Label.IdentifierForControl = null;
			this.month4Label.Location = new System.Drawing.Point(436, 629);
			this.month4Label.Name = "month4Label";
			this.month4Label.Size = new System.Drawing.Size(300, 33);
			this.month4Label.StaticContentControl = true;
			this.month4Label.TabIndex = 33;
			this.month4Label.Text = "month4Label";
			this.month4Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.month4Label.TextAlignLocked = false;
			this.month4Label.TextColorKey = null;
			this.month4Label.TextDatabaseKey = "month4Label";
			this.month4Label.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading3;
			this.month4Label.TextMargin = 0;
			this.month4Label.TextOpacity = ((System.Byte)(255));
			this.month4Label.TextTrimming = System.Drawing.StringTrimming.Word;
			this.month4Label.TextUseParentText = true;
			this.month4Label.Trimming = System.Drawing.StringTrimming.Word;
			// 
			// month5Label
			// 
			this.month5Label.DatabaseKey = "month5Label";
			this.month5Label.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
			this.month5Label.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading3;
			this.month5Label.ForeColor = System.Drawing.Color.White;
			this.month5Label.IdentifierForControl = null;
			this.month5Label.Location = new System.Drawing.Point(436, 723);
			this.month5Label.Name = "month5Label";
			this.month5Label.Size = new System.Drawing.Size(300, 33);
			this.month5Label.StaticContentControl = true;
			this.month5Label.TabIndex = 32;
			this.month5Label.Text = "month5Label";
			this.month5Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.month5Label.TextAlignLocked = false;
			this.month5Label.TextColorKey = null;
			this.month5Label.TextDatabaseKey = "month5Label";
			this.month5Label.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading3;
			this.month5Label.TextMargin = 0;
			this.month5Label.TextOpacity = ((System.Byte)(255));
			this.month5Label.TextTrimming = System.Drawing.StringTrimming.Word;
			this.month5Label.TextUseParentText = true;
			this.month5Label.Trimming = System.Drawing.StringTrimming.Word;
			// 
			// month6Label
			// 
			this.month6Label.DatabaseKey = "month6Label";
			this.month6Label.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
			this.month6Label.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading3;
			this.month6Label.ForeColor = System.Drawing.Color.White;
			this.month6Label.IdentifierForControl = null;
			this.month6Label.Location = new System.Drawing.Point(436, 816);
			this.month6Label.Name = "month6Label";
			this.month6Label.Size = new System.Drawing.Size(300, 33);
			this.month6Label.StaticContentControl = true;
			this.month6Label.TabIndex = 31;
			this.month6Label.Text = "month6Label";
			this.month6Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.month6Label.TextAlignLocked = false;
			this.month6Label.TextColorKey = null;
			this.month6Label.TextDatabaseKey = "month6Label";
			this.month6Label.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading3;
			this.month6Label.TextMargin = 0;
			this.month6Label.TextOpacity = ((System.Byte)(255));
			this.month6Label.TextTrimming = System.Drawing.StringTrimming.Word;
			this.month6Label.TextUseParentText = true;
			this.month6Label.Trimming = System.Drawing.StringTrimming.Word;
			// 
			// month7Label
			// 
			this.month7Label.DatabaseKey = "month7Label";
			this.month7Label.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
			this.month7Label.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading3;
			this.month7Label.ForeColor = System.Drawing.Color.White;
			this.month7Label.IdentifierForControl = null;
			this.month7Label.Location = new System.Drawing.Point(877, 348);
			this.month7Label.Name = "month7Label";
			this.month7Label.Size = new System.Drawing.Size(300, 33);
			this.month7Label.StaticContentControl = true;
			this.month7Label.TabIndex = 30;
			this.month7Label.Text = "month7Label";
			this.month7Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.month7Label.TextAlignLocked = false;
			this.month7Label.TextColorKey = null;
			this.month7Label.TextDatabaseKey = "month7Label";
			this.month7Label.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading3;
			this.month7Label.TextMargin = 0;
			this.month7Label.TextOpacity = ((System.Byte)(255));
			this.month7Label.TextTrimming = System.Drawing.StringTrimming.Word;
			this.month7Label.TextUseParentText = true;
			this.month7Label.Trimming = System.Drawing.StringTrimming.Word;
			// 
			// month8Label
			// 
			this.month8Label.DatabaseKey = "month8Label";
			this.month8Label.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
			this.month8Label.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading3;
			this.month8Label.ForeColor = System.Drawing.Color.White;
			this.month8Label.IdentifierForControl = null;
			this.month8Label.Location = new System.Drawing.Point(877, 441);
			this.month8Label.Name = "month8Label";
			this.month8Label.Size = new System.Drawing.Size(300, 33);
			this.month8Label.StaticContentControl = true;
			this.month8Label.TabIndex = 29;
			this.month8Label.Text = "month8Label";
			this.month8Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.month8Label.TextAlignLocked = false;
			this.month8Label.TextColorKey = null;
			this.month8Label.TextDatabaseKey = "month8Label";
			this.month8Label.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading3;
			this.month8Label.TextMargin = 0;
			this.month8Label.TextOpacity = ((System.Byte)(255));
			this.month8Label.TextTrimming = System.Drawing.StringTrimming.Word;
			this.month8Label.TextUseParentText = true;
			this.month8Label.Trimming = System.Drawing.StringTrimming.Word;
			// 
			// month9Label
			// 
			this.month9Label.DatabaseKey = "month9Label";
			this.month9Label.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
			this.month9Label.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading3;
			this.month9Label.ForeColor = System.Drawing.Color.White;
			this.month9Label.IdentifierForControl = null;
			this.month9Label.Location = new System.Drawing.Point(877, 535);
			this.month9Label.Name = "month9Label";
			this.month9Label.Size = new System.Drawing.Size(300, 33);
			this.month9Label.StaticContentControl = true;
			this.month9Label.TabIndex = 28;
			this.month9Label.Text = "month9Label";
			this.month9Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.month9Label.TextAlignLocked = false;
			this.month9Label.TextColorKey = null;
			this.month9Label.TextDatabaseKey = "month9Label";
			this.month9Label.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading3;
			this.month9Label.TextMargin = 0;
			this.month9Label.TextOpacity = ((System.Byte)(255));
			this.month9Label.TextTrimming = System.Drawing.StringTrimming.Word;
			this.month9Label.TextUseParentText = true;
			this.month9Label.Trimming = System.Drawing.StringTrimming.Word;
			// 
			// month10Label
			// 
			this.month10Label.DatabaseKey = "month10Label";
			this.month10Label.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
			this.month10Label.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading3;
			this.month10Label.ForeColor = System.Drawing.Color.White;
			this.month10Label.IdentifierForControl = null;
			this.month10Label.Location = new System.Drawing.Point(877, 629);
			this.month10Label.Name = "month10Label";
			this.month10Label.Size = new System.Drawing.Size(300, 33);
			this.month10Label.StaticContentControl = true;
			this.month10Label.TabIndex = 27;
			this.month10Label.Text = "month10Label";
			this.month10Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.month10Label.TextAlignLocked = false;
			this.month10Label.TextColorKey = null;
			this.month10Label.TextDatabaseKey = "month10Label";
			this.month10Label.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading3;
			this.month10Label.TextMargin = 0;
			this.month10Label.TextOpacity = ((System.Byte)(255));
			this.month10Label.TextTrimming = System.Drawing.StringTrimming.Word;
			this.month10Label.TextUseParentText = true;
			this.month10Label.Trimming = System.Drawing.StringTrimming.Word;
			// 
			// month11Label
			// 
			this.month11Label.DatabaseKey = "month11Label";
			this.month11Label.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
			this.month11Label.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading3;
			this.month11Label.ForeColor = System.Drawing.Color.White;
			this.month11Label.IdentifierForControl = null;
			this.month11Label.Location = new System.Drawing.Point(877, 723);
			this.month11Label.Name = "month11Label";
			this.month11Label.Size = new System.Drawing.Size(300, 33);
			this.month11Label.StaticContentControl = true;
			this.month11Label.TabIndex = 26;
			this.month11Label.Text = "month11Label";
			this.month11Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.month11Label.TextAlignLocked = false;
			this.month11Label.TextColorKey = null;
			this.month11Label.TextDatabaseKey = "month11Label";
			this.month11Label.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading3;
			this.month11Label.TextMargin = 0;
			this.month11Label.TextOpacity = ((System.Byte)(255));
			this.month11Label.TextTrimming = System.Drawing.StringTrimming.Word;
			this.month11Label.TextUseParentText = true;
			this.month11Label.Trimming = System.Drawing.StringTrimming.Word;
			// 
			// month12Label
			// 
			this.month12Label.DatabaseKey = "month12Label";
			this.month12Label.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
			this.month12Label.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading3;
			this.month12Label.ForeColor = System.Drawing.Color.White;
			this.month12Label.IdentifierForControl = null;
			this.month12Label.Location = new System.Drawing.Point(877, 816);
			this.month12Label.Name = "month12Label";
			this.month12Label.Size = new System.Drawing.Size(300, 33);
			this.month12Label.StaticContentControl = true;
			this.month12Label.TabIndex = 25;
			this.month12Label.Text = "month12Label";
			this.month12Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.month12Label.TextAlignLocked = false;
			this.month12Label.TextColorKey = null;
			this.month12Label.TextDatabaseKey = "month12Label";
			this.month12Label.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading3;
			this.month12Label.TextMargin = 0;
			this.month12Label.TextOpacity = ((System.Byte)(255));
			this.month12Label.TextTrimming = System.Drawing.StringTrimming.Word;
			this.month12Label.TextUseParentText = true;
			this.month12Label.Trimming = System.Drawing.StringTrimming.Word;
			// 
			// selectMonthTitleLabel
			// 
			this.selectMonthTitleLabel.DatabaseKey = "";
			this.selectMonthTitleLabel.Font = new System.Drawing.Font("Arial", 10F);
			this.selectMonthTitleLabel.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Bannertext;
			this.selectMonthTitleLabel.ForeColor = System.Drawing.Color.White;
			this.selectMonthTitleLabel.IdentifierForControl = null;
			this.selectMonthTitleLabel.Location = new System.Drawing.Point(340, 251);
			this.selectMonthTitleLabel.Name = "selectMonthTitleLabel";
			this.selectMonthTitleLabel.Size = new System.Drawing.Size(837, 50);
			this.selectMonthTitleLabel.StaticContentControl = true;
			this.selectMonthTitleLabel.TabIndex = 5;
			this.selectMonthTitleLabel.Text = "selectMonthTitleLabel";
			this.selectMonthTitleLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.selectMonthTitleLabel.TextAlignLocked = false;
			this.selectMonthTitleLabel.TextColorKey = null;
			this.selectMonthTitleLabel.TextDatabaseKey = "";
			this.selectMonthTitleLabel.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Bannertext;
			this.selectMonthTitleLabel.TextMargin = 0;
			this.selectMonthTitleLabel.TextOpacity = ((System.Byte)(255));
			this.selectMonthTitleLabel.TextTrimming = System.Drawing.StringTrimming.Word;
			this.selectMonthTitleLabel.TextUseParentText = true;
			this.selectMonthTitleLabel.Trimming = System.Drawing.StringTrimming.Word;
			// 
			// month1RadioBtn
			// 
			this.month1RadioBtn.Checked = false;
			this.month1RadioBtn.DatabaseKey = "Common.Radio";
			this.month1RadioBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
			this.month1RadioBtn.Hilighted = false;
			this.month1RadioBtn.IdentifierForControl = null;
			this.month1RadioBtn.Location = new System.Drawing.Point(351, 331);
			this.month1RadioBtn.Name = "month1RadioBtn";
			this.month1RadioBtn.SecureLogging = false;
			this.month1RadioBtn.Size = new System.Drawing.Size(62, 62);
			this.month1RadioBtn.StaticContentControl = true;
			this.month1RadioBtn.TabIndex = 1;
			this.month1RadioBtn.Text = null;
			this.month1RadioBtn.TextAlignLocked = false;
			this.month1RadioBtn.TextColorKey = null;
			this.month1RadioBtn.TextDatabaseKey = null;
			this.month1RadioBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
			this.month1RadioBtn.TextMargin = 0;
			this.month1RadioBtn.TextOpacity = ((System.Byte)(255));
			this.month1RadioBtn.TextTrimming = System.Drawing.StringTrimming.Word;
			this.month1RadioBtn.TextUseParentText = false;
			this.month1RadioBtn.Trimming = System.Drawing.StringTrimming.Word;
			this.month1RadioBtn.Click += new System.EventHandler(this.monthRadioBtn_Click);
			// 
			// month2RadioBtn
			// 
			this.month2RadioBtn.Checked = false;
			this.month2RadioBtn.DatabaseKey = "Common.Radio";
			this.month2RadioBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
			this.month2RadioBtn.Hilighted = false;
			this.month2RadioBtn.IdentifierForControl = null;
			this.month2RadioBtn.Location = new System.Drawing.Point(351, 425);
			this.month2RadioBtn.Name = "month2RadioBtn";
			this.month2RadioBtn.SecureLogging = false;
			this.month2RadioBtn.Size = new System.Drawing.Size(62, 62);
			this.month2RadioBtn.StaticContentControl = true;
			this.month2RadioBtn.TabIndex = 2;
			this.month2RadioBtn.Text = null;
			this.month2RadioBtn.TextAlignLocked = false;
			this.month2RadioBtn.TextColorKey = null;
			this.month2RadioBtn.TextDatabaseKey = null;
			this.month2RadioBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
			this.month2RadioBtn.TextMargin = 0;
			this.month2RadioBtn.TextOpacity = ((System.Byte)(255));
			this.month2RadioBtn.TextTrimming = System.Drawing.StringTrimming.Word;
			this.month2RadioBtn.TextUseParentText = false;
			this.month2RadioBtn.Trimming = System.Drawing.StringTrimming.Word;
			this.month2RadioBtn.Click += new System.EventHandler(this.monthRadioBtn_Click);
			// 
			// month3RadioBtn
			// 
			this.month3RadioBtn.Checked = false;
			this.month3RadioBtn.DatabaseKey = "Common.Radio";
			this.month3RadioBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
			this.month3RadioBtn.Hilighted = false;
			this.month3RadioBtn.IdentifierForControl = null;
			this.month3RadioBtn.Location = new System.Drawing.Point(351, 519);
			this.month3RadioBtn.Name = "month3RadioBtn";
			this.month3RadioBtn.SecureLogging = false;
			this.month3RadioBtn.Size = new System.Drawing.Size(62, 62);
			this.month3RadioBtn.StaticContentControl = true;
			this.month3RadioBtn.TabIndex = 3;
			this.month3RadioBtn.Text = null;
			this.month3RadioBtn.TextAlignLocked = false;
			this.month3RadioBtn.TextColorKey = null;
			this.month3RadioBtn.TextDatabaseKey = null;
			this.month3RadioBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
			this.month3RadioBtn.TextMargin = 0;
			this.month3RadioBtn.TextOpacity = ((System.Byte)(255));
			this.month3RadioBtn.TextTrimming = System.Drawing.StringTrimming.Word;
			this.month3RadioBtn.TextUseParentText = false;
			this.month3RadioBtn.Trimming = System.Drawing.StringTrimming.Word;
			this.month3RadioBtn.Click += new System.EventHandler(this.monthRadioBtn_Click);
			// 
			// month4RadioBtn
			// 
			this.month4RadioBtn.Checked = false;
			this.month4RadioBtn.DatabaseKey = "Common.Radio";
			this.month4RadioBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
			this.month4RadioBtn.Hilighted = false;
			this.month4RadioBtn.IdentifierForControl = null;
			this.month4RadioBtn.Location = new System.Drawing.Point(351, 613);
			this.month4RadioBtn.Name = "month4RadioBtn";
			this.month4RadioBtn.SecureLogging = false;
			this.month4RadioBtn.Size = new System.Drawing.Size(62, 62);
			this.month4RadioBtn.StaticContentControl = true;
			this.month4RadioBtn.TabIndex = 4;
			this.month4RadioBtn.Text = null;
			this.month4RadioBtn.TextAlignLocked = false;
			this.month4RadioBtn.TextColorKey = null;
			this.month4RadioBtn.TextDatabaseKey = null;
			this.month4RadioBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
			this.month4RadioBtn.TextMargin = 0;
			this.month4RadioBtn.TextOpacity = ((System.Byte)(255));
			this.month4RadioBtn.TextTrimming = System.Drawing.StringTrimming.Word;
			this.month4RadioBtn.TextUseParentText = false;
			this.month4RadioBtn.Trimming = System.Drawing.StringTrimming.Word;
			this.month4RadioBtn.Click += new System.EventHandler(this.monthRadioBtn_Click);
			// 
			// month5RadioBtn
			// 
			this.month5RadioBtn.Checked = false;
			this.month5RadioBtn.DatabaseKey = "Common.Radio";
			this.month5RadioBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
			this.month5RadioBtn.Hilighted = false;
			this.month5RadioBtn.IdentifierForControl = null;
			this.month5RadioBtn.Location = new System.Drawing.Point(351, 706);
			this.month5RadioBtn.Name = "month5RadioBtn";
			this.month5RadioBtn.SecureLogging = false;
			this.month5RadioBtn.Size = new System.Drawing.Size(62, 62);
			this.month5RadioBtn.StaticContentControl = true;
			this.month5RadioBtn.TabIndex = 5;
			this.month5RadioBtn.Text = null;
			this.month5RadioBtn.TextAlignLocked = false;
			this.month5RadioBtn.TextColorKey = null;
			this.month5RadioBtn.TextDatabaseKey = null;
			this.month5RadioBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
			this.month5RadioBtn.TextMargin = 0;
			this.month5RadioBtn.TextOpacity = ((System.Byte)(255));
			this.month5RadioBtn.TextTrimming = System.Drawing.StringTrimming.Word;
			this.month5RadioBtn.TextUseParentText = false;
			this.month5RadioBtn.Trimming = System.Drawing.StringTrimming.Word;
			this.month5RadioBtn.Click += new System.EventHandler(this.monthRadioBtn_Click);
			// 
			// month6RadioBtn
			// 
			this.month6RadioBtn.Checked = false;
			this.month6RadioBtn.DatabaseKey = "Common.Radio";
			this.month6RadioBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
			this.month6RadioBtn.Hilighted = false;
			this.month6RadioBtn.IdentifierForControl = null;
			this.month6RadioBtn.Location = new System.Drawing.Point(351, 800);
			this.month6RadioBtn.Name = "month6RadioBtn";
			this.month6RadioBtn.SecureLogging = false;
			this.month6RadioBtn.Size = new System.Drawing.Size(62, 62);
			this.month6RadioBtn.StaticContentControl = true;
			this.month6RadioBtn.TabIndex = 6;
			this.month6RadioBtn.Text = null;
			this.month6RadioBtn.TextAlignLocked = false;
			this.month6RadioBtn.TextColorKey = null;
			this.month6RadioBtn.TextDatabaseKey = null;
			this.month6RadioBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
			this.month6RadioBtn.TextMargin = 0;
			this.month6RadioBtn.TextOpacity = ((System.Byte)(255));
			this.month6RadioBtn.TextTrimming = System.Drawing.StringTrimming.Word;
			this.month6RadioBtn.TextUseParentText = false;
			this.month6RadioBtn.Trimming = System.Drawing.StringTrimming.Word;
			this.month6RadioBtn.Click += new System.EventHandler(this.monthRadioBtn_Click);
			// 
			// month7RadioBtn
			// 
			this.month7RadioBtn.Checked = false;
			this.month7RadioBtn.DatabaseKey = "Common.Radio";
			this.month7RadioBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
			this.month7RadioBtn.Hilighted = false;
			this.month7RadioBtn.IdentifierForControl = null;
			this.month7RadioBtn.Location = new System.Drawing.Point(792, 331);
			this.month7RadioBtn.Name = "month7RadioBtn";
			this.month7RadioBtn.SecureLogging = false;
			this.month7RadioBtn.Size = new System.Drawing.Size(62, 62);
			this.month7RadioBtn.StaticContentControl = true;
			this.month7RadioBtn.TabIndex = 7;
			this.month7RadioBtn.Text = null;
			this.month7RadioBtn.TextAlignLocked = false;
			this.month7RadioBtn.TextColorKey = null;
			this.month7RadioBtn.TextDatabaseKey = null;
			this.month7RadioBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
			this.month7RadioBtn.TextMargin = 0;
			this.month7RadioBtn.TextOpacity = ((System.Byte)(255));
			this.month7RadioBtn.TextTrimming = System.Drawing.StringTrimming.Word;
			this.month7RadioBtn.TextUseParentText = false;
			this.month7RadioBtn.Trimming = System.Drawing.StringTrimming.Word;
			this.month7RadioBtn.Click += new System.EventHandler(this.monthRadioBtn_Click);
			// 
			// month8RadioBtn
			// 
			this.month8RadioBtn.Checked = false;
			this.month8RadioBtn.DatabaseKey = "Common.Radio";
			this.month8RadioBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
			this.month8RadioBtn.Hilighted = false;
			this.month8RadioBtn.IdentifierForControl = null;
			this.month8RadioBtn.Location = new System.Drawing.Point(792, 425);
			this.month8RadioBtn.Name = "month8RadioBtn";
			this.month8RadioBtn.SecureLogging = false;
			this.month8RadioBtn.Size = new System.Drawing.Size(62, 62);
			this.month8RadioBtn.StaticContentControl = true;
			this.month8RadioBtn.TabIndex = 8;
			this.month8RadioBtn.Text = null;
			this.month8RadioBtn.TextAlignLocked = false;
			this.month8RadioBtn.TextColorKey = null;
			this.month8RadioBtn.TextDatabaseKey = null;
			this.month8RadioBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
			this.month8RadioBtn.TextMargin = 0;
			this.month8RadioBtn.TextOpacity = ((System.Byte)(255));
			this.month8RadioBtn.TextTrimming = System.Drawing.StringTrimming.Word;
			this.month8RadioBtn.TextUseParentText = false;
			this.month8RadioBtn.Trimming = System.Drawing.StringTrimming.Word;
			this.month8RadioBtn.Click += new System.EventHandler(this.monthRadioBtn_Click);
			// 
			// month9RadioBtn
			// 
			this.month9RadioBtn.Checked = false;
			this.month9RadioBtn.DatabaseKey = "Common.Radio";
			this.month9RadioBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
			this.month9RadioBtn.Hilighted = false;
			this.month9RadioBtn.IdentifierForControl = null;
			this.month9RadioBtn.Location = new System.Drawing.Point(792, 519);
			this.month9RadioBtn.Name = "month9RadioBtn";
			this.month9RadioBtn.SecureLogging = false;
			this.month9RadioBtn.Size = new System.Drawing.Size(62, 62);
			this.month9RadioBtn.StaticContentControl = true;
			this.month9RadioBtn.TabIndex = 9;
			this.month9RadioBtn.Text = null;
			this.month9RadioBtn.TextAlignLocked = false;
			this.month9RadioBtn.TextColorKey = null;
			this.month9RadioBtn.TextDatabaseKey = null;
			this.month9RadioBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
			this.month9RadioBtn.TextMargin = 0;
			this.month9RadioBtn.TextOpacity = ((System.Byte)(255));
			this.month9RadioBtn.TextTrimming = System.Drawing.StringTrimming.Word;
			this.month9RadioBtn.TextUseParentText = false;
			this.month9RadioBtn.Trimming = System.Drawing.StringTrimming.Word;
			this.month9RadioBtn.Click += new System.EventHandler(this.monthRadioBtn_Click);
			// 
			// month10RadioBtn
			// 
			this.month10RadioBtn.Checked = false;
			this.month10RadioBtn.DatabaseKey = "Common.Radio";
			this.month10RadioBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
			this.month10RadioBtn.Hilighted = false;
			this.month10RadioBtn.IdentifierForControl = null;
			this.month10RadioBtn.Location = new System.Drawing.Point(792, 613);
			this.month10RadioBtn.Name = "month10RadioBtn";
			this.month10RadioBtn.SecureLogging = false;
			this.month10RadioBtn.Size = new System.Drawing.Size(62, 62);
			this.month10RadioBtn.StaticContentControl = true;
			this.month10RadioBtn.TabIndex = 10;
			this.month10RadioBtn.Text = null;
			this.month10RadioBtn.TextAlignLocked = false;
			this.month10RadioBtn.TextColorKey = null;
			this.month10RadioBtn.TextDatabaseKey = null;
			this.month10RadioBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
			this.month10RadioBtn.TextMargin = 0;
			this.month10RadioBtn.TextOpacity = ((System.Byte)(255));
			this.month10RadioBtn.TextTrimming = System.Drawing.StringTrimming.Word;
			this.month10RadioBtn.TextUseParentText = false;
			this.month10RadioBtn.Trimming = System.Drawing.StringTrimming.Word;
			this.month10RadioBtn.Click += new System.EventHandler(this.monthRadioBtn_Click);
			// 
			// month11RadioBtn
			// 
			this.month11RadioBtn.Checked = false;
			this.month11RadioBtn.DatabaseKey = "Common.Radio";
			this.month11RadioBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
			this.month11RadioBtn.Hilighted = false;
			this.month11RadioBtn.IdentifierForControl = null;
			this.month11RadioBtn.Location = new System.Drawing.Point(792, 706);
			this.month11RadioBtn.Name = "month11RadioBtn";
			this.month11RadioBtn.SecureLogging = false;
			this.month11RadioBtn.Size = new System.Drawing.Size(62, 62);
			this.month11RadioBtn.StaticContentControl = true;
			this.month11RadioBtn.TabIndex = 11;
			this.month11RadioBtn.Text = null;
			this.month11RadioBtn.TextAlignLocked = false;
			this.month11RadioBtn.TextColorKey = null;
			this.month11RadioBtn.TextDatabaseKey = null;
			this.month11RadioBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
			this.month11RadioBtn.TextMargin = 0;
			this.month11RadioBtn.TextOpacity = ((System.Byte)(255));
			this.month11RadioBtn.TextTrimming = System.Drawing.StringTrimming.Word;
			this.month11RadioBtn.TextUseParentText = false;
			this.month11RadioBtn.Trimming = System.Drawing.StringTrimming.Word;
			this.month11RadioBtn.Click += new System.EventHandler(this.monthRadioBtn_Click);
			// 
			// month12RadioBtn
			// 
			this.month12RadioBtn.Checked = false;
			this.month12RadioBtn.DatabaseKey = "Common.Radio";
			this.month12RadioBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
			this.month12RadioBtn.Hilighted = false;
			this.month12RadioBtn.IdentifierForControl = null;
			this.month12RadioBtn.Location = new System.Drawing.Point(792, 800);
			this.month12RadioBtn.Name = "month12RadioBtn";
			this.month12RadioBtn.SecureLogging = false;
			this.month12RadioBtn.Size = new System.Drawing.Size(62, 62);
			this.month12RadioBtn.StaticContentControl = true;
			this.month12RadioBtn.TabIndex = 12;
			this.month12RadioBtn.Text = null;
			this.month12RadioBtn.TextAlignLocked = false;
			this.month12RadioBtn.TextColorKey = null;
			this.month12RadioBtn.TextDatabaseKey = null;
			this.month12RadioBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
			this.month12RadioBtn.TextMargin = 0;
			this.month12RadioBtn.TextOpacity = ((System.Byte)(255));
			this.month12RadioBtn.TextTrimming = System.Drawing.StringTrimming.Word;
			this.month12RadioBtn.TextUseParentText = false;
			this.month12RadioBtn.Trimming = System.Drawing.StringTrimming.Word;
			this.month12RadioBtn.Click += new System.EventHandler(this.monthRadioBtn_Click);
			// 
			// previousBtn
			// 
			this.previousBtn.AutoClickEnabled = true;
			this.previousBtn.DatabaseKey = "Common.LongArrowPrev";
			this.previousBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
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
			this.previousBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
			this.previousBtn.TextMargin = 0;
			this.previousBtn.TextOpacity = ((System.Byte)(255));
			this.previousBtn.TextTrimming = System.Drawing.StringTrimming.Word;
			this.previousBtn.TextUseParentText = false;
			this.previousBtn.Trimming = System.Drawing.StringTrimming.Word;
			this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
			// 
			// nextBtn
			// 
			this.nextBtn.AutoClickEnabled = true;
			this.nextBtn.DatabaseKey = "Common.LongArrowNext";
			this.nextBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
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
			this.nextBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.ButtonLabel;
			this.nextBtn.TextMargin = 0;
			this.nextBtn.TextOpacity = ((System.Byte)(255));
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
			// separater2
			// 
			this.separater2.DatabaseKey = "Setup.HorizontalLineLight";
			this.separater2.IdentifierForControl = "Setup.HorizontalLineLight";
			this.separater2.Location = new System.Drawing.Point(352, 300);
			this.separater2.Name = "separater2";
			this.separater2.Size = new System.Drawing.Size(775, 3);
			this.separater2.StaticContentControl = false;
			this.separater2.TabIndex = 42;
			// 
			// FormSelectMonthXL
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1920, 1080);
			this.Controls.Add(this.separater2);
			this.Controls.Add(this.orderFields);
			this.Controls.Add(this.nextBtn);
			this.Controls.Add(this.previousBtn);
			this.Controls.Add(this.selectMonthTitleLabel);
			this.Controls.Add(this.month12RadioBtn);
			this.Controls.Add(this.month11RadioBtn);
			this.Controls.Add(this.month10RadioBtn);
			this.Controls.Add(this.month9RadioBtn);
			this.Controls.Add(this.month8RadioBtn);
			this.Controls.Add(this.month7RadioBtn);
			this.Controls.Add(this.month6RadioBtn);
			this.Controls.Add(this.month5RadioBtn);
			this.Controls.Add(this.month4RadioBtn);
			this.Controls.Add(this.month3RadioBtn);
			this.Controls.Add(this.month2RadioBtn);
			this.Controls.Add(this.month1RadioBtn);
			this.Controls.Add(this.month12Label);
			this.Controls.Add(this.month11Label);
			this.Controls.Add(this.month10Label);
			this.Controls.Add(this.month9Label);
			this.Controls.Add(this.month8Label);
			this.Controls.Add(this.month7Label);
			this.Controls.Add(this.month6Label);
			this.Controls.Add(this.month5Label);
			this.Controls.Add(this.month4Label);
			this.Controls.Add(this.month3Label);
			this.Controls.Add(this.month2Label);
			this.Controls.Add(this.month1Label);
			this.MessageTextKey = "";
			this.Name = "FormSelectMonthXL";
			this.Text = "FormSelectMonthXL";
			this.Controls.SetChildIndex(this.month1Label, 0);
			this.Controls.SetChildIndex(this.month2Label, 0);
			this.Controls.SetChildIndex(this.month3Label, 0);
			this.Controls.SetChildIndex(this.month4Label, 0);
			this.Controls.SetChildIndex(this.month5Label, 0);
			this.Controls.SetChildIndex(this.month6Label, 0);
			this.Controls.SetChildIndex(this.month7Label, 0);
			this.Controls.SetChildIndex(this.month8Label, 0);
			this.Controls.SetChildIndex(this.month9Label, 0);
			this.Controls.SetChildIndex(this.month10Label, 0);
			this.Controls.SetChildIndex(this.month11Label, 0);
			this.Controls.SetChildIndex(this.month12Label, 0);
			this.Controls.SetChildIndex(this.month1RadioBtn, 0);
			this.Controls.SetChildIndex(this.month2RadioBtn, 0);
			this.Controls.SetChildIndex(this.month3RadioBtn, 0);
			this.Controls.SetChildIndex(this.month4RadioBtn, 0);
			this.Controls.SetChildIndex(this.month5RadioBtn, 0);
			this.Controls.SetChildIndex(this.month6RadioBtn, 0);
			this.Controls.SetChildIndex(this.month7RadioBtn, 0);
			this.Controls.SetChildIndex(this.month8RadioBtn, 0);
			this.Controls.SetChildIndex(this.month9RadioBtn, 0);
			this.Controls.SetChildIndex(this.month10RadioBtn, 0);
			this.Controls.SetChildIndex(this.month11RadioBtn, 0);
			this.Controls.SetChildIndex(this.month12RadioBtn, 0);
			this.Controls.SetChildIndex(this.selectMonthTitleLabel, 0);
			this.Controls.SetChildIndex(this.previousBtn, 0);
			this.Controls.SetChildIndex(this.nextBtn, 0);
			this.Controls.SetChildIndex(this.orderFields, 0);
			this.Controls.SetChildIndex(this.separater2, 0);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		/// <summary>
		/// The load methods read entries as strings, so a non-string entry yields a null key and a
		/// hidden slot.
		/// </summary>
		private	ArrayList months;
		/// <summary>
		/// LocalizeMonths builds this list from months through the controller; it is null until
		/// then.
		/// </summary>
		private ArrayList years;
		private ViewSettings _holdViewSettings = null;

		private	TransparentLabel month1Label = null;
		private	TransparentLabel month2Label = null;
		private	TransparentLabel month3Label = null;
		private	TransparentLabel month4Label = null;
		private	TransparentLabel month5Label = null;
		private	TransparentLabel month6Label = null;
		private	TransparentLabel month7Label = null;
		private	TransparentLabel month8Label = null;
		private	TransparentLabel month9Label = null;
		private	TransparentLabel month10Label = null;
		private	TransparentLabel month11Label = null;
		private	TransparentLabel month12Label = null;
		private TransparentLabel selectMonthTitleLabel = null;

		private ImageToggleButton month1RadioBtn = null;
		private ImageToggleButton month2RadioBtn = null;
		private ImageToggleButton month3RadioBtn = null;
		private ImageToggleButton month4RadioBtn = null;
		private ImageToggleButton month5RadioBtn = null;
		private ImageToggleButton month6RadioBtn = null;
		private ImageToggleButton month7RadioBtn = null;
		private ImageToggleButton month8RadioBtn = null;
		private ImageToggleButton month9RadioBtn = null;
		private ImageToggleButton month10RadioBtn = null;
		private ImageToggleButton month11RadioBtn = null;
		private ImageToggleButton month12RadioBtn = null;

		private ImageButton previousBtn = null;
		private ImageButton nextBtn = null;

		private OrderInformationFieldsXL orderFields;

		protected LoggingHelper Logger
		{
			get
			{
				if (_logger == null)
				{
					// The logger is created lazily on first use.
					_logger = new LoggingHelper("FormSelectMonth");
				}
				return _logger;
			}
		}
		private LoggingHelper _logger = null;
		private ImageBox separater2 = null;

		/// <summary>
		/// Ignores the action while the no-years warning dialog is being shown, to avoid re-entrancy.
		/// </summary>
		public override void HandleAction()
		{
			try
			{
				if (_bInShowNoYears)
				{
					return;
				}
			}
			catch
			{
			}

			// When the no-years dialog is not open, actions go to the base form's handling.
			base.HandleAction();
		}
	}
}
