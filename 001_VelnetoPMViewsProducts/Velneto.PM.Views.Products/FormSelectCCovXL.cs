/*
 * Lets a kiosk user pick a cover from themes grouped into categories, four theme cells per page,
 * with category tabs and paging arrows plus a trackbar. KioskViewActivated passes page sizes to
 * the controller, calls EnteringForm, builds the tabs in SetInitialView, then shows page 0 or the
 * error label. Tab clicks, arrows and the trackbar all route into ShowPage, which shares _page and
 * _currentCategory with them. The choice lives in the controller as a theme index plus a category
 * index. HandleAction refuses to continue while neither is set.
 */
namespace Velneto.PM.Views.Products {
  using System.Collections.Generic;

  using Microsoft.ApplicationBlocks.UIProcess;

  using Velneto.PM.GUIComponents;

  using Velneto.RetailPlatform.Gui.WinForm;
  using Velneto.RetailPlatform.Logging;
  using Velneto.RetailPlatform.Media;

  public class FormSelectCCovXL : Velneto.PM.GUIComponents.KioskFormBaseXL, IKioskViewTransition, IKioskActionSettings {
    private System.ComponentModel.Container components;
    private LoggingHelper _logger = new LoggingHelper("FormSelectCCovXL");
    private bool _formActive = false;
    /// <summary>
    /// Name of the category whose themes are being paged, set in SetInitialView and tab_Click;
    /// every theme count and theme name lookup goes through it.
    /// </summary>
    private string _currentCategory;
    /// <summary>
    /// Format string for the trackbar position text, fetched on the first request and then cached.
    /// </summary>
    private string _positionText;

    private IMediaSupport _mm = MediaSupport.Instance;

    /// <summary>
    /// Index of the page on screen; -1 means none, so ShowPage's equality test can never match it
    /// and the next request always redraws.
    /// </summary>
    private int _page = -1;
    /// <summary>
    /// Cell i on page p shows theme index p * 4 + i of the current category.
    /// </summary>
    private CCovCellXL[] _themeCells;
    /// <summary>
    /// Array position i is tab i + 1 and shows category i, so _tabs[CurrentCategoryIndex] finds the
    /// tab of the current category.
    /// </summary>
    private CreativeTabXL[] _tabs;
    private ViewSettings _viewSettings = null;

    /// <summary>
    /// The 'as' cast yields null when the controller lacks this interface; only HandleAction checks
    /// for that.
    /// </summary>
    private FormSelectCCov.IController MyController
    {
      get { return this.Controller as FormSelectCCov.IController; }
    }

    public FormSelectCCovXL(ViewSettings viewSettings):base(viewSettings) {
        this.InitializeComponent();

      // Create an array for management of the theme cells, and initialize all cells in an un-selected state.
      this._themeCells = new CCovCellXL[] {themeCell1, themeCell2, themeCell3, themeCell4};
      this._tabs = new CreativeTabXL[] {tab1, tab2, tab3, tab4, tab5, tab6, tab7, tab8, tab9};
      this._viewSettings = viewSettings;
    }

