/*
 * Runs the photo book theme screen. Category tabs sit on the right, four theme cells show one page
 * of themes, arrows and a track bar page through them, and a My Pictures panel offers three
 * colour-style radio buttons. On activation, KioskViewActivated gives the controller the page
 * sizes, SetInitialView builds the tabs, and page 0 is shown. ShowPage gives each cell an absolute
 * theme index and tells the controller the page. Thumbnails then return through ThumbnailReady
 * into DoThumbnailProcessing, which matches them to cells by CellIndex. The fields _page,
 * _currentCategory and _formActive carry state between these steps, and every exit path clears
 * _formActive and unhooks before the base class navigates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Velneto.PM.GUIComponents;
using Velneto.PM.Views.Preview;
using Velneto.RetailPlatform.Gui.WPF;
using Velneto.RetailPlatform.Logging;
using Microsoft.ApplicationBlocks.UIProcess;

using Velneto.RetailPlatform.Gui.WinForm;
using Velneto.RetailPlatform.Media;

namespace Velneto.PM.Views.Products
{
    /// <summary>
    /// Summary description for FormSelectThemeXL.
    /// </summary>
    public class FormSelectThemeXL : KioskFormBaseXL, IKioskViewTransition, IKioskActionSettings
    {
        /// <summary>
        /// Used two ways: as the text key for the My Pictures tab label, and as the
        /// IdentifierForControl value that tab_Click compares against to recognise that tab.
        /// </summary>
        private const string MY_PICTURES = "FormSelectTheme.MyPictures";

        #region Member Fields
        /// <summary>
        /// Resolves text keys into display strings for tab labels, theme names and the track bar
        /// position text.
        /// </summary>
        private IMediaSupport _mm = MediaSupport.Instance;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Receives warnings when a cell's image list cannot be cleared or replaced.
        /// </summary>
        private LoggingHelper _logger;		// Logging object
        /// <summary>
        /// Created on first use by MyController and then reused, so debug mode always works with
        /// the same instance.
        /// </summary>
        private DummyController _dummy = null;

        /// <summary>
        /// True from KioskViewActivated until a navigation handler leaves the form; thumbnail
        /// callbacks that arrive while it is false are dropped.
        /// </summary>
        private bool _formActive;
        /// <summary>
        /// Zero-based page now shown. -1 means no page has been drawn, so the next ShowPage call
        /// draws whatever page it is asked for.
        /// </summary>
        private int _page = -1;
        /// <summary>
        /// Category name passed to every controller lookup for theme counts and names. It is set
        /// from the chosen tab, or to MY_PICTURES when there are no categories.
        /// </summary>
        private string _currentCategory = null;
        /// <summary>
        /// Page-count format string, loaded from media support the first time the track bar asks
        /// for its text.
        /// </summary>
        private string _positionText = null;

        /// <summary>
        /// Array order fixes each cell's slot on a page. From the designer locations, slot 0 is
        /// top-left, 1 top-right, 2 bottom-left and 3 bottom-right.
        /// </summary>
        private ThemeCellXL[] _themeCells = null;
        /// <summary>
        /// Array order is top to bottom, and a tab's position here equals the Tag value and
        /// category index that tab_Click uses.
        /// </summary>
        private CreativeTabXL[] _tabs = null;

        /// <summary>
        /// Kept so the navigator attributes MessageTextKey and ErrorDialogTextKey can be read
        /// later.
        /// </summary>
        private ViewSettings _viewSettings;

        private ImageButton prevThemesBtn;
        private ImageButton nextThemesBtn;
        private TransparentLabel errorLabel;
        private KioskTrackBar trackBar;
        private ThemeCellXL themeCell1;
        private ThemeCellXL themeCell2;
        private ThemeCellXL themeCell3;
        private ThemeCellXL themeCell4;
        private CreativeTabXL tab9;
        private CreativeTabXL tab8;
        private CreativeTabXL tab7;
        private CreativeTabXL tab6;
        private CreativeTabXL tab5;
        private CreativeTabXL tab4;
        private CreativeTabXL tab3;
        private CreativeTabXL tab2;
        private CreativeTabXL tab1;
        private TransparentLabel myPicturesDescription;
        private ImageBox samplePhotobook;
        private TransparentLabel myPicturesThemeChoicesLabel;
        private ImageButtonWithLabel softColorButton;
        private ImageButtonWithLabel sepiaButton;
        private ImageButtonWithLabel blackWhiteButton;
        private ImageBox themeBackground;
        #endregion

        #region Construction / Initialization
        public FormSelectThemeXL(ViewSettings viewSettings) :
            base(viewSettings)
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            _logger = new LoggingHelper("FormSelectTheme");

            // The arrays can only be filled after InitializeComponent has created the controls,
            // because the fields are null before that.
            _themeCells = new ThemeCellXL[] { this.themeCell1, this.themeCell2, this.themeCell3, this.themeCell4 };
            _tabs = new CreativeTabXL[] { this.tab1, this.tab2, this.tab3, this.tab4, this.tab5, this.tab6, this.tab7, this.tab8, this.tab9 };
            _viewSettings = viewSettings;
        }

        protected override void Dispose( bool disposing ) // : FormBase
        {
            if( disposing )
            {
                if( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// Casts the base Controller to this screen's controller interface. The result is null when
        /// the controller is not of that type and debug mode is off, and HandleAction returns early
        /// in that case.
        /// </summary>
        private FormSelectTheme.IController MyController
        {
            get
            {
                // With no controller in debug mode, one DummyController is created and reused.
                if (Controller == null && DebugMode)
                {
                    if (_dummy == null)
                        _dummy = new DummyController(null);
                    return _dummy;
                }
                return Controller as FormSelectTheme.IController;
            }
        }

        #endregion

        #region Windows Forms Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.prevThemesBtn = new ImageButton();
            this.nextThemesBtn = new ImageButton();
            this.errorLabel = new TransparentLabel();
            this.trackBar = new KioskTrackBar();
            this.themeBackground = new ImageBox();
            this.myPicturesDescription = new TransparentLabel();
            this.samplePhotobook = new ImageBox();
            this.myPicturesThemeChoicesLabel = new TransparentLabel();
            this.themeCell4 = new ThemeCellXL();
            this.themeCell3 = new ThemeCellXL();
            this.themeCell2 = new ThemeCellXL();
            this.themeCell1 = new ThemeCellXL();
            this.tab9 = new CreativeTabXL();
            this.tab8 = new CreativeTabXL();
            this.tab7 = new CreativeTabXL();
            this.tab6 = new CreativeTabXL();
            this.tab5 = new CreativeTabXL();
            this.tab4 = new CreativeTabXL();
            this.tab3 = new CreativeTabXL();
            this.tab2 = new CreativeTabXL();
            this.tab1 = new CreativeTabXL();
            this.softColorButton = new ImageButtonWithLabel();
            this.sepiaButton = new ImageButtonWithLabel();
            this.blackWhiteButton = new ImageButtonWithLabel();
            this.SuspendLayout();
            // 
            // prevThemesBtn
            // 
            this.prevThemesBtn.DatabaseKey = "Common.LongArrowPrev";
            this.prevThemesBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Form;
            this.prevThemesBtn.Hilighted = false;
            this.prevThemesBtn.IdentifierForControl = null;
            this.prevThemesBtn.Location = new System.Drawing.Point(28, 994);
            this.prevThemesBtn.Name = "prevThemesBtn";
            this.prevThemesBtn.SecureLogging = false;
            this.prevThemesBtn.Size = new System.Drawing.Size(44, 44);
            this.prevThemesBtn.StaticContentControl = true;
            this.prevThemesBtn.TabIndex = 8;
            this.prevThemesBtn.Text = "prevThemesBtn";
            this.prevThemesBtn.TextAlignLocked = false;
            this.prevThemesBtn.TextColorKey = null;
            this.prevThemesBtn.TextDatabaseKey = null;
            this.prevThemesBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Form;
            this.prevThemesBtn.TextMargin = 0;
            this.prevThemesBtn.TextOpacity = ((byte)(255));
            this.prevThemesBtn.TextTrimming = StringTrimming.Word;
            this.prevThemesBtn.TextUseParentText = false;
            this.prevThemesBtn.Trimming = StringTrimming.Word;
            this.prevThemesBtn.Click += new EventHandler(this.prevThemesBtn_Click);
            // 
            // nextThemesBtn
            // 
            this.nextThemesBtn.DatabaseKey = "Common.LongArrowNext";
            this.nextThemesBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Form;
            this.nextThemesBtn.Hilighted = false;
            this.nextThemesBtn.IdentifierForControl = null;
            this.nextThemesBtn.Location = new System.Drawing.Point(1144, 994);
            this.nextThemesBtn.Name = "nextThemesBtn";
            this.nextThemesBtn.SecureLogging = false;
            this.nextThemesBtn.Size = new System.Drawing.Size(44, 44);
            this.nextThemesBtn.StaticContentControl = true;
            this.nextThemesBtn.TabIndex = 9;
            this.nextThemesBtn.Text = "nextThemesBtn";
            this.nextThemesBtn.TextAlignLocked = false;
            this.nextThemesBtn.TextColorKey = null;
            this.nextThemesBtn.TextDatabaseKey = null;
            this.nextThemesBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Form;
            this.nextThemesBtn.TextMargin = 0;
            this.nextThemesBtn.TextOpacity = ((byte)(255));
            this.nextThemesBtn.TextTrimming = StringTrimming.Word;
            this.nextThemesBtn.TextUseParentText = false;
            this.nextThemesBtn.Trimming = StringTrimming.Word;
            this.nextThemesBtn.Click += new EventHandler(this.nextThemesBtn_Click);
            // 
            // errorLabel
            // 
            this.errorLabel.DatabaseKey = "FormCreatives.NO_BORDERS_AVAILABLE";
            this.errorLabel.Font = new System.Drawing.Font("Arial", 10F);
            this.errorLabel.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Message;
            this.errorLabel.ForeColor = Color.White;
            this.errorLabel.IdentifierForControl = null;
            this.errorLabel.Location = new System.Drawing.Point(28, 434);
            this.errorLabel.Name = "errorLabel";
            this.errorLabel.Size = new System.Drawing.Size(1160, 61);
            this.errorLabel.StaticContentControl = true;
            this.errorLabel.TabIndex = 7;
            this.errorLabel.Text = "label";
            this.errorLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.errorLabel.TextAlignLocked = false;
            this.errorLabel.TextColorKey = null;
            this.errorLabel.TextDatabaseKey = "FormCreatives.NO_BORDERS_AVAILABLE";
            this.errorLabel.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Message;
            this.errorLabel.TextMargin = 0;
            this.errorLabel.TextOpacity = ((byte)(255));
            this.errorLabel.TextTrimming = StringTrimming.Word;
            this.errorLabel.TextUseParentText = true;
            this.errorLabel.Trimming = StringTrimming.Word;
            // 
            // trackBar
            // 
            this.trackBar.BackColor = Color.White;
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
            this.trackBar.TabIndex = 21;
            this.trackBar.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.SmallButton;
            this.trackBar.Value = 50;
            this.trackBar.ValueModified += new EventHandler(this.trackBar_ValueModified);
            this.trackBar.PositionTextNeeded += new KioskTrackBar.StringRequest(this.trackBar_PositionTextNeeded);
            // 
            // themeBackground
            // 
            this.themeBackground.BackgroundImageLayout = ImageLayout.Center;
            this.themeBackground.DatabaseKey = "FormCreatives.BackPlatformNoTab";
            this.themeBackground.IdentifierForControl = "FormCreatives.BackPlatformNoTab";
            this.themeBackground.Location = new System.Drawing.Point(20, 115);
            this.themeBackground.Name = "themeBackground";
            this.themeBackground.Size = new System.Drawing.Size(1184, 944);
            this.themeBackground.StaticContentControl = false;
            this.themeBackground.TabIndex = 30;
            // 
            // myPicturesDescription
            // 
            this.myPicturesDescription.DatabaseKey = "FormSelectTheme.MyPicturesDescription";
            this.myPicturesDescription.Font = new System.Drawing.Font("Arial", 10F);
            this.myPicturesDescription.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Message;
            this.myPicturesDescription.ForeColor = Color.White;
            this.myPicturesDescription.IdentifierForControl = null;
            this.myPicturesDescription.Location = new System.Drawing.Point(28, 287);
            this.myPicturesDescription.Name = "myPicturesDescription";
            this.myPicturesDescription.Size = new System.Drawing.Size(1160, 151);
            this.myPicturesDescription.StaticContentControl = true;
            this.myPicturesDescription.TabIndex = 54;
            this.myPicturesDescription.Text = "myPicturesDescription";
            this.myPicturesDescription.TextAlign = ContentAlignment.MiddleCenter;
            this.myPicturesDescription.TextAlignLocked = false;
            this.myPicturesDescription.TextColorKey = null;
            this.myPicturesDescription.TextDatabaseKey = "FormSelectTheme.MyPicturesDescription";
            this.myPicturesDescription.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Message;
            this.myPicturesDescription.TextMargin = 0;
            this.myPicturesDescription.TextOpacity = ((byte)(255));
            this.myPicturesDescription.TextTrimming = StringTrimming.Word;
            this.myPicturesDescription.TextUseParentText = true;
            this.myPicturesDescription.Trimming = StringTrimming.Word;
            // 
            // samplePhotobook
            // 
            this.samplePhotobook.DatabaseKey = null;
            this.samplePhotobook.IdentifierForControl = null;
            this.samplePhotobook.Location = new System.Drawing.Point(692, 531);
            this.samplePhotobook.Name = "samplePhotobook";
            this.samplePhotobook.Size = new System.Drawing.Size(280, 280);
            this.samplePhotobook.StaticContentControl = false;
            this.samplePhotobook.TabIndex = 55;
            // 
            // myPicturesThemeChoicesLabel
            // 
            this.myPicturesThemeChoicesLabel.DatabaseKey = "FormSelectTheme.MyPicturesChoices";
            this.myPicturesThemeChoicesLabel.Font = new System.Drawing.Font("Arial", 10F);
            this.myPicturesThemeChoicesLabel.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Message;
            this.myPicturesThemeChoicesLabel.ForeColor = Color.White;
            this.myPicturesThemeChoicesLabel.IdentifierForControl = null;
            this.myPicturesThemeChoicesLabel.Location = new System.Drawing.Point(136, 505);
            this.myPicturesThemeChoicesLabel.Name = "myPicturesThemeChoicesLabel";
            this.myPicturesThemeChoicesLabel.Size = new System.Drawing.Size(352, 41);
            this.myPicturesThemeChoicesLabel.StaticContentControl = true;
            this.myPicturesThemeChoicesLabel.TabIndex = 62;
            this.myPicturesThemeChoicesLabel.Text = "myPicturesThemeChoicesLabel";
            this.myPicturesThemeChoicesLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.myPicturesThemeChoicesLabel.TextAlignLocked = false;
            this.myPicturesThemeChoicesLabel.TextColorKey = null;
            this.myPicturesThemeChoicesLabel.TextDatabaseKey = "FormSelectTheme.MyPicturesChoices";
            this.myPicturesThemeChoicesLabel.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Message;
            this.myPicturesThemeChoicesLabel.TextMargin = 0;
            this.myPicturesThemeChoicesLabel.TextOpacity = ((byte)(255));
            this.myPicturesThemeChoicesLabel.TextTrimming = StringTrimming.Word;
            this.myPicturesThemeChoicesLabel.TextUseParentText = true;
            this.myPicturesThemeChoicesLabel.Trimming = StringTrimming.Word;
            // 
            // themeCell4
            // 
            this.themeCell4.CellIndex = 0;
            this.themeCell4.IdentifierForControl = "";
            this.themeCell4.LocalizedCoordsLanguage = "";
            this.themeCell4.Location = new System.Drawing.Point(627, 560);
            this.themeCell4.Name = "themeCell4";
            this.themeCell4.NumberOfDesigns = 0;
            this.themeCell4.PageImages = null;
            this.themeCell4.Selected = false;
            this.themeCell4.Size = new System.Drawing.Size(532, 404);
            this.themeCell4.StaticContentControl = false;
            this.themeCell4.TabIndex = 34;
            this.themeCell4.ThemeCellClicked += new EventHandler(this.themeCell_ThemeCellClicked);
            // 
            // themeCell3
            // 
            this.themeCell3.CellIndex = 0;
            this.themeCell3.IdentifierForControl = "";
            this.themeCell3.LocalizedCoordsLanguage = "";
            this.themeCell3.Location = new System.Drawing.Point(52, 560);
            this.themeCell3.Name = "themeCell3";
            this.themeCell3.NumberOfDesigns = 0;
            this.themeCell3.PageImages = null;
            this.themeCell3.Selected = false;
            this.themeCell3.Size = new System.Drawing.Size(532, 404);
            this.themeCell3.StaticContentControl = false;
            this.themeCell3.TabIndex = 33;
            this.themeCell3.ThemeCellClicked += new EventHandler(this.themeCell_ThemeCellClicked);
            // 
            // themeCell2
            // 
            this.themeCell2.CellIndex = 0;
            this.themeCell2.IdentifierForControl = "";
            this.themeCell2.LocalizedCoordsLanguage = "";
            this.themeCell2.Location = new System.Drawing.Point(627, 142);
            this.themeCell2.Name = "themeCell2";
            this.themeCell2.NumberOfDesigns = 0;
            this.themeCell2.PageImages = null;
            this.themeCell2.Selected = false;
            this.themeCell2.Size = new System.Drawing.Size(532, 404);
            this.themeCell2.StaticContentControl = false;
            this.themeCell2.TabIndex = 32;
            this.themeCell2.ThemeCellClicked += new EventHandler(this.themeCell_ThemeCellClicked);
            // 
            // themeCell1
            // 
            this.themeCell1.CellIndex = 0;
            this.themeCell1.IdentifierForControl = "";
            this.themeCell1.LocalizedCoordsLanguage = "";
            this.themeCell1.Location = new System.Drawing.Point(52, 142);
            this.themeCell1.Name = "themeCell1";
            this.themeCell1.NumberOfDesigns = 0;
            this.themeCell1.PageImages = null;
            this.themeCell1.Selected = false;
            this.themeCell1.Size = new System.Drawing.Size(532, 404);
            this.themeCell1.StaticContentControl = false;
            this.themeCell1.TabIndex = 31;
            this.themeCell1.ThemeCellClicked += new EventHandler(this.themeCell_ThemeCellClicked);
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
            this.tab9.TabIndex = 35;
            this.tab9.TabClicked += new EventHandler(this.tab_Click);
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
            this.tab8.TabIndex = 36;
            this.tab8.TabClicked += new EventHandler(this.tab_Click);
            // 
            // tab7
            // 
            this.tab7.CreativeTabDatabaseKey = null;
            this.tab7.IdentifierForControl = "";
            this.tab7.LocalizedCoordsLanguage = "";
            this.tab7.Location = new System.Drawing.Point(1204, 753);
            this.tab7.Name = "tab7";
            this.tab7.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
            this.tab7.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
            this.tab7.Size = new System.Drawing.Size(255, 93);
            this.tab7.StaticContentControl = false;
            this.tab7.TabIndex = 37;
            this.tab7.TabClicked += new EventHandler(this.tab_Click);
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
            this.tab6.TabIndex = 38;
            this.tab6.TabClicked += new EventHandler(this.tab_Click);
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
            this.tab5.TabIndex = 39;
            this.tab5.TabClicked += new EventHandler(this.tab_Click);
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
            this.tab4.TabIndex = 40;
            this.tab4.TabClicked += new EventHandler(this.tab_Click);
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
            this.tab3.TabIndex = 41;
            this.tab3.TabClicked += new EventHandler(this.tab_Click);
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
            this.tab2.TabIndex = 42;
            this.tab2.TabClicked += new EventHandler(this.tab_Click);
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
            this.tab1.TabIndex = 43;
            this.tab1.TabClicked += new EventHandler(this.tab_Click);
            // 
            // softColorButton
            // 
            this.softColorButton.ButtonClickTogglesHighlight = true;
            this.softColorButton.ButtonSize = new System.Drawing.Size(65, 65);
            this.softColorButton.Checked = true;
            this.softColorButton.DatabaseKey = "Common.Radio";
            this.softColorButton.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Message;
            this.softColorButton.Hilighted = true;
            this.softColorButton.IdentifierForControl = null;
            this.softColorButton.Location = new System.Drawing.Point(139, 560);
            this.softColorButton.Name = "softColorButton";
            this.softColorButton.SecureLogging = false;
            this.softColorButton.Size = new System.Drawing.Size(349, 65);
            this.softColorButton.StaticContentControl = true;
            this.softColorButton.TabIndex = 63;
            this.softColorButton.Text = "softColorButton";
            this.softColorButton.TextAlignLocked = false;
            this.softColorButton.TextColorKey = "Form.SmallButtonLabel";
            this.softColorButton.TextDatabaseKey = "MyPictures.SoftColor";
            this.softColorButton.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Message;
            this.softColorButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.softColorButton.TextMargin = 0;
            this.softColorButton.TextOpacity = ((byte)(255));
            this.softColorButton.TextTrimming = StringTrimming.Word;
            this.softColorButton.TextUseParentText = false;
            this.softColorButton.Trimming = StringTrimming.Word;
            this.softColorButton.UseVisualStyleBackColor = true;
            this.softColorButton.Click += new EventHandler(this.softColorButton_Click);
            // 
            // sepiaButton
            // 
            this.sepiaButton.ButtonClickTogglesHighlight = true;
            this.sepiaButton.ButtonSize = new System.Drawing.Size(65, 65);
            this.sepiaButton.Checked = false;
            this.sepiaButton.DatabaseKey = "Common.Radio";
            this.sepiaButton.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Message;
            this.sepiaButton.Hilighted = false;
            this.sepiaButton.IdentifierForControl = null;
            this.sepiaButton.Location = new System.Drawing.Point(139, 634);
            this.sepiaButton.Name = "sepiaButton";
            this.sepiaButton.SecureLogging = false;
            this.sepiaButton.Size = new System.Drawing.Size(349, 65);
            this.sepiaButton.StaticContentControl = true;
            this.sepiaButton.TabIndex = 64;
            this.sepiaButton.Text = "sepiaButton";
            this.sepiaButton.TextAlignLocked = false;
            this.sepiaButton.TextColorKey = "Form.SmallButtonLabel";
            this.sepiaButton.TextDatabaseKey = "MyPictures.Sepia";
            this.sepiaButton.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Message;
            this.sepiaButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.sepiaButton.TextMargin = 0;
            this.sepiaButton.TextOpacity = ((byte)(255));
            this.sepiaButton.TextTrimming = StringTrimming.Word;
            this.sepiaButton.TextUseParentText = false;
            this.sepiaButton.Trimming = StringTrimming.Word;
            this.sepiaButton.UseVisualStyleBackColor = true;
            this.sepiaButton.Click += new EventHandler(this.sepiaButton_Click);
            // 
            // blackWhiteButton
            // 
            this.blackWhiteButton.ButtonClickTogglesHighlight = true;
            this.blackWhiteButton.ButtonSize = new System.Drawing.Size(65, 65);
            this.blackWhiteButton.Checked = false;
            this.blackWhiteButton.DatabaseKey = "Common.Radio";
            this.blackWhiteButton.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Message;
            this.blackWhiteButton.Hilighted = false;
            this.blackWhiteButton.IdentifierForControl = null;
            this.blackWhiteButton.Location = new System.Drawing.Point(139, 713);
            this.blackWhiteButton.Name = "blackWhiteButton";
            this.blackWhiteButton.SecureLogging = false;
            this.blackWhiteButton.Size = new System.Drawing.Size(349, 65);
            this.blackWhiteButton.StaticContentControl = true;
            this.blackWhiteButton.TabIndex = 65;
            this.blackWhiteButton.Text = "blackWhiteButton";
            this.blackWhiteButton.TextAlignLocked = false;
            this.blackWhiteButton.TextColorKey = "Form.SmallButtonLabel";
            this.blackWhiteButton.TextDatabaseKey = "MyPictures.BlackWhite";
            this.blackWhiteButton.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Message;
            this.blackWhiteButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.blackWhiteButton.TextMargin = 0;
            this.blackWhiteButton.TextOpacity = ((byte)(255));
            this.blackWhiteButton.TextTrimming = StringTrimming.Word;
            this.blackWhiteButton.TextUseParentText = false;
            this.blackWhiteButton.Trimming = StringTrimming.Word;
            this.blackWhiteButton.UseVisualStyleBackColor = true;
            this.blackWhiteButton.Click += new EventHandler(this.blackWhiteButton_Click);
            // 
            // FormSelectThemeXL
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1920, 1080);
            this.Controls.Add(this.themeCell1);
            this.Controls.Add(this.themeCell2);
            this.Controls.Add(this.themeCell3);
            this.Controls.Add(this.themeCell4);
            this.Controls.Add(this.blackWhiteButton);
            this.Controls.Add(this.sepiaButton);
            this.Controls.Add(this.softColorButton);
            this.Controls.Add(this.myPicturesDescription);
            this.Controls.Add(this.prevThemesBtn);
            this.Controls.Add(this.nextThemesBtn);
            this.Controls.Add(this.trackBar);
            this.Controls.Add(this.myPicturesThemeChoicesLabel);
            this.Controls.Add(this.samplePhotobook);
            this.Controls.Add(this.tab9);
            this.Controls.Add(this.tab8);
            this.Controls.Add(this.tab7);
            this.Controls.Add(this.tab6);
            this.Controls.Add(this.tab5);
            this.Controls.Add(this.tab4);
            this.Controls.Add(this.tab3);
            this.Controls.Add(this.tab2);
            this.Controls.Add(this.tab1);
            this.Controls.Add(this.errorLabel);
            this.Controls.Add(this.themeBackground);
            this.MessageTextKey = "FormSelectTheme.Message";
            this.Name = "FormSelectThemeXL";
            this.ScreenTitleTextKey = "FormSelectThemeXL.ScreenTitle";
            this.ShowInTaskbar = false;
            this.Text = "FormSelectTheme";
            this.Controls.SetChildIndex(this.themeBackground, 0);
            this.Controls.SetChildIndex(this.errorLabel, 0);
            this.Controls.SetChildIndex(this.tab1, 0);
            this.Controls.SetChildIndex(this.tab2, 0);
            this.Controls.SetChildIndex(this.tab3, 0);
            this.Controls.SetChildIndex(this.tab4, 0);
            this.Controls.SetChildIndex(this.tab5, 0);
            this.Controls.SetChildIndex(this.tab6, 0);
            this.Controls.SetChildIndex(this.tab7, 0);
            this.Controls.SetChildIndex(this.tab8, 0);
            this.Controls.SetChildIndex(this.tab9, 0);
            this.Controls.SetChildIndex(this.samplePhotobook, 0);
            this.Controls.SetChildIndex(this.myPicturesThemeChoicesLabel, 0);
            this.Controls.SetChildIndex(this.trackBar, 0);
            this.Controls.SetChildIndex(this.nextThemesBtn, 0);
            this.Controls.SetChildIndex(this.prevThemesBtn, 0);
            this.Controls.SetChildIndex(this.myPicturesDescription, 0);
            this.Controls.SetChildIndex(this.softColorButton, 0);
            this.Controls.SetChildIndex(this.sepiaButton, 0);
            this.Controls.SetChildIndex(this.blackWhiteButton, 0);
            this.Controls.SetChildIndex(this.themeCell4, 0);
            this.Controls.SetChildIndex(this.themeCell3, 0);
            this.Controls.SetChildIndex(this.themeCell2, 0);
            this.Controls.SetChildIndex(this.themeCell1, 0);
            this.ResumeLayout(false);
        }
        #endregion

		#region Member Methods
        /// <summary>
        /// Entry point each time the screen becomes active. It resets paging state, sizes the
        /// controller, builds the tabs and draws the first page.
        /// </summary>
        public void KioskViewActivated()
        {
            // Set before anything else so thumbnails raised during this activation are accepted.
            _formActive = true;
            _page = -1;
            // The message text key comes from the navigator attribute, with an empty string when
            // the attribute is absent.
            this.MessageTextKey = _viewSettings.Navigator.GetAttribute("MessageTextKey", "");

            // not at the beginning so media categories, and boundedness
            // can be properly sized
            MyController.MaxThumbsPerPage = (this.themeCell1.MaxPagesDisplayed * _themeCells.Length);
            // With 7 pages per cell and four cells, the controller gets 28 thumbs per page, 7 per
            // theme and 4 themes per page. These match the fixed values in DummyController.
            MyController.MaxThumbsPerTheme = themeCell1.MaxPagesDisplayed;
            MyController.MaxThemesPerPage = _themeCells.Length;
            // EnteringForm runs after the sizes are set and before SetInitialView, which reads the
            // category count and the stored selection from the controller.
            MyController.EnteringForm();
            SetInitialView();

            // With no categories there is nothing to page through, so no thumbnail handler is
            // attached and no page is shown.
            if (MyController.NumberOfCategories == 0)
                return;

            // The handler is removed before it is added so that activating the form again never
            // subscribes it twice.
            MyController.ThumbnailReady -= new FormSelectTheme.ThumbNailReadyHandler(MyController_ThumbnailReady);
            MyController.ThumbnailReady += new FormSelectTheme.ThumbNailReadyHandler(MyController_ThumbnailReady);

            // ForceShowPage resets _page, so page 0 is redrawn even if it was the last page shown.
            ForceShowPage(0);
        }

        /// <summary>
        /// The done action is always shown, with a fixed graphic key and a label key shared with
        /// another screen.
        /// </summary>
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

        #region Event Handlers
        /// <summary>
        /// A cell's CellIndex is the theme's absolute index in the category, not its slot on the
        /// page. The controller therefore stores a position that is still valid after paging.
        /// </summary>
        void themeCell_ThemeCellClicked(object sender, EventArgs e)
        {
            ThemeCellXL cell = sender as ThemeCellXL;
            // Clicking the theme that is already selected in the current category changes nothing.
            if (cell.CellIndex == MyController.SelectedThemeIndex &&
                MyController.CurrentCategoryIndex == MyController.SelectedCategoryIndex)
                return;

            // All four cells are cleared first, so at most one cell shows as selected.
            foreach (ThemeCellXL themeCell in _themeCells)
            {
                themeCell.Selected = false;
            }

            cell.Selected = true;
            MyController.SelectedThemeIndex = cell.CellIndex;
            // The category is stored with the theme, because the same theme index exists in every
            // category.
            MyController.SelectedCategoryIndex = MyController.CurrentCategoryIndex;
        }
        /// <summary>
        /// Switches the screen to the clicked category, or to the My Pictures panel when that tab
        /// is clicked.
        /// </summary>
        void tab_Click(object sender, System.EventArgs e)
        {
            CreativeTabXL tabClicked = sender as CreativeTabXL;
            // Tag holds the tab's zero-based position, set in SetInitialView. It also indexes
            // _tabs and the controller's categories.
            int tabIndex = (int)tabClicked.Tag;
            // Clicking the tab that is already current does nothing, so caching and the page are
            // left untouched.
            if (tabIndex != MyController.CurrentCategoryIndex)
            {
                // Caching for the old category is stopped before the category index changes.
                MyController.StopCaching();

                // This must run before CurrentCategoryIndex is updated, or the old tab would stay
                // highlighted.
                _tabs[MyController.CurrentCategoryIndex].SelectedMode = false;
                tabClicked.SelectedMode = true;
                MyController.CurrentCategoryIndex = tabIndex;
                // The My Pictures tab is recognised by its identifier, not its index, because its
                // slot moves with the number of categories.
                if (tabClicked.IdentifierForControl == MY_PICTURES)
                {
                    ShowMyPicturesControls(true);
                    // Theme cells, paging controls and the error label are hidden, and
                    // _currentCategory keeps its old value while My Pictures is shown.
                    HideControls();
                }
                else
                {
                    // Leaving the My Pictures tab clears any colour style, so HandleAction checks
                    // for a theme selection instead.
                    MyController.MyPicturesTheme = MyPicturesThemeChoice.Unknown;
                    // The panel must be hidden before ForceShowPage, because ShowPage skips all
                    // cell work while the description label is visible.
                    ShowMyPicturesControls(false);

                    _currentCategory = MyController.GetCategoryName(tabIndex);

                    UpdatePagingControls();
                    // ForceShowPage is used because _page may already be 0 from the previous
                    // category, which would make a plain ShowPage do nothing.
                    ForceShowPage(0);
                }
            }
        }
        #endregion

        #region Implementation Methods
        /// <summary>
        /// Show the tabs and initial theme page
        /// </summary>
        private void SetInitialView()
        {
            // i stays 0 when the controller reports no categories, and that sends control to the
            // fallback branch at the end.
            int i = 0;

            // this variable is a signal to ShowPage that a show has never occured
            // for a given set of tabs
            _page = -1;

            // Everything is hidden first, so tabs and cells left from an earlier visit with more
            // categories do not stay on screen.
            HideControls();
            HideTabs();
            ShowMyPicturesControls(false);

            if (MyController.NumberOfCategories > 0)
            {
                // A negative stored index means no category was saved, so the first tab is used
                // instead.
                int selectedTabIdx = MyController.SelectedCategoryIndex;
                if (selectedTabIdx < 0 )
                {
                    selectedTabIdx = 0;
                }

                // The last tab slot is kept for My Pictures, so at most 8 categories get tabs.
                for (i = 0; i < MyController.NumberOfCategories &&
                    i < _tabs.Length - 1; i++)
                {
                    // The label shows the localized name, while the identifier keeps the raw
                    // category name that the controller lookups use.
                    _tabs[i].TabLabelText = _mm.GetTextString(MyController.GetCategoryName(i));
                    _tabs[i].IdentifierForControl = MyController.GetCategoryName(i);
                    // tab_Click reads this Tag back as the category index.
                    _tabs[i].Tag = i;
                    _tabs[i].Show();
                    // The saved category tab is selected only when no colour style is chosen.
                    // Otherwise My Pictures is selected below.
                    if (i == selectedTabIdx && (MyController.MyPicturesTheme == MyPicturesThemeChoice.Unknown ))
                    {
                        _tabs[i].SelectedMode = true;
                        MyController.CurrentCategoryIndex = i;
                        _currentCategory = MyController.GetCategoryName(i);
                    }
                    else
                    {
                        _tabs[i].SelectedMode = false;
                    }
                }
            }

            // After the loop, i is the slot just past the category tabs, and My Pictures goes
            // there.
            if (i > 0)
            {
                _tabs[i].TabLabelText = _mm.GetTextString(MY_PICTURES);
                _tabs[i].IdentifierForControl = MY_PICTURES;
                _tabs[i].Tag = i;
                // A stored colour style selects the My Pictures tab and points
                // CurrentCategoryIndex at its slot. With 3 categories, tabs 0 to 2 hold categories
                // and My Pictures sits in slot 3, so CurrentCategoryIndex becomes 3.
                if (MyController.MyPicturesTheme != MyPicturesThemeChoice.Unknown)
                {
                    _tabs[i].SelectedMode = true;
                    MyController.CurrentCategoryIndex = i;
                    ShowMyPicturesControls(true);
                }
                else
                {
                    _tabs[i].SelectedMode = false;
                    ShowMyPicturesControls(false);
                }
                _tabs[i].Show();

                // Paging is sized from _currentCategory, which the loop set only when a category
                // tab was selected.
                UpdatePagingControls();
            }
            else if (i == 0)
            {
                // When there are no categories no tabs are shown, and the screen falls back to the
                // My Pictures controls.
                MyController.CurrentCategoryIndex = 0;
                _currentCategory = MY_PICTURES;
                ShowMyPicturesControls(true);
            }
        }
        /// <summary>
        /// Shows or hides the My Pictures description and the three radio buttons, and picks the
        /// sample book image for the checked style.
        /// </summary>
        private void ShowMyPicturesControls(bool showThem)
        {
            // The radio buttons are set from the stored style only when one exists. Otherwise they
            // keep their current checked state.
            if (showThem && MyController.MyPicturesTheme != MyPicturesThemeChoice.Unknown )
            {
                // The stored style is copied onto the radios, with exactly one of them checked.
                // Black and white is the remaining case.
                if (MyController.MyPicturesTheme == MyPicturesThemeChoice.SoftColor)
                {
                    softColorButton.Checked = true;
                    sepiaButton.Checked = blackWhiteButton.Checked = false;
                }
                else if (MyController.MyPicturesTheme == MyPicturesThemeChoice.Sepia)
                {
                    sepiaButton.Checked = true;
                    softColorButton.Checked = blackWhiteButton.Checked= false;
                }
                else
                {
                    blackWhiteButton.Checked = true;
                    softColorButton.Checked = sepiaButton.Checked = false;
                }
            }

            this.myPicturesDescription.Visible = showThem;
            this.softColorButton.Visible = showThem;
            this.sepiaButton.Visible = showThem;
            this.blackWhiteButton.Visible = showThem;

            // The else branch covers black and white, and also the case where no radio is checked.
            if (showThem)
            {
                if (softColorButton.Checked)
                {
                    samplePhotobook.DatabaseKey = "FormSelectTheme.SoftColorBook";
                }
                else if (sepiaButton.Checked)
                {
                    samplePhotobook.DatabaseKey = "FormSelectTheme.SepiaBook";
                }
                else
                {
                    samplePhotobook.DatabaseKey = "FormSelectTheme.BlackWhiteBook";
                }
            }

            // The sample book is hidden in every case, even after its image key is set above.
            this.samplePhotobook.Visible = false;
        }
        /// <summary>
        /// show or hide the paging controls contained in the
        /// PagingPanel based on number of themes in the category
        /// </summary>
        private void UpdatePagingControls()
        {
            // Paging appears only when the category has more themes than the four cells. With 4
            // themes it stays hidden. With 5 it shows, and the track bar runs from 0 to LastPage,
            // which is 1.
            if (this.MyController.GetNumberOfThemesInCategory(_currentCategory) > _themeCells.Length)
            {
                trackBar.Minimum = 0;
                // LastPage reads _currentCategory, so this must run after _currentCategory is set
                // for the new tab.
                trackBar.Maximum = LastPage;
                nextThemesBtn.Visible = prevThemesBtn.Visible = trackBar.Visible = true;
            }
            else
            {
                nextThemesBtn.Visible = prevThemesBtn.Visible = trackBar.Visible = false;
            }
        }
        /// <summary>
        /// Hide all flipbooks, thumbnails, paging, browsing controls
        /// </summary>
        private void HideControls()
        {
            // Leaves the tabs and the My Pictures controls as they are; callers handle those
            // separately.
            foreach (ThemeCellXL themeCell in _themeCells)
            {
                themeCell.Hide();
            }
            // hide the paging buttons and cannot browse message
            nextThemesBtn.Visible = prevThemesBtn.Visible = trackBar.Visible = false;
            this.errorLabel.Visible = false;
        }
        /// <summary>
        /// Hide all tabs
        /// </summary>
        private void HideTabs()
        {
            foreach (CreativeTabXL tab in _tabs)
            {
                tab.Hide();
            }
        }
        /// <summary>
        /// Read-only property that indicates the ordinal number of the
        /// last page for a given category
        /// </summary>
        int LastPage
        {
            get
            {
                int numberOfThemes = MyController.GetNumberOfThemesInCategory(_currentCategory);
                // Ceiling division of themes by cells, returned zero-based. 9 themes on 4 cells
                // gives 9/4 = 2, bumped to 3 because 9 > 8, so the last page is 2. An empty
                // category gives -1.
                int lastPage = numberOfThemes / _themeCells.Length;
                if (numberOfThemes > (lastPage * _themeCells.Length))
                    lastPage++;
                return lastPage - 1;
            }
        }
        /// <summary>
        /// Unconditionally refresh the display
        /// </summary>
        /// <param name="page"></param>
        private void ForceShowPage(int page)
        {
            // Clearing _page makes the equality check in ShowPage fail, so the requested page is
            // always redrawn.
            _page = -1;
            ShowPage(page);
        }
        /// <summary>
        /// Display a given theme cell page
        /// </summary>
        /// <param name="page"></param>
        private void ShowPage(int page)
        {
            // Asking for the page already shown does nothing. ForceShowPage gets round this by
            // setting _page to -1 first.
            if (_page == page)
                return;

            _page = page;
            // While the My Pictures controls are visible there are no theme cells to fill, so
            // paging and cell updates are skipped.
            if (!this.myPicturesDescription.Visible)
            {
                // update the paging controls
                prevThemesBtn.Enabled = (_page > 0);
                // When the category is empty LastPage is -1, so on page 0 the next button stays
                // enabled.
                nextThemesBtn.Enabled = !(_page == this.LastPage);
                // Setting the value can raise ValueModified, which calls ShowPage again; _page was
                // set above, so that call returns at once.
                trackBar.Value = _page;

                // based on the pages
                int themesToDisplay = MyController.GetNumberOfThemesInCategory(_currentCategory);

                // An empty category hides the cells and paging and shows the error label with its
                // no-borders text key.
                if (themesToDisplay > 0)
                {
                    this.errorLabel.Visible = false;
                    // show only the cells that are in view for this page
                    for (int i = 0; i < _themeCells.Length; i++)
                    {
                        ThemeCellXL cell = _themeCells[i];

                        // make sure the old images are destroyed before they are all locked
                        try
                        {
                            // Old image lists are cleared and detached before new thumbnails
                            // arrive. A failure here is only logged, so one broken cell does not
                            // stop the page from drawing.
                            if (cell.PageImages != null)
                            {
                                cell.PageImages.Clear();
                                cell.PageImages = null;
                            }
                        }
                        catch (Exception e)
                        {
                            _logger.LogWarn("ShowPage:  Error clearing page images of theme cell: " + e.ToString());
                        }

                        // update the theme that the cell displays
                        cell.CellIndex = (_page * _themeCells.Length) + i;

                        // show or hide based on number of themes in category
                        cell.Visible = (cell.CellIndex < themesToDisplay);

                        // Page 2 with 9 themes gives the cells indexes 8, 9, 10 and 11; only the
                        // cell holding index 8 stays visible.
                        if (cell.Visible)
                        {
                            // set the name of the theme
                            cell.ThemeName = _mm.GetTextString(MyController.GetThemeNameInCategory(_currentCategory, cell.CellIndex));
                            // The identifier joins the absolute theme index and the raw theme
                            // name, for example creativeCell8 followed by a comma and the name.
                            cell.IdentifierForControl = "creativeCell" + cell.CellIndex + "," + MyController.GetThemeNameInCategory(_currentCategory, cell.CellIndex);

                            // The design count comes from the controller's number of backgrounds
                            // for this theme.
                            cell.NumberOfDesigns = MyController.GetNumberOfBackgroundsForTheme(_currentCategory, cell.CellIndex);

                            // A cell is highlighted only when it holds the selected theme and the
                            // selection was made in the category now on screen.
                            if (cell.CellIndex == MyController.SelectedThemeIndex
                                && MyController.SelectedCategoryIndex == MyController.CurrentCategoryIndex)
                                cell.Selected = true;
                            else
                                cell.Selected = false;
                        }

                        // force cell to show blank thumbs before caching
                        cell.Update();
                    }
                    // The controller is told of the page only after every cell has its new
                    // CellIndex and no image list. Those are what DoThumbnailProcessing matches
                    // incoming thumbnails against.
                    MyController.PageChanged(_page);
                    this.Update();
                }
                else
                {
                    // HideControls also hides the error label, so the label is made visible only
                    // after this call.
                    HideControls();
                    this.errorLabel.Visible = true;
                }
            }
        }
        /// <summary>
        /// Handle previous button click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void prevThemesBtn_Click(object sender, EventArgs e)
        {
            int page = 0;

            // if first page, show the last page else show the previous page
            if (_page == 0)
                page = this.LastPage;
            else
                page = _page - 1;

            // Paging wraps at the start. With LastPage 2, pressing previous on page 0 shows page
            // 2.
            ShowPage(page);
        }
        /// <summary>
        /// handle next button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nextThemesBtn_Click(object sender, EventArgs e)
        {
            int page = 0;

            // if last page, show the first page, else show the next ;page
            if (_page == this.LastPage)
                page = 0;
            else
                page = _page + 1;

            // Paging wraps at the end. With LastPage 2, pressing next on page 2 shows page 0.
            ShowPage(page);
        }
        /// <summary>
        /// Handles track bar changing event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trackBar_ValueModified(object sender, EventArgs e)
        {
            // Dragging to the page already shown does nothing, because ShowPage returns when the
            // page is unchanged.
            this.ShowPage(trackBar.Value);
        }
        private string trackBar_PositionTextNeeded(object sender, int position)
        {
            // The text is built from the track bar's current value, not from the position argument
            // passed in.
            int pageNumber = trackBar.Value;
            if (_positionText == null)
                _positionText = MediaSupport.Instance.GetTextString("PhotoBook.PageNofX");

            // The format string is given a one-based page number and page count. Track value 2
            // with LastPage 2 gives arguments 3 and 3.
            return string.Format(_positionText, pageNumber + 1, LastPage + 1);

        }
        /// <summary>
        /// Each of the three radio handlers checks its own button, clears the other two, and points
        /// the sample book at the matching image key.
        /// </summary>
        private void softColorButton_Click(object sender, EventArgs e)
        {
            softColorButton.Checked = true;
            sepiaButton.Checked = false;
            blackWhiteButton.Checked = false;
            // Change preview photobook based on selected state
            this.samplePhotobook.DatabaseKey = "FormSelectTheme.SoftColorBook";
        }
        private void sepiaButton_Click(object sender, EventArgs e)
        {
            sepiaButton.Checked = true;
            softColorButton.Checked = false;
            blackWhiteButton.Checked = false;
            // Change preview photobook based on selected state
            samplePhotobook.DatabaseKey = "FormSelectTheme.SepiaBook";
        }
        private void blackWhiteButton_Click(object sender, EventArgs e)
        {
            blackWhiteButton.Checked = true;
            sepiaButton.Checked = false;
            softColorButton.Checked = false;
            // Change preview photobook based on selected state
            samplePhotobook.DatabaseKey = "FormSelectTheme.BlackWhiteBook";
        }
        /// <summary>
        /// Smart update of the GUI
        /// </summary>
        /// <param name="index">index of image to add</param>
        /// <param name="img">image to add to theme cell list</param>
        private void MyController_ThumbnailReady(int index, Image img)
        {
            // Thumbnails that arrive after the form has left are dropped. Every exit path clears
            // _formActive before unhooking, so this also covers callbacks already in flight.
            if (!_formActive)
                return;

            // display page commences on the main/UI thread
            if (this.InvokeRequired)
            {
                // The controller may raise ThumbnailReady off the UI thread. Cell updates are
                // queued to the UI thread with BeginInvoke so the caching side never waits on the
                // screen.
                this.BeginInvoke(new FormSelectTheme.ThumbNailReadyHandler(DoThumbnailProcessing), new object[] { index, img });
                return;
            }

            // Already on the UI thread, so the cells are updated directly.
            DoThumbnailProcessing(index, img);
        }

        private void DoThumbnailProcessing(int index, Image img)
        {
            // Thumbnails arrive as one flat index per theme: theme = index / MaxThumbsPerTheme,
            // page = index % MaxThumbsPerTheme. With 7 thumbs per theme, index 23 is theme 3, page
            // 2.
            int theme = index / MyController.MaxThumbsPerTheme;

            // only process images displayed for this page
            if (theme < _themeCells[0].CellIndex || theme > (_themeCells[0].CellIndex + _themeCells.Length))
                return;

            // update thumbnails
            foreach (ThemeCellXL themeCell in _themeCells)
            {
                // Only a visible cell whose CellIndex equals the thumbnail's theme takes the
                // image. On page 1 the cells hold themes 4 to 7, so theme 5 goes to the second
                // cell.
                if (themeCell.Visible && theme == themeCell.CellIndex)
                {
                    // calculate the page index
                    int page = index % MyController.MaxThumbsPerTheme;

                    // ref to current list of page images
                    List<Image> pageImages = themeCell.PageImages;
                    // A cell with no list yet gets a fresh one sized for its pages; the list is
                    // only handed back to the cell below, after the image is added.
                    if (pageImages == null)
                        pageImages = new List<Image>(themeCell.MaxPagesDisplayed);

                    // A null image adds nothing, but the list is still handed back to the cell
                    // below, so a cell with no list gets an empty one.
                    if (img != null)
                    {
                        // if the page index is greater than the size
                        // of the page image list, set it to the next addable
                        // index
                        if (page > pageImages.Count)
                        {
                            // Insert throws if the position is past the end, so a thumbnail that
                            // arrives before earlier pages is appended instead. Arrival order can
                            // then decide its position in the list.
                            page = pageImages.Count;
                        }

                        // add the image to the proper index
                        pageImages.Insert(page, img);
                    }

                    // Inform the theme cell that it should update it's thumbnails
                    try
                    {
                        // Assigning the list back is how the cell receives the new image. A
                        // failure is logged with both indexes, and the loop still ends at this
                        // cell.
                        themeCell.PageImages = pageImages;
                    }
                    catch (Exception e)
                    {
                        this._logger.LogWarn("DoThumbnailProcessing: Error setting theme cell pages.  " +
                            "Image index = {0}, Theme index = {1}, Exception: {2}", index.ToString(), theme.ToString(), e.ToString());
                    }

                    // Each theme index is shown by at most one cell on a page, so the search stops
                    // at the first match.
                    break; // break out of for loop
                }
            }
        }

        /// <summary>
        /// Shared by every exit path. Caching stops first, then the handler is detached; removing a
        /// new delegate for the same method and target removes the one added on activation.
        /// </summary>
        private void Unhook()
        {
            this.MyController.StopCaching();
            MyController.ThumbnailReady -= new FormSelectTheme.ThumbNailReadyHandler(MyController_ThumbnailReady);
        }
        #endregion

        #region Handle Navigation Actions
        /// <summary>
        /// Commits the choice on this screen before moving forward, or keeps the user here with a
        /// dialog when nothing was chosen.
        /// </summary>
        public override void HandleAction()
        {
            // With no usable controller there is nothing to store, so the action is ignored.
            if (this.MyController == null)
                return;

            // A visible description means the My Pictures tab is active. The checked radio becomes
            // the stored style, with black and white as the fallback.
            if (this.myPicturesDescription.Visible)
            {
                if (softColorButton.Checked)
                {
                    MyController.MyPicturesTheme = MyPicturesThemeChoice.SoftColor;
                }
                else if (sepiaButton.Checked)
                {
                    MyController.MyPicturesTheme = MyPicturesThemeChoice.Sepia;
                }
                else
                {
                    MyController.MyPicturesTheme = MyPicturesThemeChoice.BlackWhite;
                }
            }
            else if (MyController.SelectedCategoryIndex < 0 && MyController.SelectedThemeIndex < 0)
            {
                // Reached only when both the selected category and the selected theme are
                // negative, meaning no theme has been picked on any visit.
                KioskMessageWindowXL dialog = new KioskMessageWindowXL();

                dialog.TextColor = Color.White;
                dialog.LabelDatabaseKeys = "Common.OK";
                dialog.ButtonDatabaseKeys = "Dialog.Button.Continue";
                dialog.MessageDatabaseKey = this._viewSettings.Navigator.GetAttribute("ErrorDialogTextKey", "");
                dialog.BackgroundDatabaseKey = "Dialog.Background.Alert";
                dialog.AutoDismissSeconds = 120;
                // The dialog closes itself after 120 seconds with button index -1.
                dialog.AutoDismissButtonIndex = -1;
                dialog.ShowDialog();

                // After the dialog closes, the style is cleared and the method returns, so the
                // screen stays active and still hooked.
                MyController.MyPicturesTheme = MyPicturesThemeChoice.Unknown;
                return;

            }

            // _formActive is cleared before unhooking, so queued thumbnail callbacks that still
            // run do nothing.
            _formActive = false;
            Unhook();

            // The form is unhooked only on this path, once a style or a theme is known.
            base.HandleAction();
        }

        /// <summary>
        /// Going back follows the same order as going forward: mark inactive, unhook, then let the
        /// base class navigate.
        /// </summary>
        public override void HandlePrevious()
        {
            _formActive = false;
            Unhook();

            base.HandlePrevious();
        }

        public override bool HandleStartOver()
        {
            // The form is unhooked only if the base class accepted the start over; otherwise it
            // stays active.
            bool result = base.HandleStartOver();
            if (result)
            {
                _formActive = false;
                Unhook();
            }
            return result;
        }

        /// <summary>
        /// A timeout leaves the screen, so the form is marked inactive and unhooked before the base
        /// class handles it.
        /// </summary>
        public override void TimeoutDialogTimedOut()
        {
            _formActive = false;
            Unhook();
            base.TimeoutDialogTimedOut();
        }

        /// <summary>
        /// Same teardown as the other exit paths, before the base class starts over.
        /// </summary>
        public override void TimeoutDialogStartOver()
        {
            _formActive = false;
            Unhook();

            base.TimeoutDialogStartOver();
        }
        #endregion

        #region DummyController class
        // this is a dummy controller used when there is no controller at design-time
        public class DummyController : KioskFormController, FormSelectTheme.IController
        {
            public DummyController(Navigator navigator) : base(navigator)
            {
            }

            public void EnteringForm()
            {
            }
            public int GetNumberOfThemesInCategory(string categoryName) { return 1; }
            public string GetCategoryName(int index) { return ""; }
            public string GetThemeNameInCategory(string categoryName, int themeIndex) { return ""; }
            public int GetNumberOfBackgroundsForTheme(string categoryName, int themeIndex) { return 1; }
            public void PageChanged(int pageIndex) {}
            public event Velneto.PM.Views.Products.FormSelectTheme.ThumbNailReadyHandler ThumbnailReady;
            /// <summary>
            /// The index setters discard their values, so the current category, selected category
            /// and selected theme always read 0.
            /// </summary>
            public int CurrentCategoryIndex { get { return 0; } set { } }
            public int SelectedCategoryIndex { get { return 0; } set { } }
            public int SelectedThemeIndex { get { return 0; } set { } }
            public int MaxThumbsPerPage { get { return 28; } set { } }
            public int MaxThumbsPerTheme { get { return 7; } set { } }
            public int MaxThemesPerPage { get { return 4; } set { } }
            /// <summary>
            /// Because this always reads SoftColor, SetInitialView in debug mode leaves category
            /// tab 0 unselected and selects the My Pictures tab in slot 1. ShowPage then skips the
            /// cells because the description label is visible.
            /// </summary>
            public MyPicturesThemeChoice MyPicturesTheme { get { return MyPicturesThemeChoice.SoftColor; } set { } }
            public int ThumbnailSize { get { return 98; } set {} }
            public int NumberOfCategories { get {return 1;} }
            public void StartCaching(int firstImage) {}
            public void StopCaching() {}
            public string ThemeBackGroundOverride { get {return "";}}
            public string ThemeBackGroundSelectedOverride { get {return "";}}
        }
        #endregion
    }
}
