/*
 * Shows creatives in a paged grid of six cells and lets the user pick one, backed by a
 * FormSelectStyle.IController. On activation the form passes its view attributes to the
 * controller, subscribes to ThumbnailReady and shows a page. ShowPage fills each cell's label and
 * info text, then calls PageChanged. Thumbnails arrive later and are drawn into the matching cell.
 * _page, _cell and _relCell hold the paging and selection state that paging, highlighting, preview
 * and HandleAction all read. Preview, the action and each exit path unhook the controller first,
 * so late thumbnails are ignored.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using Velneto.PM.GUIComponents;
using Velneto.RetailPlatform.BusinessObjects;
using Velneto.PM.MIKEObjects;
using Velneto.RetailPlatform.Imaging.ImageObjects;
using Velneto.RetailPlatform.Imaging.Transforms;
using Velneto.RetailPlatform.Gui.WinForm;
using Velneto.RetailPlatform.Media;
using Velneto.RetailPlatform.ProductSupport;
using Velneto.PM.AppObjects;
using Velneto.RetailPlatform.Gui.WPF;
using KMedia = Velneto.RetailPlatform.Media;

namespace Velneto.PM.Views.Products {
	public class FormSelectStyleXL : KioskFormBaseXL, IKioskViewTransition, IKioskActionSettings {
		#region Data Members
		private System.ComponentModel.Container components = null;
		private KMedia.IMediaSupport _mm = KMedia.MediaSupport.Instance;

		private Velneto.RetailPlatform.Logging.LoggingHelper _logger;
		private ImageButton arrowPrev;
		private ImageButton arrowNext;



		private CreativeThumbXL imageCell1;
		private CreativeThumbXL imageCell2;
		private CreativeThumbXL imageCell3;
		private CreativeThumbXL imageCell4;
		private CreativeThumbXL imageCell5;
		private CreativeThumbXL imageCell6;

		private DummyController _dummy;
		private int _page = -1;
		private int _relCell = -1;
		private int _cell = -1;
		private int _savedCell = -1;
		private CreativeThumbXL[] _imageCells;
		private bool m_PageWrappingEnabled = false;
		private int ImageCellCount = 6;
		private const int bottomRowStartsAt = 3;
		private int _initialImage = 0;
		private string _MediaState;
		private TransparentLabel errorLabel;
		private int _CreativeCount;
		private string _creativeLabelColorKey;
		private string MultipleStyleMessage = "FormSelectPhotoBookStyle.RotatingNumInSet";
		private string OneStyleMessage      = "FormSelectPhotoBookStyle.OneCreativeInSet";
		private ViewSettings _viewSettings;
		private bool _formActive;
		protected ImageButtonWithLabel previewBtn;
		private KioskTrackBar trackBar;
		private Bitmap _renderPad;
		private BorderPanel borderPanel1;
		private string _positionText;

		/// <summary>
		/// With no controller in DebugMode, a DummyController is created once and reused. Otherwise
		/// the as-cast gives null when the controller does not implement IController, and
		/// HandleAction checks for that.
		/// </summary>
		private FormSelectStyle.IController MyController
		{
			get
			{
				if (Controller == null && DebugMode)
				{
					if (_dummy == null)
					{
						_dummy = new DummyController(null);
					}
					return _dummy;
				}
				return Controller as FormSelectStyle.IController;
			}
		}

		#endregion

		#region Ctors
		public FormSelectStyleXL(ViewSettings viewSettings) : base(viewSettings) {
			InitializeComponent();

			_logger = new Velneto.RetailPlatform.Logging.LoggingHelper("FormSelectStyle");
			// Array position is the relative cell number. By their locations, entries 0 to 2 form
			// the top row and 3 to 5 the bottom row.
			_imageCells = new CreativeThumbXL[] {imageCell1, imageCell2, imageCell3, imageCell4, imageCell5, imageCell6 };
			_MediaState = viewSettings.Navigator.GetAttribute("MediaState", "");
			
			_creativeLabelColorKey = viewSettings.Navigator.GetAttribute("DescriptionTextColor", "");
			_viewSettings = viewSettings;

			trackBar.ImageChanged += arrowPrev.UnderlyingImageChangedHandler;
			trackBar.ImageChanged += arrowNext.UnderlyingImageChangedHandler;

			// SetInitialView needs _imageCells, so it must run after the array is built.
			SetInitialView();
		}
		#endregion

		#region Disposal
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.arrowPrev = new Velneto.RetailPlatform.Gui.WinForm.ImageButton();
			this.arrowNext = new Velneto.RetailPlatform.Gui.WinForm.ImageButton();
			this.errorLabel = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
			this.imageCell6 = new Velneto.PM.Views.Products.CreativeThumbXL();
			this.imageCell5 = new Velneto.PM.Views.Products.CreativeThumbXL();
			this.imageCell4 = new Velneto.PM.Views.Products.CreativeThumbXL();
			this.imageCell3 = new Velneto.PM.Views.Products.CreativeThumbXL();
			this.imageCell2 = new Velneto.PM.Views.Products.CreativeThumbXL();
			this.imageCell1 = new Velneto.PM.Views.Products.CreativeThumbXL();
			this.previewBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageButtonWithLabel();
			this.trackBar = new Velneto.RetailPlatform.Gui.WinForm.KioskTrackBar();
			this.borderPanel1 = new Velneto.RetailPlatform.Gui.WinForm.BorderPanel();
			this.SuspendLayout();
			// 
			// arrowPrev
			// 
			this.arrowPrev.DatabaseKey = "Common.LongArrowPrev";
			this.arrowPrev.FontCategory = Velneto.RetailPlatform.Media.TextCategory.ViewFinder14;
			this.arrowPrev.Hilighted = false;
			this.arrowPrev.IdentifierForControl = null;
			this.arrowPrev.Location = new System.Drawing.Point(178, 985);
			this.arrowPrev.Name = "arrowPrev";
			this.arrowPrev.SecureLogging = false;
			this.arrowPrev.Size = new System.Drawing.Size(44, 44);
			this.arrowPrev.StaticContentControl = true;
			this.arrowPrev.TabIndex = 8;
			this.arrowPrev.Text = "imageButton1";
			this.arrowPrev.TextAlignLocked = false;
			this.arrowPrev.TextColorKey = null;
			this.arrowPrev.TextDatabaseKey = null;
			this.arrowPrev.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.ViewFinder14;
			this.arrowPrev.TextMargin = 0;
			this.arrowPrev.TextOpacity = 255;
			this.arrowPrev.TextTrimming = System.Drawing.StringTrimming.Word;
			this.arrowPrev.TextUseParentText = false;
			this.arrowPrev.Trimming = System.Drawing.StringTrimming.Word;
			this.arrowPrev.Click += new System.EventHandler(this.arrowPrev_Click);
			// 
			// arrowNext
			// 
			this.arrowNext.DatabaseKey = "Common.LongArrowNext";
			this.arrowNext.FontCategory = Velneto.RetailPlatform.Media.TextCategory.ViewFinder14;
			this.arrowNext.Hilighted = false;
			this.arrowNext.IdentifierForControl = null;
			this.arrowNext.Location = new System.Drawing.Point(1256, 985);
			this.arrowNext.Name = "arrowNext";
			this.arrowNext.SecureLogging = false;
			this.arrowNext.Size = new System.Drawing.Size(44, 44);
			this.arrowNext.StaticContentControl = true;
			this.arrowNext.TabIndex = 9;
			this.arrowNext.Text = "imageButton1";
			this.arrowNext.TextAlignLocked = false;
			this.arrowNext.TextColorKey = null;
			this.arrowNext.TextDatabaseKey = null;
			this.arrowNext.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.ViewFinder14;
			this.arrowNext.TextMargin = 0;
			this.arrowNext.TextOpacity = 255;
			this.arrowNext.TextTrimming = System.Drawing.StringTrimming.Word;
			this.arrowNext.TextUseParentText = false;
			this.arrowNext.Trimming = System.Drawing.StringTrimming.Word;
			this.arrowNext.Click += new System.EventHandler(this.arrowNext_Click);
			// 
			// errorLabel
			// 
			this.errorLabel.DatabaseKey = "FormCreatives.NO_BORDERS_AVAILABLE";
			this.errorLabel.Font = new System.Drawing.Font("Arial", 10F);
			this.errorLabel.FontCategory = Velneto.RetailPlatform.Media.TextCategory.ConfigText;
			this.errorLabel.ForeColor = System.Drawing.Color.White;
			this.errorLabel.IdentifierForControl = null;
			this.errorLabel.Location = new System.Drawing.Point(344, 525);
			this.errorLabel.Name = "errorLabel";
			this.errorLabel.Size = new System.Drawing.Size(900, 59);
			this.errorLabel.StaticContentControl = true;
			this.errorLabel.TabIndex = 7;
			this.errorLabel.Text = "label";
			this.errorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.errorLabel.TextAlignLocked = false;
			this.errorLabel.TextColorKey = null;
			this.errorLabel.TextDatabaseKey = "FormCreatives.NO_BORDERS_AVAILABLE";
			this.errorLabel.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.ConfigText;
			this.errorLabel.TextMargin = 0;
			this.errorLabel.TextOpacity = 255;
			this.errorLabel.TextTrimming = System.Drawing.StringTrimming.Word;
			this.errorLabel.TextUseParentText = true;
			this.errorLabel.Trimming = System.Drawing.StringTrimming.Word;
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
			this.imageCell6.Location = new System.Drawing.Point(935, 558);
			this.imageCell6.Name = "imageCell6";
			this.imageCell6.Size = new System.Drawing.Size(365, 412);
			this.imageCell6.StaticContentControl = false;
			this.imageCell6.TabIndex = 18;
			this.imageCell6.ViewLocation = new System.Drawing.Point(51, 42);
			this.imageCell6.ViewSize = new System.Drawing.Size(263, 263);
			this.imageCell6.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);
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
			this.imageCell5.Location = new System.Drawing.Point(557, 558);
			this.imageCell5.Name = "imageCell5";
			this.imageCell5.Size = new System.Drawing.Size(365, 412);
			this.imageCell5.StaticContentControl = false;
			this.imageCell5.TabIndex = 18;
			this.imageCell5.ViewLocation = new System.Drawing.Point(51, 42);
			this.imageCell5.ViewSize = new System.Drawing.Size(263, 263);
			this.imageCell5.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);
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
			this.imageCell4.Location = new System.Drawing.Point(178, 558);
			this.imageCell4.Name = "imageCell4";
			this.imageCell4.Size = new System.Drawing.Size(365, 412);
			this.imageCell4.StaticContentControl = false;
			this.imageCell4.TabIndex = 18;
			this.imageCell4.ViewLocation = new System.Drawing.Point(51, 42);
			this.imageCell4.ViewSize = new System.Drawing.Size(263, 263);
			this.imageCell4.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);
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
			this.imageCell3.Location = new System.Drawing.Point(935, 133);
			this.imageCell3.Name = "imageCell3";
			this.imageCell3.Size = new System.Drawing.Size(365, 412);
			this.imageCell3.StaticContentControl = false;
			this.imageCell3.TabIndex = 18;
			this.imageCell3.ViewLocation = new System.Drawing.Point(51, 42);
			this.imageCell3.ViewSize = new System.Drawing.Size(263, 263);
			this.imageCell3.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);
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
			this.imageCell2.Location = new System.Drawing.Point(557, 133);
			this.imageCell2.Name = "imageCell2";
			this.imageCell2.Size = new System.Drawing.Size(365, 412);
			this.imageCell2.StaticContentControl = false;
			this.imageCell2.TabIndex = 18;
			this.imageCell2.ViewLocation = new System.Drawing.Point(51, 42);
			this.imageCell2.ViewSize = new System.Drawing.Size(263, 263);
			this.imageCell2.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);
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
			this.imageCell1.Location = new System.Drawing.Point(178, 133);
			this.imageCell1.Name = "imageCell1";
			this.imageCell1.Size = new System.Drawing.Size(365, 412);
			this.imageCell1.StaticContentControl = false;
			this.imageCell1.TabIndex = 18;
			this.imageCell1.ViewLocation = new System.Drawing.Point(51, 42);
			this.imageCell1.ViewSize = new System.Drawing.Size(263, 263);
			this.imageCell1.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);
			// 
			// previewBtn
			// 
			this.previewBtn.ButtonSize = new System.Drawing.Size(137, 58);
			this.previewBtn.Checked = false;
			this.previewBtn.DatabaseKey = "FormSelectStyle.Preview";
			this.previewBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.EditingText;
			this.previewBtn.Hilighted = false;
			this.previewBtn.IdentifierForControl = null;
			this.previewBtn.Location = new System.Drawing.Point(236, 433);
			this.previewBtn.Name = "previewBtn";
			this.previewBtn.SecureLogging = false;
			this.previewBtn.Size = new System.Drawing.Size(263, 105);
			this.previewBtn.StaticContentControl = true;
			this.previewBtn.TabIndex = 120;
			this.previewBtn.Text = null;
			this.previewBtn.TextAlignLocked = false;
			this.previewBtn.TextColorKey = "Dialog.ButtonText";
			this.previewBtn.TextDatabaseKey = "FormSelectStyle.Preview";
			this.previewBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.EditingText;
			this.previewBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.previewBtn.TextMargin = 0;
			this.previewBtn.TextOpacity = 255;
			this.previewBtn.TextTrimming = System.Drawing.StringTrimming.Word;
			this.previewBtn.TextUseParentText = true;
			this.previewBtn.Trimming = System.Drawing.StringTrimming.Word;
			this.previewBtn.UseVisualStyleBackColor = true;
			this.previewBtn.Click += new System.EventHandler(this.previewBtn_Click);
			// 
			// trackBar
			// 
			this.trackBar.BackColor = System.Drawing.Color.White;
			this.trackBar.BarKey = "FormBatchSelectTN.TrackbarBackground";
			this.trackBar.DrawBarToWidth = true;
			this.trackBar.IdentifierForControl = null;
			this.trackBar.KnobKey = "FormBatchSelectTN.TrackbarKnob";
			this.trackBar.LocalizedCoordsLanguage = "";
			this.trackBar.Location = new System.Drawing.Point(250, 985);
			this.trackBar.Maximum = 100;
			this.trackBar.Minimum = 0;
			this.trackBar.Name = "trackBar";
			this.trackBar.PositionTextBackgroundVisible = true;
			this.trackBar.PositionTextBorderVisible = true;
			this.trackBar.Size = new System.Drawing.Size(987, 44);
			this.trackBar.StaticContentControl = true;
			this.trackBar.TabIndex = 124;
			this.trackBar.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Marketing3;
			this.trackBar.Value = 100;
			this.trackBar.ValueModified += new System.EventHandler(this.trackBar_ValueModified);
			this.trackBar.PositionTextNeeded += new Velneto.RetailPlatform.Gui.WinForm.KioskTrackBar.StringRequest(this.trackBar_PositionTextNeeded);
			this.trackBar.Click += new System.EventHandler(this.trackBar_Click);
			// 
			// borderPanel1
			// 
			this.borderPanel1.DatabaseKey = "FormCreatives.BackPlatform";
			this.borderPanel1.Location = new System.Drawing.Point(147, 115);
			this.borderPanel1.Name = "borderPanel1";
			this.borderPanel1.Size = new System.Drawing.Size(1184, 944);
			this.borderPanel1.TabIndex = 126;
			// 
			// FormSelectStyleXL
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1920, 1080);
			this.Controls.Add(this.previewBtn);
			this.Controls.Add(this.imageCell1);
			this.Controls.Add(this.imageCell2);
			this.Controls.Add(this.imageCell3);
			this.Controls.Add(this.imageCell4);
			this.Controls.Add(this.imageCell6);
			this.Controls.Add(this.imageCell5);
			this.Controls.Add(this.trackBar);
			this.Controls.Add(this.errorLabel);
			this.Controls.Add(this.arrowNext);
			this.Controls.Add(this.arrowPrev);
			this.Controls.Add(this.borderPanel1);
			this.MessageTextKey = "FormSelectStyle.Message";
			this.Name = "FormSelectStyleXL";
			this.ScreenTitleTextKey = "FormSelectStyleXL.ScreenTitle";
			this.ShowInTaskbar = false;
			this.Text = "FormSelectStyleXL";
			this.Controls.SetChildIndex(this.borderPanel1, 0);
			this.Controls.SetChildIndex(this.arrowPrev, 0);
			this.Controls.SetChildIndex(this.arrowNext, 0);
			this.Controls.SetChildIndex(this.errorLabel, 0);
			this.Controls.SetChildIndex(this.trackBar, 0);
			this.Controls.SetChildIndex(this.imageCell5, 0);
			this.Controls.SetChildIndex(this.imageCell6, 0);
			this.Controls.SetChildIndex(this.imageCell4, 0);
			this.Controls.SetChildIndex(this.imageCell3, 0);
			this.Controls.SetChildIndex(this.imageCell2, 0);
			this.Controls.SetChildIndex(this.imageCell1, 0);
			this.Controls.SetChildIndex(this.previewBtn, 0);
			this.ResumeLayout(false);

		}
		#endregion

		#region Kiosk View transition-related methods
		public void KioskViewActivated() {
			_formActive = true;
			MessageTextKey = _viewSettings.Navigator.GetAttribute("MessageTextKey", "");
			previewBtn.TextDatabaseKey = _viewSettings.Navigator.GetAttribute("SelectedButtonTextKey", "");
			
			this.MyController.ImageHoleCount= _viewSettings.Navigator.GetAttribute("ImageHoleCount", "");
			this.MyController.AdditionalSetInfo = this._viewSettings.Navigator.GetAttribute("AdditionalSetInformation", "");
			this.MyController.RetainSelection = this._viewSettings.Navigator.GetAttribute("RetainSelection", "");

			// With no cell on the current page selected, the preview button starts hidden;
			// UpdateSelectedImage shows it again.
			if (_relCell == -1)
			{
				this.previewBtn.Visible = false;
			}

			MyController.MediaState = _MediaState;
			MyController.HaveSets();
			// Duplex creatives produce two thumbnails each, so the controller is asked for 12 per
			// page instead of 6.
			int modifier = 1;
			if (MyController.HaveDuplex)
			{
				modifier = 2;
			}
			MyController.ThumbsPerPage(ImageCellCount * modifier);

			MyController.EnteringForm();
			// Removing the handler before adding it keeps a single subscription when the view is
			// activated again.
			MyController.ThumbnailReady -= new FSSThumbNailReadyHandler(MyController_ThumbnailReady);
			MyController.ThumbnailReady += new FSSThumbNailReadyHandler(MyController_ThumbnailReady);
			// A page already shown is kept on re-entry; after SetInitialView, _page is -1 and the
			// first page is shown.
			int newPage = _page == -1?0:_page;
			ForceShowPage(newPage);
		}
		#endregion

		#region IKioskActionSettings interface
		public bool ActionVisible 
		{
			get
			{
				return true;
			}
		}

		public String ActionGraphicKey
		{
			get
			{
				return "Navigate.Action.Done";
			}
		}

		public String ActionTextKey
		{
			get
			{
				return "FormBatchSelectTN.ActionLabel";
			}
		}
		#endregion

		#region Image-cell handlers
		/// <summary>
		/// Completes an asynchronous EventHandler call, given as the async state, by calling
		/// EndInvoke on that delegate.
		/// </summary>
		private void RenderSubmitsFinished(IAsyncResult result)
		{
			((EventHandler)result.AsyncState).EndInvoke(result);
		}

		private void imageCell_ImageCellTouched(object sender, EventArgs e)
		{
			CreativeThumbXL thumb = sender as CreativeThumbXL;
			if (thumb != null && _cell != thumb.CellIndex)
			{
				// Tapping a different creative drops the controller's set selection. Tapping the
				// cell already selected does nothing.
				this.MyController.CreativeSetSelectionList = null; //kill it ... its not good anymore
				UpdateSelectedImage(thumb.CellIndex);
			}
		}

		/// <summary>
		/// Clears the old highlight, then works out the new cell's position on the current page
		/// from the absolute index. For example, on page 1, newCell 8 gives _relCell 2. When the
		/// selection is not on this page, or newCell is -1, the preview button is hidden and no
		/// cell is highlighted.
		/// </summary>
		private void UpdateSelectedImage(int newCell) 
		{
			if (_relCell >= 0 && _relCell < ImageCellCount)
			{
				switch (_relCell)
				{
					case 0:
					case 1:
					case 2:
					case 3:
					case 4:
					case 5:
						this._imageCells[_relCell].BackgroundDBKey = "FormCreatives.ThumbPlatform";
						break;
				}
			}
			_relCell = newCell - (_page*ImageCellCount);
			_cell = newCell;
			if (_relCell < 0 || _relCell >= ImageCellCount) 
			{
				previewBtn.Visible = false ;
				return;
			}

			// The preview button sits over the chosen cell. For imageCell1 at (178, 133) it goes
			// to (233, 448).
			previewBtn.Location = new Point(this._imageCells[_relCell].Location.X + 55, this._imageCells[_relCell].Location.Y + 315);
			previewBtn.Visible = true ;
			switch (_relCell)
			{
				case 0:
				case 1:
				case 2:
				case 3:
						case 4:
				case 5:
							this._imageCells[_relCell].BackgroundDBKey = "FormCreatives.ThumbPlatformSelected";
							break;
			}

		}
		#endregion

		#region Choose Creative paging
		/// <summary>
		/// Clears paging, selection and counters, and restores each cell's default background, size
		/// and label colour. It runs at construction and on going back, so the next activation
		/// starts at page 0 with nothing selected.
		/// </summary>
		private void SetInitialView() {

			_relCell = -1;
			_cell = -1;
			_savedCell = -1;
			_page = -1;
			_initialImage = 0;
			_CreativeCount = 0;

			for (int i = 1; i <= _imageCells.Length; i++) {
				_imageCells[i - 1].BackgroundDBKey = "FormCreatives.ThumbPlatform";
				_imageCells[i - 1].CellSize = new System.Drawing.Size(365, 412);
				_imageCells[i - 1].CreativeLabelColorKey = this._creativeLabelColorKey;
				}
		}

		/// <summary>
		/// Zero-based index of the last page, rounding the creative count up to whole pages. With
		/// 13 creatives, 13/6 is 2 and 13 &gt; 12, so there are 3 pages and the result is 2. With
		/// 12 creatives the result is 1, and with 0 it is -1.
		/// </summary>
		private int LastPage {
			get {
				int creativeCount = this.MyController.NumberOfCreatives(-1);
				int pages = creativeCount/this.ImageCellCount;
				if (creativeCount > pages * ImageCellCount) {
					pages++;
				}
				return pages - 1;
			}
		}

		private void ForceShowPage(int page) 
		{

			// Resetting _page to -1 stops ShowPage from returning early when the requested page
			// matches the one last shown.
			_page = -1;
			_CreativeCount = MyController.NumberOfCreatives(-1);
			if (_CreativeCount >= this.ImageCellCount)
			{
				m_PageWrappingEnabled = true;
			} 
			else
			{
				m_PageWrappingEnabled = false;
			}
			// ShowPage sets the arrows' visibility again, from whether there are any creatives at
			// all.
			arrowPrev.Visible = (m_PageWrappingEnabled);
			arrowNext.Visible = (m_PageWrappingEnabled);
			ShowPage(page);
		}

		/// <summary>
		/// Returns at once when the page is unchanged. Setting _page before trackBar.Value means
		/// any re-entrant call through ValueModified stops there.
		/// </summary>
		private void ShowPage(int page) {
			if (_page == page) {
				return;
			}
			_page = page;
			_initialImage = _page * ImageCellCount;

			// Even when an arrow is disabled at an end, clicking it wraps around to the other end.
			arrowNext.Enabled = _page < LastPage;
			arrowPrev.Enabled = _page > 0;
			
			// Trackbar-cause-continuity
			if (LastPage != 0)
			{
				trackBar.Enabled = true;
				trackBar.Minimum = 0;
				trackBar.Maximum = LastPage;
				trackBar.Value = page;
			}
			else
			{
				trackBar.Enabled = false;
			}

			int creativeCount = MyController.NumberOfCreatives(-1);

			if (creativeCount == 0)
			{
				this.errorLabel.Visible = true;
				this.trackBar.Visible = false;
				arrowPrev.Visible = false;
				arrowNext.Visible = false;
			}
			else
			{
				this.errorLabel.Visible = false;
				this.trackBar.Visible = true;
				arrowPrev.Visible = true;
				arrowNext.Visible = true;
			}

			for (int i = 0; i < ImageCellCount; i++) 
			{
				CreativeThumbXL cell = _imageCells[i];
				cell.PleaseWaitVisible = false;
				
				cell.CellIndex = (_page*ImageCellCount)+i;
				// Cells past the last creative are hidden. With 13 creatives on page 2, indices 12
				// to 17 fall on the page and only cell 0 is shown.
				cell.Visible = (cell.CellIndex < creativeCount);
				if(cell.Visible)
				{
					cell.PictureVisible = false;
					cell.CreativeLabelText = _mm.GetTextString(MyController.GetCreativeID(cell.CellIndex, 0));
					 // The identifier joins the creative ID, the label text and the product ID
					 // with commas.
					 cell.IdentifierForControl = MyController.GetCreativeID(cell.CellIndex, 0) + "," + cell.CreativeLabelText + "," + MyController.GetProductID(cell.CellIndex, 0);
					// Extra text appears only when the view has AdditionalSetInformation. A count
					// of 1 uses the single-style message; any other count, such as 3, is
					// substituted into the multiple-style message.
					if (this.MyController.AdditionalSetInfo == null || this.MyController.AdditionalSetInfo.Length == 0)
					{
						cell.AdditionalInfoVisible = false;
					} 
					else 
					{
						int countAsSelected = MyController.NumberOfSelectedCreatives(cell.CellIndex);
						if (countAsSelected == 1)
						{
							cell.AdditionalInfoText = this._mm.GetTextString(this.OneStyleMessage);
						}
						else
						{
							cell.AdditionalInfoText = this._mm.GetTextStringSubst(this.MultipleStyleMessage, new string[] { countAsSelected.ToString() });
						}
						cell.AdditionalInfoVisible = true;
					}
				}
				cell.Update();

				}

			MyController.PageChanged (page);
			// _cell holds the absolute selection, so the highlight
			// follows the selection only when it lies on this page.
			UpdateSelectedImage(_cell);
			this.Update();
		}

		/// <summary>
		/// From page 0, Previous wraps to LastPage, and Next on the last page wraps back to 0.
		/// </summary>
		private void arrowPrev_Click(object sender, System.EventArgs e) {
			int prevPage;
			if (_page == 0) {
				prevPage = LastPage;
			}
			else {
				prevPage = _page - 1;
			}
			ShowPage(prevPage);
		}

		private void arrowNext_Click(object sender, System.EventArgs e) {
			int nextPage;

			if (_page == LastPage) {
				nextPage = 0;
			} else {
				nextPage = _page + 1;
			}
			ShowPage(nextPage);
		}

		private void previewBtn_Click(object sender, EventArgs e)
		{
			_formActive = false;
			Unhook();

			// The absolute index is _relCell plus the page offset, which equals _cell while the
			// selection is on this page.
			MyController.GoPreview(this._relCell + (this._page * ImageCellCount));
		}
		#endregion

		#region MyController action delegates
		/// <summary>
		/// Can run off the UI thread, so it re-posts itself with BeginInvoke. Thumbnails that
		/// arrive after the form is left are dropped by the _formActive check.
		/// </summary>
		private void MyController_ThumbnailReady(int index, Image img)
		{
			if (!_formActive)
				return;
			
			if (InvokeRequired)
			{
				BeginInvoke(new FSSThumbNailReadyHandler(MyController_ThumbnailReady), new object[] { index, img });
				return;
			}
			// For duplex, two indices share a cell. Index 15 on page 1 gives 15/2 = 7, then 7 - 6
			// = cell 1, and 15 is odd, so it fills the lower half.
			int relativeCell = index - _page * ImageCellCount;
			if (MyController.HaveDuplex)
			{
				relativeCell = index / 2 - _page * ImageCellCount;
			}
			if (relativeCell < 0 || relativeCell >= ImageCellCount)
				return;

			// The results of out-of-range indices, including those from other pages, were
			// discarded above.
			CreativeThumbXL thumb = this._imageCells[relativeCell];
			if (MyController.HaveDuplex)
			{
				int widthLine = 4;
				Rectangle srcRect = new Rectangle(thumb.ViewLocation, thumb.ViewSize);
				
				// _renderPad is shared by both halves of a duplex pair. The even index draws the
				// cell background and the upper half; the odd index draws the lower half and
				// publishes the pad.
				if (_renderPad == null)
				{
					_renderPad = new Bitmap(thumb.ViewSize.Width, thumb.ViewSize.Height);
				}
				
				Rectangle drawRect = new Rectangle(new Point(0, 0), thumb.ViewSize);
				
				using (Graphics g = Graphics.FromImage(_renderPad))
				{
					if (index % 2 == 0)
					{
						g.DrawImage(thumb.creativeBackgroundImage, drawRect, srcRect, GraphicsUnit.Pixel);
					}
					// Each half gets half the view height less a 4-pixel divider. With a height of
					// 263, each half is 129 tall, and the lower half starts at Y = 133.
					int imageHeight = (thumb.ViewSize.Height - widthLine) / 2;
					drawRect.Height = imageHeight;
					if (index % 2 == 1)
					{
						drawRect.Y = drawRect.Y + imageHeight + widthLine;
					}

					if (img != null)
					{
						// Fits the image inside its half and centres it. A 400x300 image in a
						// 263x129 half gives 300/400*263 = 197 > 129, so it is fitted to height.
						// The width becomes 400/300*129 = 172 and the X offset (263-172)/2 = 45.
						if ((double) img.Height/(double) img.Width*drawRect.Width > drawRect.Height)
						{
							//fit drawRect in height
							int width = (int) ((double) img.Width/(double) img.Height*drawRect.Height);
							drawRect.X = drawRect.X + ((drawRect.Width - width)/2);
							drawRect.Width = width;
						}
						else
						{
							//fit drawRect in width
							int height = (int) ((double) img.Height/(double) img.Width*drawRect.Width);
							drawRect.Y = drawRect.Y + ((drawRect.Height - height)/2);
							drawRect.Height = height;
						}

						// SourceCopy writes the image pixels, alpha included, over what is already
						// there, instead of blending with it.
						g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
						g.DrawImage(img, drawRect);
					}
					else
					{
						// A missing thumbnail is shown as a white box crossed by two red
						// diagonals.
						using (Brush brush = new SolidBrush(Color.FromArgb(255, 255, 255)))
						{
							g.FillRectangle(brush, drawRect);
						}

						using (Pen pen = new Pen(Color.Red, 1))
						{
							g.DrawLine(pen, drawRect.Left, drawRect.Top, drawRect.Right, drawRect.Bottom);
							g.DrawLine(pen, drawRect.Left, drawRect.Bottom, drawRect.Right, drawRect.Top);
						}
					}
					
					if (index % 2 == 1)
					{
						//ok we've drawn both images, lets make sure it gets updated on the screen...
						thumb.Picture = _renderPad;
						thumb.PictureVisible = true;
						thumb.PleaseWaitVisible = false;

						// After the lower half, the pad is released and cleared, so the next pair
						// allocates a new bitmap.
						_renderPad.Dispose();
						_renderPad = null;
					}
				}
			}
			else
			{
				thumb.Picture = img;
				thumb.PictureVisible = true;
				thumb.PleaseWaitVisible = false;
			}
		}
		#endregion

		#region TrackBar handling
		private void trackBar_Click(object sender, EventArgs e)
		{
			// next line is here because of behaviors when next button is clicked.
			// It would be better to figure out what else would cause this and fix
			// appropriately... 
			trackBar.KnobLocked = false;
		}

		private void trackBar_ValueModified(object sender, EventArgs e)
		{
			ShowPage(trackBar.Value);
		}

		/// <summary>
		/// The KioskTrackbar position text ("1 of 2", etc)
		/// </summary>
		/// <remarks>
		/// Note that we return format parameters instead of the string resource because
		/// our design does not accommodate the string argument substitution that we need.
		/// </remarks>
		string trackBar_PositionTextNeeded(object sender, int position)
		{			
			// The displayed number comes from trackBar.Value rather than the position argument;
			// it and LastPage are zero-based, so the page and page count are both shown plus one.
			int pageNumber = trackBar.Value;
			// The position format string is loaded on first use and then kept.
			if (_positionText == null)
				_positionText = Velneto.RetailPlatform.Media.MediaSupport.Instance.GetTextString("FormBatchSelectTN.ScrollPosition");
			return String.Format(_positionText, pageNumber + 1, LastPage + 1);
		}
		#endregion

		#region Action handling
		/// <summary>
		/// Without a selection, an alert without auto-dismiss is shown and the form stays.
		/// Otherwise the form unhooks and reports the absolute index, along with whether it differs
		/// from the one reported at the previous action.
		/// </summary>
		public override void HandleAction()
		{
			if (MyController != null)
			{
				if (_cell < 0)
				{
					KioskMessageWindowXL alert = new KioskMessageWindowXL();
					alert.TextColor = System.Drawing.Color.White;
					alert.LabelDatabaseKeys = "Common.OK";
					alert.ButtonDatabaseKeys = "Dialog.Button.Continue";
					alert.MessageDatabaseKey = _viewSettings.Navigator.GetAttribute("ErrorDialogTextKey", "");
					alert.BackgroundDatabaseKey = "Dialog.Background.Alert";
					alert.AutoDismissSeconds = 120;
					alert.AutoDismissButtonIndex = -1; //need to override to disallow auto dismissial
					alert.ShowDialog();
					return;
				}

				_formActive = false;

				Unhook();

                // selectionChanged is false on the first action and true only when a different creative
                // is chosen than at the previous action.
                int modelIndex = this._relCell+(this._page*ImageCellCount);
				// On the first action _savedCell is -1, so selectionChanged is false. Acting again
				// on cell 8 also gives false; acting next on cell 3 gives true.
				bool selectionChanged = false;
				if (_savedCell != -1) {
					selectionChanged = (!(modelIndex == _savedCell));
				}
				_savedCell = modelIndex;
				MyController.HandleAction(modelIndex, selectionChanged);
			}
		}

		/// <summary>
		/// Stops the controller's caching and removes the thumbnail handler, so no further
		/// thumbnails reach this form. Preview, the action and every exit path call it.
		/// </summary>
		private void Unhook()
		{
			MyController.StopCaching();
			MyController.ThumbnailReady -= new FSSThumbNailReadyHandler(MyController_ThumbnailReady);
		}
		#endregion

		#region Unhooking event ahndlers
		public override void HandlePrevious()
		{
			_formActive = false;
			Unhook();
			// Going back clears the paging and selection, so the next activation starts on page 0
			// with nothing selected.
			SetInitialView();
			base.HandlePrevious();
		}

		public override bool HandleStartOver()
		{
			_formActive = false;
			Unhook();
			return base.HandleStartOver();
		}

		public override void TimeoutDialogTimedOut()
		{
			_formActive = false;
			Unhook();
			base.TimeoutDialogTimedOut();
		}

		public override void TimeoutDialogStartOver()
		{
			_formActive = false;
			Unhook();
			base.TimeoutDialogStartOver();
		}
		#endregion
	
		#region Dummy Controller
		public class DummyController : KioskFormController , FormSelectStyle.IController
		{
			public DummyController(Navigator navigator) : base(navigator)
			{
			}

			#region IController members
			public void EnteringForm() {}
			
			public string ImageHoleCount
			{
				get	{ return "1"; }
				set	{}
			}

			public ViewChange ShouldShowForm()
			{
				return ViewChange.Switch;
			}
			public string GetCreativeID(int whichList, int index) 
			{
				return "BorderA";
			}
			public void PageChanged(int newPageNumber) {}
			public void UpdateQuantity(int qty) {}
			public int NumberOfCreatives(int whichList) 
			{
				return 1;
			}
			public int NumberOfSelectedCreatives(int whichList) 
			{
				return 1;
			}
			public int MaximumPrintCount
			{
				get
				{
					return -1;
				}
			}
			public int PrintsOrdered
			{
				get
				{
					return 1;
				}
			}
			public string MediaState {
				set {}
			}

			public string FormattedOrderTotal
			{
				get { return ""; }
			}
			
			public void HandleAction(int index, bool changed) {}
			public void GoPreview(int index) {}
			public void HaveSets() {}
			public void ReviewMode(){}
			public void ThumbsPerPage (int thumbsPerPage){}
			public int ThumbnailSize 
			{
				get
				{
					return 0;
				}
				set
				{
				}
			}
			public event FSSThumbNailReadyHandler ThumbnailReady;
			public string AdditionalSetInfo
			{
				get
				{
					return null;
				}
				set {}
			}
			public ArrayList CreativeSetSelectionList
			{
				get
				{
					return null;
				}
				set {}
			}
			public string RetainSelection
			{
				get
				{
					return null;
				}
				set {}
			}
			public void StopCaching() {}
			public bool HaveDuplex {
				get
				{
					return false;
				}
			}
			public string GetProductID(int whichList, int index) 
			{
				return "4L1234test";
			}
			#endregion
		}
		#endregion
	}
}