    #region Dispose
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.prevThemesBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageButton();
      this.nextThemesBtn = new Velneto.RetailPlatform.Gui.WinForm.ImageButton();
      this.errorLabel = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
      this.trackBar = new Velneto.RetailPlatform.Gui.WinForm.KioskTrackBar();
      this.themeBackground = new Velneto.RetailPlatform.Gui.WinForm.BorderPanel();
      this.samplePhotobook = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
      this.coverHelp_borderPanel = new Velneto.RetailPlatform.Gui.WinForm.BorderPanel();
      this.coverHelp1_transparentLabel = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
      this.coverHelp2_transparentLabel = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
      this.coverHelp_Image = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
      this.themeCell1 = new CCovCellXL();
      this.themeCell2 = new CCovCellXL();
      this.themeCell3 = new CCovCellXL();
      this.themeCell4 = new CCovCellXL();
      this.tab9 = new CreativeTabXL();
      this.tab8 = new CreativeTabXL();
      this.tab7 = new CreativeTabXL();
      this.tab6 = new CreativeTabXL();
      this.tab5 = new CreativeTabXL();
      this.tab4 = new CreativeTabXL();
      this.tab3 = new CreativeTabXL();
      this.tab2 = new CreativeTabXL();
      this.tab1 = new CreativeTabXL();
      this.SuspendLayout();
      // 
      // prevThemesBtn
      // 
      this.prevThemesBtn.DatabaseKey = "Common.LongArrowPrev";
      this.prevThemesBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Button_Pro;
      this.prevThemesBtn.Hilighted = false;
      this.prevThemesBtn.IdentifierForControl = null;
      this.prevThemesBtn.Location = new System.Drawing.Point(142, 994);
      this.prevThemesBtn.Name = "prevThemesBtn";
      this.prevThemesBtn.SecureLogging = false;
      this.prevThemesBtn.Size = new System.Drawing.Size(44, 44);
      this.prevThemesBtn.StaticContentControl = true;
      this.prevThemesBtn.TabIndex = 8;
      this.prevThemesBtn.Text = "prevThemesBtn";
      this.prevThemesBtn.TextAlignLocked = false;
      this.prevThemesBtn.TextColorKey = null;
      this.prevThemesBtn.TextDatabaseKey = null;
      this.prevThemesBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Button_Pro;
      this.prevThemesBtn.TextMargin = 0;
      this.prevThemesBtn.TextOpacity = 255;
      this.prevThemesBtn.TextTrimming = System.Drawing.StringTrimming.Word;
      this.prevThemesBtn.TextUseParentText = false;
      this.prevThemesBtn.Trimming = System.Drawing.StringTrimming.Word;
      this.prevThemesBtn.Click += new System.EventHandler(this.prevThemesBtn_Click);
      // 
      // nextThemesBtn
      // 
      this.nextThemesBtn.DatabaseKey = "Common.LongArrowNext";
      this.nextThemesBtn.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Button_Pro;
      this.nextThemesBtn.Hilighted = false;
      this.nextThemesBtn.IdentifierForControl = null;
      this.nextThemesBtn.Location = new System.Drawing.Point(1258, 994);
      this.nextThemesBtn.Name = "nextThemesBtn";
      this.nextThemesBtn.SecureLogging = false;
      this.nextThemesBtn.Size = new System.Drawing.Size(44, 44);
      this.nextThemesBtn.StaticContentControl = true;
      this.nextThemesBtn.TabIndex = 9;
      this.nextThemesBtn.Text = "nextThemesBtn";
      this.nextThemesBtn.TextAlignLocked = false;
      this.nextThemesBtn.TextColorKey = null;
      this.nextThemesBtn.TextDatabaseKey = null;
      this.nextThemesBtn.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Button_Pro;
      this.nextThemesBtn.TextMargin = 0;
      this.nextThemesBtn.TextOpacity = 255;
      this.nextThemesBtn.TextTrimming = System.Drawing.StringTrimming.Word;
      this.nextThemesBtn.TextUseParentText = false;
      this.nextThemesBtn.Trimming = System.Drawing.StringTrimming.Word;
      this.nextThemesBtn.Click += new System.EventHandler(this.nextThemesBtn_Click);
      // 
      // errorLabel
      // 
      this.errorLabel.DatabaseKey = "FormSelectCCov.NO_COVERS_AVAILABLE";
      this.errorLabel.Font = new System.Drawing.Font("Arial", 10F);
      this.errorLabel.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Form_Label_Bold;
      this.errorLabel.ForeColor = System.Drawing.Color.White;
      this.errorLabel.IdentifierForControl = null;
      this.errorLabel.Location = new System.Drawing.Point(28, 434);
      this.errorLabel.Name = "errorLabel";
      this.errorLabel.Size = new System.Drawing.Size(1160, 61);
      this.errorLabel.StaticContentControl = true;
      this.errorLabel.TabIndex = 7;
      this.errorLabel.Text = "label";
      this.errorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.errorLabel.TextAlignLocked = false;
      this.errorLabel.TextColorKey = null;
      this.errorLabel.TextDatabaseKey = "FormSelectCCov.NO_COVERS_AVAILABLE";
      this.errorLabel.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Form_Label_Bold;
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
      this.trackBar.Location = new System.Drawing.Point(192, 994);
      this.trackBar.Maximum = 100;
      this.trackBar.Minimum = 0;
      this.trackBar.Name = "trackBar";
      this.trackBar.PositionTextBackgroundVisible = true;
      this.trackBar.PositionTextBorderVisible = true;
      this.trackBar.Size = new System.Drawing.Size(1060, 44);
      this.trackBar.StaticContentControl = true;
      this.trackBar.TabIndex = 21;
      this.trackBar.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Form_Label_Normal;
      this.trackBar.Value = 50;
      this.trackBar.ValueModified += new System.EventHandler(this.trackBar_ValueModified);
      this.trackBar.PositionTextNeeded += new Velneto.RetailPlatform.Gui.WinForm.KioskTrackBar.StringRequest(this.trackBar_PositionTextNeeded);
      // 
      // themeBackground
      // 
      this.themeBackground.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.themeBackground.DatabaseKey = "FormCreatives.BackPlatformNoTab";
      this.themeBackground.Location = new System.Drawing.Point(20, 115);
      this.themeBackground.Name = "themeBackground";
      this.themeBackground.Size = new System.Drawing.Size(1439, 944);
      this.themeBackground.TabIndex = 30;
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
      // coverHelp_borderPanel
      // 
      this.coverHelp_borderPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.coverHelp_borderPanel.DatabaseKey = "FormSelectCCovXL.Help.Background";
      this.coverHelp_borderPanel.Location = new System.Drawing.Point(1560, 324);
      this.coverHelp_borderPanel.Name = "coverHelp_borderPanel";
      this.coverHelp_borderPanel.Size = new System.Drawing.Size(289, 549);
      this.coverHelp_borderPanel.TabIndex = 56;
      // 
      // coverHelp1_transparentLabel
      // 
      this.coverHelp1_transparentLabel.DatabaseKey = "FormSelectCCov.Help.Top";
      this.coverHelp1_transparentLabel.Font = new System.Drawing.Font("Arial", 10F);
      this.coverHelp1_transparentLabel.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Form_Label_Bold;
      this.coverHelp1_transparentLabel.ForeColor = System.Drawing.Color.White;
      this.coverHelp1_transparentLabel.IdentifierForControl = null;
      this.coverHelp1_transparentLabel.Location = new System.Drawing.Point(1582, 351);
      this.coverHelp1_transparentLabel.Name = "coverHelp1_transparentLabel";
      this.coverHelp1_transparentLabel.Size = new System.Drawing.Size(245, 66);
      this.coverHelp1_transparentLabel.StaticContentControl = true;
      this.coverHelp1_transparentLabel.TabIndex = 57;
      this.coverHelp1_transparentLabel.Text = "label";
      this.coverHelp1_transparentLabel.TextAlignLocked = false;
      this.coverHelp1_transparentLabel.TextColorKey = null;
      this.coverHelp1_transparentLabel.TextDatabaseKey = "FormSelectCCov.Help.Top";
      this.coverHelp1_transparentLabel.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Form_Label_Bold;
      this.coverHelp1_transparentLabel.TextMargin = 0;
      this.coverHelp1_transparentLabel.TextOpacity = 255;
      this.coverHelp1_transparentLabel.TextTrimming = System.Drawing.StringTrimming.Word;
      this.coverHelp1_transparentLabel.TextUseParentText = true;
      this.coverHelp1_transparentLabel.Trimming = System.Drawing.StringTrimming.Word;
      // 
      // coverHelp2_transparentLabel
      // 
      this.coverHelp2_transparentLabel.DatabaseKey = "FormSelectCCov.Help.Bottom";
      this.coverHelp2_transparentLabel.Font = new System.Drawing.Font("Arial", 10F);
      this.coverHelp2_transparentLabel.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Form_Label_Bold;
      this.coverHelp2_transparentLabel.ForeColor = System.Drawing.Color.White;
      this.coverHelp2_transparentLabel.IdentifierForControl = null;
      this.coverHelp2_transparentLabel.Location = new System.Drawing.Point(1582, 790);
      this.coverHelp2_transparentLabel.Name = "coverHelp2_transparentLabel";
      this.coverHelp2_transparentLabel.Size = new System.Drawing.Size(245, 66);
      this.coverHelp2_transparentLabel.StaticContentControl = true;
      this.coverHelp2_transparentLabel.TabIndex = 58;
      this.coverHelp2_transparentLabel.Text = "label";
      this.coverHelp2_transparentLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.coverHelp2_transparentLabel.TextAlignLocked = false;
      this.coverHelp2_transparentLabel.TextColorKey = null;
      this.coverHelp2_transparentLabel.TextDatabaseKey = "FormSelectCCov.Help.Bottom";
      this.coverHelp2_transparentLabel.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Form_Label_Bold;
      this.coverHelp2_transparentLabel.TextMargin = 0;
      this.coverHelp2_transparentLabel.TextOpacity = 255;
      this.coverHelp2_transparentLabel.TextTrimming = System.Drawing.StringTrimming.Word;
      this.coverHelp2_transparentLabel.TextUseParentText = true;
      this.coverHelp2_transparentLabel.Trimming = System.Drawing.StringTrimming.Word;
      // 
      // coverHelp_Image
      // 
      this.coverHelp_Image.BackColor = System.Drawing.Color.Transparent;
      this.coverHelp_Image.DatabaseKey = "FormSelectCCovXL.Help.PictureStack";
      this.coverHelp_Image.ForeColor = System.Drawing.Color.Transparent;
      this.coverHelp_Image.IdentifierForControl = "FormSelectCCovXL.Help.PictureStack";
      this.coverHelp_Image.Location = new System.Drawing.Point(1566, 326);
      this.coverHelp_Image.Name = "coverHelp_Image";
      this.coverHelp_Image.Size = new System.Drawing.Size(277, 523);
      this.coverHelp_Image.StaticContentControl = false;
      this.coverHelp_Image.TabIndex = 59;
      // 
      // themeCell1
      // 
      this.themeCell1.CellIndex = 0;
      this.themeCell1.IdentifierForControl = "";
      this.themeCell1.LocalizedCoordsLanguage = "";
      this.themeCell1.Location = new System.Drawing.Point(52, 142);
      this.themeCell1.Name = "themeCell1";
      this.themeCell1.PageFileNames = null;
      this.themeCell1.Selected = false;
      this.themeCell1.Size = new System.Drawing.Size(660, 400);
      this.themeCell1.StaticContentControl = false;
      this.themeCell1.TabIndex = 31;
      this.themeCell1.ThemeCellClicked += new System.EventHandler(this.themeCell_ThemeCellClicked);
      // 
      // themeCell2
      // 
      this.themeCell2.CellIndex = 0;
      this.themeCell2.IdentifierForControl = "";
      this.themeCell2.LocalizedCoordsLanguage = "";
      this.themeCell2.Location = new System.Drawing.Point(740, 142);
      this.themeCell2.Name = "themeCell2";
      this.themeCell2.PageFileNames = null;
      this.themeCell2.Selected = false;
      this.themeCell2.Size = new System.Drawing.Size(660, 400);
      this.themeCell2.StaticContentControl = false;
      this.themeCell2.TabIndex = 32;
      this.themeCell2.ThemeCellClicked += new System.EventHandler(this.themeCell_ThemeCellClicked);
      // 
      // themeCell3
      // 
      this.themeCell3.CellIndex = 0;
      this.themeCell3.IdentifierForControl = "";
      this.themeCell3.LocalizedCoordsLanguage = "";
      this.themeCell3.Location = new System.Drawing.Point(52, 560);
      this.themeCell3.Name = "themeCell3";
      this.themeCell3.PageFileNames = null;
      this.themeCell3.Selected = false;
      this.themeCell3.Size = new System.Drawing.Size(660, 400);
      this.themeCell3.StaticContentControl = false;
      this.themeCell3.TabIndex = 33;
      this.themeCell3.ThemeCellClicked += new System.EventHandler(this.themeCell_ThemeCellClicked);
      // 
      // themeCell4
      // 
      this.themeCell4.CellIndex = 0;
      this.themeCell4.IdentifierForControl = "";
      this.themeCell4.LocalizedCoordsLanguage = "";
      this.themeCell4.Location = new System.Drawing.Point(740, 560);
      this.themeCell4.Name = "themeCell4";
      this.themeCell4.PageFileNames = null;
      this.themeCell4.Selected = false;
      this.themeCell4.Size = new System.Drawing.Size(660, 400);
      this.themeCell4.StaticContentControl = false;
      this.themeCell4.TabIndex = 34;
      this.themeCell4.ThemeCellClicked += new System.EventHandler(this.themeCell_ThemeCellClicked);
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
      this.tab9.Visible = false;
      this.tab9.TabClicked += new System.EventHandler(this.tab_Click);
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
      this.tab8.Visible = false;
      this.tab8.TabClicked += new System.EventHandler(this.tab_Click);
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
      this.tab7.Visible = false;
      this.tab7.TabClicked += new System.EventHandler(this.tab_Click);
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
      this.tab6.Visible = false;
      this.tab6.TabClicked += new System.EventHandler(this.tab_Click);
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
      this.tab5.Visible = false;
      this.tab5.TabClicked += new System.EventHandler(this.tab_Click);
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
      this.tab4.Visible = false;
      this.tab4.TabClicked += new System.EventHandler(this.tab_Click);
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
      this.tab3.Visible = false;
      this.tab3.TabClicked += new System.EventHandler(this.tab_Click);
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
      this.tab2.Visible = false;
      this.tab2.TabClicked += new System.EventHandler(this.tab_Click);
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
      this.tab1.Visible = false;
      this.tab1.TabClicked += new System.EventHandler(this.tab_Click);
      // 
      // FormSelectCCovXL
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(1920, 1080);
      this.Controls.Add(this.coverHelp2_transparentLabel);
      this.Controls.Add(this.coverHelp1_transparentLabel);
      this.Controls.Add(this.coverHelp_Image);
      this.Controls.Add(this.coverHelp_borderPanel);
      this.Controls.Add(this.themeCell1);
      this.Controls.Add(this.themeCell2);
      this.Controls.Add(this.themeCell3);
      this.Controls.Add(this.themeCell4);
      this.Controls.Add(this.prevThemesBtn);
      this.Controls.Add(this.nextThemesBtn);
      this.Controls.Add(this.trackBar);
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
      this.Name = "FormSelectCCovXL";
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
      this.Controls.SetChildIndex(this.trackBar, 0);
      this.Controls.SetChildIndex(this.nextThemesBtn, 0);
      this.Controls.SetChildIndex(this.prevThemesBtn, 0);
      this.Controls.SetChildIndex(this.themeCell4, 0);
      this.Controls.SetChildIndex(this.themeCell3, 0);
      this.Controls.SetChildIndex(this.themeCell2, 0);
      this.Controls.SetChildIndex(this.themeCell1, 0);
      this.Controls.SetChildIndex(this.coverHelp_borderPanel, 0);
      this.Controls.SetChildIndex(this.coverHelp_Image, 0);
      this.Controls.SetChildIndex(this.coverHelp1_transparentLabel, 0);
      this.Controls.SetChildIndex(this.coverHelp2_transparentLabel, 0);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Called by the UI Framework when the view is shown.
    /// </summary>
    public void KioskViewActivated() {
      this._formActive = true;
      this._page = -1;
      this.MessageTextKey = _viewSettings.Navigator.GetAttribute("MessageTextKey", "");
      errorLabel.TextDatabaseKey = MyController.NoCoversAvailErrorTag;
      // An empty key leaves the designer's help image in place.
      string imgKey = _viewSettings.Navigator.GetAttribute("HelpImageKey", "");
      if(!string.IsNullOrEmpty(imgKey)){
        coverHelp_Image.DatabaseKey = imgKey; // Set via navigator attribute so the help image can differ per product.
      }
      
      // The cell and page counts are given to the controller before EnteringForm is called; for
      // example, if a cell displays 1 page, MaxThumbsPerPage is 1 * 4 = 4.
      this.MyController.MaxThumbsPerPage = this.themeCell1.MaxPagesDisplayed * this._themeCells.Length;
      this.MyController.MaxThumbsPerTheme = this.themeCell1.MaxPagesDisplayed;
      this.MyController.MaxThemesPerPage = this._themeCells.Length;
      this.MyController.EnteringForm();
      // Update tabs, controls.
      this.SetInitialView();

      // Retrieve and show a page with the correct number of theme cells.
      if (this.MyController.NumberOfCategories > 0 && this.MyController.GetNumberOfThemesInCategory(this._currentCategory) > 0) {
        this.ForceShowPage(0);
      } else {
        this.errorLabel.Visible = true;
      }
    }

