/*
 * Shows the products of one product group on a kiosk screen, five at a time, and records which one
 * the customer picks. The controller supplies the product names, prices, icons, descriptions and
 * count. The trackbar and the two arrow buttons all page through the list by calling ChangePage.
 * The selection is held as one global index across all pages, together with the shown page index,
 * and both persist between visits to the screen. Done and Back either move between attribute
 * levels held on the controller's stack or leave the screen through the base class. The
 * constructor must number the slots before any click can be mapped to a product.
 */
using Velneto.PM.GUIComponents;
using Velneto.RetailPlatform.Gui.WinForm;
using Velneto.RetailPlatform.Logging;
using Microsoft.ApplicationBlocks.UIProcess;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Velneto.PM.Views.Products
{
    /// <summary>
    /// Implements three kiosk interfaces: view transition for setup on activation, action settings
    /// for the Done button, and queue manager button settings that hide that button both normally
    /// and when idle.
    /// </summary>
    public class FormSelectPhotoGiftProductXL : KioskFormBaseXL, IKioskViewTransition, IKioskActionSettings, IKioskQueueManagerButtonSettings
    {
        private Velneto.RetailPlatform.Gui.WinForm.BorderPanel borderPanel1;
        private Velneto.RetailPlatform.Gui.WinForm.BorderPanel borderPanel2;
        private Velneto.RetailPlatform.Gui.WinForm.BorderPanel borderPanel3;
        private Velneto.RetailPlatform.Gui.WinForm.TransparentLabel productGroupDescLabel;
        private Velneto.RetailPlatform.Gui.WinForm.ImageButton buttonPageNext;
        private Velneto.RetailPlatform.Gui.WinForm.ImageButton buttonPagePrevious;
        /// <summary>
        /// Each trackbar position is one page, so the range is 0 to pages-1. ChangePage sets it
        /// again every time the page changes.
        /// </summary>
        private KioskTrackBarEx _trackBar;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The five product controls are stacked top to bottom at fixed y positions 180, 344, 509,
        /// 674 and 836, with a separator line between each pair.
        /// </summary>
        private PhotoGiftingProductXL photoGiftingProduct1;
        private PhotoGiftingProductXL photoGiftingProduct2;
        private PhotoGiftingProductXL photoGiftingProduct3;
        private PhotoGiftingProductXL photoGiftingProduct4;
        /// <summary>
        /// Slot array. The array index equals each control's ID, and its length of 5 is the page
        /// size used in every page and index calculation.
        /// </summary>
        private PhotoGiftingProductXL[] _products;
        /// <summary>
        /// Global selected index across all pages, not a slot number. The slot on the current page
        /// is this value modulo 5, for example 7 gives slot 2.
        /// </summary>
        private int _selectProductIndex;
        /// <summary>
        /// Zero-based index of the page currently shown.
        /// </summary>
        private int _productPageIndex;
        /// <summary>
        /// Product names for the current page, at most five, as returned by the controller's
        /// ProductsOnPage.
        /// </summary>
        private List<string> _productList;
        private PhotoGiftingProductXL photoGiftingProduct5;
        private Velneto.RetailPlatform.Gui.WinForm.BorderPanel borderPanel4;
        private LoggingHelper _logger;

        public FormSelectPhotoGiftProductXL(ViewSettings viewSettings) : base(viewSettings)
        {
            _logger = new LoggingHelper("FormSelectPhotoGiftProduct");
            InitializeComponent();
            // The order of this array fixes which slot holds which product: slot 0 is the top
            // control.
            _products = new PhotoGiftingProductXL[5];
            _products[0] = this.photoGiftingProduct1;
            _products[1] = this.photoGiftingProduct2;
            _products[2] = this.photoGiftingProduct3;
            _products[3] = this.photoGiftingProduct4;
            _products[4] = this.photoGiftingProduct5;
            // Each control's ID is its slot 0-4, which the click handler maps back to a global
            // product index. The designer sets every ID to 0, so this loop must run after
            // InitializeComponent.
            for (int i = 0; i < _products.Length; i++)
            {
                _products[i].ID = i;
            }
        }

        /// <summary>
        /// Uses an "as" cast, so it yields null when the base Controller is of another type. Any
        /// member access through it would then throw.
        /// </summary>
        private FormSelectPhotoGiftProduct.IController MyController
        {
            get { return Controller as FormSelectPhotoGiftProduct.IController; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.borderPanel1 = new Velneto.RetailPlatform.Gui.WinForm.BorderPanel();
            this.borderPanel2 = new Velneto.RetailPlatform.Gui.WinForm.BorderPanel();
            this.borderPanel3 = new Velneto.RetailPlatform.Gui.WinForm.BorderPanel();
            this.productGroupDescLabel = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
            this.buttonPageNext = new Velneto.RetailPlatform.Gui.WinForm.ImageButton();
            this.buttonPagePrevious = new Velneto.RetailPlatform.Gui.WinForm.ImageButton();
            this._trackBar = new Velneto.RetailPlatform.Gui.WinForm.KioskTrackBarEx();
            this.borderPanel4 = new Velneto.RetailPlatform.Gui.WinForm.BorderPanel();
            this.photoGiftingProduct5 = new Velneto.PM.Views.Products.PhotoGiftingProductXL();
            this.photoGiftingProduct4 = new Velneto.PM.Views.Products.PhotoGiftingProductXL();
            this.photoGiftingProduct3 = new Velneto.PM.Views.Products.PhotoGiftingProductXL();
            this.photoGiftingProduct2 = new Velneto.PM.Views.Products.PhotoGiftingProductXL();
            this.photoGiftingProduct1 = new Velneto.PM.Views.Products.PhotoGiftingProductXL();
            this.SuspendLayout();
            // 
            // borderPanel1
            // 
            this.borderPanel1.DatabaseKey = "Setup.HorizontalLine";
            this.borderPanel1.Location = new System.Drawing.Point(230, 333);
            this.borderPanel1.Name = "borderPanel1";
            this.borderPanel1.Size = new System.Drawing.Size(1000, 3);
            this.borderPanel1.TabIndex = 47;
            // 
            // borderPanel2
            // 
            this.borderPanel2.DatabaseKey = "Setup.HorizontalLine";
            this.borderPanel2.Location = new System.Drawing.Point(230, 497);
            this.borderPanel2.Name = "borderPanel2";
            this.borderPanel2.Size = new System.Drawing.Size(1000, 3);
            this.borderPanel2.TabIndex = 48;
            // 
            // borderPanel3
            // 
            this.borderPanel3.DatabaseKey = "Setup.HorizontalLine";
            this.borderPanel3.Location = new System.Drawing.Point(230, 665);
            this.borderPanel3.Name = "borderPanel3";
            this.borderPanel3.Size = new System.Drawing.Size(1000, 3);
            this.borderPanel3.TabIndex = 49;
            // 
            // productGroupDescLabel
            // 
            this.productGroupDescLabel.DatabaseKey = "XXXxxx";
            this.productGroupDescLabel.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.productGroupDescLabel.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Normal;
            this.productGroupDescLabel.ForeColor = System.Drawing.Color.White;
            this.productGroupDescLabel.IdentifierForControl = null;
            this.productGroupDescLabel.Location = new System.Drawing.Point(1561, 255);
            this.productGroupDescLabel.Name = "productGroupDescLabel";
            this.productGroupDescLabel.Size = new System.Drawing.Size(315, 400);
            this.productGroupDescLabel.StaticContentControl = true;
            this.productGroupDescLabel.TabIndex = 66;
            this.productGroupDescLabel.Text = "transparentLabel3";
            this.productGroupDescLabel.TextAlignLocked = false;
            this.productGroupDescLabel.TextColorKey = null;
            this.productGroupDescLabel.TextDatabaseKey = "XXXxxx";
            this.productGroupDescLabel.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Normal;
            this.productGroupDescLabel.TextMargin = 0;
            this.productGroupDescLabel.TextOpacity = ((byte)(255));
            this.productGroupDescLabel.TextTrimming = System.Drawing.StringTrimming.Word;
            this.productGroupDescLabel.TextUseParentText = true;
            this.productGroupDescLabel.Trimming = System.Drawing.StringTrimming.Word;
            // 
            // buttonPageNext
            // 
            this.buttonPageNext.AutoClickEnabled = true;
            this.buttonPageNext.AutoClicksPerSecond = 10F;
            this.buttonPageNext.DatabaseKey = "Common.ScrollArrowDown";
            this.buttonPageNext.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Normal;
            this.buttonPageNext.Hilighted = false;
            this.buttonPageNext.IdentifierForControl = "buttonPageNext";
            this.buttonPageNext.Location = new System.Drawing.Point(1397, 973);
            this.buttonPageNext.Name = "buttonPageNext";
            this.buttonPageNext.SecureLogging = false;
            this.buttonPageNext.Size = new System.Drawing.Size(44, 44);
            this.buttonPageNext.StaticContentControl = true;
            this.buttonPageNext.TabIndex = 78;
            this.buttonPageNext.Text = null;
            this.buttonPageNext.TextAlignLocked = false;
            this.buttonPageNext.TextColorKey = null;
            this.buttonPageNext.TextDatabaseKey = null;
            this.buttonPageNext.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Normal;
            this.buttonPageNext.TextMargin = 0;
            this.buttonPageNext.TextOpacity = ((byte)(255));
            this.buttonPageNext.TextTrimming = System.Drawing.StringTrimming.Word;
            this.buttonPageNext.TextUseParentText = false;
            this.buttonPageNext.Trimming = System.Drawing.StringTrimming.Word;
            this.buttonPageNext.Click += new System.EventHandler(this.buttonPageNext_Click);
            // 
            // buttonPagePrevious
            // 
            this.buttonPagePrevious.AutoClickEnabled = true;
            this.buttonPagePrevious.AutoClicksPerSecond = 10F;
            this.buttonPagePrevious.DatabaseKey = "Common.ScrollArrowUp";
            this.buttonPagePrevious.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Normal;
            this.buttonPagePrevious.Hilighted = false;
            this.buttonPagePrevious.IdentifierForControl = "buttonPagePrevious";
            this.buttonPagePrevious.Location = new System.Drawing.Point(1397, 144);
            this.buttonPagePrevious.Name = "buttonPagePrevious";
            this.buttonPagePrevious.SecureLogging = false;
            this.buttonPagePrevious.Size = new System.Drawing.Size(44, 44);
            this.buttonPagePrevious.StaticContentControl = true;
            this.buttonPagePrevious.TabIndex = 77;
            this.buttonPagePrevious.Text = null;
            this.buttonPagePrevious.TextAlignLocked = false;
            this.buttonPagePrevious.TextColorKey = null;
            this.buttonPagePrevious.TextDatabaseKey = null;
            this.buttonPagePrevious.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Normal;
            this.buttonPagePrevious.TextMargin = 0;
            this.buttonPagePrevious.TextOpacity = ((byte)(255));
            this.buttonPagePrevious.TextTrimming = System.Drawing.StringTrimming.Word;
            this.buttonPagePrevious.TextUseParentText = false;
            this.buttonPagePrevious.Trimming = System.Drawing.StringTrimming.Word;
            this.buttonPagePrevious.Click += new System.EventHandler(this.buttonPagePrevious_Click);
            // 
            // _trackBar
            // 
            this._trackBar.BarKey = "FormSelectInputsByGroup.VerticalScrollBar2";
            this._trackBar.DrawBarToLength = true;
            this._trackBar.FireMouseEvents = false;
            this._trackBar.HideKnob = false;
            this._trackBar.IdentifierForControl = null;
            this._trackBar.KnobKey = "FormBorderComposition.VertTrackKnob";
            this._trackBar.LocalizedCoordsLanguage = "";
            this._trackBar.Location = new System.Drawing.Point(1397, 218);
            this._trackBar.Maximum = 100;
            this._trackBar.Minimum = 0;
            this._trackBar.Name = "_trackBar";
            this._trackBar.OverlapsPeers = true;
            this._trackBar.PositionTextBackgroundVisible = true;
            this._trackBar.PositionTextBorderVisible = true;
            this._trackBar.Size = new System.Drawing.Size(44, 726);
            this._trackBar.StaticContentControl = true;
            this._trackBar.TabIndex = 76;
            this._trackBar.Value = 50;
            this._trackBar.ValueModified += new System.EventHandler(this._trackBar_ValueModified);
            this._trackBar.PositionTextNeeded += new Velneto.RetailPlatform.Gui.WinForm.KioskTrackBarEx.StringRequest(this._trackBar_PositionTextNeeded);
            // 
            // borderPanel4
            // 
            this.borderPanel4.DatabaseKey = "Setup.HorizontalLine";
            this.borderPanel4.Location = new System.Drawing.Point(230, 827);
            this.borderPanel4.Name = "borderPanel4";
            this.borderPanel4.Size = new System.Drawing.Size(1000, 3);
            this.borderPanel4.TabIndex = 84;
            // 
            // photoGiftingProduct5
            // 
            this.photoGiftingProduct5.BackColor = System.Drawing.Color.Transparent;
            this.photoGiftingProduct5.Checked = false;
            this.photoGiftingProduct5.ID = 0;
            this.photoGiftingProduct5.IdentifierForControl = "XXXxxx,XXXxxx";
            this.photoGiftingProduct5.LocalizedCoordsLanguage = "";
            this.photoGiftingProduct5.Location = new System.Drawing.Point(1, 836);
            this.photoGiftingProduct5.Name = "photoGiftingProduct5";
            this.photoGiftingProduct5.Price = "transparentLabel1";
            this.photoGiftingProduct5.ProductDescriptionKey = "XXXxxx";
            this.photoGiftingProduct5.ProductIconKey = "MainMenu.2UpPanel";
            this.photoGiftingProduct5.ProductNameKey = "XXXxxx";
            this.photoGiftingProduct5.ShowDescription = true;
            this.photoGiftingProduct5.ShowIcon = true;
            this.photoGiftingProduct5.ShowPrice = true;
            this.photoGiftingProduct5.Size = new System.Drawing.Size(1383, 147);
            this.photoGiftingProduct5.StaticContentControl = true;
            this.photoGiftingProduct5.TabIndex = 83;
            this.photoGiftingProduct5.ProductClicked += new System.EventHandler(this.photoGiftingProduct_Click);
            // 
            // photoGiftingProduct4
            // 
            this.photoGiftingProduct4.BackColor = System.Drawing.Color.Transparent;
            this.photoGiftingProduct4.Checked = false;
            this.photoGiftingProduct4.ID = 0;
            this.photoGiftingProduct4.IdentifierForControl = "XXXxxx,XXXxxx";
            this.photoGiftingProduct4.LocalizedCoordsLanguage = "";
            this.photoGiftingProduct4.Location = new System.Drawing.Point(1, 674);
            this.photoGiftingProduct4.Name = "photoGiftingProduct4";
            this.photoGiftingProduct4.Price = "transparentLabel1";
            this.photoGiftingProduct4.ProductDescriptionKey = "XXXxxx";
            this.photoGiftingProduct4.ProductIconKey = "MainMenu.2UpPanel";
            this.photoGiftingProduct4.ProductNameKey = "XXXxxx";
            this.photoGiftingProduct4.ShowDescription = true;
            this.photoGiftingProduct4.ShowIcon = true;
            this.photoGiftingProduct4.ShowPrice = true;
            this.photoGiftingProduct4.Size = new System.Drawing.Size(1383, 147);
            this.photoGiftingProduct4.StaticContentControl = true;
            this.photoGiftingProduct4.TabIndex = 82;
            this.photoGiftingProduct4.ProductClicked += new System.EventHandler(this.photoGiftingProduct_Click);
            // 
            // photoGiftingProduct3
            // 
            this.photoGiftingProduct3.BackColor = System.Drawing.Color.Transparent;
            this.photoGiftingProduct3.Checked = false;
            this.photoGiftingProduct3.ID = 0;
            this.photoGiftingProduct3.IdentifierForControl = "XXXxxx,XXXxxx";
            this.photoGiftingProduct3.LocalizedCoordsLanguage = "";
            this.photoGiftingProduct3.Location = new System.Drawing.Point(1, 509);
            this.photoGiftingProduct3.Name = "photoGiftingProduct3";
            this.photoGiftingProduct3.Price = "transparentLabel1";
            this.photoGiftingProduct3.ProductDescriptionKey = "XXXxxx";
            this.photoGiftingProduct3.ProductIconKey = "MainMenu.2UpPanel";
            this.photoGiftingProduct3.ProductNameKey = "XXXxxx";
            this.photoGiftingProduct3.ShowDescription = true;
            this.photoGiftingProduct3.ShowIcon = true;
            this.photoGiftingProduct3.ShowPrice = true;
            this.photoGiftingProduct3.Size = new System.Drawing.Size(1383, 147);
            this.photoGiftingProduct3.StaticContentControl = true;
            this.photoGiftingProduct3.TabIndex = 81;
            this.photoGiftingProduct3.ProductClicked += new System.EventHandler(this.photoGiftingProduct_Click);
            // 
            // photoGiftingProduct2
            // 
            this.photoGiftingProduct2.BackColor = System.Drawing.Color.Transparent;
            this.photoGiftingProduct2.Checked = false;
            this.photoGiftingProduct2.ID = 0;
            this.photoGiftingProduct2.IdentifierForControl = "XXXxxx,XXXxxx";
            this.photoGiftingProduct2.LocalizedCoordsLanguage = "";
            this.photoGiftingProduct2.Location = new System.Drawing.Point(1, 344);
            this.photoGiftingProduct2.Name = "photoGiftingProduct2";
            this.photoGiftingProduct2.Price = "transparentLabel1";
            this.photoGiftingProduct2.ProductDescriptionKey = "XXXxxx";
            this.photoGiftingProduct2.ProductIconKey = "MainMenu.2UpPanel";
            this.photoGiftingProduct2.ProductNameKey = "XXXxxx";
            this.photoGiftingProduct2.ShowDescription = true;
            this.photoGiftingProduct2.ShowIcon = true;
            this.photoGiftingProduct2.ShowPrice = true;
            this.photoGiftingProduct2.Size = new System.Drawing.Size(1383, 147);
            this.photoGiftingProduct2.StaticContentControl = true;
            this.photoGiftingProduct2.TabIndex = 80;
            this.photoGiftingProduct2.ProductClicked += new System.EventHandler(this.photoGiftingProduct_Click);
            // 
            // photoGiftingProduct1
            // 
            this.photoGiftingProduct1.BackColor = System.Drawing.Color.Transparent;
            this.photoGiftingProduct1.Checked = false;
            this.photoGiftingProduct1.ID = 0;
            this.photoGiftingProduct1.IdentifierForControl = "XXXxxx,XXXxxx";
            this.photoGiftingProduct1.LocalizedCoordsLanguage = "";
            this.photoGiftingProduct1.Location = new System.Drawing.Point(1, 180);
            this.photoGiftingProduct1.Name = "photoGiftingProduct1";
            this.photoGiftingProduct1.Price = "transparentLabel1";
            this.photoGiftingProduct1.ProductDescriptionKey = "XXXxxx";
            this.photoGiftingProduct1.ProductIconKey = "MainMenu.2UpPanel";
            this.photoGiftingProduct1.ProductNameKey = "XXXxxx";
            this.photoGiftingProduct1.ShowDescription = true;
            this.photoGiftingProduct1.ShowIcon = true;
            this.photoGiftingProduct1.ShowPrice = true;
            this.photoGiftingProduct1.Size = new System.Drawing.Size(1383, 147);
            this.photoGiftingProduct1.StaticContentControl = true;
            this.photoGiftingProduct1.TabIndex = 79;
            this.photoGiftingProduct1.ProductClicked += new System.EventHandler(this.photoGiftingProduct_Click);
            // 
            // FormSelectPhotoGiftProductXL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1920, 1080);
            this.Controls.Add(this.borderPanel4);
            this.Controls.Add(this.photoGiftingProduct5);
            this.Controls.Add(this.productGroupDescLabel);
            this.Controls.Add(this.buttonPagePrevious);
            this.Controls.Add(this.buttonPageNext);
            this.Controls.Add(this._trackBar);
            this.Controls.Add(this.borderPanel3);
            this.Controls.Add(this.borderPanel2);
            this.Controls.Add(this.borderPanel1);
            this.Controls.Add(this.photoGiftingProduct4);
            this.Controls.Add(this.photoGiftingProduct3);
            this.Controls.Add(this.photoGiftingProduct2);
            this.Controls.Add(this.photoGiftingProduct1);
            this.MinimumSize = new System.Drawing.Size(1022, 766);
            this.Name = "FormSelectPhotoGiftProductXL";
            this.ScreenTitleTextKey = "FormSelectPhotoGiftProductXL.ScreenTitle";
            this.Text = "FormSelectPhotoGiftProductXL";
            this.Controls.SetChildIndex(this.photoGiftingProduct1, 0);
            this.Controls.SetChildIndex(this.photoGiftingProduct2, 0);
            this.Controls.SetChildIndex(this.photoGiftingProduct3, 0);
            this.Controls.SetChildIndex(this.photoGiftingProduct4, 0);
            this.Controls.SetChildIndex(this.borderPanel1, 0);
            this.Controls.SetChildIndex(this.borderPanel2, 0);
            this.Controls.SetChildIndex(this.borderPanel3, 0);
            this.Controls.SetChildIndex(this._trackBar, 0);
            this.Controls.SetChildIndex(this.buttonPageNext, 0);
            this.Controls.SetChildIndex(this.buttonPagePrevious, 0);
            this.Controls.SetChildIndex(this.productGroupDescLabel, 0);
            this.Controls.SetChildIndex(this.photoGiftingProduct5, 0);
            this.Controls.SetChildIndex(this.borderPanel4, 0);
            this.ResumeLayout(false);

        }
        #endregion

        #region Kiosk View
        /// <summary>
        /// Runs each time the view becomes active. EnteringForm is called before any controller
        /// property is read here.
        /// </summary>
        void IKioskViewTransition.KioskViewActivated()
        {
            MyController.EnteringForm();

            // A null key hides the group description. Otherwise the label's DatabaseKey replaces
            // the placeholder key set in the designer.
            if (MyController.ProductGroupDescriptionKey == null)
            {
                this.productGroupDescLabel.Visible = false;
            }
            else
            {
                this.productGroupDescLabel.Visible = true;
                this.productGroupDescLabel.DatabaseKey = MyController.ProductGroupDescriptionKey;
            }
            // The page and selection are kept from the previous visit. They are only reset when
            // leaving through HandlePrevious.
            _productList = this.MyController.ProductsOnPage(_productPageIndex, _products.Length);
            if (SelectedProductOnPage())
            {
                // For example, a kept selection of 7 while on page 1 checks slot 7 % 5 = 2.
                _products[_selectProductIndex % _products.Length].Checked = true;
            }
            ChangePage(_productPageIndex);
        }
        #endregion

        #region Navigation
        /// <summary>
        /// The Done action is always shown, with fixed graphic and text keys.
        /// </summary>
        public bool ActionVisible { get { return true; } }
        public string ActionGraphicKey { get { return "Navigate.Action.Done"; } }
        public string ActionTextKey { get { return "Navigate.Done"; } }

        /// <summary>
        /// HandleAction stores the selection in the controller first. If the chosen product has
        /// further attributes, it is pushed on the controller's stack and page 0 of the new list is
        /// shown on this screen. Otherwise the base class moves on.
        /// </summary>
        public override void HandleAction()
        {
            // The index is stored before the attribute check, so the controller has it on both
            // branches.
            this.MyController.ProductIndex = _selectProductIndex;
            // The product name is looked up by the global index, not by the slot.
            if (this.MyController.MoreAttributes(this.MyController.ProductListName(_selectProductIndex)))
            {
                this.MyController.SaveSelectedProductOnStack();
                // The new attribute list starts with its first product selected.
                _selectProductIndex = 0;
                ChangePage(0);
                // Stay here on this screen.
            }
            else
            {
                // No further attributes, so the base class handles leaving the screen.
                base.HandleAction();
            }
        }

        public override void HandlePrevious()
        {
            // When attribute levels are on the stack, going back pops one level and restores the
            // product index that was saved for it. The page is then derived from that index, so
            // the same product is shown selected again.
            if (this.MyController.MoreAttributesOnStack)
            {
                this.MyController.RemoveSelectedProductOnStack();
                // ProductIndex is read only after the pop, so it belongs to the level being
                // returned to.
                _selectProductIndex = MyController.ProductIndex;
                // For example, a restored index of 13 gives page 13 / 5 = 2.
                _productPageIndex = _selectProductIndex / _products.Length;
                ChangePage(_productPageIndex);
                // Stay here on this screen.
            }
            else
            {
                // Reset so that the next entry into this screen starts on page 0 with the first
                // product selected.
                _selectProductIndex = 0;
                _productPageIndex = 0;
                base.HandlePrevious();
            }
        }

        #endregion

        #region Event handlers
        /// <summary>
        /// Shared by the ProductClicked event of all five slots. The sender is the slot control,
        /// and its ID says which slot was clicked.
        /// </summary>
        private void photoGiftingProduct_Click(object sender, System.EventArgs e)
        {
            // _selectProductIndex is a global index across all pages, while ID is the slot 0-4 on
            // the current page. Only the old slot's check is cleared here. The slot that was
            // clicked is left for the product control itself to check.
            if (_selectProductIndex % _products.Length != ((PhotoGiftingProductXL)sender).ID)
            {
                // For example, if index 7 was selected (slot 2) and slot 4 is clicked, slot 2 is
                // unchecked here.
                _products[_selectProductIndex % _products.Length].Checked = false;
            }
            // This turns the slot into a global index. For example, page 2 with ID 3 gives 2 * 5 +
            // 3 = 13. It must be computed after the old slot is unchecked, because the uncheck
            // above still needs the previous index.
            _selectProductIndex = _productPageIndex * _products.Length + ((PhotoGiftingProductXL)sender).ID;
        }

        private string _trackBar_PositionTextNeeded(object sender, int position)
        {
            // Trackbar Position Text.  Show the current product numbers in format like, 1-5
            int trackBarPage = _trackBar.Value;
            // Zero-based index of the last page. It is derived from the controller's product count
            // on every call.
            int maxTrackBarPage = NumberOfPages-1;
            // Numbers shown to the user are 1-based. Page 0 shows 1-5, page 1 shows 6-10.
            int firstProductIndex = (trackBarPage * _products.Length) + 1;
            int lastProductIndex;
            // Pages before the last always show a full range of five. For example, page 0 shows
            // 1-5.
            if (trackBarPage < maxTrackBarPage)
            {
                lastProductIndex = firstProductIndex + _products.Length - 1;
            }
            else
            {
                // On the last page the range ends at the product count. For example, 12 products
                // on page 2 gives first 11, last 11 + 12 - 10 - 1 = 12, shown as "11-12". With
                // exactly one product left, the single number is returned instead of a range.
                lastProductIndex = firstProductIndex + MyController.NumProductsInProductGroup - (trackBarPage * _products.Length) - 1;
            }
            // Happens only on a last page that holds exactly one product.
            if (lastProductIndex == firstProductIndex)
            {
                return lastProductIndex.ToString();
            }
            // The range is formatted through a localized text resource that takes the first and
            // last numbers as its two arguments.
            return string.Format(Velneto.RetailPlatform.Media.MediaSupport.Instance.GetTextString("FormBatchSelectTN.ScrollPosition"), 
                                    firstProductIndex.ToString(), 
                                    lastProductIndex.ToString());
        }

        /// <summary>
        /// Dragging the trackbar jumps straight to the page at its new value.
        /// </summary>
        private void _trackBar_ValueModified(object sender, System.EventArgs e)
        {
            this.ChangePage(_trackBar.Value);
        }

        private void buttonPagePrevious_Click(object sender, System.EventArgs e)
        {
            this.ChangePage(_productPageIndex - 1);
        }

        private void buttonPageNext_Click(object sender, System.EventArgs e)
        {
            this.ChangePage(_productPageIndex + 1);
        }
        #endregion

        #region Page manipulation
        /// <summary>
        /// ChangePage rebuilds all five slots from the controller for the given page. Slots past
        /// the end of the page are hidden. Each price, icon or description that comes back null is
        /// hidden rather than shown empty. The page index is not clamped here, so callers rely on
        /// the page buttons being disabled at the ends.
        /// </summary>
        private void ChangePage(int pageIndex)
        {
            // Must be stored first, because SelectedProductOnPage below reads _productPageIndex
            // rather than the argument.
            _productPageIndex = pageIndex;
            // The trackbar range is 0 to pages-1 and must be set before Value, so that the current
            // page index falls inside the range.
            if (NumberOfPages > 1)
            {
                _trackBar.Minimum = 0;
                _trackBar.Maximum = NumberOfPages - 1;
                _trackBar.Value = _productPageIndex;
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
            // Asks the controller for at most five names. The number returned decides how many
            // slots are filled and shown.
            _productList = this.MyController.ProductsOnPage(pageIndex, _products.Length);
            for (int i = 0; i < _productList.Count; i++)
            {
                // Made visible again, because an earlier short page may have hidden this slot.
                _products[i].Visible = true;
                _products[i].ProductNameKey = _productList[i];
                string price = null;
                string iconKey = null;
                string descKey = null;
                // The controller fills all three values by product name. Each null is treated as
                // absent by the checks below.
                MyController.GetProductInfo(_productList[i], out price, out iconKey, out descKey);
                if (price == null)
                {
                    _products[i].ShowPrice = false;
                }
                else
                {
                    _products[i].ShowPrice = true;
                    _products[i].Price = price;
                }
                if (iconKey == null)
                {
                    _products[i].ShowIcon = false;
                }
                else
                {
                    _products[i].ShowIcon = true;
                    _products[i].ProductIconKey = iconKey;
                }
                if (descKey == null)
                {
                    _products[i].ShowDescription = false;
                }
                else
                {
                    _products[i].ShowDescription = true;
                    _products[i].ProductDescriptionKey = descKey;
                }
            }
            // For example, with 12 products, page 2 returns 2 names, so slots 2 to 4 are hidden.
            for (int i = _productList.Count; i < _products.Length; i++)
            {
                _products[i].Visible = false;
            }
            // All checks are cleared first, and then only the selected slot is set again.
            // Otherwise a slot that was checked on the previous page would stay checked at the
            // same position on this page.
            foreach (PhotoGiftingProductXL product in _products)
            {
                product.Checked = false;
            }
            if (SelectedProductOnPage())
            {
                // The slot is the global index modulo 5. This runs only after the range check, so
                // it always matches the page shown.
                _products[_selectProductIndex % _products.Length].Checked = true;
            }

            // Setting the trackbar value may raise ValueModified, which calls ChangePage again
            // with the same page. This is harmless because the result is identical.
            _trackBar.Value = _productPageIndex;
            // Both buttons are enabled first, then the end checks below disable the one that has
            // no page beyond it.
            buttonPageNext.Enabled = true;
            buttonPagePrevious.Enabled = true;
            if (_productPageIndex == 0)
            {
                buttonPagePrevious.Enabled = false;
            }
            // The first and last pages each disable one button. With a single page both are
            // disabled, though in that case they are already hidden above.
            if (_productPageIndex == NumberOfPages - 1)
            {
                buttonPageNext.Enabled = false;
            }
        }
        /// <summary>
        /// Recomputed from the controller on every read, so it follows the current product group
        /// and attribute level.
        /// </summary>
        private int NumberOfPages
        {
            get
            {
                // This is a ceiling division. For example, 12 products gives 12 / 5 = 2 with
                // remainder 2, so 3 pages. Zero products gives zero pages.
                int result = MyController.NumProductsInProductGroup / _products.Length;
                if (MyController.NumProductsInProductGroup % _products.Length > 0)
                {
                    result++;
                }
                return result;
            }
        }
        /// <summary>
        /// The result depends only on the two index fields, not on how many products the page
        /// actually shows.
        /// </summary>
        private bool SelectedProductOnPage()
        {
            // The page covers global indices [page*5, page*5+4]. For example, page 1 covers 5..9.
            // This is the test used to decide whether the selected product's slot should be
            // checked on the shown page.
            int currentPageStart = _productPageIndex * _products.Length;
            int currentPageLast = currentPageStart + _products.Length - 1;

            if (_selectProductIndex >= currentPageStart && _selectProductIndex <= currentPageLast)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region Menu Access

        /// <summary>
        /// The form implementing this interface determines whether the Queue Manager Button is visible
        /// </summary>
        /// <returns>Returns a boolean value for QueueManagerButtonVisible</returns>
        bool IKioskQueueManagerButtonSettings.QueueManagerButtonVisible { get { return false; } }

        /// <summary>
        /// The form implementing this interface determines whether the Queue Manager Button is visible when idle
        /// </summary>
        /// <returns>Returns a boolean value for QueueManagerButtonVisibleWhenIdle</returns>
        bool IKioskQueueManagerButtonSettings.QueueManagerButtonVisibleWhenIdle { get { return false; } }

        #endregion
    }
}
