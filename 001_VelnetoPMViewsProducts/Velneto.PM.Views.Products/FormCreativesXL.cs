/*
 * Shows a kiosk page of selectable creatives for the active tab, six at a time in a three-by-two
 * grid, with up to nine tabs on the right, wrap-around arrows and a track bar for paging. On
 * activation the form reads the tab count from the controller, shifts the layout when there are no
 * tabs, fills the tabs and opens tab 0. Each page shows labels at once and clears the pictures;
 * images arrive later through the controller's ThumbnailReady event, are moved onto the UI thread
 * and placed in the cell for their absolute index. Touching a rendered cell, or leaving the form
 * any other way, unhooks that event, and the _cellClicked and _unhooked flags drop any image that
 * still arrives. A dummy controller stands in when no controller is set and DebugMode is on.
 */
namespace Velneto.PM.Views.Products
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Microsoft.ApplicationBlocks.UIProcess;
	using Velneto.RetailPlatform.Logging;
	using Velneto.PM.GUIComponents;
	using Velneto.RetailPlatform.Gui.WinForm;
	using Velneto.RetailPlatform.Media;
	using Velneto.RetailPlatform.Imaging.ImageObjects;

	public class FormCreativesXL : KioskFormBaseXL, IKioskViewTransition, IKioskActionSettings
	{
		#region Private Fields

		private System.ComponentModel.Container components = null;
		private LoggingHelper _logger = null;
		private ImageBox backPlatform;
		private ImageButton arrowPrev;
		private ImageButton arrowNext;
		private CreativeThumbXL imageCell1;
		private	CreativeThumbXL imageCell2;
		private	CreativeThumbXL imageCell3;
		private	CreativeThumbXL imageCell4;
		private CreativeThumbXL imageCell5;
		private CreativeThumbXL imageCell6;
		private IMediaSupport _mediaSupport = MediaSupport.Instance;		
		private CreativeTabXL tab1;
		private CreativeTabXL tab2;
		private CreativeTabXL tab3;
		private CreativeTabXL tab4;
		private CreativeTabXL tab5;
		private CreativeTabXL tab6;
		private CreativeTabXL tab7;
		private CreativeTabXL tab8;
		private CreativeTabXL tab9;
		private DummyController _dummy = null;
		private string _positionText = null;
		/// <summary>
		/// Built in the constructor from the designer fields; array position is the cell's offset
		/// within a page.
		/// </summary>
		private CreativeThumbXL[] _imageCells;
		private readonly CreativeTabXL[] _tabs;
		/// <summary>
		/// -1 means no page is shown yet; ShowPage skips a page equal to this, so resetting it
		/// forces a redraw.
		/// </summary>
		private int _page = -1;
		private bool m_PageWrappingEnabled  = false;
		/// <summary>
		/// Starts true so thumbnails delivered before KioskViewActivated hooks the event are
		/// ignored.
		/// </summary>
		private bool _unhooked = true;
		/// <summary>
		/// Set once a rendered cell is chosen, blocking a second selection and any later
		/// thumbnails.
		/// </summary>
		private bool _cellClicked =false;
		private readonly int ImageCellCount = 6;
		private int		_tabIndex = -1;
		private const int bottomRowStartsAt = 3;
		private int _initialImage;
		private readonly string _mediaState;
		/// <summary>
		/// Number of tab controls; _TabCount below is how many of them the controller actually
		/// fills.
		/// </summary>
		private readonly int TabCount = 9;
		private string _noTabString;
		private string _noTabAudio;
		private int  _TabCount;
		/// <summary>
		/// Horizontal shift in pixels applied by SetUpBaseForm to the grid, platform, arrows, track
		/// bar and error label when no tabs are shown.
		/// </summary>
		private readonly	int centeredOffset = 126;
		private TransparentLabel errorLabel;
		private KioskTrackBar trackBar;
		private int _CreativeCount;
		protected KioskMessageBoxXL pleaseWaitBox = null;
		/// <summary>
		/// Records whether the shift is applied, so the next activation undoes it before deciding
		/// again and offsets never add up.
		/// </summary>
		private bool _controlsCentered = false;

		/// <summary>
		/// Returns the dummy only when Controller is null and DebugMode is on; otherwise the `as`
		/// cast yields null for a controller that lacks the interface.
		/// </summary>
		private FormCreatives.IController MyController
		{
			get
			{
				if ((Controller == null) && DebugMode)
				{
					if (_dummy == null)
						_dummy = new DummyController(null);
					return _dummy;
				}
				else
					return Controller as FormCreatives.IController;
			}
		}

		#endregion


		#region Public Fields



		#endregion Public Fields

		#region Constructor

				/// <summary>
				/// Constructor
				/// </summary>
				/// <param name="viewSettings"></param>
		public FormCreativesXL(ViewSettings viewSettings):base(viewSettings)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			_logger = new LoggingHelper("FormCreatives");

			_imageCells = new CreativeThumbXL[] { imageCell1, imageCell2, imageCell3, imageCell4, imageCell5, imageCell6 };
			_tabs = new CreativeTabXL[] { tab1, tab2, tab3, tab4, tab5, tab6, tab7, tab8, tab9 };
			// Stored once here and passed to the controller on every activation.
			_mediaState  = viewSettings.Navigator.GetAttribute("MediaState", "");

			// read the no-tab keys, falling back to defaults
			try
			{
				// An empty attribute falls back to the default key, and so does any exception
				// while reading either attribute.
				_noTabAudio = viewSettings.Navigator.GetAttribute("NoTabsAudioKey", "");
				if (_noTabAudio.Equals(""))
					_noTabAudio = "FormCreatives.NoTabs";

				_noTabString = viewSettings.Navigator.GetAttribute("NoTabsMessageTextKey", "");
				if (_noTabString.Equals(""))
					_noTabString = "FormCreatives.MessageNoTabs";
			}
			catch (Exception e)
			{
				_logger.LogWarn("Exceptoin getting database string keys - defaults used: " + e.ToString());
				_noTabAudio = "FormCreatives.NoTabs";
				_noTabString = "FormCreatives.MessageNoTabs";
			}

			// waiting box (make sure the global waitbox is hidden)
			InitPleaseWait();

			// set image box events
			trackBar.ImageChanged += new EventHandler(arrowPrev.UnderlyingImageChangedHandler);
			// Both arrows receive the track bar's ImageChanged events.
			trackBar.ImageChanged += new EventHandler(arrowNext.UnderlyingImageChangedHandler);
		}

		#endregion Constructor

		#region Disposal

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}

			base.Dispose( disposing );
		}

		#endregion Disposal

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.backPlatform = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
			this.arrowPrev = new Velneto.RetailPlatform.Gui.WinForm.ImageButton();
			this.arrowNext = new Velneto.RetailPlatform.Gui.WinForm.ImageButton();
			this.imageCell1 = new CreativeThumbXL();
			this.imageCell2 = new CreativeThumbXL();
			this.imageCell3 = new CreativeThumbXL();
			this.imageCell4 = new CreativeThumbXL();
			this.imageCell5 = new CreativeThumbXL();
			this.imageCell6 = new CreativeThumbXL();
			this.tab1 = new CreativeTabXL();
			this.tab2 = new CreativeTabXL();
			this.tab3 = new CreativeTabXL();
			this.tab4 = new CreativeTabXL();
			this.tab5 = new CreativeTabXL();
			this.tab6 = new CreativeTabXL();
			this.tab7 = new CreativeTabXL();
			this.tab8 = new CreativeTabXL();
			this.tab9 = new CreativeTabXL();
			this.errorLabel = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
			this.trackBar = new Velneto.RetailPlatform.Gui.WinForm.KioskTrackBar();
			this.SuspendLayout();
			// 
			// backPlatform
			// 
			this.backPlatform.DatabaseKey = "FormCreatives.BackPlatformNoTab";
			this.backPlatform.IdentifierForControl = "FormCreatives.BackPlatformNoTab";
			this.backPlatform.Location = new System.Drawing.Point(20, 115);
			this.backPlatform.Name = "backPlatform";
			this.backPlatform.Size = new System.Drawing.Size(1184, 944);
			this.backPlatform.StaticContentControl = false;
			this.backPlatform.TabIndex = 7;
			// 
			// arrowPrev
			// 
			this.arrowPrev.DatabaseKey = "Common.LongArrowPrev";
			this.arrowPrev.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading21;
			this.arrowPrev.Hilighted = false;
			this.arrowPrev.IdentifierForControl = null;
			this.arrowPrev.Location = new System.Drawing.Point(28, 994);
			this.arrowPrev.Name = "arrowPrev";
			this.arrowPrev.SecureLogging = false;
			this.arrowPrev.Size = new System.Drawing.Size(44, 44);
			this.arrowPrev.StaticContentControl = true;
			this.arrowPrev.TabIndex = 8;
			this.arrowPrev.Text = "imageButton1";
			this.arrowPrev.TextAlignLocked = false;
			this.arrowPrev.TextColorKey = null;
			this.arrowPrev.TextDatabaseKey = null;
			this.arrowPrev.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading21;
			this.arrowPrev.TextMargin = 0;
			this.arrowPrev.TextOpacity = ((byte)(255));
			this.arrowPrev.TextTrimming = System.Drawing.StringTrimming.Word;
			this.arrowPrev.TextUseParentText = false;
			this.arrowPrev.Trimming = System.Drawing.StringTrimming.Word;
			this.arrowPrev.AutoClick += new System.EventHandler(this.ArrowPrev_Click);
			this.arrowPrev.Click += new System.EventHandler(this.ArrowPrev_Click);
			// 
			// arrowNext
			// 
			this.arrowNext.DatabaseKey = "Common.LongArrowNext";
			this.arrowNext.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading21;
			this.arrowNext.Hilighted = false;
			this.arrowNext.IdentifierForControl = null;
			this.arrowNext.Location = new System.Drawing.Point(1144, 994);
			this.arrowNext.Name = "arrowNext";
			this.arrowNext.SecureLogging = false;
			this.arrowNext.Size = new System.Drawing.Size(44, 44);
			this.arrowNext.StaticContentControl = true;
			this.arrowNext.TabIndex = 9;
			this.arrowNext.Text = "imageButton1";
			this.arrowNext.TextAlignLocked = false;
			this.arrowNext.TextColorKey = null;
			this.arrowNext.TextDatabaseKey = null;
			this.arrowNext.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Heading21;
			this.arrowNext.TextMargin = 0;
			this.arrowNext.TextOpacity = ((byte)(255));
			this.arrowNext.TextTrimming = System.Drawing.StringTrimming.Word;
			this.arrowNext.TextUseParentText = false;
			this.arrowNext.Trimming = System.Drawing.StringTrimming.Word;
			this.arrowNext.AutoClick += new System.EventHandler(this.ArrowNext_Click);
			this.arrowNext.Click += new System.EventHandler(this.ArrowNext_Click);
			// 
			// imageCell1
			// 
			this.imageCell1.AdditionalInfoText = "label";
			this.imageCell1.AdditionalInfoVisible = true;
			this.imageCell1.BackgroundDBKey = "FormCreatives.ThumbPlatform";
			this.imageCell1.CellSize = new System.Drawing.Size(355, 402);
			this.imageCell1.CreativeLabelColorKey = null;
			this.imageCell1.CreativeLabelDatabaseKey = null;
			this.imageCell1.ExtraCreativeDBKey = null;
			this.imageCell1.IdentifierForControl = "";
			this.imageCell1.LabelLocation = new System.Drawing.Point(78, 6);
			this.imageCell1.LabelSize = new System.Drawing.Size(190, 24);
			this.imageCell1.LocalizedCoordsLanguage = "";
			this.imageCell1.Location = new System.Drawing.Point(39, 135);
			this.imageCell1.Name = "imageCell1";
			this.imageCell1.Size = new System.Drawing.Size(355, 402);
			this.imageCell1.StaticContentControl = false;
			this.imageCell1.TabIndex = 18;
			this.imageCell1.ViewLocation = new System.Drawing.Point(18, 64);
			this.imageCell1.ViewSize = new System.Drawing.Size(320, 320);
			this.imageCell1.CreativeClicked += new System.EventHandler(this.ImageCell_ImageCellTouched);
			// 
			// imageCell2
			// 
			this.imageCell2.AdditionalInfoText = "label";
			this.imageCell2.AdditionalInfoVisible = true;
			this.imageCell2.BackgroundDBKey = "FormCreatives.ThumbPlatform";
			this.imageCell2.CellSize = new System.Drawing.Size(355, 402);
			this.imageCell2.CreativeLabelColorKey = null;
			this.imageCell2.CreativeLabelDatabaseKey = null;
			this.imageCell2.ExtraCreativeDBKey = null;
			this.imageCell2.IdentifierForControl = "";
			this.imageCell2.LabelLocation = new System.Drawing.Point(78, 6);
			this.imageCell2.LabelSize = new System.Drawing.Size(190, 24);
			this.imageCell2.LocalizedCoordsLanguage = "";
			this.imageCell2.Location = new System.Drawing.Point(434, 135);
			this.imageCell2.Name = "imageCell2";
			this.imageCell2.Size = new System.Drawing.Size(355, 402);
			this.imageCell2.StaticContentControl = false;
			this.imageCell2.TabIndex = 18;
			this.imageCell2.ViewLocation = new System.Drawing.Point(18, 64);
			this.imageCell2.ViewSize = new System.Drawing.Size(320, 320);
			this.imageCell2.CreativeClicked += new System.EventHandler(this.ImageCell_ImageCellTouched);
					// 
			// imageCell3
			// 
			this.imageCell3.AdditionalInfoText = "label";
			this.imageCell3.AdditionalInfoVisible = true;
			this.imageCell3.BackgroundDBKey = "FormCreatives.ThumbPlatform";
			this.imageCell3.CellSize = new System.Drawing.Size(355, 402);
			this.imageCell3.CreativeLabelColorKey = null;
			this.imageCell3.CreativeLabelDatabaseKey = null;
			this.imageCell3.ExtraCreativeDBKey = null;
			this.imageCell3.IdentifierForControl = "";
			this.imageCell3.LabelLocation = new System.Drawing.Point(78, 6);
			this.imageCell3.LabelSize = new System.Drawing.Size(190, 24);
			this.imageCell3.LocalizedCoordsLanguage = "";
			this.imageCell3.Location = new System.Drawing.Point(829, 135);
			this.imageCell3.Name = "imageCell3";
			this.imageCell3.Size = new System.Drawing.Size(355, 402);
			this.imageCell3.StaticContentControl = false;
			this.imageCell3.TabIndex = 18;
			this.imageCell3.ViewLocation = new System.Drawing.Point(18, 64);
			this.imageCell3.ViewSize = new System.Drawing.Size(320, 320);
			this.imageCell3.CreativeClicked += new System.EventHandler(this.ImageCell_ImageCellTouched);
			// 
			// imageCell4
			// 
			this.imageCell4.AdditionalInfoText = "label";
			this.imageCell4.AdditionalInfoVisible = true;
			this.imageCell4.BackgroundDBKey = "FormCreatives.ThumbPlatform";
			this.imageCell4.CellSize = new System.Drawing.Size(355, 402);
			this.imageCell4.CreativeLabelColorKey = null;
			this.imageCell4.CreativeLabelDatabaseKey = null;
			this.imageCell4.ExtraCreativeDBKey = null;
			this.imageCell4.IdentifierForControl = "";
			this.imageCell4.LabelLocation = new System.Drawing.Point(78, 6);
			this.imageCell4.LabelSize = new System.Drawing.Size(190, 24);
			this.imageCell4.LocalizedCoordsLanguage = "";
			this.imageCell4.Location = new System.Drawing.Point(39, 572);
			this.imageCell4.Name = "imageCell4";
			this.imageCell4.Size = new System.Drawing.Size(355, 402);
			this.imageCell4.StaticContentControl = false;
			this.imageCell4.TabIndex = 18;
			this.imageCell4.ViewLocation = new System.Drawing.Point(18, 64);
			this.imageCell4.ViewSize = new System.Drawing.Size(320, 320);
			this.imageCell4.CreativeClicked += new System.EventHandler(this.ImageCell_ImageCellTouched);
			// 
			// imageCell5
			// 
			this.imageCell5.AdditionalInfoText = "label";
			this.imageCell5.AdditionalInfoVisible = true;
			this.imageCell5.BackgroundDBKey = "FormCreatives.ThumbPlatform";
			this.imageCell5.CellSize = new System.Drawing.Size(355, 402);
			this.imageCell5.CreativeLabelColorKey = null;
			this.imageCell5.CreativeLabelDatabaseKey = null;
			this.imageCell5.ExtraCreativeDBKey = null;
			this.imageCell5.IdentifierForControl = "";
			this.imageCell5.LabelLocation = new System.Drawing.Point(78, 6);
			this.imageCell5.LabelSize = new System.Drawing.Size(190, 24);
			this.imageCell5.LocalizedCoordsLanguage = "";
			this.imageCell5.Location = new System.Drawing.Point(434, 572);
			this.imageCell5.Name = "imageCell5";
			this.imageCell5.Size = new System.Drawing.Size(355, 402);
			this.imageCell5.StaticContentControl = false;
			this.imageCell5.TabIndex = 18;
			this.imageCell5.ViewLocation = new System.Drawing.Point(18, 64);
			this.imageCell5.ViewSize = new System.Drawing.Size(320, 320);
			this.imageCell5.CreativeClicked += new System.EventHandler(this.ImageCell_ImageCellTouched);
			// 
			// imageCell6
			// 
			this.imageCell6.AdditionalInfoText = "label";
			this.imageCell6.AdditionalInfoVisible = true;
			this.imageCell6.BackgroundDBKey = "FormCreatives.ThumbPlatform";
			this.imageCell6.CellSize = new System.Drawing.Size(355, 402);
			this.imageCell6.CreativeLabelColorKey = null;
			this.imageCell6.CreativeLabelDatabaseKey = null;
			this.imageCell6.ExtraCreativeDBKey = null;
			this.imageCell6.IdentifierForControl = "";
			this.imageCell6.LabelLocation = new System.Drawing.Point(78, 6);
			this.imageCell6.LabelSize = new System.Drawing.Size(190, 24);
			this.imageCell6.LocalizedCoordsLanguage = "";
			this.imageCell6.Location = new System.Drawing.Point(829, 572);
			this.imageCell6.Name = "imageCell6";
			this.imageCell6.Size = new System.Drawing.Size(355, 402);
			this.imageCell6.StaticContentControl = false;
			this.imageCell6.TabIndex = 18;
			this.imageCell6.ViewLocation = new System.Drawing.Point(18, 64);
			this.imageCell6.ViewSize = new System.Drawing.Size(320, 320);
			this.imageCell6.CreativeClicked += new System.EventHandler(this.ImageCell_ImageCellTouched);

			// 
			// tab1
			// 
			this.tab1.CreativeTabDatabaseKey = null;
			this.tab1.IdentifierForControl = "";
			this.tab1.LocalizedCoordsLanguage = "";
			this.tab1.Location = new System.Drawing.Point(1204, 115);
			this.tab1.Name = "tab1";
			this.tab1.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
			this.tab1.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
			this.tab1.Size = new System.Drawing.Size(255, 93);
			this.tab1.StaticContentControl = false;
			this.tab1.TabIndex = 15;
			this.tab1.TabClicked += new System.EventHandler(this.Tab_tabTouched);
			// 
			// tab2
			// 
			this.tab2.CreativeTabDatabaseKey = null;
			this.tab2.IdentifierForControl = "";
			this.tab2.LocalizedCoordsLanguage = "";
			this.tab2.Location = new System.Drawing.Point(1204, 221);
			this.tab2.Name = "tab2";
			this.tab2.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
			this.tab2.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
			this.tab2.Size = new System.Drawing.Size(255, 93);
			this.tab2.StaticContentControl = false;
			this.tab2.TabIndex = 14;
			this.tab2.TabClicked += new System.EventHandler(this.Tab_tabTouched);

			// 
			// tab3
			// 
			this.tab3.CreativeTabDatabaseKey = null;
			this.tab3.IdentifierForControl = "";
			this.tab3.LocalizedCoordsLanguage = "";
			this.tab3.Location = new System.Drawing.Point(1204, 328);
			this.tab3.Name = "tab3";
			this.tab3.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
			this.tab3.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
			this.tab3.Size = new System.Drawing.Size(255, 93);
			this.tab3.StaticContentControl = false;
			this.tab3.TabIndex = 13;
			this.tab3.TabClicked += new System.EventHandler(this.Tab_tabTouched);
			// 
			// tab4
			// 
			this.tab4.CreativeTabDatabaseKey = null;
			this.tab4.IdentifierForControl = "";
			this.tab4.LocalizedCoordsLanguage = "";
			this.tab4.Location = new System.Drawing.Point(1204, 434);
			this.tab4.Name = "tab4";
			this.tab4.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
			this.tab4.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
			this.tab4.Size = new System.Drawing.Size(255, 93);
			this.tab4.StaticContentControl = false;
			this.tab4.TabIndex = 12;
			this.tab4.TabClicked += new System.EventHandler(this.Tab_tabTouched);
			// 
			// tab5
			// 
			this.tab5.CreativeTabDatabaseKey = null;
			this.tab5.IdentifierForControl = "";
			this.tab5.LocalizedCoordsLanguage = "";
			this.tab5.Location = new System.Drawing.Point(1204, 541);
			this.tab5.Name = "tab5";
			this.tab5.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
			this.tab5.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
			this.tab5.Size = new System.Drawing.Size(255, 93);
			this.tab5.StaticContentControl = false;
			this.tab5.TabIndex = 11;
			this.tab5.TabClicked += new System.EventHandler(this.Tab_tabTouched);
			// 
			// tab6
			// 
			this.tab6.CreativeTabDatabaseKey = null;
			this.tab6.IdentifierForControl = "";
			this.tab6.LocalizedCoordsLanguage = "";
			this.tab6.Location = new System.Drawing.Point(1204, 647);
			this.tab6.Name = "tab6";
			this.tab6.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
			this.tab6.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
			this.tab6.Size = new System.Drawing.Size(255, 93);
			this.tab6.StaticContentControl = false;
			this.tab6.TabIndex = 10;
			this.tab6.TabClicked += new System.EventHandler(this.Tab_tabTouched);
			// 
			// tab7
			// 
			this.tab7.CreativeTabDatabaseKey = null;
			this.tab7.IdentifierForControl = "";
			this.tab7.LocalizedCoordsLanguage = "";
			this.tab7.Location = new System.Drawing.Point(1204,753);
			this.tab7.Name = "tab7";
			this.tab7.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
			this.tab7.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
			this.tab7.Size = new System.Drawing.Size(255, 93);
			this.tab7.StaticContentControl = false;
			this.tab7.TabIndex = 9;
			this.tab7.TabClicked += new System.EventHandler(this.Tab_tabTouched);
			// 
			// tab8
			// 
			this.tab8.CreativeTabDatabaseKey = null;
			this.tab8.IdentifierForControl = "";
			this.tab8.LocalizedCoordsLanguage = "";
			this.tab8.Location = new System.Drawing.Point(1204, 859);
			this.tab8.Name = "tab8";
			this.tab8.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
			this.tab8.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
			this.tab8.Size = new System.Drawing.Size(255, 93);
			this.tab8.StaticContentControl = false;
			this.tab8.TabIndex = 8;
			this.tab8.TabClicked += new System.EventHandler(this.Tab_tabTouched);
			// 
			// tab9
			// 
			this.tab9.CreativeTabDatabaseKey = null;
			this.tab9.IdentifierForControl = "";
			this.tab9.LocalizedCoordsLanguage = "";
			this.tab9.Location = new System.Drawing.Point(1204, 965);
			this.tab9.Name = "tab9";
			this.tab9.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
			this.tab9.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
			this.tab9.Size = new System.Drawing.Size(255, 93);
			this.tab9.StaticContentControl = false;
			this.tab9.TabIndex = 7;
			this.tab9.TabClicked += new System.EventHandler(this.Tab_tabTouched);
			
			// 
			// errorLabel
			// 
			this.errorLabel.DatabaseKey = "FormCreatives.NO_BORDERS_AVAILABLE";
			this.errorLabel.Font = new System.Drawing.Font("Arial", 10F);
			this.errorLabel.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Header;
			this.errorLabel.ForeColor = System.Drawing.Color.White;
			this.errorLabel.IdentifierForControl = null;
			this.errorLabel.Location = new System.Drawing.Point(338, 515);
			this.errorLabel.Name = "errorLabel";
			this.errorLabel.Size = new System.Drawing.Size(536, 80);
			this.errorLabel.StaticContentControl = true;
			this.errorLabel.TabIndex = 19;
			this.errorLabel.Text = "There are no borders available.";
			this.errorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.errorLabel.TextAlignLocked = false;
			this.errorLabel.TextColorKey = null;
			this.errorLabel.TextDatabaseKey = "FormCreatives.NO_BORDERS_AVAILABLE";
			this.errorLabel.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Header;
			this.errorLabel.TextMargin = 0;
			this.errorLabel.TextOpacity = ((byte)(255));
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
			this.trackBar.Location = new System.Drawing.Point(78, 994);
			this.trackBar.Maximum = 100;
			this.trackBar.Minimum = 0;
			this.trackBar.Name = "trackBar";
			this.trackBar.PositionTextBackgroundVisible = true;
			this.trackBar.PositionTextBorderVisible = true;
			this.trackBar.Size = new System.Drawing.Size(1060, 44);
			this.trackBar.StaticContentControl = true;
			this.trackBar.TabIndex = 20;
			this.trackBar.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Body2;
			this.trackBar.Value = 100;
			this.trackBar.ValueModified += new System.EventHandler(this.TrackBar_ValueModified);
			this.trackBar.PositionTextNeeded += new Velneto.RetailPlatform.Gui.WinForm.KioskTrackBar.StringRequest(this.TrackBar_PositionTextNeeded);
			// 
			// FormCreativesXL
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1920, 1080);
			this.Controls.Add(this.trackBar);
			this.Controls.Add(this.arrowPrev);
			this.Controls.Add(this.arrowNext);
			this.Controls.Add(this.errorLabel);
			this.Controls.Add(this.tab9);
			this.Controls.Add(this.tab8);
			this.Controls.Add(this.tab7);
			this.Controls.Add(this.tab6);
			this.Controls.Add(this.tab5);
			this.Controls.Add(this.tab4);
			this.Controls.Add(this.tab3);
			this.Controls.Add(this.tab2);
			this.Controls.Add(this.tab1);
			this.Controls.Add(this.imageCell6);
			this.Controls.Add(this.imageCell5);
			this.Controls.Add(this.imageCell4);
			this.Controls.Add(this.imageCell3);
			this.Controls.Add(this.imageCell2);
			this.Controls.Add(this.imageCell1);
			this.Controls.Add(this.backPlatform);
			this.Name = "FormCreativesXL";
			this.ShowInTaskbar = false;
			this.Text = "FormCreatives";
			this.Controls.SetChildIndex(this.backPlatform, 0);
			this.Controls.SetChildIndex(this.imageCell1, 0);
			this.Controls.SetChildIndex(this.imageCell2, 0);
			this.Controls.SetChildIndex(this.imageCell3, 0);
			this.Controls.SetChildIndex(this.imageCell4, 0);
			this.Controls.SetChildIndex(this.imageCell5, 0);
			this.Controls.SetChildIndex(this.imageCell6, 0);
			this.Controls.SetChildIndex(this.tab1, 0);
			this.Controls.SetChildIndex(this.tab2, 0);
			this.Controls.SetChildIndex(this.tab3, 0);
			this.Controls.SetChildIndex(this.tab4, 0);
			this.Controls.SetChildIndex(this.tab5, 0);
			this.Controls.SetChildIndex(this.tab6, 0);
			this.Controls.SetChildIndex(this.tab7, 0);
			this.Controls.SetChildIndex(this.tab8, 0);
			this.Controls.SetChildIndex(this.tab9, 0);
			this.Controls.SetChildIndex(this.errorLabel, 0);
			this.Controls.SetChildIndex(this.arrowNext, 0);
			this.Controls.SetChildIndex(this.arrowPrev, 0);
			this.Controls.SetChildIndex(this.trackBar, 0);
			this.ResumeLayout(false);

		}
		#endregion Windows Form Designer generated code

		#region IKioskViewTransition Implementation overrides 

		/// <summary>
		/// The order matters: MediaState goes to the controller before EnteringForm, _TabCount is
		/// set before SetUpBaseForm and SetUpTabs read it, and the thumbnail handler is hooked
		/// before ActivateTab asks for page 0.
		/// </summary>
		public void KioskViewActivated()
        {
            ShowPleaseWait();

            _cellClicked =false;

			MyController.MediaState = _mediaState;
			MyController.EnteringForm();

			_TabCount = MyController.NumberOfTabs();
			
			// Required since current DesignScape components always
			// gives back at least 1 tab
			if (_TabCount == 1)
				_TabCount = 0;


			// After the collapse above, _TabCount is either 0 or at least 2, so the no-tab audio
			// and message keys are used only when no tabs are shown.
			if(_TabCount > 1)
				backPlatform.DatabaseKey = "FormCreatives.BackPlatformNoTab";
			else
			{
				AudioKey = _noTabAudio;
				MessageTextKey = _noTabString;
			}

			SetUpBaseForm();
			SetUpTabs();
						
			// Duplex greetings get a smaller 140x140 view area in every cell.
			if (MyController.IsDuplexGreeting())
			{
				for (int i = 0; i < _imageCells.Length; i++)
					_imageCells[i].ViewSize = new Size(140, 140);
			}

			//add event handler to receive thumbnails
			MyController.ThumbnailReady -= new ThumbNailReadyHandler(MyController_ThumbnailReady);
            // Removing before adding keeps one subscription across repeated activations; delegate
            // removal matches on target and method, so a new delegate instance still removes the
            // old one.
            MyController.ThumbnailReady += new ThumbNailReadyHandler(MyController_ThumbnailReady);
			_unhooked = false;
            ActivateTab(0);
            HidePleaseWait();
            
		}


		#endregion KioskFormControllerBase Implementation

		#region Protected Please Wait methods
		

        /// <summary>
        /// Does nothing once the box has been disposed after a cell selection.
        /// </summary>
        protected void ShowPleaseWait()
        {
            if (pleaseWaitBox != null)
            {
                pleaseWaitBox.BringToFront();
                pleaseWaitBox.Visible = true;
                pleaseWaitBox.Update();
            }
        }

        /// <summary>
        /// Called once from the constructor: the box is shown as an owned form, centred on this
        /// form's position at that moment, and then kept hidden until ShowPleaseWait.
        /// </summary>
        protected void InitPleaseWait()
        {
            pleaseWaitBox = new KioskMessageBoxXL()
            {
                TextColor = Color.White,
                MessageDatabaseKey = "SelectBordersFormBase.EvalDiskSpace",
                BackgroundDatabaseKey = "Dialog.Background.Alert"
            };
            pleaseWaitBox.SendToBack();
            pleaseWaitBox.Visible = false;
            pleaseWaitBox.TopMost = true;
            pleaseWaitBox.StartPosition = FormStartPosition.Manual;
            pleaseWaitBox.Location = new Point(this.Location.X + ((this.Width - pleaseWaitBox.Width) / 2), this.Location.Y + ((this.Height - pleaseWaitBox.Height) / 2));
            pleaseWaitBox.Show(this);
            pleaseWaitBox.Update();
        }

        protected void HidePleaseWait()
        {
            if (pleaseWaitBox != null)
            {
                pleaseWaitBox.SendToBack();
                pleaseWaitBox.Visible = false;
                // Re-enables this form whenever the box is hidden.
                this.Enabled = true;
            }
        }
		#endregion Protected Please Wait methods


		
		#region IKioskActionSettings members

		public bool ActionVisible { get { return false; } }

		public string ActionGraphicKey { get { return "Navigate.Action.Done"; } }

		public string ActionTextKey { get { return "FormBatchSelectTN.ActionLabel"; } }

		#endregion 
        
        		#region KioskFormControllerBase Implementation

		#endregion KioskFormControllerBase Implementation

		#region Event handlersm
        
		/// <summary>
		/// Completes an asynchronous delegate call whose AsyncState must be the EventHandler that
		/// was started.
		/// </summary>
		private void RenderSubmitsFinished(IAsyncResult result)
		{
			EventHandler handler = (EventHandler)result.AsyncState;
			handler.EndInvoke (result);
		}

		/// <summary>
		/// A cell whose Picture is still null has not received its thumbnail yet, so it shows an
		/// alert dialog that closes itself after 20 seconds, and the page stays usable.
		/// </summary>
		private void ImageCell_ImageCellTouched(object sender, EventArgs e)
		{
			CreativeThumbXL thumb = sender as CreativeThumbXL;
			if (thumb == null)
				return;

			if (_cellClicked)
				return;

			if (thumb.Picture != null)
			{
				// The flag is set and the event unhooked before HandleAction, so nothing else can
				// react while the controller moves on.
				_cellClicked = true;
				//unhook
				//picture event handler
				Unhook();
				//dispose of the waitbox
				if (pleaseWaitBox != null)
				{
					pleaseWaitBox.Dispose();
					pleaseWaitBox = null;
				}
				//handle the action.
				MyController.HandleAction(_tabIndex, thumb.CellIndex);
			}
			else
			{
				Velneto.RetailPlatform.Gui.WPF.KioskMessageWindowXL dialog = new Velneto.RetailPlatform.Gui.WPF.KioskMessageWindowXL()
				{
					LabelDatabaseKeys = "Common.OK",
					ButtonDatabaseKeys = "Common.SmallDone",
					MessageDatabaseKey = "This Border has failed to Render, please select a different border",
					BackgroundDatabaseKey = "Dialog.Background.Alert",
					AutoDismissSeconds = 20,
				};

				dialog.ShowDialog();

			}

		}

		private void TrackBar_ValueModified(object sender, EventArgs e)
		{
			// The track bar's range is 0 to LastPage, so its value is directly the page number.
			ShowPage(trackBar.Value);
		}

		/// <summary>
		/// Example with 14 creatives: LastPage is 2; page 1 gives start 7 and end 12, and page 2
		/// gives 13 and 14. With 13 creatives, page 2 has start and end both 13, so only "13" is
		/// returned. The format string is looked up on first use and then cached.
		/// </summary>
		private string TrackBar_PositionTextNeeded(object sender, int position)
		{
			int page = trackBar.Value;
			string start = ((page*ImageCellCount)+1).ToString();
			string end;

			if (page < LastPage)
				end = ((page*ImageCellCount)+ImageCellCount).ToString();
			else
				end = MyController.NumberOfCreativesInTab(_tabIndex).ToString();

			if (end.Equals(start))
				return end;

			if (_positionText == null)
				_positionText = MediaSupport.Instance.GetTextString("FormBatchSelectTN.ScrollPosition");
   
			return String.Format(_positionText, start, end);

		}

		private void Tab_tabTouched(object sender, EventArgs e)
		{
			CreativeTabXL tab = sender as CreativeTabXL;
			if (tab == null)
				return;

			// SetUpTabs overwrote each tab's TabIndex with its position in _tabs, so it serves as
			// the tab number here.
			ActivateTab(tab.TabIndex);
		}

		private void Unhook()
		{
			// The flag is set before unsubscribing, so thumbnails already queued through
			// BeginInvoke are dropped by the flag check.
			_unhooked = true;
			//remove event handler to receive thumbnails
			MyController.ThumbnailReady -= new ThumbNailReadyHandler(MyController_ThumbnailReady);
		}

		/// <summary>
		/// Each way of leaving the form (previous, start over, both timeout outcomes) unhooks
		/// before the base handling runs.
		/// </summary>
		public override void HandlePrevious()
		{
			Unhook();
			base.HandlePrevious ();
		}

		public override bool HandleStartOver()
		{
			Unhook();
			return base.HandleStartOver();
		}

		public override void TimeoutDialogTimedOut()
		{
			Unhook();
			base.TimeoutDialogTimedOut ();
		}

		public override void TimeoutDialogStartOver()
		{
			Unhook();
			base.TimeoutDialogStartOver ();
		}

		#endregion Event handlers

		#region Private Methods

		// Set up the base form with current settings
		private void SetUpBaseForm()
		{
			Point  loc;
			// Example: imageCell1 sits at x 39 and moves to 165 when no tabs are shown; the next
			// activation with tabs first moves it back to 39.
			if (_controlsCentered)
			{
				// move things to their initial (uncentered) spots
				for (int i = 0; i < ImageCellCount; i++)
				{
					Control cell = _imageCells[i];
					loc = cell.Location;
					loc.X -= centeredOffset;
					cell.Location = loc;

				}

				loc = backPlatform.Location;
				loc.X -= centeredOffset;
				backPlatform.Location = loc;

				loc = arrowNext.Location;
				loc.X -= centeredOffset;
				arrowNext.Location = loc;

				loc = arrowPrev.Location;
				loc.X -= centeredOffset;
				arrowPrev.Location = loc;

				loc = trackBar.Location;
				loc.X -= centeredOffset;
				trackBar.Location = loc;

				loc = errorLabel.Location;
				loc.X -= centeredOffset;
				errorLabel.Location = loc;

				_controlsCentered = false;
			}

			if (_TabCount == 0)
			{
				// move things to center
				for (int i = 0; i < ImageCellCount; i++)
				{
					Control cell = _imageCells[i];
					loc = cell.Location;
					loc.X += centeredOffset;
					cell.Location = loc;

				}

				loc = backPlatform.Location;
				loc.X += centeredOffset;
				backPlatform.Location = loc;

				loc = arrowNext.Location;
				loc.X += centeredOffset;
				arrowNext.Location = loc;

				loc = arrowPrev.Location;
				loc.X += centeredOffset;
				arrowPrev.Location = loc;

				loc = trackBar.Location;
				loc.X += centeredOffset;
				trackBar.Location = loc;

				loc = errorLabel.Location;
				loc.X += centeredOffset;
				errorLabel.Location = loc;

				_controlsCentered = true;
			}
		}

		// Set up the tabs with current settings
		private void SetUpTabs()
		{
			// Hide any old tabs first
			for (int i = 0; i < TabCount; i++)
				_tabs[i].Visible = false;

			// Display the given number of new tabs
			for (int i = 0; i < TabCount; i++)
			{
				// Every tab, shown or not, gets its array position as TabIndex, and Update is
				// called on all nine.
				CreativeTabXL tab = _tabs[i];
				tab.TabIndex = i;
				if (i < _TabCount)
				{
					tab.Visible = true;
					tab.TabLabelText = _mediaSupport.GetTextString(MyController.NameOfTabs(i));
					tab.IdentifierForControl = MyController.NameOfTabs(i);
				}
				tab.Update();
			}
		}

		// compute the index of the last page
		private int LastPage
		{
			get
			{
				// Asks the controller on every read. For example, 14 creatives give 2 full pages
				// plus a remainder, so 3 pages and a result of 2; 12 creatives give 1; 0 creatives
				// give -1.
				int creativeCount = MyController.NumberOfCreativesInTab(_tabIndex);
				int pageCount = (creativeCount/ImageCellCount);
				if (creativeCount > (pageCount*ImageCellCount))
					pageCount++;

				return pageCount - 1;
			}
		}

        /// <summary>
        /// The index must be 0 to 8. ActivateTab(0) runs even with no tabs, selecting the hidden
        /// first tab so its creatives still load.
        /// </summary>
        private void ActivateTab(int index)
		{
			for (int i = 0; i < TabCount; i++)
				_tabs[i].SelectedMode = false;

			_tabIndex = index;
			_tabs[_tabIndex].SelectedMode = true;
			// The controller learns the active tab before ForceShowPage queries counts and IDs for
			// it.
			MyController.ActiveTab = _tabIndex;
			ForceShowPage(0);
		}

		private void ForceShowPage(int page)
		{
			// Force a display change, even if the page is currently the same
			_page = -1;

			// Arrows and track bar are shown when the tab has six or more creatives; ShowPage then
			// enables them only if there is more than one page.
			_CreativeCount = MyController.NumberOfCreativesInTab(_tabIndex);

			if (_CreativeCount >= ImageCellCount)
				m_PageWrappingEnabled = true;
			else 
				m_PageWrappingEnabled = false;
				
			arrowPrev.Visible = m_PageWrappingEnabled;
			arrowNext.Visible = m_PageWrappingEnabled;
			trackBar.Visible = m_PageWrappingEnabled;
			ShowPage(page);
		}

		private void ShowPage(int page)
		{
			if (_page == page)
				return;
			// _page is updated before the track bar's Value is set, so the ValueModified event
			// that setting may raise re-enters ShowPage with the same page and returns at once.
			_page = page;
			
			_initialImage = _page * ImageCellCount;

			// With exactly six creatives the arrows are visible (see ForceShowPage) but disabled,
			// since there is only page 0; an empty tab (LastPage -1) has no paging either.
			bool hasActiveButtons = LastPage > 0;
            arrowPrev.Enabled = hasActiveButtons;
			arrowNext.Enabled = hasActiveButtons;
			if (hasActiveButtons)
			{
				trackBar.Enabled = true;
				// Minimum and Maximum are set before Value, so the new value is always within
				// range.
				trackBar.Minimum = 0;
				trackBar.Maximum = LastPage;
				trackBar.Value = page;
			}
			else
				trackBar.Enabled = false;

			int creativeCount = MyController.NumberOfCreativesInTab(_tabIndex);

			for (int i = 0; i < ImageCellCount; i++)
			{
				CreativeThumbXL thumb = _imageCells[i];
				thumb.PleaseWaitVisible = false;
				// CellIndex is the absolute creative index, for example page 2, cell 3 gives 2*6+3
				// = 15; cells past the tab's count are hidden.
				thumb.CellIndex = _page * ImageCellCount + i;
                thumb.Visible = thumb.CellIndex < creativeCount;
				if (thumb.Visible)
				{
					// The picture stays hidden until MyController_ThumbnailReady delivers the
					// image for this index; the previous page's picture must not pass for its render.
					thumb.PictureVisible = false;
					thumb.Picture = null;
					thumb.CreativeLabelText = _mediaSupport.GetTextString(MyController.GetCreativeID(_tabIndex, thumb.CellIndex));
					// The identifier joins creative ID, label text and product ID with commas.
					thumb.IdentifierForControl = MyController.GetCreativeID(_tabIndex, thumb.CellIndex) + "," + thumb.CreativeLabelText + "," + MyController.GetProductID(_tabIndex, thumb.CellIndex);
					thumb.AdditionalInfoVisible = false;
				}
			}
			//Make it a little neater.
			if (creativeCount == 0)
				errorLabel.Visible = true;
			else
				errorLabel.Visible = false;
			

			MyController.PageChanged(page);
			Update();
		}


		private void ArrowPrev_Click(object sender, EventArgs e)
		{
			int newPage;
			// Paging wraps in both directions, and the arrows are enabled only when LastPage is
			// above 0.
			if (_page == 0)
				newPage = LastPage;
			else
				newPage = _page - 1;

			ShowPage(newPage);
		}

		private void ArrowNext_Click(object sender, EventArgs e)
		{
			int newPage;

			if (_page == LastPage)
				newPage = 0;
			else
				newPage = _page + 1;

			ShowPage(newPage);
		}

		private void MyController_ThumbnailReady(int index, Image img)
		{
			// The flags are checked again when the BeginInvoke call re-enters on the UI thread, so
			// an unhook in between still drops the image.
			if (_cellClicked || _unhooked)
				return;

			if (InvokeRequired)
			{
				BeginInvoke(new ThumbNailReadyHandler(MyController_ThumbnailReady), new object[] { index, img });
				return;
			}

			// only show thumbnails that belong to the current page
			int cellIndex = index - (_page * ImageCellCount);
			// index is absolute; on page 1, index 8 maps to cell 2, while index 3 maps to -3 and
			// is dropped as belonging to another page.
			if (cellIndex < 0 || cellIndex >= ImageCellCount)
				return;

			CreativeThumbXL thumb = _imageCells[cellIndex];
			if (MyController.IsDuplexGreeting())
			{
				// For duplex greetings, wider-than-tall images and other images get different view
				// offsets and card backgrounds.
				if (img.Width > img.Height)
				{
					thumb.ViewLocation = new Point(37, 63);
					thumb.ExtraCreativeDBKey = "FormCreatives.LandscapeCardBgd";
				}
				else
				{
					thumb.ViewLocation = new Point(37, 68);
					thumb.ExtraCreativeDBKey = "FormCreatives.PortraitCardBgd";
				}
			}

			thumb.Picture = img;
			thumb.PictureVisible = true;
			thumb.PleaseWaitVisible = false;
		}
		#endregion Private Methods
		
		#region Public Methods

		#endregion Public Methods

		#region Public Properties

		#endregion Public properties
		#region DummyControllerForDebug
		/// <summary>
		/// Returns fixed values: eight tabs named by their index, eight creatives in each tab (two
		/// pages) with the same creative and product IDs, and setters and actions that do nothing.
		/// </summary>
		public class DummyController : KioskFormController, FormCreatives.IController
		{
			public DummyController(Navigator navigator) : base(navigator)
			{
			}

			#region IController Members

			public void EnteringForm()
			{
			}

			public ViewChange ShouldShowForm()
			{
				return ViewChange.Previous;
			}

			public int NumberOfCreativesInTab(int index)
			{
				return 8;
			}

			public string GetCreativeID(int tab, int index)
			{
				return "BorderA";
			}
            public bool IsDuplexGreeting()
            {
                return false;
            }

			public int NumberOfTabs()
			{
				return 8;
			}

			public string NameOfTabs(int index)
			{
				return index.ToString();
			}

			public void PageChanged(int newPageNumber)
			{
			}

			public event ThumbNailReadyHandler ThumbnailReady;

			public string MediaState
			{
				set
				{
				}
			}

			public int ActiveTab
			{
				set
				{
				}
			}

			public void HandleAction(int tab, int index)
			{
			}

			public string GetProductID(int tab, int index)
			{
				return "4L1234test";
			}
			#endregion
		}
		#endregion

        

    }
}