    /// <summary>
    /// Gets whether the action should be visible or not.
    /// </summary>
    public bool ActionVisible {
      get { return true; }
    }

    /// <summary>
    /// Gets the key for the action graphic.
    /// </summary>
    public string ActionGraphicKey {
      get { return "Navigate.Action.Done"; }
    }

    /// <summary>
    /// Gets the key for the action text label.
    /// </summary>
    public string ActionTextKey {
      get { return "FormBatchSelectTN.ActionLabel"; }
    }

    /// <summary>
    /// Theme cell clicked: change the current and desk selections.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void themeCell_ThemeCellClicked(object sender, System.EventArgs e) {
      CCovCellXL cell = sender as CCovCellXL;

      // Clicking the already selected cell in the same category changes nothing.
      // SelectedThemeIndex holds the absolute CellIndex, so the choice survives paging.
      if (cell.CellIndex != this.MyController.SelectedThemeIndex ||
        (this.MyController.CurrentCategoryIndex != this.MyController.SelectedCategoryIndex)) {
        // Un-select all other theme cells.
        foreach (CCovCellXL cc in this._themeCells) {
          cc.Selected = false;
        }

        // Select this one.
        cell.Selected = true;

        // Change desk's current theme.
        this.MyController.SelectedThemeIndex = cell.CellIndex;
        this.MyController.SelectedCategoryIndex = this.MyController.CurrentCategoryIndex;
      }
    }

