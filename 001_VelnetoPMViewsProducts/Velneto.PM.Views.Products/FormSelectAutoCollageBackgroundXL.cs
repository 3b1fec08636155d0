/*
 * Shows creative thumbnails in a paged grid of six cells, with arrows and a slider to move between
 * pages, and passes the user's choice to a controller that sends thumbnails back asynchronously.
 * Activation sets the controller's media state, calls EnteringForm, subscribes to ThumbnailReady
 * and forces page 0. ShowPage blanks the cells, gives each one a global creative index and then
 * calls PageChanged; each thumbnail that arrives is mapped back to a cell on the current page.
 * Touching a cell that has a picture unsubscribes and hands the cell's index to HandleAction, and
 * the previous, start-over and timeout paths also unsubscribe. In debug mode with no controller, a
 * stub that reports six creatives stands in.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.ApplicationBlocks.UIProcess;

using Velneto.PM.GUIComponents;
using Velneto.RetailPlatform.Gui.WinForm;
using Velneto.RetailPlatform.Gui.WPF;
using Velneto.Preview.Gui.WinForm;
using Velneto.RetailPlatform.Imaging.ImageObjects;
using Velneto.RetailPlatform.Imaging.Common;
using Velneto.RetailPlatform.Logging;
using Velneto.RetailPlatform.Media;


namespace Velneto.PM.Views.Products
{
	/// <summary>
	/// Summary description for FormSelectAutoCollageBackgroundXL.
	/// </summary>
	public class FormSelectAutoCollageBackgroundXL : KioskFormBaseXL, Microsoft.ApplicationBlocks.UIProcess.IKioskViewTransition, Microsoft.ApplicationBlocks.UIProcess.IKioskActionSettings
	{
		#region FormSelectAutoCollageBackgroundController - Dummy version

		public class DummyController : Microsoft.ApplicationBlocks.UIProcess.KioskFormController, FormSelectAutoCollageBackground.IController
		{
			public DummyController (Microsoft.ApplicationBlocks.UIProcess.Navigator navigator)
				: base (navigator)
			{
			}

			public void EnteringForm ()
			{
			}
			public Microsoft.ApplicationBlocks.UIProcess.ViewChange ShouldShowForm()
			{
				return Microsoft.ApplicationBlocks.UIProcess.ViewChange.Keep;
			}

			/// <summary>
			/// A fixed count of six fills exactly one page, so the arrows and slider show but stay
			/// disabled.
			/// </summary>
			public int NumberOfCreatives ()
			{
				return 6;
			}

      public event FormSelectAutoCollageBackground.ThumbNailReadyHandler ThumbnailReady = null;

      public void PageChanged(int newPageNumber)
      {
      }

			public string MediaState
			{
				set {}
			}

			public void HandleAction (int index)
			{
			}
		} // DummyController

		#endregion

		/// <summary>
		/// With no real controller the form falls back to a dummy in debug mode; outside debug mode
		/// a missing or wrong controller yields null.
		/// </summary>
		private FormSelectAutoCollageBackground.IController MyController
		{
			get
			{
				// The stub is created once and reused, so subscribing to and unsubscribing from
				// ThumbnailReady act on the same instance.
				if (Controller == null && DebugMode)
				{
					if (_dummy == null)
						_dummy = new DummyController (null);

					return _dummy;
				}

				return Controller as FormSelectAutoCollageBackground.IController;
			}
		}

		IMediaSupport _mm = MediaSupport.Instance;

		private System.ComponentModel.Container components = null;

		private Velneto.RetailPlatform.Logging.LoggingHelper _logger = null;

		private ImageButton arrowPrev;
		private ImageButton arrowNext;

		private CreativeThumbXL imageCell1;
		private CreativeThumbXL imageCell2;
		private CreativeThumbXL imageCell3;
		private CreativeThumbXL imageCell4;
		private CreativeThumbXL imageCell5;
		private CreativeThumbXL imageCell6;

		private TransparentLabel errorLabel;
		private KioskTrackBar trackBar;


		private DummyController _dummy = null;


		#region Frame image paging

		/// <summary>
		/// -1 matches no real page, so the next ShowPage call always redraws.
		/// </summary>
		private int _page = -1;
		private string _positionText = null;

		/// <summary>
		/// Slot order: 0 to 2 is the top row and 3 to 5 the bottom row. A slot's position plus page
		/// times six gives the creative's global index.
		/// </summary>
		private CreativeThumbXL[] _imageCells = null;

		/// <summary>
		/// Page size used by all the paging arithmetic and by the position text.
		/// </summary>
		private int ImageCellCount = 6;
		private const int bottomRowStartsAt = 3;
		/// <summary>
		/// Global index of the first creative on the current page, for example 12 on page 2.
		/// </summary>
		private int _initialImage = 0;

		#endregion
    /// <summary>
    /// True when there are at least six creatives; it controls whether the arrows and slider are
    /// visible.
    /// </summary>
    bool m_PageWrappingEnabled = false;

		/// <summary>
		/// Read from the navigator at construction and passed to the controller on each activation.
		/// </summary>
		private string _MediaState = null;


		public FormSelectAutoCollageBackgroundXL (Microsoft.ApplicationBlocks.UIProcess.ViewSettings viewSettings) : base (viewSettings)
		{
			// Must run before the cell array is built, because the array copies the cell fields
			// that this call creates.
			InitializeComponent();
			_logger = new LoggingHelper("FormSelectAutoCollageBackground");

			_imageCells = new CreativeThumbXL [] {imageCell1, imageCell2, imageCell3,
														imageCell4, imageCell5, imageCell6};

			// An empty string is used when the navigator has no MediaState attribute.
			_MediaState = viewSettings.Navigator.GetAttribute ("MediaState", "");

			// The arrows follow the slider's image changes, so all three share one look.
			trackBar.ImageChanged += arrowPrev.UnderlyingImageChangedHandler;
			trackBar.ImageChanged += arrowNext.UnderlyingImageChangedHandler;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.arrowPrev = new Velneto.RetailPlatform.Gui.WinForm.ImageButton();
			this.arrowNext = new Velneto.RetailPlatform.Gui.WinForm.ImageButton();
			this.imageCell1 = new Velneto.PM.Views.Products.CreativeThumbXL();
			this.imageCell2 = new Velneto.PM.Views.Products.CreativeThumbXL();
			this.imageCell3 = new Velneto.PM.Views.Products.CreativeThumbXL();
			this.imageCell4 = new Velneto.PM.Views.Products.CreativeThumbXL();
			this.imageCell5 = new Velneto.PM.Views.Products.CreativeThumbXL();
			this.imageCell6 = new Velneto.PM.Views.Products.CreativeThumbXL();
			this.errorLabel = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
			this.trackBar = new Velneto.RetailPlatform.Gui.WinForm.KioskTrackBar();
			this.SuspendLayout();
			// 
			// arrowPrev
			// 
			this.arrowPrev.DatabaseKey = "Common.LongArrowPrev";
			this.arrowPrev.FontCategory = Velneto.RetailPlatform.Media.TextCategory.FormTitle;
			this.arrowPrev.Hilighted = false;
			this.arrowPrev.IdentifierForControl = null;
			this.arrowPrev.Location = new System.Drawing.Point(49, 985);
			this.arrowPrev.Name = "arrowPrev";
			this.arrowPrev.SecureLogging = false;
			this.arrowPrev.Size = new System.Drawing.Size(44, 44);
			this.arrowPrev.StaticContentControl = true;
			this.arrowPrev.TabIndex = 8;
			this.arrowPrev.Text = "imageButton1";
      this.arrowPrev.TextAlignLocked = false;
      this.arrowPrev.TextColorKey = null;
      this.arrowPrev.TextDatabaseKey = null;
      this.arrowPrev.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.FormTitle;
      this.arrowPrev.TextMargin = 0;
      this.arrowPrev.TextOpacity = 255;
      this.arrowPrev.TextTrimming = System.Drawing.StringTrimming.Word;
      this.arrowPrev.TextUseParentText = false;
      this.arrowPrev.Trimming = System.Drawing.StringTrimming.Word;
			this.arrowPrev.AutoClick += new System.EventHandler(this.arrowPrev_Click);
			this.arrowPrev.Click += new System.EventHandler(this.arrowPrev_Click);
			// 
			// arrowNext
			// 
			this.arrowNext.DatabaseKey = "Common.LongArrowNext";
			this.arrowNext.FontCategory = Velneto.RetailPlatform.Media.TextCategory.FormTitle;
			this.arrowNext.Hilighted = false;
			this.arrowNext.IdentifierForControl = null;
			this.arrowNext.Location = new System.Drawing.Point(1387, 985);
			this.arrowNext.Name = "arrowNext";
			this.arrowNext.SecureLogging = false;
			this.arrowNext.Size = new System.Drawing.Size(44, 44);
			this.arrowNext.StaticContentControl = true;
			this.arrowNext.TabIndex = 9;
			this.arrowNext.Text = "imageButton1";
      this.arrowNext.TextAlignLocked = false;
      this.arrowNext.TextColorKey = null;
      this.arrowNext.TextDatabaseKey = null;
      this.arrowNext.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.FormTitle;
      this.arrowNext.TextMargin = 0;
      this.arrowNext.TextOpacity = 255;
      this.arrowNext.TextTrimming = System.Drawing.StringTrimming.Word;
      this.arrowNext.TextUseParentText = false;
      this.arrowNext.Trimming = System.Drawing.StringTrimming.Word;
			this.arrowNext.AutoClick += new System.EventHandler(this.arrowNext_Click);
			this.arrowNext.Click += new System.EventHandler(this.arrowNext_Click);
			// 
			// imageCell1
			// 
			this.imageCell1.AdditionalInfoText = "label";
			this.imageCell1.AdditionalInfoVisible = true;
			this.imageCell1.BackColor = System.Drawing.Color.Black;
			this.imageCell1.BackgroundDBKey = "FormCreatives.ThumbPlatform";
			this.imageCell1.CellSize = new System.Drawing.Size(365, 412);
			this.imageCell1.CreativeLabelColorKey = null;
			this.imageCell1.CreativeLabelDatabaseKey = null;
			this.imageCell1.ExtraCreativeDBKey = null;
			this.imageCell1.IdentifierForControl = "";
			this.imageCell1.LabelLocation = new System.Drawing.Point(74, 12);
			this.imageCell1.LabelSize = new System.Drawing.Size(211, 24);
			this.imageCell1.LocalizedCoordsLanguage = "";
			this.imageCell1.Location = new System.Drawing.Point(186, 138);
			this.imageCell1.Name = "imageCell1";
			this.imageCell1.Size = new System.Drawing.Size(365, 412);
			this.imageCell1.StaticContentControl = false;
			this.imageCell1.TabIndex = 18;
			this.imageCell1.ViewLocation = new System.Drawing.Point(51, 78);
			this.imageCell1.ViewSize = new System.Drawing.Size(263, 263);
			this.imageCell1.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);
			// 
			// imageCell2
			// 
			this.imageCell2.AdditionalInfoText = "label";
			this.imageCell2.AdditionalInfoVisible = true;
			this.imageCell2.BackColor = System.Drawing.Color.Black;
			this.imageCell2.BackgroundDBKey = "FormCreatives.ThumbPlatform";
			this.imageCell2.CellSize = new System.Drawing.Size(365, 412);
			this.imageCell2.CreativeLabelColorKey = null;
			this.imageCell2.CreativeLabelDatabaseKey = null;
			this.imageCell2.ExtraCreativeDBKey = null;
			this.imageCell2.IdentifierForControl = "";
			this.imageCell2.LabelLocation = new System.Drawing.Point(74, 12);
			this.imageCell2.LabelSize = new System.Drawing.Size(211, 24);
			this.imageCell2.LocalizedCoordsLanguage = "";
			this.imageCell2.Location = new System.Drawing.Point(564, 138);
			this.imageCell2.Name = "imageCell2";
			this.imageCell2.Size = new System.Drawing.Size(365, 412);
			this.imageCell2.StaticContentControl = false;
			this.imageCell2.TabIndex = 18;
			this.imageCell2.ViewLocation = new System.Drawing.Point(51, 78);
			this.imageCell2.ViewSize = new System.Drawing.Size(263, 263);
			this.imageCell2.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);
			// 
			// imageCell3
			// 
			this.imageCell3.AdditionalInfoText = "label";
			this.imageCell3.AdditionalInfoVisible = true;
			this.imageCell3.BackColor = System.Drawing.Color.Black;
			this.imageCell3.BackgroundDBKey = "FormCreatives.ThumbPlatform";
			this.imageCell3.CellSize = new System.Drawing.Size(365, 412);
			this.imageCell3.CreativeLabelColorKey = null;
			this.imageCell3.CreativeLabelDatabaseKey = null;
			this.imageCell3.ExtraCreativeDBKey = null;
			this.imageCell3.IdentifierForControl = "";
			this.imageCell3.LabelLocation = new System.Drawing.Point(74, 12);
			this.imageCell3.LabelSize = new System.Drawing.Size(211, 24);
			this.imageCell3.LocalizedCoordsLanguage = "";
			this.imageCell3.Location = new System.Drawing.Point(942, 138);
			this.imageCell3.Name = "imageCell3";
			this.imageCell3.Size = new System.Drawing.Size(365, 412);
			this.imageCell3.StaticContentControl = false;
			this.imageCell3.TabIndex = 18;
			this.imageCell3.ViewLocation = new System.Drawing.Point(51, 78);
			this.imageCell3.ViewSize = new System.Drawing.Size(263, 263);
			this.imageCell3.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);
			// 
			// imageCell4
			// 
			this.imageCell4.AdditionalInfoText = "label";
			this.imageCell4.AdditionalInfoVisible = true;
			this.imageCell4.BackColor = System.Drawing.Color.Black;
			this.imageCell4.BackgroundDBKey = "FormCreatives.ThumbPlatform";
			this.imageCell4.CellSize = new System.Drawing.Size(365, 412);
			this.imageCell4.CreativeLabelColorKey = null;
			this.imageCell4.CreativeLabelDatabaseKey = null;
			this.imageCell4.ExtraCreativeDBKey = null;
			this.imageCell4.IdentifierForControl = "";
			this.imageCell4.LabelLocation = new System.Drawing.Point(74, 12);
			this.imageCell4.LabelSize = new System.Drawing.Size(211, 24);
			this.imageCell4.LocalizedCoordsLanguage = "";
			this.imageCell4.Location = new System.Drawing.Point(186, 558);
			this.imageCell4.Name = "imageCell4";
			this.imageCell4.Size = new System.Drawing.Size(365, 412);
			this.imageCell4.StaticContentControl = false;
			this.imageCell4.TabIndex = 18;
			this.imageCell4.ViewLocation = new System.Drawing.Point(51, 78);
			this.imageCell4.ViewSize = new System.Drawing.Size(263, 263);
			this.imageCell4.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);
			// 
			// imageCell5
			// 
			this.imageCell5.AdditionalInfoText = "label";
			this.imageCell5.AdditionalInfoVisible = true;
			this.imageCell5.BackColor = System.Drawing.Color.Black;
			this.imageCell5.BackgroundDBKey = "FormCreatives.ThumbPlatform";
			this.imageCell5.CellSize = new System.Drawing.Size(365, 412);
			this.imageCell5.CreativeLabelColorKey = null;
			this.imageCell5.CreativeLabelDatabaseKey = null;
			this.imageCell5.ExtraCreativeDBKey = null;
			this.imageCell5.IdentifierForControl = "";
			this.imageCell5.LabelLocation = new System.Drawing.Point(74, 12);
			this.imageCell5.LabelSize = new System.Drawing.Size(211, 24);
			this.imageCell5.LocalizedCoordsLanguage = "";
			this.imageCell5.Location = new System.Drawing.Point(564, 558);
			this.imageCell5.Name = "imageCell5";
			this.imageCell5.Size = new System.Drawing.Size(365, 412);
			this.imageCell5.StaticContentControl = false;
			this.imageCell5.TabIndex = 18;
			this.imageCell5.ViewLocation = new System.Drawing.Point(51, 78);
			this.imageCell5.ViewSize = new System.Drawing.Size(263, 263);
			this.imageCell5.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);
			// 
			// imageCell6
			// 
			this.imageCell6.AdditionalInfoText = "label";
			this.imageCell6.AdditionalInfoVisible = true;
			this.imageCell6.BackColor = System.Drawing.Color.Black;
			this.imageCell6.BackgroundDBKey = "FormCreatives.ThumbPlatform";
			this.imageCell6.CellSize = new System.Drawing.Size(365, 412);
			this.imageCell6.CreativeLabelColorKey = null;
			this.imageCell6.CreativeLabelDatabaseKey = null;
			this.imageCell6.ExtraCreativeDBKey = null;
			this.imageCell6.IdentifierForControl = "";
			this.imageCell6.LabelLocation = new System.Drawing.Point(74, 12);
			this.imageCell6.LabelSize = new System.Drawing.Size(211, 24);
			this.imageCell6.LocalizedCoordsLanguage = "";
			this.imageCell6.Location = new System.Drawing.Point(942, 558);
			this.imageCell6.Name = "imageCell6";
			this.imageCell6.Size = new System.Drawing.Size(365, 412);
			this.imageCell6.StaticContentControl = false;
			this.imageCell6.TabIndex = 18;
			this.imageCell6.ViewLocation = new System.Drawing.Point(51, 78);
			this.imageCell6.ViewSize = new System.Drawing.Size(263, 263);
			this.imageCell6.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);
			// 
			// errorLabel
			// 
			this.errorLabel.DatabaseKey = "FormCreatives.NO_BORDERS_AVAILABLE";
			this.errorLabel.Font = new System.Drawing.Font("Arial", 10F);
			this.errorLabel.FontCategory = Velneto.RetailPlatform.Media.TextCategory.StaticContent;
			this.errorLabel.ForeColor = System.Drawing.Color.White;
			this.errorLabel.IdentifierForControl = null;
			this.errorLabel.Location = new System.Drawing.Point(344, 525);
			this.errorLabel.Name = "errorLabel";
			this.errorLabel.Size = new System.Drawing.Size(900, 59);
			this.errorLabel.StaticContentControl = true;
			this.errorLabel.TabIndex = 19;
			this.errorLabel.Text = "There are no borders available.";
			this.errorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.errorLabel.TextAlignLocked = false;
      this.errorLabel.TextColorKey = null;
      this.errorLabel.TextDatabaseKey = "FormCreatives.NO_BORDERS_AVAILABLE";
      this.errorLabel.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.StaticContent;
      this.errorLabel.TextMargin = 0;
      this.errorLabel.TextOpacity = 255;
      this.errorLabel.TextTrimming = System.Drawing.StringTrimming.Word;
      this.errorLabel.TextUseParentText = true;
      this.errorLabel.Trimming = System.Drawing.StringTrimming.Word;
			// 
			// trackBar
			// 
			this.trackBar.BackColor = System.Drawing.Color.White;
			this.trackBar.BarKey = "FormBatchSelectTN.TrackbarBackground";
			this.trackBar.DrawBarToWidth = true;
			this.trackBar.IdentifierForControl = null;
			this.trackBar.KnobKey = "FormBatchSelectTN.TrackbarKnob";
			this.trackBar.LocalizedCoordsLanguage = "";
			this.trackBar.Location = new System.Drawing.Point(123, 985);
			this.trackBar.Maximum = 100;
			this.trackBar.Minimum = 0;
			this.trackBar.Name = "trackBar";
			this.trackBar.PositionTextBackgroundVisible = true;
			this.trackBar.PositionTextBorderVisible = true;
			this.trackBar.Size = new System.Drawing.Size(1232, 44);
			this.trackBar.StaticContentControl = true;
			this.trackBar.TabIndex = 20;
			this.trackBar.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Instructions;
			this.trackBar.Value = 100;
			this.trackBar.ValueModified += new System.EventHandler(this.trackBar_ValueModified);
			this.trackBar.PositionTextNeeded += new Velneto.RetailPlatform.Gui.WinForm.KioskTrackBar.StringRequest(this.trackBar_PositionTextNeeded);
			// 
			// FormSelectAutoCollageBackgroundXL
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1920, 1080);
			this.Controls.Add(this.trackBar);
			this.Controls.Add(this.arrowPrev);
			this.Controls.Add(this.arrowNext);
			this.Controls.Add(this.errorLabel);
			this.Controls.Add(this.imageCell6);
			this.Controls.Add(this.imageCell5);
			this.Controls.Add(this.imageCell4);
			this.Controls.Add(this.imageCell3);
			this.Controls.Add(this.imageCell2);
			this.Controls.Add(this.imageCell1);
			this.Name = "FormSelectAutoCollageBackgroundXL";
			this.ScreenTitleTextKey = "FormSelectAutoCollageBackgroundXL.ScreenTitle";
			this.ShowInTaskbar = false;
			this.Text = "FormSelectAutoCollageBackgroundXL";
			this.Controls.SetChildIndex(this.imageCell1, 0);
			this.Controls.SetChildIndex(this.imageCell2, 0);
			this.Controls.SetChildIndex(this.imageCell3, 0);
			this.Controls.SetChildIndex(this.imageCell4, 0);
			this.Controls.SetChildIndex(this.imageCell5, 0);
			this.Controls.SetChildIndex(this.imageCell6, 0);
			this.Controls.SetChildIndex(this.errorLabel, 0);
			this.Controls.SetChildIndex(this.arrowNext, 0);
			this.Controls.SetChildIndex(this.arrowPrev, 0);
			this.Controls.SetChildIndex(this.trackBar, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clears the click latch so that a form shown again accepts a new selection.
		/// </summary>
		public void KioskViewActivated ()
		{
			_cellClicked = false;

			// The media state is set before EnteringForm so the controller can use it when it
			// prepares the creatives.
			MyController.MediaState = _MediaState;
			MyController.EnteringForm ();
			// Removing before adding keeps one subscription when the form is activated again.
			MyController.ThumbnailReady -= new FormSelectAutoCollageBackground.ThumbNailReadyHandler (MyController_ThumbnailReady);
			MyController.ThumbnailReady += new FormSelectAutoCollageBackground.ThumbNailReadyHandler (MyController_ThumbnailReady);
			// Cleared only after subscribing, so thumbnails that arrive before the form is active
			// are ignored.
			_unhooked = false;
			// Resets _page to -1 first so page 0 repaints even if it was the last page shown.
			ForceShowPage (0);
		}
    int _CreativeCount = 0;

		public bool ActionVisible
		{
			get
			{
				return false;
			}
		}

		public string ActionGraphicKey
		{
			get
			{
				return "Navigate.Action.Done";
			}
		}

		public string ActionTextKey
		{
			get
			{
				return "FormBatchSelectTN.ActionLabel";
			}
		}

		#region Renderer methods

		/// <summary>
		/// Completes an asynchronous call whose EventHandler delegate was passed as the async
		/// state.
		/// </summary>
		private void RenderSubmitsFinished (IAsyncResult result)
		{
			((EventHandler) result.AsyncState).EndInvoke(result);
		}
		#endregion

		#region GUI Control Event (Back to Controller)

		/// <summary>
		/// Latch that allows one selection per activation; KioskViewActivated resets it.
		/// </summary>
		private bool _cellClicked = false;

		private void imageCell_ImageCellTouched(object sender, System.EventArgs e)
		{
			CreativeThumbXL thumb = sender as CreativeThumbXL;

			if (thumb == null) return;

			// Someone got too fast with their click.
			if (_cellClicked) return;

			// A cell without a rendered picture cannot be chosen; the user is shown a dialog
			// instead.
			if (thumb.Picture != null)
			{
				// The latch is set before the controller is called, so a second touch during
				// HandleAction is ignored.
				_cellClicked = true;

				Unhook();

				// CellIndex is global, so the controller gets the creative's index in the whole
				// list, not the slot.
				MyController.HandleAction (thumb.CellIndex);
			}
			else // Did not pass a flurry of tests to prove the preview would be valid.
			{
				KioskMessageWindowXL messageWindow = new KioskMessageWindowXL();
				messageWindow.LabelDatabaseKeys = "Common.OK";
				messageWindow.ButtonDatabaseKeys = "Common.SmallDone";
				messageWindow.MessageDatabaseKey = "This Border has failed to Render, please select a different border";
				messageWindow.BackgroundDatabaseKey = "Dialog.Background.Alert";
				messageWindow.AutoDismissSeconds = 20;

				// Modal: the grid stays inactive until the dialog is dismissed or closes itself
				// after 20 seconds.
				messageWindow.ShowDialog();

			}
		}

		/// <summary>
		/// The slider's value is a 0-based page number.
		/// </summary>
		private void trackBar_ValueModified(object sender, System.EventArgs e)
		{
			ShowPage (trackBar.Value);
		}

		private string trackBar_PositionTextNeeded(object sender, int position)
		{
			int value = trackBar.Value;

			// Converts the page into a 1-based range: page 2 of 13 creatives gives start 13 and
			// last 13, shown as a single number.
			string startPosition = ((value * this.ImageCellCount) + 1).ToString();

			// The last page is capped at the real creative count; earlier pages end at start plus
			// five.
			string lastPosition = (value < LastPage? (value * this.ImageCellCount) + this.ImageCellCount: MyController.NumberOfCreatives()).ToString();

			// On a page that holds a single creative, only that number is shown, without the range
			// format.
			if (lastPosition.Equals (startPosition))
				return lastPosition;

			// First time through, we get the text here.
			if (_positionText == null)
				_positionText = _mm.GetTextString("FormBatchSelectTN.ScrollPosition");

			// The format string gets the first and last 1-based creative numbers of the page.
			return string.Format(_positionText, startPosition, lastPosition);
		}

		#endregion

		/// <summary>
		/// Starts true, so the form ignores thumbnails until KioskViewActivated subscribes.
		/// </summary>
		private bool _unhooked = true;

		/// <summary>
		/// Called on every way out of the form, so no thumbnails reach the form after it is left.
		/// </summary>
		private void Unhook ()
		{
			// The flag is set first so that calls already posted with BeginInvoke are dropped when
			// they run.
			_unhooked = true;

			MyController.ThumbnailReady -= new FormSelectAutoCollageBackground.ThumbNailReadyHandler (MyController_ThumbnailReady);
		}

		public override void HandlePrevious()
		{
			Unhook();
			base.HandlePrevious();
		}
	
		public override bool HandleStartOver ()
		{
			Unhook();
			return base.HandleStartOver ();	 
		}

		public override void TimeoutDialogTimedOut()
		{
			Unhook();
			base.TimeoutDialogTimedOut();
		}
		

		public override void TimeoutDialogStartOver()
		{
			Unhook();
			base.TimeoutDialogStartOver();
		}


		private int LastPage
		{
			get
			{
				// Recomputed from the controller on each read, so a changed count is reflected
				// right away.
				int count = MyController.NumberOfCreatives ();

				// Ceiling division minus one: 13 creatives give 13/6 = 2, the remainder of 1 adds
				// a page, so LastPage is 2.
				int pages = count / ImageCellCount;

				if (count > (pages * ImageCellCount)) pages++;

				// Zero creatives give -1.
				return pages - 1;
			}
		}

		private void ForceShowPage (int page)
		{
			_page = -1;
      // Cached count, read only to decide whether the paging controls are shown.
      _CreativeCount = MyController.NumberOfCreatives();

      // Arrows and slider are shown only when there are at least six creatives, so exactly six
      // shows them even though there is only one page.
      if (_CreativeCount >= ImageCellCount)
      {
        m_PageWrappingEnabled = true;
      }
      else
      {
        m_PageWrappingEnabled = false;
      }
      arrowPrev.Visible = m_PageWrappingEnabled;
      arrowNext.Visible = m_PageWrappingEnabled;
      trackBar.Visible = m_PageWrappingEnabled;
			ShowPage (page);
		}

		private void ShowPage (int page)
		{
			// Repeated slider events for the same page do nothing.
			if (_page == page) return;

			_page = page;
			_initialImage = _page * ImageCellCount;

			// With LastPage 0 the arrows stay visible but disabled; with 0 creatives LastPage is
			// -1, so switchedOn is true and the slider gets Maximum -1.
			bool switchedOn = LastPage != 0;

			arrowPrev.Enabled = switchedOn;
			arrowNext.Enabled = switchedOn;
			

			if (switchedOn)
			{
				trackBar.Enabled = true;
				trackBar.Minimum = 0;
				trackBar.Maximum = LastPage;
				// If setting Value raises ValueModified, the early return above stops re-entry,
				// because _page already equals page.
				trackBar.Value = page;
			}
			else
			{
				trackBar.Enabled = false;
			}

			// The count is read again here to hide the cells past the end of the list.
			int count = MyController.NumberOfCreatives ();

			// Blank all the cells, regardless of whether they are visible.
			for(int i = 0; i < ImageCellCount; i++)
			{
				CreativeThumbXL cell = _imageCells [i];

				cell.PleaseWaitVisible = false;

				// CellIndex is the global creative index that HandleAction later receives.
				cell.CellIndex = (_page * ImageCellCount)  + i;

				// Cells past the end of the list on the last page are hidden.
				cell.Visible = cell.CellIndex < count;

				if (cell.Visible)
				{
					cell.PictureVisible = false;

					// The previous page's picture must not pass for this creative's render.
					cell.Picture = null;

					cell.CreativeLabelText = "";

					cell.IdentifierForControl = "";

					cell.AdditionalInfoVisible = false;
				}
			}

			//if no borders are available due to an error in AutoCollage
			if (count == 0)
			{
				this.errorLabel.Visible = true;	
			}
			else
			{
				this.errorLabel.Visible = false;
			}

			// The controller is told after the cells are blanked, so its thumbnails fill a clean
			// page.
			MyController.PageChanged (page);

			// Repaints now, so the blanked page shows before any thumbnails arrive.
			this.Update();
		}

		/// <summary>
		/// Example with LastPage 2: page 0 goes to 2, and page 2 goes to 1.
		/// </summary>
		private void arrowPrev_Click(object sender, System.EventArgs e)
		{
			// Paging wraps: before page 0 comes LastPage.
			int nextPage = _page == 0? LastPage: _page - 1;

			ShowPage (nextPage);
		}
	 	
    

		/// <summary>
		/// Example with LastPage 2: page 2 goes to 0, and page 0 goes to 1.
		/// </summary>
		private void arrowNext_Click(object sender, System.EventArgs e)
		{
			// After LastPage comes page 0.
			int nextPage = _page == LastPage? 0: _page + 1;

			ShowPage (nextPage);
		}

    /// <summary>
    /// The controller decides whether this form is shown, kept or skipped.
    /// </summary>
    public override ViewChange InitializeKioskFormView()
    {
      return MyController.ShouldShowForm();
    }

		private void MyController_ThumbnailReady (int index, Image img)
		{
			// Once a cell is chosen or the form has left, late thumbnails must not touch the
			// cells.
			if (_cellClicked || _unhooked) return;

			// Thumbnails can arrive on a worker thread, so the handler re-posts itself to the UI
			// thread and reapplies the guards there.
			if(this.InvokeRequired) 
			{ 
				// The posted call runs later on the UI thread, where the guards above are checked
				// again against the state at that time.
				this.BeginInvoke(new FormSelectAutoCollageBackground.ThumbNailReadyHandler (MyController_ThumbnailReady), new object [] {index, img});

				return; 
			} 

			// Global creative index to cell slot: index 8 on page 1 gives offset 2; thumbnails for
			// other pages are dropped.
			int offset = index - (_page * ImageCellCount);

			// See if it lands on this page.
			if ((offset < 0) || (offset >= ImageCellCount)) return;

			// Only thumbnails for the current page get here, so the offset is always a valid slot
			// from 0 to 5.
			CreativeThumbXL thumb = _imageCells [offset];

			thumb.Picture = img;

			thumb.PictureVisible = true;

			// The picture becomes visible and the wait indicator is hidden together, once the
			// image is set.
			thumb.PleaseWaitVisible = false;
		}


	}
}
