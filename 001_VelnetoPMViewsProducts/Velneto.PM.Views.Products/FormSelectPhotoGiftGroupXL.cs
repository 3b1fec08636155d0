/*
 * Runs a kiosk screen where the shopper picks a product group: categories appear as up to nine
 * side tabs, and each category's groups fill a twelve-slot grid one page at a time. On activation,
 * KioskViewActivated reads the categories from the controller and fills the tabs. ChangeCategory
 * then highlights one tab, sizes the page slider and calls ChangePage, which fetches that page's
 * group names and fills the slots. The tab and page indexes are shared state kept across visits,
 * and the tab, arrow and slider handlers all go back through ChangeCategory or ChangePage. Tapping
 * a slot hands the active category and that slot's name key to the controller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;

using Velneto.PM.GUIComponents;
using Velneto.PM.AppObjects;
using Velneto.PM.BusinessObjects;
using Velneto.PM.MIKEObjects;
using Velneto.PM.Common;
using Velneto.RetailPlatform.Media;
using Velneto.RetailPlatform.ShoppingCart;
using Velneto.RetailPlatform.ShoppingCart.Databinding;

using Velneto.RetailPlatform.Gui.WinForm;


using Velneto.RetailPlatform.Logging;
using Velneto.RetailPlatform.ShoppingCart.Enumerations;
using Velneto.PM.Views.ImageEdit;
using Velneto.PM.Common.Session;
using Velneto.RetailPlatform.BusinessObjects;
using Velneto.RetailPlatform.BusinessObjects.Enumerations;

namespace Velneto.PM.Views.Products
{
  /// <summary>
  /// KioskViewActivated and the two queue manager properties are explicit implementations, so they
  /// are reached only through their interfaces. The Action properties are public.
  /// </summary>
  public class FormSelectPhotoGiftGroupXL : KioskFormBaseXL
      , IKioskViewTransition, IKioskActionSettings, IKioskQueueManagerButtonSettings
  {
    #region Designer Generated

    private System.ComponentModel.Container components = null;
    private BorderPanel borderPanel2;
    private BorderPanel borderPanel1;
    private BorderPanel borderPanel3;
    private BorderPanel borderPanel4;
    private ImageBox TopScreenBG;
    private TransparentLabel categoryDescriptionLabel;

    #endregion

    /// <summary>
    /// Zero-based category index, and also the position in _tabs of the highlighted tab. It starts
    /// at 0, so the first visit opens the first category.
    /// </summary>
    private int _activeTabIndex;
    /// <summary>
    /// Zero-based page within the active category. After each ChangePage the slider's Value mirrors
    /// it.
    /// </summary>
    private int _activeProductGroupPageIndex;
    /// <summary>
    /// Group names for the shown page, in slot order, as returned by the controller.
    /// </summary>
    private List<string> _currentGroupList;

    private ProductGroupXL productGroup2;
    private ProductGroupXL productGroup3;
    private ProductGroupXL productGroup4;
    private ProductGroupXL productGroup5;
    private ProductGroupXL productGroup6;
    private ProductGroupXL productGroup7;
    private ProductGroupXL productGroup8;

    private ProductGroupXL[] _productGroups;

    /// <summary>
    /// Created lazily by MyController in debug mode when no controller is set.
    /// </summary>
    private DummyController _dummy;

    private CreativeTabXL tab1;
    private CreativeTabXL tab2;
    private CreativeTabXL tab3;
    private CreativeTabXL tab4;
    private CreativeTabXL tab5;
    private CreativeTabXL tab6;
    private CreativeTabXL tab7;
    private CreativeTabXL tab8;
    private CreativeTabXL tab9;

    private CreativeTabXL[] _tabs;

    private ProductGroupXL productGroup9;
    private ProductGroupXL productGroup10;
    private ProductGroupXL productGroup11;
    private ProductGroupXL productGroup12;
    private ProductGroupXL productGroup1;
    private ImageButton buttonPagePrevious;
    private ImageButton buttonPageNext;
    private KioskTrackBar _trackBar;

    private LoggingHelper _logger;

    public FormSelectPhotoGiftGroupXL(ViewSettings viewSettings)
        : base(viewSettings)
    {
      _logger = new LoggingHelper("FormSelectPhotoGiftGroup");
      // InitializeComponent has to run before the arrays below are built, because it creates the
      // controls they hold. Before it runs, those fields are still null.
      InitializeComponent();

      // Tab n of this array shows category n. The nine tab click handlers hard-code the same
      // indexes 0 to 8.
      _tabs = new CreativeTabXL[]
                    {
                        tab1,
                        tab2,
                        tab3,
                        tab4,
                        tab5,
                        tab6,
                        tab7,
                        tab8,
                        tab9
                    };

      // Array order is the page order: item n of a page's group list goes into _productGroups[n].
      // The slots fill the grid row by row from the top left, with productGroup1 first. Reordering
      // this array reorders what shoppers see. Its length, twelve, is also the page size passed to
      // the controller.
      _productGroups = new ProductGroupXL[]
                             {
                                 productGroup1,
                                 productGroup2,
                                 productGroup3,
                                 productGroup4,
                                 productGroup5,
                                 productGroup6,
                                 productGroup7,
                                 productGroup8,
                                 productGroup9,
                                 productGroup10,
                                 productGroup11,
                                 productGroup12
                             };

      // The designer leaves every slot's ProductGroupIndex at 0, so the real slot numbers 0 to 11
      // are set here. productGroup_Click depends on them to find which slot was tapped.
      for (int loop = 0; loop < _productGroups.Length; loop++)
        _productGroups[loop].ProductGroupIndex = loop;
    }

    /// <summary>
    /// Every controller call in this form goes through this property. With a controller set, it is
    /// cast with as, so a controller that does not implement FormSelectPhotoGiftGroup.IController
    /// yields null.
    /// </summary>
    private FormSelectPhotoGiftGroup.IController MyController
    {
      get
      {
        // With no controller in debug mode, a DummyController is created once and reused. It
        // reports no categories and no groups, so the screen comes up empty rather than failing.
        if (Controller == null && DebugMode)
        {
          if (_dummy == null)
            _dummy = new DummyController(null);

          return _dummy;
        }
        else
          return Controller as FormSelectPhotoGiftGroup.IController;
      }
    }

    /// <summary>
    /// This screen has no action button. A choice is made by tapping a group.
    /// </summary>
    public bool ActionVisible
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// These keys are still supplied even though ActionVisible keeps the action button hidden.
    /// </summary>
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
        return "Navigate.Done";
      }
    }

    void IKioskViewTransition.KioskViewActivated()
    {
      // EnteringForm is called before every other controller query made on activation.
      MyController.EnteringForm();

      int activeTabs = MyController.NumberOfCategories;

      // Only nine tabs exist, so categories past the ninth are never shown.
      if (activeTabs > _tabs.Length)
        activeTabs = _tabs.Length;

      for (int loop = 0; loop < activeTabs; loop++)
      {
        // This overwrites the designer's TabIndex values, 137 to 145, with 0 to 8. The tab click
        // handlers never read it, because each one passes its own hard-coded index.
        _tabs[loop].TabIndex = loop;
        _tabs[loop].Visible = true;
        // The same category key is fetched three times: once resolved to display text for the
        // label, and twice stored raw as the identifier and in Tag.
        _tabs[loop].TabLabelText = MediaSupport.Instance.GetTextString(MyController.GetCategoryDatabaseKey(loop));
        _tabs[loop].IdentifierForControl = MyController.GetCategoryDatabaseKey(loop);
        _tabs[loop].Tag = MyController.GetCategoryDatabaseKey(loop);
      }

      // Tabs beyond the category count are hidden, so a shorter category list leaves no stale tabs
      // from an earlier visit.
      for (int loop = activeTabs; loop < _tabs.Length; loop++)
        _tabs[loop].Visible = false;

      // The stored tab and page indexes are kept across activations, so coming back to this screen
      // reopens the last category and page.
      ChangeCategory(_activeTabIndex);
    }

    /// <summary>
    /// The highlight and slider range are set before ChangePage, so the range is already in place
    /// when ChangePage writes the slider's Value. The description is set last. tabIndex must be 0
    /// to 8, or the _tabs lookup throws IndexOutOfRangeException.
    /// </summary>
    private void ChangeCategory(int tabIndex)
    {
      _activeTabIndex = tabIndex;

      foreach (CreativeTabXL tab in _tabs)
        tab.SelectedMode = false;

      _tabs[_activeTabIndex].SelectedMode = true;

      // The controller returns the number of pages, so this is the zero-based last page. For
      // example, 30 groups at 12 per page gives 3 pages, so lastPageIndex is 2. A value of 0 (one
      // page) or -1 (no pages) hides the slider and both arrows.
      int lastPageIndex = MyController.GetNumberOfPagesInCategory(_activeTabIndex, _productGroups.Length) - 1;

      if (lastPageIndex > 0)
      {
        _trackBar.Minimum = 0;
        // Slider positions map one-to-one to page indexes, so with 3 pages the range is 0 to 2.
        _trackBar.Maximum = lastPageIndex;
        // The slider is reset to 0 here, and ChangePage then moves it to the kept page index.
        _trackBar.Value = 0;
        _trackBar.Visible = true;
        buttonPageNext.Visible = true;
        buttonPagePrevious.Visible = true;
      }
      else
      {
        _trackBar.Visible = false;
        buttonPageNext.Visible = false;
        buttonPagePrevious.Visible = false;
      }

      // This shows whatever page index is stored. The tab handlers set it to 0 first, so a new
      // category opens on its first page.
      ChangePage(_activeProductGroupPageIndex);

      string newDescriptionKey = MyController.GetCategoryDescriptionKey(_activeTabIndex);

      // A null description key hides the label instead of showing stale text from the previous
      // category.
      if (newDescriptionKey == null)
      {
        categoryDescriptionLabel.Visible = false;
      }
      else
      {
        categoryDescriptionLabel.Visible = true;
        categoryDescriptionLabel.DatabaseKey = newDescriptionKey;
      }
    }

    /// <summary>
    /// pageIndex is not clamped here. Callers keep it between 0 and the last page: the arrows
    /// through their Enabled state and the slider through its range.
    /// </summary>
    private void ChangePage(int pageIndex)
    {
      _activeProductGroupPageIndex = pageIndex;

      // The slot count, twelve, is passed as the page size, the same value
      // GetNumberOfPagesInCategory is given.
      _currentGroupList = MyController.GetProductGroups(_activeTabIndex, _activeProductGroupPageIndex, _productGroups.Length);

      // The list may hold fewer than twelve names, usually on the last page. Only that many slots
      // are filled, and the rest are hidden below.
      for (int loop = 0; loop < _currentGroupList.Count; loop++)
      {
        _productGroups[loop].Visible = true;
        // The slot stores the name key, not the group name, and productGroup_Click later sends
        // this key to the controller.
        _productGroups[loop].GroupNameKey = MyController.GetProductGroupNameKey(_currentGroupList[loop]);

        string imageKey = MyController.GetProductGroupImageKey(_currentGroupList[loop]);

        // A null image or description key turns that part of the slot off. Each slot is rewritten
        // on every page change, so keys from an earlier page never carry over.
        if (imageKey == null)
        {
          _productGroups[loop].ShowImage = false;
        }
        else
        {
          _productGroups[loop].ShowImage = true;
          _productGroups[loop].GroupImageKey = imageKey;
        }

        string shortDescriptionKey = MyController.GetProductGroupShortDescriptionKey(_currentGroupList[loop]);

        if (shortDescriptionKey == null)
        {
          _productGroups[loop].ShowShortDescription = false;
        }
        else
        {
          _productGroups[loop].ShowShortDescription = true;
          _productGroups[loop].GroupDescriptionKey = shortDescriptionKey;
        }

      }

      // With 5 names, slots 0 to 4 are filled above and slots 5 to 11 are hidden here. An empty
      // list hides all twelve.
      for (int loop = _currentGroupList.Count; loop < _productGroups.Length; loop++)
        _productGroups[loop].Visible = false;

      // This keeps the slider knob on the shown page when the page was changed by an arrow.
      _trackBar.Value = _activeProductGroupPageIndex;

      // Both arrows are enabled first, then switched off at the ends. This stops the previous and
      // next buttons from moving the page index outside 0 to the last page.
      buttonPageNext.Enabled = true;
      buttonPagePrevious.Enabled = true;

      if (_activeProductGroupPageIndex == 0)
        buttonPagePrevious.Enabled = false;

      // The page count is asked for again rather than stored. With a single page, index 0 is both
      // the first and the last, so both arrows end up disabled.
      if (_activeProductGroupPageIndex == MyController.GetNumberOfPagesInCategory(_activeTabIndex, _productGroups.Length) - 1)
        buttonPageNext.Enabled = false;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          foreach (CreativeTabXL tab in _tabs)
            tab.Dispose();

          components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      borderPanel2 = new Velneto.RetailPlatform.Gui.WinForm.BorderPanel();
      borderPanel1 = new Velneto.RetailPlatform.Gui.WinForm.BorderPanel();
      borderPanel3 = new Velneto.RetailPlatform.Gui.WinForm.BorderPanel();
      borderPanel4 = new Velneto.RetailPlatform.Gui.WinForm.BorderPanel();
      TopScreenBG = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
      categoryDescriptionLabel = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
      productGroup8 = new Velneto.PM.Views.Products.ProductGroupXL();
      productGroup7 = new Velneto.PM.Views.Products.ProductGroupXL();
      productGroup6 = new Velneto.PM.Views.Products.ProductGroupXL();
      productGroup5 = new Velneto.PM.Views.Products.ProductGroupXL();
      productGroup4 = new Velneto.PM.Views.Products.ProductGroupXL();
      productGroup3 = new Velneto.PM.Views.Products.ProductGroupXL();
      productGroup2 = new Velneto.PM.Views.Products.ProductGroupXL();
      tab1 = new Velneto.PM.Views.Products.CreativeTabXL();
      tab2 = new Velneto.PM.Views.Products.CreativeTabXL();
      tab3 = new Velneto.PM.Views.Products.CreativeTabXL();
      tab4 = new Velneto.PM.Views.Products.CreativeTabXL();
      tab5 = new Velneto.PM.Views.Products.CreativeTabXL();
      tab6 = new Velneto.PM.Views.Products.CreativeTabXL();
      tab7 = new Velneto.PM.Views.Products.CreativeTabXL();
      tab8 = new Velneto.PM.Views.Products.CreativeTabXL();
      tab9 = new Velneto.PM.Views.Products.CreativeTabXL();
      productGroup9 = new Velneto.PM.Views.Products.ProductGroupXL();
      productGroup10 = new Velneto.PM.Views.Products.ProductGroupXL();
      productGroup11 = new Velneto.PM.Views.Products.ProductGroupXL();
      productGroup12 = new Velneto.PM.Views.Products.ProductGroupXL();
      productGroup1 = new Velneto.PM.Views.Products.ProductGroupXL();
      buttonPagePrevious = new Velneto.RetailPlatform.Gui.WinForm.ImageButton();
      buttonPageNext = new Velneto.RetailPlatform.Gui.WinForm.ImageButton();
      _trackBar = new Velneto.RetailPlatform.Gui.WinForm.KioskTrackBar();
      SuspendLayout();
      //
      // borderPanel2
      //
      borderPanel2.DatabaseKey = "Setup.HorizontalLine";
      borderPanel2.Location = new System.Drawing.Point(344, 255);
      borderPanel2.Name = "borderPanel2";
      borderPanel2.Size = new System.Drawing.Size(378, 2);
      borderPanel2.TabIndex = 82;
      //
      // borderPanel1
      //
      borderPanel1.DatabaseKey = "Setup.HorizontalLine";
      borderPanel1.Location = new System.Drawing.Point(344, 419);
      borderPanel1.Name = "borderPanel1";
      borderPanel1.Size = new System.Drawing.Size(378, 2);
      borderPanel1.TabIndex = 83;
      //
      // borderPanel3
      //
      borderPanel3.DatabaseKey = "Setup.HorizontalLine";
      borderPanel3.Location = new System.Drawing.Point(344, 583);
      borderPanel3.Name = "borderPanel3";
      borderPanel3.Size = new System.Drawing.Size(378, 2);
      borderPanel3.TabIndex = 84;
      //
      // borderPanel4
      //
      borderPanel4.DatabaseKey = "Setup.VerticalLine";
      borderPanel4.Location = new System.Drawing.Point(532, 94);
      borderPanel4.Name = "borderPanel4";
      borderPanel4.Size = new System.Drawing.Size(2, 653);
      borderPanel4.TabIndex = 85;
      //
      // TopScreenBG
      //
      TopScreenBG.DatabaseKey = "FormSelectPhotoGiftingGroup.Background";
      TopScreenBG.IdentifierForControl = "FormSelectPhotoGiftingGroup.Background";
      TopScreenBG.Location = new System.Drawing.Point(20, 115);
      TopScreenBG.Name = "TopScreenBG";
      TopScreenBG.Size = new System.Drawing.Size(1184, 944);
      TopScreenBG.StaticContentControl = false;
      TopScreenBG.TabIndex = 86;
      //
      // categoryDescriptionLabel
      //
      categoryDescriptionLabel.DatabaseKey = "XXXxxx";
      categoryDescriptionLabel.Font = new System.Drawing.Font("Arial", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      categoryDescriptionLabel.FontCategory = Velneto.RetailPlatform.Media.TextCategory.CreativesDescription;
      categoryDescriptionLabel.ForeColor = System.Drawing.Color.Transparent;
      categoryDescriptionLabel.IdentifierForControl = null;
      categoryDescriptionLabel.Location = new System.Drawing.Point(1561, 255);
      categoryDescriptionLabel.Name = "categoryDescriptionLabel";
      categoryDescriptionLabel.Size = new System.Drawing.Size(315, 400);
      categoryDescriptionLabel.StaticContentControl = true;
      categoryDescriptionLabel.TabIndex = 113;
      categoryDescriptionLabel.Text = "transparentLabel25";
      categoryDescriptionLabel.TextAlignLocked = false;
      categoryDescriptionLabel.TextColorKey = null;
      categoryDescriptionLabel.TextDatabaseKey = "XXXxxx";
      categoryDescriptionLabel.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.CreativesDescription;
      categoryDescriptionLabel.TextMargin = 0;
      categoryDescriptionLabel.TextOpacity = 255;
      categoryDescriptionLabel.TextTrimming = System.Drawing.StringTrimming.Word;
      categoryDescriptionLabel.TextUseParentText = true;
      categoryDescriptionLabel.Trimming = System.Drawing.StringTrimming.Word;
      //
      // productGroup8
      //
      productGroup8.BackColor = System.Drawing.Color.White;
      productGroup8.GroupDescriptionKey = "XXXxxx";
      productGroup8.GroupImageKey = null;
      productGroup8.GroupNameKey = "XXXxxx";
      productGroup8.IdentifierForControl = "";
      productGroup8.LocalizedCoordsLanguage = "";
      productGroup8.Location = new System.Drawing.Point(477, 560);
      productGroup8.Name = "productGroup8";
      productGroup8.ProductGroupIndex = 0;
      productGroup8.Size = new System.Drawing.Size(280, 205);
      productGroup8.StaticContentControl = false;
      productGroup8.TabIndex = 136;
      productGroup8.ProductGroupClicked += productGroup_Click;
      //
      // productGroup7
      //
      productGroup7.BackColor = System.Drawing.Color.White;
      productGroup7.GroupDescriptionKey = "XXXxxx";
      productGroup7.GroupImageKey = null;
      productGroup7.GroupNameKey = "XXXxxx";
      productGroup7.IdentifierForControl = "";
      productGroup7.LocalizedCoordsLanguage = "";
      productGroup7.Location = new System.Drawing.Point(188, 560);
      productGroup7.Name = "productGroup7";
      productGroup7.ProductGroupIndex = 0;
      productGroup7.Size = new System.Drawing.Size(280, 205);
      productGroup7.StaticContentControl = false;
      productGroup7.TabIndex = 135;
      productGroup7.ProductGroupClicked += productGroup_Click;
      //
      // productGroup6
      //
      productGroup6.BackColor = System.Drawing.Color.White;
      productGroup6.GroupDescriptionKey = "XXXxxx";
      productGroup6.GroupImageKey = null;
      productGroup6.GroupNameKey = "XXXxxx";
      productGroup6.IdentifierForControl = "";
      productGroup6.LocalizedCoordsLanguage = "";
      productGroup6.Location = new System.Drawing.Point(766, 346);
      productGroup6.Name = "productGroup6";
      productGroup6.ProductGroupIndex = 0;
      productGroup6.Size = new System.Drawing.Size(280, 205);
      productGroup6.StaticContentControl = false;
      productGroup6.TabIndex = 134;
      productGroup6.ProductGroupClicked += productGroup_Click;
      //
      // productGroup5
      //
      productGroup5.BackColor = System.Drawing.Color.White;
      productGroup5.GroupDescriptionKey = "XXXxxx";
      productGroup5.GroupImageKey = null;
      productGroup5.GroupNameKey = "XXXxxx";
      productGroup5.IdentifierForControl = "";
      productGroup5.LocalizedCoordsLanguage = "";
      productGroup5.Location = new System.Drawing.Point(477, 346);
      productGroup5.Name = "productGroup5";
      productGroup5.ProductGroupIndex = 0;
      productGroup5.Size = new System.Drawing.Size(280, 205);
      productGroup5.StaticContentControl = false;
      productGroup5.TabIndex = 133;
      productGroup5.ProductGroupClicked += productGroup_Click;
      //
      // productGroup4
      //
      productGroup4.BackColor = System.Drawing.Color.White;
      productGroup4.GroupDescriptionKey = "XXXxxx";
      productGroup4.GroupImageKey = null;
      productGroup4.GroupNameKey = "XXXxxx";
      productGroup4.IdentifierForControl = "";
      productGroup4.LocalizedCoordsLanguage = "";
      productGroup4.Location = new System.Drawing.Point(188, 346);
      productGroup4.Name = "productGroup4";
      productGroup4.ProductGroupIndex = 0;
      productGroup4.Size = new System.Drawing.Size(280, 205);
      productGroup4.StaticContentControl = false;
      productGroup4.TabIndex = 132;
      productGroup4.ProductGroupClicked += productGroup_Click;
      //
      // productGroup3
      //
      productGroup3.BackColor = System.Drawing.Color.White;
      productGroup3.GroupDescriptionKey = "XXXxxx";
      productGroup3.GroupImageKey = null;
      productGroup3.GroupNameKey = "XXXxxx";
      productGroup3.IdentifierForControl = "";
      productGroup3.LocalizedCoordsLanguage = "";
      productGroup3.Location = new System.Drawing.Point(766, 134);
      productGroup3.Name = "productGroup3";
      productGroup3.ProductGroupIndex = 0;
      productGroup3.Size = new System.Drawing.Size(280, 205);
      productGroup3.StaticContentControl = false;
      productGroup3.TabIndex = 131;
      productGroup3.ProductGroupClicked += productGroup_Click;
      //
      // productGroup2
      //
      productGroup2.BackColor = System.Drawing.Color.White;
      productGroup2.GroupDescriptionKey = "XXXxxx";
      productGroup2.GroupImageKey = null;
      productGroup2.GroupNameKey = "XXXxxx";
      productGroup2.IdentifierForControl = "";
      productGroup2.LocalizedCoordsLanguage = "";
      productGroup2.Location = new System.Drawing.Point(477, 134);
      productGroup2.Name = "productGroup2";
      productGroup2.ProductGroupIndex = 0;
      productGroup2.Size = new System.Drawing.Size(280, 205);
      productGroup2.StaticContentControl = false;
      productGroup2.TabIndex = 130;
      productGroup2.ProductGroupClicked += productGroup_Click;
      //
      // tab1
      //
      tab1.CreativeTabDatabaseKey = null;
      tab1.IdentifierForControl = "";
      tab1.LocalizedCoordsLanguage = "";
      tab1.Location = new System.Drawing.Point(1204, 115);
      tab1.Name = "tab1";
      tab1.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
      tab1.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
      tab1.Size = new System.Drawing.Size(255, 93);
      tab1.StaticContentControl = false;
      tab1.TabIndex = 137;
      tab1.TabClicked += tabButton1_Click;
      //
      // tab2
      //
      tab2.CreativeTabDatabaseKey = null;
      tab2.IdentifierForControl = "";
      tab2.LocalizedCoordsLanguage = "";
      tab2.Location = new System.Drawing.Point(1204, 221);
      tab2.Name = "tab2";
      tab2.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
      tab2.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
      tab2.Size = new System.Drawing.Size(255, 93);
      tab2.StaticContentControl = false;
      tab2.TabIndex = 138;
      tab2.TabClicked += tabButton2_Click;
      //
      // tab3
      //
      tab3.CreativeTabDatabaseKey = null;
      tab3.IdentifierForControl = "";
      tab3.LocalizedCoordsLanguage = "";
      tab3.Location = new System.Drawing.Point(1204, 328);
      tab3.Name = "tab3";
      tab3.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
      tab3.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
      tab3.Size = new System.Drawing.Size(255, 93);
      tab3.StaticContentControl = false;
      tab3.TabIndex = 139;
      tab3.TabClicked += tabButton3_Click;
      //
      // tab4
      //
      tab4.CreativeTabDatabaseKey = null;
      tab4.IdentifierForControl = "";
      tab4.LocalizedCoordsLanguage = "";
      tab4.Location = new System.Drawing.Point(1204, 434);
      tab4.Name = "tab4";
      tab4.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
      tab4.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
      tab4.Size = new System.Drawing.Size(255, 93);
      tab4.StaticContentControl = false;
      tab4.TabIndex = 140;
      tab4.TabClicked += tabButton4_Click;
      //
      // tab5
      //
      tab5.CreativeTabDatabaseKey = null;
      tab5.IdentifierForControl = "";
      tab5.LocalizedCoordsLanguage = "";
      tab5.Location = new System.Drawing.Point(1204, 541);
      tab5.Name = "tab5";
      tab5.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
      tab5.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
      tab5.Size = new System.Drawing.Size(255, 93);
      tab5.StaticContentControl = false;
      tab5.TabIndex = 141;
      tab5.TabClicked += tabButton5_Click;
      //
      // tab6
      //
      tab6.CreativeTabDatabaseKey = null;
      tab6.IdentifierForControl = "";
      tab6.LocalizedCoordsLanguage = "";
      tab6.Location = new System.Drawing.Point(1204, 647);
      tab6.Name = "tab6";
      tab6.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
      tab6.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
      tab6.Size = new System.Drawing.Size(255, 93);
      tab6.StaticContentControl = false;
      tab6.TabIndex = 142;
      tab6.TabClicked += tabButton6_Click;
      //
      // tab7
      //
      tab7.CreativeTabDatabaseKey = null;
      tab7.IdentifierForControl = "";
      tab7.LocalizedCoordsLanguage = "";
      tab7.Location = new System.Drawing.Point(1204, 753);
      tab7.Name = "tab7";
      tab7.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
      tab7.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
      tab7.Size = new System.Drawing.Size(255, 93);
      tab7.StaticContentControl = false;
      tab7.TabIndex = 143;
      tab7.TabClicked += tabButton7_Click;
      //
      // tab8
      //
      tab8.CreativeTabDatabaseKey = null;
      tab8.IdentifierForControl = "";
      tab8.LocalizedCoordsLanguage = "";
      tab8.Location = new System.Drawing.Point(1204, 859);
      tab8.Name = "tab8";
      tab8.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
      tab8.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
      tab8.Size = new System.Drawing.Size(255, 93);
      tab8.StaticContentControl = false;
      tab8.TabIndex = 144;
      tab8.TabClicked += tabButton8_Click;
      //
      // tab9
      //
      tab9.CreativeTabDatabaseKey = null;
      tab9.IdentifierForControl = "";
      tab9.LocalizedCoordsLanguage = "";
      tab9.Location = new System.Drawing.Point(1204, 965);
      tab9.Name = "tab9";
      tab9.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
      tab9.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
      tab9.Size = new System.Drawing.Size(255, 93);
      tab9.StaticContentControl = false;
      tab9.TabIndex = 145;
      tab9.TabClicked += tabButton9_Click;
      //
      // productGroup9
      //
      productGroup9.BackColor = System.Drawing.Color.White;
      productGroup9.GroupDescriptionKey = "XXXxxx";
      productGroup9.GroupImageKey = null;
      productGroup9.GroupNameKey = "XXXxxx";
      productGroup9.IdentifierForControl = "";
      productGroup9.LocalizedCoordsLanguage = "";
      productGroup9.Location = new System.Drawing.Point(766, 560);
      productGroup9.Name = "productGroup9";
      productGroup9.ProductGroupIndex = 0;
      productGroup9.Size = new System.Drawing.Size(280, 205);
      productGroup9.StaticContentControl = false;
      productGroup9.TabIndex = 146;
      productGroup9.ProductGroupClicked += productGroup_Click;
      //
      // productGroup10
      //
      productGroup10.BackColor = System.Drawing.Color.White;
      productGroup10.GroupDescriptionKey = "XXXxxx";
      productGroup10.GroupImageKey = null;
      productGroup10.GroupNameKey = "XXXxxx";
      productGroup10.IdentifierForControl = "";
      productGroup10.LocalizedCoordsLanguage = "";
      productGroup10.Location = new System.Drawing.Point(188, 770);
      productGroup10.Name = "productGroup10";
      productGroup10.ProductGroupIndex = 0;
      productGroup10.Size = new System.Drawing.Size(280, 205);
      productGroup10.StaticContentControl = false;
      productGroup10.TabIndex = 147;
      productGroup10.ProductGroupClicked += productGroup_Click;
      //
      // productGroup11
      //
      productGroup11.BackColor = System.Drawing.Color.White;
      productGroup11.GroupDescriptionKey = "XXXxxx";
      productGroup11.GroupImageKey = null;
      productGroup11.GroupNameKey = "XXXxxx";
      productGroup11.IdentifierForControl = "";
      productGroup11.LocalizedCoordsLanguage = "";
      productGroup11.Location = new System.Drawing.Point(477, 770);
      productGroup11.Name = "productGroup11";
      productGroup11.ProductGroupIndex = 0;
      productGroup11.Size = new System.Drawing.Size(280, 205);
      productGroup11.StaticContentControl = false;
      productGroup11.TabIndex = 148;
      productGroup11.ProductGroupClicked += productGroup_Click;
      //
      // productGroup12
      //
      productGroup12.BackColor = System.Drawing.Color.White;
      productGroup12.GroupDescriptionKey = "XXXxxx";
      productGroup12.GroupImageKey = null;
      productGroup12.GroupNameKey = "XXXxxx";
      productGroup12.IdentifierForControl = "";
      productGroup12.LocalizedCoordsLanguage = "";
      productGroup12.Location = new System.Drawing.Point(766, 770);
      productGroup12.Name = "productGroup12";
      productGroup12.ProductGroupIndex = 0;
      productGroup12.Size = new System.Drawing.Size(280, 205);
      productGroup12.StaticContentControl = false;
      productGroup12.TabIndex = 149;
      productGroup12.ProductGroupClicked += productGroup_Click;
      //
      // productGroup1
      //
      productGroup1.BackColor = System.Drawing.Color.White;
      productGroup1.GroupDescriptionKey = "XXXxxx";
      productGroup1.GroupImageKey = null;
      productGroup1.GroupNameKey = "XXXxxx";
      productGroup1.IdentifierForControl = "";
      productGroup1.LocalizedCoordsLanguage = "";
      productGroup1.Location = new System.Drawing.Point(188, 134);
      productGroup1.Name = "productGroup1";
      productGroup1.ProductGroupIndex = 0;
      productGroup1.Size = new System.Drawing.Size(280, 205);
      productGroup1.StaticContentControl = false;
      productGroup1.TabIndex = 150;
      productGroup1.ProductGroupClicked += productGroup_Click;
      //
      // buttonPagePrevious
      //
      buttonPagePrevious.DatabaseKey = "Common.LongArrowPrev";
      buttonPagePrevious.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Common_LongArrow;
      buttonPagePrevious.Hilighted = false;
      buttonPagePrevious.IdentifierForControl = null;
      buttonPagePrevious.Location = new System.Drawing.Point(49, 985);
      buttonPagePrevious.Name = "buttonPagePrevious";
      buttonPagePrevious.SecureLogging = false;
      buttonPagePrevious.Size = new System.Drawing.Size(44, 44);
      buttonPagePrevious.StaticContentControl = true;
      buttonPagePrevious.TabIndex = 151;
      buttonPagePrevious.Text = "buttonPagePrevious";
      buttonPagePrevious.TextAlignLocked = false;
      buttonPagePrevious.TextColorKey = null;
      buttonPagePrevious.TextDatabaseKey = null;
      buttonPagePrevious.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Common_LongArrow;
      buttonPagePrevious.TextMargin = 0;
      buttonPagePrevious.TextOpacity = 255;
      buttonPagePrevious.TextTrimming = System.Drawing.StringTrimming.Word;
      buttonPagePrevious.TextUseParentText = false;
      buttonPagePrevious.Trimming = System.Drawing.StringTrimming.Word;
      buttonPagePrevious.Click += buttonPagePrevious_Click;
      //
      // buttonPageNext
      //
      buttonPageNext.DatabaseKey = "Common.LongArrowNext";
      buttonPageNext.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Common_LongArrow;
      buttonPageNext.Hilighted = false;
      buttonPageNext.IdentifierForControl = null;
      buttonPageNext.Location = new System.Drawing.Point(1130, 985);
      buttonPageNext.Name = "buttonPageNext";
      buttonPageNext.SecureLogging = false;
      buttonPageNext.Size = new System.Drawing.Size(44, 44);
      buttonPageNext.StaticContentControl = true;
      buttonPageNext.TabIndex = 152;
      buttonPageNext.Text = "buttonPageNext";
      buttonPageNext.TextAlignLocked = false;
      buttonPageNext.TextColorKey = null;
      buttonPageNext.TextDatabaseKey = null;
      buttonPageNext.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Common_LongArrow;
      buttonPageNext.TextMargin = 0;
      buttonPageNext.TextOpacity = 255;
      buttonPageNext.TextTrimming = System.Drawing.StringTrimming.Word;
      buttonPageNext.TextUseParentText = false;
      buttonPageNext.Trimming = System.Drawing.StringTrimming.Word;
      buttonPageNext.Click += buttonPageNext_Click;
      //
      // _trackBar
      //
      _trackBar.BackColor = System.Drawing.Color.White;
      _trackBar.BarKey = "FormBatchSelectTN.TrackbarBackground";
      _trackBar.DrawBarToWidth = true;
      _trackBar.IdentifierForControl = null;
      _trackBar.KnobKey = "FormBatchSelectTN.TrackbarKnob";
      _trackBar.LocalizedCoordsLanguage = "";
      _trackBar.Location = new System.Drawing.Point(117, 985);
      _trackBar.Maximum = 100;
      _trackBar.Minimum = 0;
      _trackBar.Name = "_trackBar";
      _trackBar.PositionTextBackgroundVisible = true;
      _trackBar.PositionTextBorderVisible = true;
      _trackBar.Size = new System.Drawing.Size(979, 44);
      _trackBar.StaticContentControl = true;
      _trackBar.TabIndex = 153;
      _trackBar.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.PriceUnit;
      _trackBar.Value = 100;
      _trackBar.ValueModified += _trackBar_ValueModified;
      _trackBar.PositionTextNeeded += _trackBar_PositionTextNeeded;
      //
      // FormSelectPhotoGiftGroupXL
      //
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      ClientSize = new System.Drawing.Size(1920, 1080);
      Controls.Add(_trackBar);
      Controls.Add(buttonPageNext);
      Controls.Add(buttonPagePrevious);
      Controls.Add(productGroup1);
      Controls.Add(productGroup12);
      Controls.Add(productGroup11);
      Controls.Add(productGroup10);
      Controls.Add(productGroup9);
      Controls.Add(tab9);
      Controls.Add(tab8);
      Controls.Add(tab7);
      Controls.Add(tab6);
      Controls.Add(tab5);
      Controls.Add(tab4);
      Controls.Add(tab3);
      Controls.Add(tab2);
      Controls.Add(tab1);
      Controls.Add(productGroup8);
      Controls.Add(productGroup7);
      Controls.Add(productGroup6);
      Controls.Add(productGroup5);
      Controls.Add(productGroup4);
      Controls.Add(productGroup3);
      Controls.Add(productGroup2);
      Controls.Add(categoryDescriptionLabel);
      Controls.Add(borderPanel2);
      Controls.Add(borderPanel1);
      Controls.Add(borderPanel4);
      Controls.Add(borderPanel3);
      Controls.Add(TopScreenBG);
      Name = "FormSelectPhotoGiftGroupXL";
      ScreenTitleTextKey = "FormSelectPhotoGiftGroupXL.ScreenTitle";
      Text = "FormSelectPhotoGiftGroupXL";
      Controls.SetChildIndex(TopScreenBG, 0);
      Controls.SetChildIndex(borderPanel3, 0);
      Controls.SetChildIndex(borderPanel4, 0);
      Controls.SetChildIndex(borderPanel1, 0);
      Controls.SetChildIndex(borderPanel2, 0);
      Controls.SetChildIndex(categoryDescriptionLabel, 0);
      Controls.SetChildIndex(productGroup2, 0);
      Controls.SetChildIndex(productGroup3, 0);
      Controls.SetChildIndex(productGroup4, 0);
      Controls.SetChildIndex(productGroup5, 0);
      Controls.SetChildIndex(productGroup6, 0);
      Controls.SetChildIndex(productGroup7, 0);
      Controls.SetChildIndex(productGroup8, 0);
      Controls.SetChildIndex(tab1, 0);
      Controls.SetChildIndex(tab2, 0);
      Controls.SetChildIndex(tab3, 0);
      Controls.SetChildIndex(tab4, 0);
      Controls.SetChildIndex(tab5, 0);
      Controls.SetChildIndex(tab6, 0);
      Controls.SetChildIndex(tab7, 0);
      Controls.SetChildIndex(tab8, 0);
      Controls.SetChildIndex(tab9, 0);
      Controls.SetChildIndex(productGroup9, 0);
      Controls.SetChildIndex(productGroup10, 0);
      Controls.SetChildIndex(productGroup11, 0);
      Controls.SetChildIndex(productGroup12, 0);
      Controls.SetChildIndex(productGroup1, 0);
      Controls.SetChildIndex(buttonPagePrevious, 0);
      Controls.SetChildIndex(buttonPageNext, 0);
      Controls.SetChildIndex(_trackBar, 0);
      ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// The queue manager button is kept hidden on this screen, both in use and when idle.
    /// </summary>
    bool IKioskQueueManagerButtonSettings.QueueManagerButtonVisible
    {
      get
      {
        return false;
      }
    }

    bool IKioskQueueManagerButtonSettings.QueueManagerButtonVisibleWhenIdle
    {
      get
      {
        return false;
      }
    }

    #region Event Handlers

    /// <summary>
    /// The page is reset before ChangeCategory because ChangeCategory displays the stored page
    /// index.
    /// </summary>
    private void tabButton1_Click(object sender, System.EventArgs e)
    {
      _activeProductGroupPageIndex = 0;
      ChangeCategory(0);
    }

    /// <summary>
    /// Like tabButton1_Click, each of handlers 2 to 9 resets the page to 0 and then opens the
    /// category at its tab's zero-based position in _tabs.
    /// </summary>
    private void tabButton2_Click(object sender, EventArgs e)
    {
      _activeProductGroupPageIndex = 0;
      ChangeCategory(1);
    }

    private void tabButton3_Click(object sender, EventArgs e)
    {
      _activeProductGroupPageIndex = 0;
      ChangeCategory(2);
    }

    private void tabButton4_Click(object sender, EventArgs e)
    {
      _activeProductGroupPageIndex = 0;
      ChangeCategory(3);
    }

    private void tabButton5_Click(object sender, EventArgs e)
    {
      _activeProductGroupPageIndex = 0;
      ChangeCategory(4);
    }

    private void tabButton6_Click(object sender, EventArgs e)
    {
      _activeProductGroupPageIndex = 0;
      ChangeCategory(5);
    }

    private void tabButton7_Click(object sender, EventArgs e)
    {
      _activeProductGroupPageIndex = 0;
      ChangeCategory(6);
    }

    private void tabButton8_Click(object sender, EventArgs e)
    {
      _activeProductGroupPageIndex = 0;
      ChangeCategory(7);
    }

    private void tabButton9_Click(object sender, EventArgs e)
    {
      _activeProductGroupPageIndex = 0;
      ChangeCategory(8);
    }

    /// <summary>
    /// The cast assumes the sender is a slot, and every ProductGroupClicked subscription in
    /// InitializeComponent is on a ProductGroupXL. The array lookup returns the sender itself,
    /// since each slot's index came from its own array position.
    /// </summary>
    private void productGroup_Click(object sender, System.EventArgs e)
    {
      // ProductGroupIndex, set in the constructor, maps the tapped control back to its slot in
      // _productGroups.
      MyController.SetSelectMember(_activeTabIndex, _productGroups[((ProductGroupXL)sender).ProductGroupIndex].GroupNameKey);
    }
    #endregion

    /// <summary>
    /// Supplies the label the slider shows for its current position, as a range of one-based group
    /// numbers within the active category.
    /// </summary>
    private string _trackBar_PositionTextNeeded(object sender, int position)
    {
      // The text follows the slider's current Value, not the position argument.
      int currentPageIndex = _trackBar.Value;

      // This is recomputed on every call, so the label follows whichever category is active.
      int lastPageIndex = MyController.GetNumberOfPagesInCategory(_activeTabIndex, _productGroups.Length) - 1;

      // The slider shows a one-based range of group numbers. On page index 1 with 12 per page it
      // begins at 13 and ends at 24. If the last page holds 5 groups, it shows 13 to 17.
      int beginningCount = (currentPageIndex * _productGroups.Length) + 1;
      int endingCount;

      if (currentPageIndex < lastPageIndex)
      {
        // On page 0 of three pages this gives 1 to 12.
        endingCount = beginningCount + _productGroups.Length - 1;
      }
      else
      {
        // Only the last page can be partly filled, so its real count is fetched from the
        // controller.
        endingCount = beginningCount + MyController.GetProductGroups(_activeTabIndex, lastPageIndex,
                                                                     _productGroups.Length).Count - 1;
      }

      // A page holding a single group shows just that number, not a range.
      if (endingCount == beginningCount)
      {
        // A last page at index 2 holding one group gives 25 to 25, so the label is just "25".
        return endingCount.ToString();
      }

      // The localized format string takes the first and last group numbers as its two arguments.
      return
          string.Format(MediaSupport.Instance.GetTextString("FormBatchSelectTN.ScrollPosition"),
                        beginningCount.ToString(), endingCount.ToString());
    }

    private void _trackBar_ValueModified(object sender, System.EventArgs e)
    {
      // Moving the slider jumps straight to the chosen page, which keeps the arrows, the slider
      // and the grid in step.
      ChangePage(_trackBar.Value);
    }

    #region DummyController
    /// <summary>
    /// This controller is used only when debugging without a real controller. It reports zero
    /// categories and pages, returns null keys and an empty group list, and ignores selections.
    /// </summary>
    public class DummyController : KioskFormController, FormSelectPhotoGiftGroup.IController
    {
      /// <summary>
      /// MyController builds it with a null navigator.
      /// </summary>
      public DummyController(Navigator navigator)
          : base(navigator)
      {
      }

      public void EnteringForm()
      {
      }

      #region IController Members

      public int NumberOfCategories
      {
        get
        {
          // Zero categories leaves all nine tabs hidden by KioskViewActivated.
          return 0;
        }
      }

      public string GetCategoryDatabaseKey(int index)
      {
        return null;
      }

      public int GetNumberOfPagesInCategory(int index, int productGroupsPerPage)
      {
        // Zero pages makes lastPageIndex -1 in ChangeCategory, which hides the slider and both
        // arrows.
        return 0;
      }

      public string GetCategoryDescriptionKey(int index)
      {
        return null;
      }

      public List<string> GetProductGroups(int categoryIndex, int pageIndex, int pageCount)
      {
        // An empty list leaves every slot hidden in ChangePage.
        return new List<string>();
      }

      public string GetProductGroupNameKey(string productGroupName)
      {
        return null;
      }

      public string GetProductGroupShortDescriptionKey(string productGroupName)
      {
        return null;
      }

      public string GetProductGroupImageKey(string productGroupName)
      {
        return null;
      }

      public void SetSelectMember(int categoryIndex, string productGroupName)
      {
      }
      #endregion
    }
    #endregion
    /// <summary>
    /// The previous arrow is disabled on page 0, so this never asks for a negative page.
    /// </summary>
    private void buttonPagePrevious_Click(object sender, EventArgs e)
    {
      ChangePage(_activeProductGroupPageIndex - 1);
    }

    /// <summary>
    /// The next arrow is disabled on the last page, so this never asks for a page past it.
    /// </summary>
    private void buttonPageNext_Click(object sender, EventArgs e)
    {
      ChangePage(_activeProductGroupPageIndex + 1);
    }
  }
}