    /// <summary>
    /// Tab clicked: change categories.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tab_Click(object sender, System.EventArgs e) {
      CreativeTabXL tab = sender as CreativeTabXL;
      // SetInitialView stores the boxed int category index in Tag, and this unboxes it.
      int category = (int) tab.Tag;

      if (category != this.MyController.CurrentCategoryIndex) {
        // Switch tabs
        this._tabs[MyController.CurrentCategoryIndex].SelectedMode = false;
        tab.SelectedMode = true;

        // Drop down to the first page of the new category.
        this.MyController.CurrentCategoryIndex = category;
        this._currentCategory = this.MyController.GetCategoryName(category);
        // The trackbar range is updated before ForceShowPage sets its Value for the new category.
        this.UpdatePagingControls();
        this.ForceShowPage(0);
      }
    }

    /// <summary>
    /// Set the initial view by displaying the first style controls.
    /// </summary>
    private void SetInitialView() {
      
      this._page = -1;
      this.HideControls();
      this.HideTabs();
      int i;



      if (this.MyController.NumberOfCategories > 0) {
      
      int activeCat = this.MyController.SelectedCategoryIndex;
      // A negative index means no category has been chosen yet, so the first tab is selected.
      if (activeCat < 0) {
        // We are starting... use the first available category.
        activeCat = 0;
      }
        // Present however many tabs we need (up to a max of 8)
        for (i = 0; i < this.MyController.NumberOfCategories && i < this._tabs.Length - 1; i++) {
          this._tabs[i].TabLabelText = this._mm.GetTextString(this.MyController.GetCategoryName(i));
          this._tabs[i].IdentifierForControl = this.MyController.GetCategoryName(i);
          this._tabs[i].Tag = i;
          this._tabs[i].Show();
          if (i == activeCat) {
            // Current category.
            this._tabs[i].SelectedMode = true;
            this.MyController.CurrentCategoryIndex = i;
            this._currentCategory = this.MyController.GetCategoryName(i);
          } else {
            this._tabs[i].SelectedMode = false;
          }
        }

        this.UpdatePagingControls();
      }
    }

    /// <summary>
    /// Determine the visible status of the paging controls
    /// </summary>
    private void UpdatePagingControls() {
      // Paging controls appear only when themes outnumber cells; for example, 5 themes against 4
      // cells gives a trackbar range of 0 to 1.
      if (this.MyController.GetNumberOfThemesInCategory(this._currentCategory) > this._themeCells.Length) {
        this.trackBar.Minimum = 0;
        this.trackBar.Maximum = this.LastPage;

        this.prevThemesBtn.Visible = this.trackBar.Visible = this.nextThemesBtn.Visible = true;
      } else {
        this.prevThemesBtn.Visible = this.trackBar.Visible = this.nextThemesBtn.Visible = false;
      }
    }

    /// <summary>
    /// Hide the cells, arrows, etc
    /// </summary>
    private void HideControls() {
      foreach (CCovCellXL cell in this._themeCells) {
        cell.Hide();
      }

      this.prevThemesBtn.Visible = this.trackBar.Visible = this.nextThemesBtn.Visible = false;
      this.errorLabel.Visible = false;
    }

    /// <summary>
    /// Hide the tabs
    /// </summary>
    private void HideTabs() {
      foreach (CreativeTabXL tab in this._tabs) {
        tab.Hide();
      }
    }

    /// <summary>
    /// Gets the index of the last viewable page.
    /// </summary>
    private int LastPage {
      get
      {
        int themeCount = this.MyController.GetNumberOfThemesInCategory(this._currentCategory);
        // This is a ceiling division. With 9 themes, 9 / 4 = 2, and 9 > 8 raises it to 3, so the
        // result is 2 (pages 0 to 2). With 8 themes the result is 1, and with 0 themes it is -1.
        int result = themeCount / (_themeCells.Length);
        if (themeCount > result * this._themeCells.Length) result++;
        return result - 1;
      }
    }

    /// <summary>
    /// Show the page even if it is the one already shown.
    /// </summary>
    /// <param name="page"></param>
    private void ForceShowPage(int page) {
      this._page = -1;
      this.ShowPage(page);
    }

    /// <summary>
    /// Controls the display of theme cells.
    /// </summary>
    /// <param name="page"></param>
    private void ShowPage(int page) {
      // _page is updated before trackBar.Value is assigned. So if that assignment raises
      // ValueModified, the nested ShowPage call returns here.
      if (this._page == page) return;
      this._page = page;
      this.prevThemesBtn.Enabled = this._page > 0;
      // On the last page this disables next, but nextThemesBtn_Click would wrap to page 0.
      this.nextThemesBtn.Enabled = this._page != this.LastPage;
      this.trackBar.Value = this._page;

      int themeCt = this.MyController.GetNumberOfThemesInCategory(this._currentCategory);

      if (themeCt > 0) {
        this.errorLabel.Visible = false;
        for (int i = 0; i < this._themeCells.Length; i++) {
          CCovCellXL cell = this._themeCells[i];

          // Clear page images
          try {
            // The previous page's image list is emptied and dropped before a fresh list is built
            // for the new theme.
            if (cell.PageFileNames != null) {
              cell.PageFileNames.Clear();
              cell.PageFileNames = null;
            }
          } catch (System.Exception ex) {
            this._logger.LogWarn("ShowPage:  Error clearing page images of theme cell: " + ex.ToString());
          }

          // Get this initialized.
          cell.CellIndex = this._page * this._themeCells.Length + i;
          
          // Show only cells that hold a theme.
          cell.Visible = cell.CellIndex < themeCt;

          if (cell.Visible) {
            // Ensure initialization of this cell visual state
            List<string> pageImages = new List<string>();
            // CoverGlyphFileNames is indexed by the same absolute index, so one cover image is
            // shown per cell.
            pageImages.Add(this.MyController.CoverGlyphFileNames[cell.CellIndex]);
            cell.PageFileNames = pageImages;
            
            cell.ThemeName = this._mm.GetTextString(this.MyController.GetThemeNameInCategory(this._currentCategory, cell.CellIndex));
            cell.IdentifierForControl = "creativeCell" + cell.CellIndex.ToString() + "," + this.MyController.GetThemeNameInCategory(this._currentCategory, cell.CellIndex);

            // Highlighting needs a matching category too, because the same theme index exists in
            // every category.
            if ((cell.CellIndex == this.MyController.SelectedThemeIndex) &&
              (this.MyController.SelectedCategoryIndex == this.MyController.CurrentCategoryIndex)) {
              cell.Selected = true;
            } else {
              cell.Selected = false;
            }
          }
          
          cell.Update();
        }
        this.Update();
      } else {
        // The category has no themes, so the cells and paging controls are hidden and the error
        // label is shown instead.
        this.HideControls();
        this.errorLabel.Visible = true;
      }
    }

    private void prevThemesBtn_Click(object sender, System.EventArgs e) {
      int page;
      // This wraps around: pressing previous on page 0 goes to the last page.
      if (this._page == 0) {
        page = this.LastPage;
      } else {
        page = this._page - 1;
      }

      this.ShowPage(page);
    }

    private void nextThemesBtn_Click(object sender, System.EventArgs e) {
      int page;
      // This wraps around: pressing next on the last page returns to page 0.
      if (this._page == this.LastPage) {
        page = 0;
      } else {
        page = this._page + 1;
      }

      this.ShowPage(page);
    }

    private void trackBar_ValueModified(object sender, System.EventArgs e) {
      this.ShowPage(this.trackBar.Value);
    }

    private string trackBar_PositionTextNeeded(object sender, int position) {
      // The text is built from the trackbar's current Value, not from the position argument.
      int pos = this.trackBar.Value;
      if (this._positionText == null) {
        this._positionText = MediaSupport.Instance.GetTextString("PhotoBook.PageNofX");
      }

      // Pages are shown counted from 1; for example, index 2 with LastPage 2 is passed as 3 and 3.
      return string.Format(this._positionText, pos + 1, this.LastPage + 1);
    }

    #region " Base class commands "

    /// <summary>
    /// Handle the action event by clicking the 'ok' button. This button applies the users selection 
    /// and exits.
    /// </summary>
    public override void HandleAction() {
      // Don't allow user to proceed if no cover is chosen.
      if (this.MyController != null) {
        // The dialog appears only when both indices are negative. With a null controller, the
        // action does nothing.
        if (this.MyController.SelectedCategoryIndex < 0 && this.MyController.SelectedThemeIndex < 0) {
          Velneto.RetailPlatform.Gui.WPF.KioskMessageWindowXL messageWindow = new Velneto.RetailPlatform.Gui.WPF.KioskMessageWindowXL();
          messageWindow.TextColor = System.Drawing.Color.White;
          messageWindow.LabelDatabaseKeys = "Common.OK";
          messageWindow.ButtonDatabaseKeys = "Dialog.Button.Continue";
          messageWindow.MessageDatabaseKey = this._viewSettings.Navigator.GetAttribute("ErrorDialogTextKey", "");
          messageWindow.BackgroundDatabaseKey = "Dialog.Background.Alert";
          // The message closes by itself after 120 seconds.
          messageWindow.AutoDismissSeconds = 120;
          messageWindow.AutoDismissButtonIndex = -1;
          messageWindow.ShowDialog();
        } else {
          this._formActive = false;
          base.HandleAction();
        }
      }
    }

    /// <summary>
    /// Handle the previous event.
    /// </summary>
    public override void HandlePrevious() {
      this._formActive = false;
      base.HandlePrevious();
    }

    /// <summary>
    /// Handle the start over event.
    /// </summary>
    /// <returns></returns>
    public override bool HandleStartOver() {
      // _formActive is cleared only when the base class allows the start over.
      bool startOverAllowed = base.HandleStartOver();

      if (startOverAllowed) {
        this._formActive = false;
      }

      return startOverAllowed;
    }

    /// <summary>
    /// Handle the timeout timed out event.
    /// </summary>
    public override void TimeoutDialogTimedOut() {
      this._formActive = false;
      base.TimeoutDialogTimedOut();
    }

    /// <summary>
    /// Handle the timeout start over event.
    /// </summary>
    public override void TimeoutDialogStartOver() {
      this._formActive = false;
      base.TimeoutDialogStartOver();
    }
    #endregion

	private ImageButton prevThemesBtn;
	private ImageButton nextThemesBtn;
	private TransparentLabel errorLabel;
    private KioskTrackBar trackBar;
    private CCovCellXL themeCell1;
    private CCovCellXL themeCell2;
    private CCovCellXL themeCell3;
    private CCovCellXL themeCell4;
    private CreativeTabXL tab9;
    private CreativeTabXL tab8;
    private CreativeTabXL tab7;
    private CreativeTabXL tab6;
    private CreativeTabXL tab5;
    private CreativeTabXL tab4;
    private CreativeTabXL tab3;
    private CreativeTabXL tab2;
    private CreativeTabXL tab1; //8 tabs max.
    private ImageBox samplePhotobook;
    private BorderPanel coverHelp_borderPanel;
    private TransparentLabel coverHelp1_transparentLabel;
    private TransparentLabel coverHelp2_transparentLabel;
    private ImageBox coverHelp_Image;
    private BorderPanel themeBackground;
  }
}
