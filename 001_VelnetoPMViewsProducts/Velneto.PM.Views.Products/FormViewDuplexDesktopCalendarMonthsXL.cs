/*
 * Shows the months of a calendar either as a paged grid of twelve thumbnails or as one large
 * thumbnail, and lets the customer page through them, switch between the two views and, in review
 * mode, open a month. On activation the form reads navigator attributes such as the view mode, the
 * panels to show and the media state. It then sets the controller's thumbnail size and page size,
 * calls EnteringForm and forces a page to draw. ShowPage gives each cell an absolute CellIndex and
 * tells the controller the page number; the controller then sends images through ThumbnailReady,
 * which maps each index back to a cell on the current page. Paging, view switching and thumbnail
 * mapping all share _page and _imageCellCount, so the two must change together. Navigation
 * handlers clear _formActive and unhook the thumbnail handler before handing control on.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Velneto.RetailPlatform.Gui.WinForm;
using Velneto.RetailPlatform.Media;
using Velneto.PM.AppObjects;
using Microsoft.ApplicationBlocks.UIProcess;
using Velneto.PM.GUIComponents;
 
namespace Velneto.PM.Views.Products
{
    /// <summary>
    /// The three IKioskActionSettings properties return constants, so the form always offers a Done
    /// action with fixed graphic and text keys.
    /// </summary>
    public class FormViewDuplexDesktopCalendarMonthsXL : KpkFormBaseXL, IKioskViewTransition, IKioskActionSettings
    {
        #region Member Fields

        private System.ComponentModel.Container components = null;
        private Velneto.RetailPlatform.Logging.LoggingHelper _logger = null;

        private ImageButton arrowPrev;
        private ImageButton arrowNext;
        private ImageButton arrowUp;
        private ImageButton arrowDown;
        private Velneto.RetailPlatform.Gui.WinForm.TextField calendarQty;
        private Velneto.RetailPlatform.Gui.WinForm.TransparentLabel calendarQtyLabel;
        private Velneto.PM.GUIComponents.OrderInformationFieldsXL orderFields;
        private CreativeThumbXL imageCellBig;

        private CreativeThumbXL imageCell1;
        private CreativeThumbXL imageCell2;
        private CreativeThumbXL imageCell3;
        private CreativeThumbXL imageCell4;
        private CreativeThumbXL imageCell5;
        private CreativeThumbXL imageCell6;
        private CreativeThumbXL imageCell7;
        private CreativeThumbXL imageCell8;
        private CreativeThumbXL imageCell9;
        private CreativeThumbXL imageCell10;
        private CreativeThumbXL imageCell11;
        private CreativeThumbXL imageCell12;

        /// <summary>
        /// Created by MyController the first time it is read with no controller attached in
        /// DebugMode, then reused on later reads.
        /// </summary>
        FormViewMonthsXL.DummyController _dummy = null;

        /// <summary>
        /// Grid cells in reading order, four to a row over three rows going by their locations; in
        /// twelve-up view, slot i shows creative _page * 12 + i.
        /// </summary>
        private CreativeThumbXL[] _imageCells;
        /// <summary>
        /// Selection marks paired by index with _imageCells; this form only hides them, once per
        /// activation.
        /// </summary>
        private Velneto.RetailPlatform.Gui.WinForm.ImageBox[] _imageCellSelections;

        /// <summary>
        /// Set by ForceShowPage to true when the creatives fill at least one page; it decides
        /// whether the page arrows are visible at all.
        /// </summary>
        private bool m_PageWrappingEnabled;
        /// <summary>
        /// Absolute index of the first creative on the current page, _page * _imageCellCount.
        /// </summary>
        private int _initialImage;
        private string _MediaState;
        private TransparentLabel errorLabel;

        private IMediaSupport _mm = MediaSupport.Instance;
        /// <summary>
        /// Current zero-based page. -1 means nothing is drawn, and it also makes the next ShowPage
        /// call draw whatever page is asked for.
        /// </summary>
        private int _page = -1;
        /// <summary>
        /// Cells per page: 12 in twelve-up view and 1 in single view. Page arithmetic, CellIndex
        /// values and thumbnail mapping all depend on it.
        /// </summary>
        private int _imageCellCount = ImageCellCount;
        /// <summary>
        /// Calendar quantity shown in calendarQty; it starts at 1 and only the up and down arrows
        /// change it.
        /// </summary>
        private int _calQty = 1;
        private int _creativeCount = 0;
        /// <summary>
        /// Upper bound for _calQty, worked out on activation when the quantity panel is shown.
        /// </summary>
        private int _maxQty = 0;
        private bool _showQtyPanel = false;
        private bool _showMultiUpPanel = false;
        /// <summary>
        /// False only when the navigator's viewMode starts with "Review". In preview, months cannot
        /// be opened and Previous and Start Over are hidden.
        /// </summary>
        private bool _modePreview = true;
        private TransparentLabel viewLabel;
        private const int ImageCellCount = 12;

        /// <summary>
        /// Uses an as-cast, so it yields null when the attached controller does not implement
        /// FormSelectStyle.IController.
        /// </summary>
        private FormSelectStyle.IController MyController
        {
            get
            {
                if (Controller == null && DebugMode)
                {
                    if (_dummy == null)
                    {
                        _dummy = new FormViewMonthsXL.DummyController(null);
                    }
                    return _dummy;
                }
                else return Controller as FormSelectStyle.IController;
            }
	    }
	    
        /// <summary>
        /// True from activation until a navigation handler runs; MyController_ThumbnailReady drops
        /// images while it is false.
        /// </summary>
        bool _formActive = false;

        private ImageBox imageBoxSelectionBox1;
        private ImageBox imageBoxSelectionBox2;
        private ImageBox imageBoxSelectionBox3;
        private ImageBox imageBoxSelectionBox4;
        private ImageBox imageBoxSelectionBox5;
        private ImageBox imageBoxSelectionBox6;
        private ImageBox imageBoxSelectionBox7;
        private ImageBox imageBoxSelectionBox8;
        private ImageBox imageBoxSelectionBox9;
        private ImageBox imageBoxSelectionBox10;
        private ImageBox imageBoxSelectionBox11;
        private ImageBox imageBoxSelectionBox12;

        protected System.Windows.Forms.PictureBox panelLine1;
        private KioskTrackBar trackBar;
        private Microsoft.ApplicationBlocks.UIProcess.ViewSettings _viewSettings;
        private TransparentLabel view12BtnLabel;
        private ImageToggleButton view12Btn;
        private TransparentLabel view1BtnLabel;
        private ImageToggleButton view1Btn;
        /// <summary>
        /// Format text for the track bar position, loaded on the first request and kept for later
        /// ones.
        /// </summary>
        private string _positionText;
        private TransparentLabel disclaimerLabel;

        #endregion

        #region Constructor

        /// <summary>
        /// The cell arrays are built after InitializeComponent because the cell controls exist only
        /// from then on.
        /// </summary>
        public FormViewDuplexDesktopCalendarMonthsXL(
            Microsoft.ApplicationBlocks.UIProcess.ViewSettings viewSettings) : base(viewSettings)
        {
            InitializeComponent();
            _logger = new global::Velneto.RetailPlatform.Logging.LoggingHelper("FormViewDuplexDesktopCalendarMonthsXL");

			_viewSettings = viewSettings;

            // GetAttribute is given "" as its default, so StartsWith still works when the
            // attribute is missing and the form stays in preview.
            if (viewSettings.Navigator.GetAttribute("viewMode", "").StartsWith("Review"))
            {
                _modePreview = false;
                if (PricingHelper.PricingEnabled)
                {
                    orderFields.OrderTotalVisible = true;
                }
            }
            else
            {
                _modePreview = true;
            }

            _imageCells = new CreativeThumbXL[]
            {
                imageCell1,
                imageCell2,
                imageCell3,
                imageCell4,
                imageCell5,
                imageCell6,
                imageCell7,
                imageCell8,
                imageCell9,
                imageCell10,
                imageCell11,
                imageCell12
            };
            _imageCellSelections = new ImageBox[]
			{
				imageBoxSelectionBox1,
				imageBoxSelectionBox2,
				imageBoxSelectionBox3,
				imageBoxSelectionBox4,
				imageBoxSelectionBox5,
				imageBoxSelectionBox6,
				imageBoxSelectionBox7,
				imageBoxSelectionBox8,
				imageBoxSelectionBox9,
				imageBoxSelectionBox10,
				imageBoxSelectionBox11,
				imageBoxSelectionBox12
			};

			// Only stored here; each activation passes it on to the controller.
			_MediaState = viewSettings.Navigator.GetAttribute("MediaState", "");
            
			// set image cell background, identifier and view area
			for (int i = 0; i < _imageCells.Length; i++)
            {
				// Cells are named imageCell01 to imageCell12; the zero pad keeps every identifier
				// two digits long.
				string strI = (i + 1).ToString();
				if (strI.Length == 1)
				{
					strI = "0" + strI;
				}

				// -- Image cells
				_imageCells[i].BackgroundDBKey = "MonthImageCellXL.RegularBackground";
				_imageCells[i].IdentifierForControl = "imageCell" + strI;
                _imageCells[i].ViewSize = new Size(250, 250);
                _imageCells[i].ViewLocation = new Point(28, 9);
            }

            // The arrows are redrawn whenever the track bar image changes, so their look follows
            // the bar's.
            trackBar.ImageChanged += arrowPrev.UnderlyingImageChangedHandler;
            trackBar.ImageChanged += arrowNext.UnderlyingImageChangedHandler;
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Only the designer's component container is disposed here; the form's child controls are
        /// left to base.Dispose.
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
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.arrowPrev = new Velneto.RetailPlatform.Gui.WinForm.ImageButton();
            this.arrowNext = new Velneto.RetailPlatform.Gui.WinForm.ImageButton();
            this.arrowUp = new Velneto.RetailPlatform.Gui.WinForm.ImageButton();
            this.arrowDown = new Velneto.RetailPlatform.Gui.WinForm.ImageButton();
            this.calendarQty = new Velneto.RetailPlatform.Gui.WinForm.TextField();
            this.calendarQtyLabel = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
            this.orderFields = new Velneto.PM.GUIComponents.OrderInformationFieldsXL();
            this.errorLabel = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
            this.viewLabel = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
            this.imageBoxSelectionBox1 = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
            this.imageBoxSelectionBox2 = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
            this.imageBoxSelectionBox3 = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
            this.imageBoxSelectionBox4 = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
            this.imageBoxSelectionBox5 = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
            this.imageBoxSelectionBox6 = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
            this.imageBoxSelectionBox7 = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
            this.imageBoxSelectionBox8 = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
            this.imageBoxSelectionBox9 = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
            this.imageBoxSelectionBox10 = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
            this.imageBoxSelectionBox11 = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
            this.imageBoxSelectionBox12 = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
            this.panelLine1 = new System.Windows.Forms.PictureBox();
            this.trackBar = new Velneto.RetailPlatform.Gui.WinForm.KioskTrackBar();
            this.view12BtnLabel = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
            this.view12Btn = new Velneto.RetailPlatform.Gui.WinForm.ImageToggleButton();
            this.view1BtnLabel = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
            this.view1Btn = new Velneto.RetailPlatform.Gui.WinForm.ImageToggleButton();
            this.imageCell12 = new CreativeThumbXL();
            this.imageCell11 = new CreativeThumbXL();
            this.imageCell10 = new CreativeThumbXL();
            this.imageCell9 = new CreativeThumbXL();
            this.imageCell8 = new CreativeThumbXL();
            this.imageCell7 = new CreativeThumbXL();
            this.imageCell6 = new CreativeThumbXL();
            this.imageCell5 = new CreativeThumbXL();
            this.imageCell4 = new CreativeThumbXL();
            this.imageCell3 = new CreativeThumbXL();
            this.imageCell2 = new CreativeThumbXL();
            this.imageCell1 = new CreativeThumbXL();
            this.imageCellBig = new CreativeThumbXL();
            this.disclaimerLabel = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
            ((System.ComponentModel.ISupportInitialize)(this.panelLine1)).BeginInit();
            this.SuspendLayout();
            // 
            // arrowPrev
            // 
            this.arrowPrev.DatabaseKey = "Common.LongArrowPrev";
            this.arrowPrev.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Form;
            this.arrowPrev.Hilighted = false;
            this.arrowPrev.IdentifierForControl = null;
            this.arrowPrev.Location = new System.Drawing.Point(49, 985);
            this.arrowPrev.Name = "arrowPrev";
            this.arrowPrev.SecureLogging = false;
            this.arrowPrev.Size = new System.Drawing.Size(44, 44);
            this.arrowPrev.StaticContentControl = true;
            this.arrowPrev.TabIndex = 19;
            this.arrowPrev.Text = null;
            this.arrowPrev.TextAlignLocked = false;
            this.arrowPrev.TextColorKey = null;
            this.arrowPrev.TextDatabaseKey = null;
            this.arrowPrev.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Form;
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
            this.arrowNext.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Form;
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
            this.arrowNext.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Form;
            this.arrowNext.TextMargin = 0;
            this.arrowNext.TextOpacity = 255;
            this.arrowNext.TextTrimming = System.Drawing.StringTrimming.Word;
            this.arrowNext.TextUseParentText = false;
            this.arrowNext.Trimming = System.Drawing.StringTrimming.Word;
            this.arrowNext.Click += new System.EventHandler(this.arrowNext_Click);
            // 
            // arrowUp
            // 
            this.arrowUp.DatabaseKey = "TN8ImageCellXL.QuantityUp";
            this.arrowUp.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Form;
            this.arrowUp.Hilighted = false;
            this.arrowUp.IdentifierForControl = null;
            this.arrowUp.Location = new System.Drawing.Point(1665, 502);
            this.arrowUp.Name = "arrowUp";
            this.arrowUp.SecureLogging = false;
            this.arrowUp.Size = new System.Drawing.Size(55, 46);
            this.arrowUp.StaticContentControl = true;
            this.arrowUp.TabIndex = 13;
            this.arrowUp.Text = "arrowUp";
            this.arrowUp.TextAlignLocked = false;
            this.arrowUp.TextColorKey = null;
            this.arrowUp.TextDatabaseKey = null;
            this.arrowUp.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Form;
            this.arrowUp.TextMargin = 0;
            this.arrowUp.TextOpacity = 255;
            this.arrowUp.TextTrimming = System.Drawing.StringTrimming.Word;
            this.arrowUp.TextUseParentText = false;
            this.arrowUp.Trimming = System.Drawing.StringTrimming.Word;
            this.arrowUp.Visible = false;
            this.arrowUp.Click += new System.EventHandler(this.arrowUp_Click);
            // 
            // arrowDown
            // 
            this.arrowDown.DatabaseKey = "TN8ImageCellXL.QuantityDown";
            this.arrowDown.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Form;
            this.arrowDown.Hilighted = false;
            this.arrowDown.IdentifierForControl = null;
            this.arrowDown.Location = new System.Drawing.Point(1665, 582);
            this.arrowDown.Name = "arrowDown";
            this.arrowDown.SecureLogging = false;
            this.arrowDown.Size = new System.Drawing.Size(55, 46);
            this.arrowDown.StaticContentControl = true;
            this.arrowDown.TabIndex = 12;
            this.arrowDown.Text = "arrowDown";
            this.arrowDown.TextAlignLocked = false;
            this.arrowDown.TextColorKey = null;
            this.arrowDown.TextDatabaseKey = null;
            this.arrowDown.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Form;
            this.arrowDown.TextMargin = 0;
            this.arrowDown.TextOpacity = 255;
            this.arrowDown.TextTrimming = System.Drawing.StringTrimming.Word;
            this.arrowDown.TextUseParentText = false;
            this.arrowDown.Trimming = System.Drawing.StringTrimming.Word;
            this.arrowDown.Visible = false;
            this.arrowDown.Click += new System.EventHandler(this.arrowDown_Click);
            // 
            // calendarQty
            // 
            this.calendarQty.CaretBackgroundColor = System.Drawing.Color.White;
            this.calendarQty.CaretColor = System.Drawing.Color.Black;
            this.calendarQty.CaretHeight = 20;
            this.calendarQty.CaretPosition = 0;
            this.calendarQty.CaretWidth = 2;
            this.calendarQty.DatabaseKey = "TN8ImageCellXL.QuantityFieldBackground";
            this.calendarQty.ForeColor = System.Drawing.Color.White;
            this.calendarQty.Location = new System.Drawing.Point(1667, 553);
            this.calendarQty.Name = "calendarQty";
            this.calendarQty.Size = new System.Drawing.Size(53, 26);
            this.calendarQty.SpaceWidth = 6;
            this.calendarQty.TabIndex = 15;
            this.calendarQty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.calendarQty.TextAlignLocked = false;
            this.calendarQty.TextColorKey = "Common.Color.Blue";
            this.calendarQty.TextDatabaseKey = null;
            this.calendarQty.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Body;
            this.calendarQty.TextMargin = 5;
            this.calendarQty.TextOpacity = 255;
            this.calendarQty.TextTrimming = System.Drawing.StringTrimming.Word;
            this.calendarQty.TextUseParentText = true;
            this.calendarQty.Visible = false;
            // 
            // calendarQtyLabel
            // 
            this.calendarQtyLabel.DatabaseKey = "FormViewMonths.Calendar";
            this.calendarQtyLabel.Font = new System.Drawing.Font("Arial", 10F);
            this.calendarQtyLabel.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Footer;
            this.calendarQtyLabel.ForeColor = System.Drawing.Color.White;
            this.calendarQtyLabel.IdentifierForControl = null;
            this.calendarQtyLabel.Location = new System.Drawing.Point(1633, 631);
            this.calendarQtyLabel.Name = "calendarQtyLabel";
            this.calendarQtyLabel.Size = new System.Drawing.Size(129, 47);
            this.calendarQtyLabel.StaticContentControl = true;
            this.calendarQtyLabel.TabIndex = 19;
            this.calendarQtyLabel.Text = "calendarQtyLabel";
            this.calendarQtyLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.calendarQtyLabel.TextAlignLocked = false;
            this.calendarQtyLabel.TextColorKey = "Dialog.ButtonText";
            this.calendarQtyLabel.TextDatabaseKey = "FormViewMonths.Calendar";
            this.calendarQtyLabel.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Footer;
            this.calendarQtyLabel.TextMargin = 0;
            this.calendarQtyLabel.TextOpacity = 255;
            this.calendarQtyLabel.TextTrimming = System.Drawing.StringTrimming.Word;
            this.calendarQtyLabel.TextUseParentText = true;
            this.calendarQtyLabel.Trimming = System.Drawing.StringTrimming.Word;
            this.calendarQtyLabel.Visible = false;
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
            // errorLabel
            // 
            this.errorLabel.DatabaseKey = "FormCreatives.NO_BORDERS_AVAILABLE";
            this.errorLabel.Font = new System.Drawing.Font("Arial", 10F);
            this.errorLabel.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Body;
            this.errorLabel.ForeColor = System.Drawing.Color.White;
            this.errorLabel.IdentifierForControl = null;
            this.errorLabel.Location = new System.Drawing.Point(344, 525);
            this.errorLabel.Name = "errorLabel";
            this.errorLabel.Size = new System.Drawing.Size(900, 59);
            this.errorLabel.StaticContentControl = true;
            this.errorLabel.TabIndex = 8;
            this.errorLabel.Text = "There are no borders available.";
            this.errorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.errorLabel.TextAlignLocked = false;
            this.errorLabel.TextColorKey = null;
            this.errorLabel.TextDatabaseKey = "FormCreatives.NO_BORDERS_AVAILABLE";
            this.errorLabel.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Body;
            this.errorLabel.TextMargin = 0;
            this.errorLabel.TextOpacity = 255;
            this.errorLabel.TextTrimming = System.Drawing.StringTrimming.Word;
            this.errorLabel.TextUseParentText = true;
            this.errorLabel.Trimming = System.Drawing.StringTrimming.Word;
            // 
            // viewLabel
            // 
            this.viewLabel.DatabaseKey = "FormViewMonths.CalendarView";
            this.viewLabel.Font = new System.Drawing.Font("Arial", 10F);
            this.viewLabel.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Title;
            this.viewLabel.ForeColor = System.Drawing.Color.White;
            this.viewLabel.IdentifierForControl = null;
            this.viewLabel.Location = new System.Drawing.Point(1520, 242);
            this.viewLabel.Name = "viewLabel";
            this.viewLabel.Size = new System.Drawing.Size(350, 28);
            this.viewLabel.StaticContentControl = true;
            this.viewLabel.TabIndex = 7;
            this.viewLabel.Text = "label";
            this.viewLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.viewLabel.TextAlignLocked = false;
            this.viewLabel.TextColorKey = "";
            this.viewLabel.TextDatabaseKey = "FormViewMonths.CalendarView";
            this.viewLabel.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Title;
            this.viewLabel.TextMargin = 0;
            this.viewLabel.TextOpacity = 255;
            this.viewLabel.TextTrimming = System.Drawing.StringTrimming.Word;
            this.viewLabel.TextUseParentText = true;
            this.viewLabel.Trimming = System.Drawing.StringTrimming.Word;
            // 
            // imageBoxSelectionBox1
            // 
            this.imageBoxSelectionBox1.DatabaseKey = "TN6ImageCell.UnSelectedIcon";
            this.imageBoxSelectionBox1.IdentifierForControl = "TN6ImageCell.UnSelectedIcon";
            this.imageBoxSelectionBox1.Location = new System.Drawing.Point(114, 118);
            this.imageBoxSelectionBox1.Name = "imageBoxSelectionBox1";
            this.imageBoxSelectionBox1.Size = new System.Drawing.Size(22, 21);
            this.imageBoxSelectionBox1.StaticContentControl = false;
            this.imageBoxSelectionBox1.TabIndex = 25;
            this.imageBoxSelectionBox1.Visible = false;
            // 
            // imageBoxSelectionBox2
            // 
            this.imageBoxSelectionBox2.DatabaseKey = "TN6ImageCell.UnSelectedIcon";
            this.imageBoxSelectionBox2.IdentifierForControl = "TN6ImageCell.UnSelectedIcon";
            this.imageBoxSelectionBox2.Location = new System.Drawing.Point(436, 117);
            this.imageBoxSelectionBox2.Name = "imageBoxSelectionBox2";
            this.imageBoxSelectionBox2.Size = new System.Drawing.Size(22, 21);
            this.imageBoxSelectionBox2.StaticContentControl = false;
            this.imageBoxSelectionBox2.TabIndex = 26;
            this.imageBoxSelectionBox2.Visible = false;
            // 
            // imageBoxSelectionBox3
            // 
            this.imageBoxSelectionBox3.DatabaseKey = "TN6ImageCell.UnSelectedIcon";
            this.imageBoxSelectionBox3.IdentifierForControl = "TN6ImageCell.UnSelectedIcon";
            this.imageBoxSelectionBox3.Location = new System.Drawing.Point(757, 118);
            this.imageBoxSelectionBox3.Name = "imageBoxSelectionBox3";
            this.imageBoxSelectionBox3.Size = new System.Drawing.Size(22, 21);
            this.imageBoxSelectionBox3.StaticContentControl = false;
            this.imageBoxSelectionBox3.TabIndex = 27;
            this.imageBoxSelectionBox3.Visible = false;
            // 
            // imageBoxSelectionBox4
            // 
            this.imageBoxSelectionBox4.DatabaseKey = "TN6ImageCell.UnSelectedIcon";
            this.imageBoxSelectionBox4.IdentifierForControl = "TN6ImageCell.UnSelectedIcon";
            this.imageBoxSelectionBox4.Location = new System.Drawing.Point(1079, 118);
            this.imageBoxSelectionBox4.Name = "imageBoxSelectionBox4";
            this.imageBoxSelectionBox4.Size = new System.Drawing.Size(22, 21);
            this.imageBoxSelectionBox4.StaticContentControl = false;
            this.imageBoxSelectionBox4.TabIndex = 28;
            this.imageBoxSelectionBox4.Visible = false;
            // 
            // imageBoxSelectionBox5
            // 
            this.imageBoxSelectionBox5.DatabaseKey = "TN6ImageCell.UnSelectedIcon";
            this.imageBoxSelectionBox5.IdentifierForControl = "TN6ImageCell.UnSelectedIcon";
            this.imageBoxSelectionBox5.Location = new System.Drawing.Point(113, 404);
            this.imageBoxSelectionBox5.Name = "imageBoxSelectionBox5";
            this.imageBoxSelectionBox5.Size = new System.Drawing.Size(22, 21);
            this.imageBoxSelectionBox5.StaticContentControl = false;
            this.imageBoxSelectionBox5.TabIndex = 29;
            this.imageBoxSelectionBox5.Visible = false;
            // 
            // imageBoxSelectionBox6
            // 
            this.imageBoxSelectionBox6.DatabaseKey = "TN6ImageCell.UnSelectedIcon";
            this.imageBoxSelectionBox6.IdentifierForControl = "TN6ImageCell.UnSelectedIcon";
            this.imageBoxSelectionBox6.Location = new System.Drawing.Point(435, 403);
            this.imageBoxSelectionBox6.Name = "imageBoxSelectionBox6";
            this.imageBoxSelectionBox6.Size = new System.Drawing.Size(22, 21);
            this.imageBoxSelectionBox6.StaticContentControl = false;
            this.imageBoxSelectionBox6.TabIndex = 30;
            this.imageBoxSelectionBox6.Visible = false;
            // 
            // imageBoxSelectionBox7
            // 
            this.imageBoxSelectionBox7.DatabaseKey = "TN6ImageCell.UnSelectedIcon";
            this.imageBoxSelectionBox7.IdentifierForControl = "TN6ImageCell.UnSelectedIcon";
            this.imageBoxSelectionBox7.Location = new System.Drawing.Point(757, 403);
            this.imageBoxSelectionBox7.Name = "imageBoxSelectionBox7";
            this.imageBoxSelectionBox7.Size = new System.Drawing.Size(22, 21);
            this.imageBoxSelectionBox7.StaticContentControl = false;
            this.imageBoxSelectionBox7.TabIndex = 31;
            this.imageBoxSelectionBox7.Visible = false;
            // 
            // imageBoxSelectionBox8
            // 
            this.imageBoxSelectionBox8.DatabaseKey = "TN6ImageCell.UnSelectedIcon";
            this.imageBoxSelectionBox8.IdentifierForControl = "TN6ImageCell.UnSelectedIcon";
            this.imageBoxSelectionBox8.Location = new System.Drawing.Point(1078, 404);
            this.imageBoxSelectionBox8.Name = "imageBoxSelectionBox8";
            this.imageBoxSelectionBox8.Size = new System.Drawing.Size(22, 21);
            this.imageBoxSelectionBox8.StaticContentControl = false;
            this.imageBoxSelectionBox8.TabIndex = 32;
            this.imageBoxSelectionBox8.Visible = false;
            // 
            // imageBoxSelectionBox9
            // 
            this.imageBoxSelectionBox9.DatabaseKey = "TN6ImageCell.UnSelectedIcon";
            this.imageBoxSelectionBox9.IdentifierForControl = "TN6ImageCell.UnSelectedIcon";
            this.imageBoxSelectionBox9.Location = new System.Drawing.Point(114, 689);
            this.imageBoxSelectionBox9.Name = "imageBoxSelectionBox9";
            this.imageBoxSelectionBox9.Size = new System.Drawing.Size(22, 21);
            this.imageBoxSelectionBox9.StaticContentControl = false;
            this.imageBoxSelectionBox9.TabIndex = 33;
            this.imageBoxSelectionBox9.Visible = false;
            // 
            // imageBoxSelectionBox10
            // 
            this.imageBoxSelectionBox10.DatabaseKey = "TN6ImageCell.UnSelectedIcon";
            this.imageBoxSelectionBox10.IdentifierForControl = "TN6ImageCell.UnSelectedIcon";
            this.imageBoxSelectionBox10.Location = new System.Drawing.Point(436, 688);
            this.imageBoxSelectionBox10.Name = "imageBoxSelectionBox10";
            this.imageBoxSelectionBox10.Size = new System.Drawing.Size(22, 21);
            this.imageBoxSelectionBox10.StaticContentControl = false;
            this.imageBoxSelectionBox10.TabIndex = 34;
            this.imageBoxSelectionBox10.Visible = false;
            // 
            // imageBoxSelectionBox11
            // 
            this.imageBoxSelectionBox11.DatabaseKey = "TN6ImageCell.UnSelectedIcon";
            this.imageBoxSelectionBox11.IdentifierForControl = "TN6ImageCell.UnSelectedIcon";
            this.imageBoxSelectionBox11.Location = new System.Drawing.Point(757, 689);
            this.imageBoxSelectionBox11.Name = "imageBoxSelectionBox11";
            this.imageBoxSelectionBox11.Size = new System.Drawing.Size(22, 21);
            this.imageBoxSelectionBox11.StaticContentControl = false;
            this.imageBoxSelectionBox11.TabIndex = 35;
            this.imageBoxSelectionBox11.Visible = false;
            // 
            // imageBoxSelectionBox12
            // 
            this.imageBoxSelectionBox12.DatabaseKey = "TN6ImageCell.UnSelectedIcon";
            this.imageBoxSelectionBox12.IdentifierForControl = "TN6ImageCell.UnSelectedIcon";
            this.imageBoxSelectionBox12.Location = new System.Drawing.Point(1080, 689);
            this.imageBoxSelectionBox12.Name = "imageBoxSelectionBox12";
            this.imageBoxSelectionBox12.Size = new System.Drawing.Size(22, 21);
            this.imageBoxSelectionBox12.StaticContentControl = false;
            this.imageBoxSelectionBox12.TabIndex = 36;
            this.imageBoxSelectionBox12.Visible = false;
            // 
            // panelLine1
            // 
            this.panelLine1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(58)))), ((int)(((byte)(58)))));
            this.panelLine1.Location = new System.Drawing.Point(1489, 770);
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(421, 1);
            this.panelLine1.TabIndex = 122;
            this.panelLine1.TabStop = false;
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
            this.trackBar.Size = new System.Drawing.Size(1239, 44);
            this.trackBar.StaticContentControl = true;
            this.trackBar.TabIndex = 123;
            this.trackBar.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Form;
            this.trackBar.Value = 100;
            this.trackBar.ValueModified += new System.EventHandler(this.trackBar_ValueModified);
            this.trackBar.PositionTextNeeded += new Velneto.RetailPlatform.Gui.WinForm.KioskTrackBar.StringRequest(this.trackBar_PositionTextNeeded);
            this.trackBar.Click += new System.EventHandler(this.trackBar_Click);
            // 
            // view12BtnLabel
            // 
            this.view12BtnLabel.DatabaseKey = "FormViewMonths.12Months";
            this.view12BtnLabel.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.view12BtnLabel.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Title;
            this.view12BtnLabel.ForeColor = System.Drawing.Color.White;
            this.view12BtnLabel.IdentifierForControl = null;
            this.view12BtnLabel.Location = new System.Drawing.Point(1598, 313);
            this.view12BtnLabel.Name = "view12BtnLabel";
            this.view12BtnLabel.Size = new System.Drawing.Size(304, 33);
            this.view12BtnLabel.StaticContentControl = true;
            this.view12BtnLabel.TabIndex = 125;
            this.view12BtnLabel.Text = "view12BtnLabel";
            this.view12BtnLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.view12BtnLabel.TextAlignLocked = false;
            this.view12BtnLabel.TextColorKey = null;
            this.view12BtnLabel.TextDatabaseKey = "FormViewMonths.12Months";
            this.view12BtnLabel.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Title;
            this.view12BtnLabel.TextMargin = 0;
            this.view12BtnLabel.TextOpacity = 255;
            this.view12BtnLabel.TextTrimming = System.Drawing.StringTrimming.Word;
            this.view12BtnLabel.TextUseParentText = true;
            this.view12BtnLabel.Trimming = System.Drawing.StringTrimming.Word;
            // 
            // view12Btn
            // 
            this.view12Btn.Checked = true;
            this.view12Btn.DatabaseKey = "Common.Radio";
            this.view12Btn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Form;
            this.view12Btn.Hilighted = true;
            this.view12Btn.IdentifierForControl = null;
            this.view12Btn.Location = new System.Drawing.Point(1527, 298);
            this.view12Btn.Name = "view12Btn";
            this.view12Btn.SecureLogging = false;
            this.view12Btn.Size = new System.Drawing.Size(65, 65);
            this.view12Btn.StaticContentControl = true;
            this.view12Btn.TabIndex = 124;
            this.view12Btn.Text = "view12Btn";
            this.view12Btn.TextAlignLocked = false;
            this.view12Btn.TextColorKey = null;
            this.view12Btn.TextDatabaseKey = null;
            this.view12Btn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Form;
            this.view12Btn.TextMargin = 0;
            this.view12Btn.TextOpacity = 255;
            this.view12Btn.TextTrimming = System.Drawing.StringTrimming.Word;
            this.view12Btn.TextUseParentText = false;
            this.view12Btn.Trimming = System.Drawing.StringTrimming.Word;
            this.view12Btn.Click += new System.EventHandler(this.view12Btn_Click);
            // 
            // view1BtnLabel
            // 
            this.view1BtnLabel.DatabaseKey = "FormViewMonths.1Month";
            this.view1BtnLabel.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.view1BtnLabel.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Title;
            this.view1BtnLabel.ForeColor = System.Drawing.Color.White;
            this.view1BtnLabel.IdentifierForControl = null;
            this.view1BtnLabel.Location = new System.Drawing.Point(1598, 382);
            this.view1BtnLabel.Name = "view1BtnLabel";
            this.view1BtnLabel.Size = new System.Drawing.Size(304, 33);
            this.view1BtnLabel.StaticContentControl = true;
            this.view1BtnLabel.TabIndex = 127;
            this.view1BtnLabel.Text = "view1BtnLabel";
            this.view1BtnLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.view1BtnLabel.TextAlignLocked = false;
            this.view1BtnLabel.TextColorKey = null;
            this.view1BtnLabel.TextDatabaseKey = "FormViewMonths.1Month";
            this.view1BtnLabel.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Title;
            this.view1BtnLabel.TextMargin = 0;
            this.view1BtnLabel.TextOpacity = 255;
            this.view1BtnLabel.TextTrimming = System.Drawing.StringTrimming.Word;
            this.view1BtnLabel.TextUseParentText = true;
            this.view1BtnLabel.Trimming = System.Drawing.StringTrimming.Word;
            // 
            // view1Btn
            // 
            this.view1Btn.Checked = false;
            this.view1Btn.DatabaseKey = "Common.Radio";
            this.view1Btn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Form;
            this.view1Btn.Hilighted = false;
            this.view1Btn.IdentifierForControl = null;
            this.view1Btn.Location = new System.Drawing.Point(1527, 366);
            this.view1Btn.Name = "view1Btn";
            this.view1Btn.SecureLogging = false;
            this.view1Btn.Size = new System.Drawing.Size(65, 65);
            this.view1Btn.StaticContentControl = true;
            this.view1Btn.TabIndex = 126;
            this.view1Btn.Text = "view1Btn";
            this.view1Btn.TextAlignLocked = false;
            this.view1Btn.TextColorKey = null;
            this.view1Btn.TextDatabaseKey = null;
            this.view1Btn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Form;
            this.view1Btn.TextMargin = 0;
            this.view1Btn.TextOpacity = 255;
            this.view1Btn.TextTrimming = System.Drawing.StringTrimming.Word;
            this.view1Btn.TextUseParentText = false;
            this.view1Btn.Trimming = System.Drawing.StringTrimming.Word;
            this.view1Btn.Click += new System.EventHandler(this.view1Btn_Click);
            // 
            // imageCell12
            // 
            this.imageCell12.AdditionalInfoText = "label";
            this.imageCell12.AdditionalInfoVisible = true;
            this.imageCell12.BackColor = System.Drawing.Color.Black;
            this.imageCell12.BackgroundDBKey = "MonthImageCellXL.RegularBackground";
            this.imageCell12.CellSize = new System.Drawing.Size(306, 267);
            this.imageCell12.CreativeLabelColorKey = null;
            this.imageCell12.CreativeLabelDatabaseKey = null;
            this.imageCell12.ExtraCreativeDBKey = null;
            this.imageCell12.IdentifierForControl = "";
            this.imageCell12.LabelLocation = new System.Drawing.Point(12, 12);
            this.imageCell12.LabelSize = new System.Drawing.Size(190, 30);
            this.imageCell12.LocalizedCoordsLanguage = "";
            this.imageCell12.Location = new System.Drawing.Point(1070, 680);
            this.imageCell12.Name = "imageCell12";
            this.imageCell12.Size = new System.Drawing.Size(306, 267);
            this.imageCell12.StaticContentControl = false;
            this.imageCell12.TabIndex = 18;
            this.imageCell12.ViewLocation = new System.Drawing.Point(28, 9);
            this.imageCell12.ViewSize = new System.Drawing.Size(250, 250);
            this.imageCell12.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);
            // 
            // imageCell11
            // 
            this.imageCell11.AdditionalInfoText = "label";
            this.imageCell11.AdditionalInfoVisible = true;
            this.imageCell11.BackColor = System.Drawing.Color.Black;
            this.imageCell11.BackgroundDBKey = "MonthImageCellXL.RegularBackground";
            this.imageCell11.CellSize = new System.Drawing.Size(306, 267);
            this.imageCell11.CreativeLabelColorKey = null;
            this.imageCell11.CreativeLabelDatabaseKey = null;
            this.imageCell11.ExtraCreativeDBKey = null;
            this.imageCell11.IdentifierForControl = "";
            this.imageCell11.LabelLocation = new System.Drawing.Point(12, 12);
            this.imageCell11.LabelSize = new System.Drawing.Size(190, 30);
            this.imageCell11.LocalizedCoordsLanguage = "";
            this.imageCell11.Location = new System.Drawing.Point(748, 680);
            this.imageCell11.Name = "imageCell11";
            this.imageCell11.Size = new System.Drawing.Size(306, 267);
            this.imageCell11.StaticContentControl = false;
            this.imageCell11.TabIndex = 18;
            this.imageCell11.ViewLocation = new System.Drawing.Point(28, 9);
            this.imageCell11.ViewSize = new System.Drawing.Size(250, 250);
            this.imageCell11.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);
            // 
            // imageCell10
            // 
            this.imageCell10.AdditionalInfoText = "label";
            this.imageCell10.AdditionalInfoVisible = true;
            this.imageCell10.BackColor = System.Drawing.Color.Black;
            this.imageCell10.BackgroundDBKey = "MonthImageCellXL.RegularBackground";
            this.imageCell10.CellSize = new System.Drawing.Size(306, 267);
            this.imageCell10.CreativeLabelColorKey = null;
            this.imageCell10.CreativeLabelDatabaseKey = null;
            this.imageCell10.ExtraCreativeDBKey = null;
            this.imageCell10.IdentifierForControl = "";
            this.imageCell10.LabelLocation = new System.Drawing.Point(12, 12);
            this.imageCell10.LabelSize = new System.Drawing.Size(190, 30);
            this.imageCell10.LocalizedCoordsLanguage = "";
            this.imageCell10.Location = new System.Drawing.Point(426, 680);
            this.imageCell10.Name = "imageCell10";
            this.imageCell10.Size = new System.Drawing.Size(306, 267);
            this.imageCell10.StaticContentControl = false;
            this.imageCell10.TabIndex = 18;
            this.imageCell10.ViewLocation = new System.Drawing.Point(28, 9);
            this.imageCell10.ViewSize = new System.Drawing.Size(250, 250);
            this.imageCell10.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);
            // 
            // imageCell9
            // 
            this.imageCell9.AdditionalInfoText = "label";
            this.imageCell9.AdditionalInfoVisible = true;
            this.imageCell9.BackColor = System.Drawing.Color.Black;
            this.imageCell9.BackgroundDBKey = "MonthImageCellXL.RegularBackground";
            this.imageCell9.CellSize = new System.Drawing.Size(306, 267);
            this.imageCell9.CreativeLabelColorKey = null;
            this.imageCell9.CreativeLabelDatabaseKey = null;
            this.imageCell9.ExtraCreativeDBKey = null;
            this.imageCell9.IdentifierForControl = "";
            this.imageCell9.LabelLocation = new System.Drawing.Point(12, 12);
            this.imageCell9.LabelSize = new System.Drawing.Size(190, 30);
            this.imageCell9.LocalizedCoordsLanguage = "";
            this.imageCell9.Location = new System.Drawing.Point(104, 680);
            this.imageCell9.Name = "imageCell9";
            this.imageCell9.Size = new System.Drawing.Size(306, 267);
            this.imageCell9.StaticContentControl = false;
            this.imageCell9.TabIndex = 18;
            this.imageCell9.ViewLocation = new System.Drawing.Point(28, 9);
            this.imageCell9.ViewSize = new System.Drawing.Size(250, 250);
            this.imageCell9.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);
            // 
            // imageCell8
            // 
            this.imageCell8.AdditionalInfoText = "label";
            this.imageCell8.AdditionalInfoVisible = true;
            this.imageCell8.BackColor = System.Drawing.Color.Black;
            this.imageCell8.BackgroundDBKey = "MonthImageCellXL.RegularBackground";
            this.imageCell8.CellSize = new System.Drawing.Size(306, 267);
            this.imageCell8.CreativeLabelColorKey = null;
            this.imageCell8.CreativeLabelDatabaseKey = null;
            this.imageCell8.ExtraCreativeDBKey = null;
            this.imageCell8.IdentifierForControl = "";
            this.imageCell8.LabelLocation = new System.Drawing.Point(12, 12);
            this.imageCell8.LabelSize = new System.Drawing.Size(190, 30);
            this.imageCell8.LocalizedCoordsLanguage = "";
            this.imageCell8.Location = new System.Drawing.Point(1069, 395);
            this.imageCell8.Name = "imageCell8";
            this.imageCell8.Size = new System.Drawing.Size(306, 267);
            this.imageCell8.StaticContentControl = false;
            this.imageCell8.TabIndex = 18;
            this.imageCell8.ViewLocation = new System.Drawing.Point(28, 9);
            this.imageCell8.ViewSize = new System.Drawing.Size(250, 250);
            this.imageCell8.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);
            // 
            // imageCell7
            // 
            this.imageCell7.AdditionalInfoText = "label";
            this.imageCell7.AdditionalInfoVisible = true;
            this.imageCell7.BackColor = System.Drawing.Color.Black;
            this.imageCell7.BackgroundDBKey = "MonthImageCellXL.RegularBackground";
            this.imageCell7.CellSize = new System.Drawing.Size(306, 267);
            this.imageCell7.CreativeLabelColorKey = null;
            this.imageCell7.CreativeLabelDatabaseKey = null;
            this.imageCell7.ExtraCreativeDBKey = null;
            this.imageCell7.IdentifierForControl = "";
            this.imageCell7.LabelLocation = new System.Drawing.Point(12, 12);
            this.imageCell7.LabelSize = new System.Drawing.Size(190, 30);
            this.imageCell7.LocalizedCoordsLanguage = "";
            this.imageCell7.Location = new System.Drawing.Point(748, 395);
            this.imageCell7.Name = "imageCell7";
            this.imageCell7.Size = new System.Drawing.Size(306, 267);
            this.imageCell7.StaticContentControl = false;
            this.imageCell7.TabIndex = 18;
            this.imageCell7.ViewLocation = new System.Drawing.Point(28, 9);
            this.imageCell7.ViewSize = new System.Drawing.Size(250, 250);
            this.imageCell7.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);
            // 
            // imageCell6
            // 
            this.imageCell6.AdditionalInfoText = "label";
            this.imageCell6.AdditionalInfoVisible = true;
            this.imageCell6.BackColor = System.Drawing.Color.Black;
            this.imageCell6.BackgroundDBKey = "MonthImageCellXL.RegularBackground";
            this.imageCell6.CellSize = new System.Drawing.Size(306, 267);
            this.imageCell6.CreativeLabelColorKey = null;
            this.imageCell6.CreativeLabelDatabaseKey = null;
            this.imageCell6.ExtraCreativeDBKey = null;
            this.imageCell6.IdentifierForControl = "";
            this.imageCell6.LabelLocation = new System.Drawing.Point(12, 12);
            this.imageCell6.LabelSize = new System.Drawing.Size(190, 30);
            this.imageCell6.LocalizedCoordsLanguage = "";
            this.imageCell6.Location = new System.Drawing.Point(426, 395);
            this.imageCell6.Name = "imageCell6";
            this.imageCell6.Size = new System.Drawing.Size(306, 267);
            this.imageCell6.StaticContentControl = false;
            this.imageCell6.TabIndex = 18;
            this.imageCell6.ViewLocation = new System.Drawing.Point(28, 9);
            this.imageCell6.ViewSize = new System.Drawing.Size(250, 250);
            this.imageCell6.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);
            // 
            // imageCell5
            // 
            this.imageCell5.AdditionalInfoText = "label";
            this.imageCell5.AdditionalInfoVisible = true;
            this.imageCell5.BackColor = System.Drawing.Color.Black;
            this.imageCell5.BackgroundDBKey = "MonthImageCellXL.RegularBackground";
            this.imageCell5.CellSize = new System.Drawing.Size(306, 267);
            this.imageCell5.CreativeLabelColorKey = null;
            this.imageCell5.CreativeLabelDatabaseKey = null;
            this.imageCell5.ExtraCreativeDBKey = null;
            this.imageCell5.IdentifierForControl = "";
            this.imageCell5.LabelLocation = new System.Drawing.Point(12, 12);
            this.imageCell5.LabelSize = new System.Drawing.Size(190, 30);
            this.imageCell5.LocalizedCoordsLanguage = "";
            this.imageCell5.Location = new System.Drawing.Point(104, 395);
            this.imageCell5.Name = "imageCell5";
            this.imageCell5.Size = new System.Drawing.Size(306, 267);
            this.imageCell5.StaticContentControl = false;
            this.imageCell5.TabIndex = 18;
            this.imageCell5.ViewLocation = new System.Drawing.Point(28, 9);
            this.imageCell5.ViewSize = new System.Drawing.Size(250, 250);
            this.imageCell5.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);
            // 
            // imageCell4
            // 
            this.imageCell4.AdditionalInfoText = "label";
            this.imageCell4.AdditionalInfoVisible = true;
            this.imageCell4.BackColor = System.Drawing.Color.Black;
            this.imageCell4.BackgroundDBKey = "MonthImageCellXL.RegularBackground";
            this.imageCell4.CellSize = new System.Drawing.Size(306, 267);
            this.imageCell4.CreativeLabelColorKey = null;
            this.imageCell4.CreativeLabelDatabaseKey = null;
            this.imageCell4.ExtraCreativeDBKey = null;
            this.imageCell4.IdentifierForControl = "";
            this.imageCell4.LabelLocation = new System.Drawing.Point(12, 12);
            this.imageCell4.LabelSize = new System.Drawing.Size(190, 30);
            this.imageCell4.LocalizedCoordsLanguage = "";
            this.imageCell4.Location = new System.Drawing.Point(1070, 110);
            this.imageCell4.Name = "imageCell4";
            this.imageCell4.Size = new System.Drawing.Size(306, 267);
            this.imageCell4.StaticContentControl = false;
            this.imageCell4.TabIndex = 18;
            this.imageCell4.ViewLocation = new System.Drawing.Point(28, 9);
            this.imageCell4.ViewSize = new System.Drawing.Size(250, 250);
            this.imageCell4.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);
            // 
            // imageCell3
            // 
            this.imageCell3.AdditionalInfoText = "label";
            this.imageCell3.AdditionalInfoVisible = true;
            this.imageCell3.BackColor = System.Drawing.Color.Black;
            this.imageCell3.BackgroundDBKey = "MonthImageCellXL.RegularBackground";
            this.imageCell3.CellSize = new System.Drawing.Size(306, 267);
            this.imageCell3.CreativeLabelColorKey = null;
            this.imageCell3.CreativeLabelDatabaseKey = null;
            this.imageCell3.ExtraCreativeDBKey = null;
            this.imageCell3.IdentifierForControl = "";
            this.imageCell3.LabelLocation = new System.Drawing.Point(12, 12);
            this.imageCell3.LabelSize = new System.Drawing.Size(190, 30);
            this.imageCell3.LocalizedCoordsLanguage = "";
            this.imageCell3.Location = new System.Drawing.Point(748, 110);
            this.imageCell3.Name = "imageCell3";
            this.imageCell3.Size = new System.Drawing.Size(306, 267);
            this.imageCell3.StaticContentControl = false;
            this.imageCell3.TabIndex = 18;
            this.imageCell3.ViewLocation = new System.Drawing.Point(28, 9);
            this.imageCell3.ViewSize = new System.Drawing.Size(250, 250);
            this.imageCell3.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);
            // 
            // imageCell2
            // 
            this.imageCell2.AdditionalInfoText = "label";
            this.imageCell2.AdditionalInfoVisible = true;
            this.imageCell2.BackColor = System.Drawing.Color.Black;
            this.imageCell2.BackgroundDBKey = "MonthImageCellXL.RegularBackground";
            this.imageCell2.CellSize = new System.Drawing.Size(306, 267);
            this.imageCell2.CreativeLabelColorKey = null;
            this.imageCell2.CreativeLabelDatabaseKey = null;
            this.imageCell2.ExtraCreativeDBKey = null;
            this.imageCell2.IdentifierForControl = "";
            this.imageCell2.LabelLocation = new System.Drawing.Point(12, 12);
            this.imageCell2.LabelSize = new System.Drawing.Size(190, 30);
            this.imageCell2.LocalizedCoordsLanguage = "";
            this.imageCell2.Location = new System.Drawing.Point(426, 110);
            this.imageCell2.Name = "imageCell2";
            this.imageCell2.Size = new System.Drawing.Size(306, 267);
            this.imageCell2.StaticContentControl = false;
            this.imageCell2.TabIndex = 18;
            this.imageCell2.ViewLocation = new System.Drawing.Point(28, 9);
            this.imageCell2.ViewSize = new System.Drawing.Size(250, 250);
            this.imageCell2.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);
            // 
            // imageCell1
            // 
            this.imageCell1.AdditionalInfoText = "label";
            this.imageCell1.AdditionalInfoVisible = true;
            this.imageCell1.BackColor = System.Drawing.Color.Black;
            this.imageCell1.BackgroundDBKey = "MonthImageCellXL.RegularBackground";
            this.imageCell1.CellSize = new System.Drawing.Size(306, 267);
            this.imageCell1.CreativeLabelColorKey = null;
            this.imageCell1.CreativeLabelDatabaseKey = null;
            this.imageCell1.ExtraCreativeDBKey = null;
            this.imageCell1.IdentifierForControl = "";
            this.imageCell1.LabelLocation = new System.Drawing.Point(12, 12);
            this.imageCell1.LabelSize = new System.Drawing.Size(190, 30);
            this.imageCell1.LocalizedCoordsLanguage = "";
            this.imageCell1.Location = new System.Drawing.Point(104, 110);
            this.imageCell1.Name = "imageCell1";
            this.imageCell1.Size = new System.Drawing.Size(306, 267);
            this.imageCell1.StaticContentControl = false;
            this.imageCell1.TabIndex = 18;
            this.imageCell1.ViewLocation = new System.Drawing.Point(28, 9);
            this.imageCell1.ViewSize = new System.Drawing.Size(250, 250);
            this.imageCell1.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);
            // 
            // imageCellBig
            // 
            this.imageCellBig.AdditionalInfoText = "label";
            this.imageCellBig.AdditionalInfoVisible = true;
            this.imageCellBig.BackColor = System.Drawing.Color.Black;
            this.imageCellBig.BackgroundDBKey = "TN1ImageCell.RegularBackground";
            this.imageCellBig.CellSize = new System.Drawing.Size(795, 795);
            this.imageCellBig.CreativeLabelColorKey = null;
            this.imageCellBig.CreativeLabelDatabaseKey = null;
            this.imageCellBig.ExtraCreativeDBKey = null;
            this.imageCellBig.IdentifierForControl = "imageCellBig";
            this.imageCellBig.LabelLocation = new System.Drawing.Point(12, 12);
            this.imageCellBig.LabelSize = new System.Drawing.Size(190, 30);
            this.imageCellBig.LocalizedCoordsLanguage = "";
            this.imageCellBig.Location = new System.Drawing.Point(345, 165);
            this.imageCellBig.Name = "imageCellBig";
            this.imageCellBig.Size = new System.Drawing.Size(795, 795);
            this.imageCellBig.StaticContentControl = false;
            this.imageCellBig.TabIndex = 18;
            this.imageCellBig.ViewLocation = new System.Drawing.Point(39, 39);
            this.imageCellBig.ViewSize = new System.Drawing.Size(717, 717);
            this.imageCellBig.Visible = false;
            this.imageCellBig.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);
            // 
            // disclaimerLabel
            // 
            this.disclaimerLabel.DatabaseKey = "DuplexDesktopCalendarViews.Disclaimer";
            this.disclaimerLabel.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.disclaimerLabel.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Title;
            this.disclaimerLabel.ForeColor = System.Drawing.Color.White;
            this.disclaimerLabel.IdentifierForControl = null;
            this.disclaimerLabel.Location = new System.Drawing.Point(1520, 782);
            this.disclaimerLabel.Name = "disclaimerLabel";
            this.disclaimerLabel.Size = new System.Drawing.Size(370, 105);
            this.disclaimerLabel.StaticContentControl = true;
            this.disclaimerLabel.TabIndex = 128;
            this.disclaimerLabel.Text = "disclaimerLabel";
            this.disclaimerLabel.TextAlignLocked = false;
            this.disclaimerLabel.TextColorKey = null;
            this.disclaimerLabel.TextDatabaseKey = "DuplexDesktopCalendarViews.Disclaimer";
            this.disclaimerLabel.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Title;
            this.disclaimerLabel.TextMargin = 0;
            this.disclaimerLabel.TextOpacity = 255;
            this.disclaimerLabel.TextTrimming = System.Drawing.StringTrimming.Word;
            this.disclaimerLabel.TextUseParentText = true;
            this.disclaimerLabel.Trimming = System.Drawing.StringTrimming.Word;
            // 
            // FormViewDuplexDesktopCalendarMonthsXL
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1920, 1080);
            this.Controls.Add(this.disclaimerLabel);
            this.Controls.Add(this.view1BtnLabel);
            this.Controls.Add(this.view1Btn);
            this.Controls.Add(this.view12BtnLabel);
            this.Controls.Add(this.view12Btn);
            this.Controls.Add(this.trackBar);
            this.Controls.Add(this.imageBoxSelectionBox12);
            this.Controls.Add(this.imageBoxSelectionBox11);
            this.Controls.Add(this.imageBoxSelectionBox10);
            this.Controls.Add(this.imageBoxSelectionBox8);
            this.Controls.Add(this.imageBoxSelectionBox7);
            this.Controls.Add(this.imageBoxSelectionBox6);
            this.Controls.Add(this.imageBoxSelectionBox9);
            this.Controls.Add(this.imageBoxSelectionBox5);
            this.Controls.Add(this.imageBoxSelectionBox4);
            this.Controls.Add(this.imageBoxSelectionBox3);
            this.Controls.Add(this.imageBoxSelectionBox2);
            this.Controls.Add(this.imageBoxSelectionBox1);
            this.Controls.Add(this.panelLine1);
            this.Controls.Add(this.errorLabel);
            this.Controls.Add(this.imageCell12);
            this.Controls.Add(this.imageCell11);
            this.Controls.Add(this.imageCell10);
            this.Controls.Add(this.imageCell9);
            this.Controls.Add(this.orderFields);
            this.Controls.Add(this.imageCell8);
            this.Controls.Add(this.imageCell7);
            this.Controls.Add(this.imageCell6);
            this.Controls.Add(this.imageCell5);
            this.Controls.Add(this.imageCell4);
            this.Controls.Add(this.imageCell3);
            this.Controls.Add(this.imageCell2);
            this.Controls.Add(this.imageCell1);
            this.Controls.Add(this.viewLabel);
            this.Controls.Add(this.calendarQty);
            this.Controls.Add(this.calendarQtyLabel);
            this.Controls.Add(this.arrowUp);
            this.Controls.Add(this.arrowDown);
            this.Controls.Add(this.arrowNext);
            this.Controls.Add(this.arrowPrev);
            this.Controls.Add(this.imageCellBig);
            this.MessageTextKey = "FormViewMonths.Message";
            this.Name = "FormViewDuplexDesktopCalendarMonthsXL";
            this.ShowInTaskbar = false;
            this.Text = "FormViewDuplexDesktopCalendarMonthsXL";
            this.Controls.SetChildIndex(this.imageCellBig, 0);
            this.Controls.SetChildIndex(this.arrowPrev, 0);
            this.Controls.SetChildIndex(this.arrowNext, 0);
            this.Controls.SetChildIndex(this.arrowDown, 0);
            this.Controls.SetChildIndex(this.arrowUp, 0);
            this.Controls.SetChildIndex(this.calendarQtyLabel, 0);
            this.Controls.SetChildIndex(this.calendarQty, 0);
            this.Controls.SetChildIndex(this.viewLabel, 0);
            this.Controls.SetChildIndex(this.imageCell1, 0);
            this.Controls.SetChildIndex(this.imageCell2, 0);
            this.Controls.SetChildIndex(this.imageCell3, 0);
            this.Controls.SetChildIndex(this.imageCell4, 0);
            this.Controls.SetChildIndex(this.imageCell5, 0);
            this.Controls.SetChildIndex(this.imageCell6, 0);
            this.Controls.SetChildIndex(this.imageCell7, 0);
            this.Controls.SetChildIndex(this.imageCell8, 0);
            this.Controls.SetChildIndex(this.orderFields, 0);
            this.Controls.SetChildIndex(this.imageCell9, 0);
            this.Controls.SetChildIndex(this.imageCell10, 0);
            this.Controls.SetChildIndex(this.imageCell11, 0);
            this.Controls.SetChildIndex(this.imageCell12, 0);
            this.Controls.SetChildIndex(this.errorLabel, 0);
            this.Controls.SetChildIndex(this.panelLine1, 0);
            this.Controls.SetChildIndex(this.imageBoxSelectionBox1, 0);
            this.Controls.SetChildIndex(this.imageBoxSelectionBox2, 0);
            this.Controls.SetChildIndex(this.imageBoxSelectionBox3, 0);
            this.Controls.SetChildIndex(this.imageBoxSelectionBox4, 0);
            this.Controls.SetChildIndex(this.imageBoxSelectionBox5, 0);
            this.Controls.SetChildIndex(this.imageBoxSelectionBox9, 0);
            this.Controls.SetChildIndex(this.imageBoxSelectionBox6, 0);
            this.Controls.SetChildIndex(this.imageBoxSelectionBox7, 0);
            this.Controls.SetChildIndex(this.imageBoxSelectionBox8, 0);
            this.Controls.SetChildIndex(this.imageBoxSelectionBox10, 0);
            this.Controls.SetChildIndex(this.imageBoxSelectionBox11, 0);
            this.Controls.SetChildIndex(this.imageBoxSelectionBox12, 0);
            this.Controls.SetChildIndex(this.trackBar, 0);
            this.Controls.SetChildIndex(this.view12Btn, 0);
            this.Controls.SetChildIndex(this.view12BtnLabel, 0);
            this.Controls.SetChildIndex(this.view1Btn, 0);
            this.Controls.SetChildIndex(this.view1BtnLabel, 0);
            this.Controls.SetChildIndex(this.disclaimerLabel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelLine1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region base class overrides

        override public void KioskViewActivated()
        {
            _formActive = true;

            StartCheckingForMediaGone();

            // The message key is read from the navigator on every activation and replaces the one
            // set in InitializeComponent; when the attribute is missing the key is empty.
            base.MessageTextKey = _viewSettings.Navigator.GetAttribute("MessageTextKey", "");

            // Checks if the Navigator call for the form has a "ShowMultiUpPanel" attribute
            // If the attribute value is 'true', a create multi-up panel should be enabled, false otherwise.
            if (_viewSettings.Navigator.GetAttribute("ShowMultiUpPanel", "").ToLower().Equals("true"))
            {
                _showMultiUpPanel = true;
            }

            // Checks if the Navigator call for the form has a "ShowQtyPanel" attribute
            // If the attribute value is 'true', the quantity panel should be enabled, false otherwise.
            if (_viewSettings.Navigator.GetAttribute("ShowQtyPanel", "").ToLower().Equals("true"))
            {
                _showQtyPanel = true;
            }

            if (_showMultiUpPanel)
            {
                // enable the multi-up panel
                view1Btn.Visible = true;
                view1BtnLabel.Visible = true;
                view12Btn.Visible = true;
                view12BtnLabel.Visible = true;
            }
            else
            {
                view1Btn.Visible = false;
                view1BtnLabel.Visible = false;
                view12Btn.Visible = false;
                view12BtnLabel.Visible = false;
                viewLabel.Visible = false;
            }

            // In preview, every activation goes back to twelve-up view at the first page, because
            // _page is set to -1 below. In review mode the previous view and page are kept.
            if (_modePreview)
            {
                view12Btn.Checked = true;
                view12Btn.Update();
                view1Btn.Checked = false;
                view1Btn.Update();
                // Thumbnail size and page size are set before EnteringForm so the creative list is
                // built with them.
                MyController.ThumbnailSize = 190;
                _imageCellCount = ImageCellCount;
                imageCellBig.Visible = false;
                for (int i = 0; i < _imageCellCount; i++)
                {
                    _imageCells[i].Visible = true;
                }
                _page = -1;
            }

            // prepare image selection boxes; always hide on load (applicable for matted borders)
            for (int i = 0; i < ImageCellCount; i++)
            {
                _imageCellSelections[i].Visible = false;
            }

			MyController.MediaState = _MediaState;

			// set the number of thumbs visible on a page, after the thumbnail size
			// so that it applies when the creative list is created
			MyController.ThumbsPerPage(ThumbsPerPage());

            if (!_modePreview)
            {
                // Review mode must be switched on before EnteringForm, which reads it.
                MyController.ReviewMode();
            }
            MyController.EnteringForm();
			
            if (_showQtyPanel)
            {
                // Max number of prints for this order
                _maxQty = MyController.MaximumPrintCount;
                if (_maxQty < 0)
                {
                    // A negative limit means no limit from the controller; 999 caps the quantity
                    // arrows.
                    _maxQty =999;
                }
                else
                {
                    // Number of calendars per set 
                    int totalCreativeCount = MyController.NumberOfCreatives(0) - 1;
                    // One creative is left out of the per-set count. With one creative or none the
                    // divisor would be zero or negative, so it is raised to 1. Example: a limit of
                    // 50 with 13 creatives gives 12 per set, and with 14 prints ordered, (50 - 14)
                    // / 12 = 3 sets by integer division.
                    if (totalCreativeCount <= 0)
                    {
                        totalCreativeCount = 1;
                    }
                    // Biggest number of sets we could make given the current prints count and the max allowed prints
                    _maxQty = (_maxQty - MyController.PrintsOrdered) / totalCreativeCount;
                    // Even with no room left, ordering one calendar stays possible so the quantity
                    // never drops below the starting value.
                    if (_maxQty <= 0)
                    {
                        _maxQty = 1;
                    }
                }

                arrowUp.Visible = true;
                arrowDown.Visible = true;
                calendarQty.Visible = true;
                arrowUp.BringToFront();
                arrowDown.BringToFront();
                calendarQty.BringToFront();
                
                calendarQtyLabel.Visible = true;
                calendarQtyLabel.BringToFront();

                // Writes the quantity into the field and sends it to the controller, so the
                // controller's quantity and the order total match _calQty on every activation.
                UpdateQuantityControl();
            }
            else
            {
                arrowUp.Visible = false;
                arrowDown.Visible = false;
                calendarQty.Visible = false;
                calendarQtyLabel.Visible = false;
            }

			// Removing first keeps the handler from being added twice when the form is activated
			// again.
			MyController.ThumbnailReady -= new FSSThumbNailReadyHandler(MyController_ThumbnailReady);
			MyController.ThumbnailReady += new FSSThumbNailReadyHandler(MyController_ThumbnailReady);

			// A page left from an earlier visit is reused; _page is then reset to -1 so ShowPage
			// does not skip the redraw because the number matches.
			int pageNumber = (_page == -1) ? 0 : _page;
			_page = -1;
			ForceShowPage(pageNumber);
		}

		/// <summary>
		/// Previous and Start Over are offered only in review mode.
		/// </summary>
		public override bool PreviousVisible
		{
			get
			{
				return !_modePreview;
			}
		}

		public override bool StartOverVisible
		{
			get
			{
				return !_modePreview;
			}
		}

        #endregion

		#region IKioskActionSettings implementation

		public bool ActionVisible
		{
			get { return true; }
		}

		public string ActionGraphicKey
		{
			get { return "Navigate.Action.Done"; }
		}

		public string ActionTextKey
		{
			get { return "FormBatchSelectTN.ActionLabel"; }
		}

        #endregion


        /// <summary>
        /// The null check covers the as-cast in MyController. Passing -1 marks the Done action,
        /// while a month touch passes the cell's creative index.
        /// </summary>
        public override void HandleAction()
		{
			if (MyController != null)
			{
				_formActive = false;
				Unhook();
				MyController.HandleAction(-1, false);
			}
		}

        /// <summary>
        /// Every exit follows the same order: clear _formActive, unhook the thumbnail handler, then
        /// delegate. After that, late thumbnails cannot redraw cells on a form that is no longer
        /// showing.
        /// </summary>
        public override void HandlePrevious()
        {
			_formActive = false;
			Unhook();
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
		
        /// <summary>
        /// CellIndex is the absolute creative index set in ShowPage, so the controller gets the
        /// same month whichever view the cell belongs to.
        /// </summary>
        private void imageCell_ImageCellTouched(object sender, EventArgs e)
        {
			CreativeThumbXL chosenThumb = sender as CreativeThumbXL;
			if (chosenThumb == null )
				return;

            // Preview is view-only; only review mode opens a month for editing.
            if (_modePreview)
            {
                return;
            }

            // Audio is stopped before control passes to the controller.
            AudioHelper.ActiveAudiosStopAll();

            // The thumbnail handler is detached before handing control to the controller, so no
            // late thumbnails reach this form after it is left.
            Unhook();
			MyController.HandleAction(chosenThumb.CellIndex, false);
		}

		/// <summary>
		/// The result depends only on view1Btn.Checked, so the view handlers flip the buttons
		/// before they call this.
		/// </summary>
		private int ThumbsPerPage()
		{
			int thumbsPerPage = ImageCellCount;
			if (view1Btn.Checked)
			{
				thumbsPerPage = 1;
			}

			return thumbsPerPage;
		}

		/// <summary>
		/// The controller is asked for the count on every read, and ShowPage reads this several
		/// times, so each read reflects the current count.
		/// </summary>
		private int LastPage
		{
			get
			{
				// Ceiling division, zero-based. Example: 13 creatives in twelve-up gives 2 pages,
				// so LastPage is 1; in single view it is 12. With no creatives it is -1.
				int count = MyController.NumberOfCreatives(0);
				int page = count / _imageCellCount;
				if (count > page*_imageCellCount)
				{
					page++;
				}
				return page - 1;
			}
		}

		private void ForceShowPage(int page)
		{
			// Resetting _page defeats the same-page early return in ShowPage, forcing a full
			// redraw after a view or count change.
			this._page = -1;

			// Kept in _creativeCount; ShowPage counts again for itself.
			_creativeCount = MyController.NumberOfCreatives(0);

			// Disable page control action when there are fewer images than cells
			if (_creativeCount >= _imageCellCount)
			{
				m_PageWrappingEnabled = true;
			}
			else
			{
				m_PageWrappingEnabled = false;
			}

			// Example: 5 creatives in twelve-up view hide both arrows, while in single view any
			// count of one or more shows them.
			arrowPrev.Visible = m_PageWrappingEnabled;
			arrowNext.Visible = m_PageWrappingEnabled;

			ShowPage(page);
		}

		
		private void ShowPage(int page)
		{
            // Repeated requests for the page already shown, such as a track bar echo, do nothing,
            // so the controller is not asked to reload thumbnails.
            if (_page == page)
            {
                return;
            }
			this._page = page;
			// Recorded here only; the cells get their indices from the same product in the loop
			// below.
			_initialImage = _page*_imageCellCount;

			// The arrows are disabled at the ends even though their handlers wrap around.
			arrowNext.Enabled = (_page < LastPage);
			arrowPrev.Enabled = (_page > 0);

			// Disable the track bar when there is only one page, or none
			if (LastPage > 0)
			{
				trackBar.Enabled = true;
				trackBar.Minimum = 0;
				trackBar.Maximum = LastPage;
				// _page is assigned above this, so if setting Value raises ValueModified, the
				// nested ShowPage call returns at the same-page check.
				trackBar.Value = page;
			}
			else
			{
				trackBar.Enabled = false;
			}
			

			int count = MyController.NumberOfCreatives(0);

            for (int i = 0; i < _imageCellCount; i++ )
			{
                CreativeThumbXL cell = null;
				// In single view every pass uses the one big cell, and _imageCellCount is 1, so
				// the loop runs once.
				if (view1Btn.Checked) 
				{
					cell = imageCellBig;
				}
				else 
				{
					cell = _imageCells[i];
				}
				cell.PleaseWaitVisible = false;
				// Example: in twelve-up view on page 1, slot 3 gets CellIndex 15; in single view
				// on page 14 the big cell gets 14.
				cell.CellIndex = _page*_imageCellCount + i;
				// Cells past the last creative are hidden; visible cells are cleared until their
				// thumbnail arrives through ThumbnailReady.
				cell.Visible = (cell.CellIndex < count);
				if (cell.Visible)
				{
                    cell.PictureVisible = false;
					cell.CreativeLabelText = "";
					cell.AdditionalInfoVisible = false;
				}
				cell.Update();
			}
			// The message label is shown only when the controller reports no creatives at all.
			if (count == 0)
			{
				errorLabel.Visible = true;
			}
			else
			{
				errorLabel.Visible = false;
			}

			// The controller is told the page only after the cells carry their new CellIndex
			// values, so thumbnails it sends can be matched to cells.
			MyController.PageChanged(page);
			Update();
		}

		private void arrowPrev_Click(object sender, EventArgs e)
		{
            int newPage;
			// Paging wraps around: back from the first page goes to the last, and the Next handler
			// does the reverse.
			if (_page == 0)
			{
                newPage = LastPage;
			}
			else
			{
                newPage = _page-1;
			}
            ShowPage(newPage);
		}

		private void arrowNext_Click(object sender, EventArgs e)
		{
            int newPage;
			if (_page == LastPage)
			{
                newPage = 0;
            }
            else
            {
                newPage = _page+1;
            }
            ShowPage(newPage);
		}
		private void arrowUp_Click(object sender, EventArgs e)
		{
			_calQty++;
			UpdateQuantityControl();
		}

		private void arrowDown_Click(object sender, EventArgs e)
		{
			_calQty--;
			UpdateQuantityControl();

		}

		private void view12Btn_Click(object sender, EventArgs e)
		{
			// A click on the view already shown does nothing, so the page is not converted twice.
			if (view12Btn.Checked && (!view1Btn.Checked))
			{
				return;
			}

			// flip view button state
			view12Btn.Checked = true;
			view12Btn.Update();
			view1Btn.Checked = false;
			view1Btn.Update();

			// view 12 selected
			MyController.ThumbnailSize = 190;
			// ThumbsPerPage reads view1Btn, so it must come after the button flip above.
			// _imageCellCount is reset before ForceShowPage because LastPage and the CellIndex
			// values use it.
			MyController.ThumbsPerPage(ThumbsPerPage());
			_imageCellCount = ImageCellCount;

			imageCellBig.Visible = false;

			for (int i = 0; i < ImageCellCount; i++)
			{
				_imageCells[i].Visible = true;
			}

			// Moving from single view to twelve-up: month 14 (page 14) becomes page 1, the page
			// that holds it.
			_page = _page/ImageCellCount;
			ForceShowPage(_page);
			return;
		}

		private void view1Btn_Click(object sender, EventArgs e)
		{
			if (view1Btn.Checked && (!view12Btn.Checked))
			{
				return;
			}

			// flip view button state
			view12Btn.Checked = false;
			view12Btn.Update();
			view1Btn.Checked = true;
			view1Btn.Update();

			// view 1 selected
			MyController.ThumbnailSize = 600;
			MyController.ThumbsPerPage(ThumbsPerPage());
			// Must be 1 before ForceShowPage runs, or LastPage and the page conversion below would
			// still count twelve creatives per page.
			_imageCellCount = 1;

			for (int i = 0; i < ImageCellCount; i++)
			{
				_imageCells[i].Visible = false;
			}

			imageCellBig.Visible = true;
			imageCellBig.BringToFront();

			// Moving to single view shows the first month of the previous twelve-up page: page 1
			// becomes page 12.
			_page = _page*ImageCellCount;
			ForceShowPage(_page);
			return;
		}

		private void MyController_ThumbnailReady(int index, System.Drawing.Image img)
		{
			// Thumbnails can arrive after the form has been left; once _formActive is cleared by a
			// navigation handler, late results are ignored.
			if (!_formActive) return;

			if (InvokeRequired)
			{
				// The controller may raise this event off the UI thread, so the call is re-posted
				// to the form's thread with the same arguments before any control is touched.
				BeginInvoke(new FSSThumbNailReadyHandler(MyController_ThumbnailReady), new object[] { index, img });
				return;
			}
			
			// Maps the controller's absolute creative index to a slot on the current page.
			// Example: twelve-up on page 1, index 14 gives cell 2; indices from other pages fall
			// outside 0..count-1 and are dropped.
			int cellIndex = index - (_page * _imageCellCount);
			if ((cellIndex < 0) || (cellIndex >= _imageCellCount))
				return;

			CreativeThumbXL cell = null;
			// In single view only cellIndex 0 passes the range check above, and the image goes to
			// the big cell.
			if (view1Btn.Checked)
			{
				cell = imageCellBig;
			}
			else
			{
			    cell = _imageCells[cellIndex];
			}
           
			cell.Picture = img;
			cell.PictureVisible = true;
			cell.PleaseWaitVisible = false;
		}

		/// <summary>
		/// Example: with _maxQty 3 and _calQty 3, the up arrow is disabled and the down arrow
		/// enabled. With _maxQty 1, both arrows are disabled.
		/// </summary>
		private void UpdateQuantityControl()
		{
			calendarQty.Text = _calQty.ToString();

			// Arrows are enabled from the bounds; _calQty stays within 1.._maxQty because a click
			// is only possible while the arrow is enabled.
			if (_calQty >= _maxQty)
			{
				arrowUp.Enabled = false;
			}
			else 
			{
				arrowUp.Enabled = true;
			}

			if (_calQty <= 1)
			{
				arrowDown.Enabled = false;
			}
			else 
			{
				arrowDown.Enabled = true;
			}
			// The controller gets every quantity change, and the total is re-read afterwards so it
			// matches the new quantity.
			MyController.UpdateQuantity(_calQty);
            if (PricingHelper.PricingEnabled)
            {
                orderFields.OrderTotal = MyController.FormattedOrderTotal;
            }
		}
		
		/// <summary>
		/// Removing a newly created delegate works because delegate equality compares the target
		/// and the method. Removing one that is not attached has no effect, so repeated calls from
		/// several exits are harmless.
		/// </summary>
		private void Unhook()
		{
			MyController.ThumbnailReady -= new FSSThumbNailReadyHandler(MyController_ThumbnailReady);
		}

		/// <summary>
		/// Builds a message window from text database keys and shows it with ShowDialog, using a
		/// single OK button.
		/// </summary>
		private void ShowNoCreativesWarning()
		{
            Velneto.RetailPlatform.Gui.WPF.KioskMessageWindowXL w = new Velneto.RetailPlatform.Gui.WPF.KioskMessageWindowXL();
			w.ButtonDatabaseKeys = "Dialog.Button.OK";
			w.LabelDatabaseKeys = "Common.OK";
			w.AutoDismissButtonIndex = 0;
			w.AutoDismissSeconds = 0;
			w.MessageDatabaseKey = "FormViewMonths.NothingSelectedWarning";
			w.BackgroundDatabaseKey = "Dialog.Background.Info";
			w.ShowDialog();
		}
		
		#region Track Bar events

		private void trackBar_Click(object sender, EventArgs e)
		{
			trackBar.KnobLocked = false;
		}

		/// <summary>
		/// Dragging the knob shows the chosen page. A value equal to the current page is ignored by
		/// ShowPage.
		/// </summary>
		private void trackBar_ValueModified(object sender, EventArgs e)
		{
			ShowPage(trackBar.Value);
		}

		/// <summary>
		/// Uses the bar's Value, not the position argument. Example: a value of 0 with LastPage 2
		/// formats as 1 and 3.
		/// </summary>
		private string trackBar_PositionTextNeeded(object sender, int position)
		{
			int value = trackBar.Value;
			if (_positionText == null)
				_positionText = MediaSupport.Instance.GetTextString("FormBatchSelectTN.ScrollPosition");
			// The format string takes the current page and the last page, counted from 1.
			return string.Format(_positionText, value + 1, LastPage + 1);
		}
		#endregion
    }
}
