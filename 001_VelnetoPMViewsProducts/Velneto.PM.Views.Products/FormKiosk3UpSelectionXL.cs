/*
 * Shows a kiosk product-selection screen that lays out up to four product tiles in one of three
 * arrangements and passes the tapped tile's key to its controller. On activation the form calls
 * the controller's EnteringForm, hides every tile and separator, then picks a layout from
 * DoubleExists and SingleExists: four single tiles, one wide tile above two singles, or two wide
 * tiles. Each product index is bound to the tile at the same position in that layout, and the tile
 * keeps the product's button key in its Tag. A tap on a tile, or on a label or graphic inside it,
 * reaches appButton_Click, which hands that Tag to SetMenuItem, hides the screen and navigates.
 * The two tile classes paint a cached background image and expose it through the transparency
 * interfaces they implement.
 */
using Microsoft.ApplicationBlocks.UIProcess;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Velneto.RetailPlatform.Gui.WinForm;
using Velneto.PM.GUIComponents;
using Velneto.RetailPlatform.Logging;
using Velneto.RetailPlatform.Media;


namespace Velneto.PM.Views.Products
{
	public class FormKiosk3UpSelectionXL : KioskFormBaseXL, IKioskViewTransition
	{
        /// <summary>
        /// Tiles of the layout chosen by DisplayMenu, indexed by product position; null until the
        /// form is first activated.
        /// </summary>
        private IScreenQuadControl[] _cardbuttons;
        /// <summary>
        /// Every separator and tile the form can hide; HideAllControls walks both lists. separater1
        /// is in neither list, so the code never hides or shows it.
        /// </summary>
        private ImageBox[] _separaters;
        private IScreenQuadControl[] _allScreenQuads;
        /// <summary>
        /// Separators the current layout turns on; always a subset of _separaters.
        /// </summary>
        private ImageBox[] _showSeparaters;

        private System.ComponentModel.Container components = null;
        private LoggingHelper _logger;

        private ImageBox separater2;
        private ImageBox separater4;
        private ImageBox separater3;

        private DoubleScreenQuadrantControl DoubleControl1;
        private DoubleScreenQuadrantControl DoubleControl2;
        private ScreenQuadrantControl QuadControl1;
        private ScreenQuadrantControl QuadControl2;
        private ScreenQuadrantControl QuadControl3;
        private ScreenQuadrantControl QuadControl4;

        /// <summary>
        /// The as cast yields null when Controller is not a FormKiosk3UpSelection.IController.
        /// </summary>
        FormKiosk3UpSelection.IController MyController
        {
            get { return Controller as FormKiosk3UpSelection.IController; }
        }

        string messageTextKeyAttribute;
        private ImageBox separater1;
        private ViewSettings mViewSettings;
        #region Constructors
        public FormKiosk3UpSelectionXL(ViewSettings viewSettings)
            : base(viewSettings)
        {
               // Required for Windows Form Designer support
            this.mViewSettings = viewSettings;
            InitializeComponent();
            _logger = new LoggingHelper("FormKiosk3UpSelection");

            
             // A non-empty MessageTextKey attribute from the navigator replaces the key
             // InitializeComponent set; null or empty keeps "FormKioskFourUpMenu.Message".
             messageTextKeyAttribute = viewSettings.Navigator.GetAttribute("MessageTextKey", "");
                    if (messageTextKeyAttribute != null &&
                        messageTextKeyAttribute.Length > 0)
                        this.MessageTextKey = messageTextKeyAttribute;
             // These arrays copy the field values, so they must be built after
             // InitializeComponent; built earlier they would hold nulls.
             _separaters = new ImageBox[] { separater2, separater3, separater4 };
                _allScreenQuads = new IScreenQuadControl[] { QuadControl1, QuadControl2, QuadControl3, QuadControl4, DoubleControl1, DoubleControl2 }; 
         }
        #endregion
    #region Clean up
        /// <summary>
        /// Disposing the tiles runs their own Dispose, which also frees their cached background
        /// images.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (separater2 != null)
                {
                    separater2.Dispose();
                    separater2 = null;
                }

                if (separater3 != null)
                {
                    separater3.Dispose();
                    separater3 = null;
                }
                if (separater4 != null)
                {
                    separater4.Dispose();
                    separater4 = null;
                }

                if (DoubleControl1 != null) { DoubleControl1.Dispose(); DoubleControl1 = null; }
                if (DoubleControl2 != null) { DoubleControl2.Dispose(); DoubleControl2 = null; }
                if (QuadControl1 != null) { QuadControl1.Dispose(); QuadControl1 = null; }
                if (QuadControl2 != null) { QuadControl2.Dispose(); QuadControl2 = null; }
                if (QuadControl3 != null) { QuadControl3.Dispose(); QuadControl3 = null; }
                if (QuadControl4 != null) { QuadControl4.Dispose(); QuadControl4 = null; }
                if (components != null)
                {
                    components.Dispose();
                }


            }
            base.Dispose(disposing);
        }


        #endregion
        #region View Management Stuff

        /// <summary>
        /// Called by the navigation controller from the outside world.
        /// This initializes this <see cref="IKioskFormBaseXL"/>
        /// </summary>
        /// <returns><see cref="Microsoft.ApplicationBlocks.UIProcess.ViewChange"/> value.</returns>
        public override ViewChange InitializeKioskFormView()
        {
            // The controller alone decides whether this screen is shown; the form adds nothing to
            // that decision.
            return this.MyController.ShouldShowForm();
        }

        /// <summary>
        /// Previous, start-over and timeout all defer to the base form unchanged.
        /// </summary>
        public override void HandlePrevious()
        {
        	base.HandlePrevious();
        }


        public override bool HandleStartOver()
        {
                return base.HandleStartOver();
        }

        public override void HandleTimeout()
        {
            base.HandleTimeout();
        }


        #endregion


        /// <summary>
        /// Singles sit at x 158 and 941, y 132 and 602, each 401x330; wide tiles start at x 340 and
        /// are 803 wide, so one wide tile covers the space of two singles on its row. Each
        /// SetChildIndex(…, 0) moves a control to the front, and the separators are moved last, so
        /// they are drawn over the tiles.
        /// </summary>
        private void InitializeComponent()
        {
            this.separater2 = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
            this.separater4 = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
            this.separater3 = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
            this.QuadControl4 = new Velneto.PM.Views.Products.ScreenQuadrantControl();
            this.QuadControl3 = new Velneto.PM.Views.Products.ScreenQuadrantControl();
            this.QuadControl2 = new Velneto.PM.Views.Products.ScreenQuadrantControl();
            this.QuadControl1 = new Velneto.PM.Views.Products.ScreenQuadrantControl();
            this.DoubleControl2 = new Velneto.PM.Views.Products.DoubleScreenQuadrantControl();
            this.DoubleControl1 = new Velneto.PM.Views.Products.DoubleScreenQuadrantControl();
            this.separater1 = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
            this.SuspendLayout();
            // 
            // separater2
            // 
            this.separater2.DatabaseKey = "Setup.HorizontalLine";
            this.separater2.IdentifierForControl = "Setup.HorizontalLine";
            this.separater2.Location = new System.Drawing.Point(70, 536);
            this.separater2.Name = "separater2";
            this.separater2.Size = new System.Drawing.Size(668, 3);
            this.separater2.StaticContentControl = false;
            this.separater2.TabIndex = 41;
            // 
            // separater4
            // 
            this.separater4.DatabaseKey = "Setup.VerticalLine";
            this.separater4.IdentifierForControl = "Setup.VerticalLine";
            this.separater4.Location = new System.Drawing.Point(739, 112);
            this.separater4.Name = "separater4";
            this.separater4.Size = new System.Drawing.Size(3, 411);
            this.separater4.StaticContentControl = false;
            this.separater4.TabIndex = 42;
            // 
            // separater3
            // 
            this.separater3.DatabaseKey = "Setup.VerticalLine";
            this.separater3.IdentifierForControl = "Setup.VerticalLine";
            this.separater3.Location = new System.Drawing.Point(739, 554);
            this.separater3.Name = "separater3";
            this.separater3.Size = new System.Drawing.Size(3, 411);
            this.separater3.StaticContentControl = false;
            this.separater3.TabIndex = 63;
            // 
            // QuadControl4
            // 
            this.QuadControl4.BackColor = System.Drawing.SystemColors.Control;
            this.QuadControl4.IdentifierForControl = "quadControl4";
            this.QuadControl4.Location = new System.Drawing.Point(941, 602);
            this.QuadControl4.Name = "QuadControl4";
            this.QuadControl4.Size = new System.Drawing.Size(401, 330);
            this.QuadControl4.StaticContentControl = true;
            this.QuadControl4.TabIndex = 54;
            this.QuadControl4.Click += new System.EventHandler(this.appButton_Click);
            // 
            // QuadControl3
            // 
            this.QuadControl3.BackColor = System.Drawing.SystemColors.Control;
            this.QuadControl3.IdentifierForControl = "quadControl3";
            this.QuadControl3.Location = new System.Drawing.Point(158, 602);
            this.QuadControl3.Name = "QuadControl3";
            this.QuadControl3.Size = new System.Drawing.Size(401, 330);
            this.QuadControl3.StaticContentControl = true;
            this.QuadControl3.TabIndex = 53;
            this.QuadControl3.Click += new System.EventHandler(this.appButton_Click);
            // 
            // QuadControl2
            // 
            this.QuadControl2.BackColor = System.Drawing.SystemColors.Control;
            this.QuadControl2.IdentifierForControl = "quadContol2";
            this.QuadControl2.Location = new System.Drawing.Point(941, 132);
            this.QuadControl2.Name = "QuadControl2";
            this.QuadControl2.Size = new System.Drawing.Size(401, 330);
            this.QuadControl2.StaticContentControl = true;
            this.QuadControl2.TabIndex = 52;
            this.QuadControl2.Click += new System.EventHandler(this.appButton_Click);
            // 
            // QuadControl1
            // 
            this.QuadControl1.BackColor = System.Drawing.SystemColors.Control;
            this.QuadControl1.IdentifierForControl = "quadControl1";
            this.QuadControl1.Location = new System.Drawing.Point(158, 132);
            this.QuadControl1.Name = "QuadControl1";
            this.QuadControl1.Size = new System.Drawing.Size(401, 330);
            this.QuadControl1.StaticContentControl = true;
            this.QuadControl1.TabIndex = 51;
            this.QuadControl1.Click += new System.EventHandler(this.appButton_Click);
            // 
            // DoubleControl2
            // 
            this.DoubleControl2.BackColor = System.Drawing.SystemColors.Control;
            this.DoubleControl2.IdentifierForControl = "applicationButton1";
            this.DoubleControl2.Location = new System.Drawing.Point(340, 602);
            this.DoubleControl2.Name = "DoubleControl2";
            this.DoubleControl2.Size = new System.Drawing.Size(803, 330);
            this.DoubleControl2.StaticContentControl = true;
            this.DoubleControl2.TabIndex = 62;
            this.DoubleControl2.Click += new System.EventHandler(this.appButton_Click);
            // 
            // DoubleControl1
            // 
            this.DoubleControl1.BackColor = System.Drawing.SystemColors.Control;
            this.DoubleControl1.IdentifierForControl = "applicationButton1";
            this.DoubleControl1.Location = new System.Drawing.Point(340, 132);
            this.DoubleControl1.Name = "DoubleControl1";
            this.DoubleControl1.Size = new System.Drawing.Size(803, 330);
            this.DoubleControl1.StaticContentControl = true;
            this.DoubleControl1.TabIndex = 61;
            this.DoubleControl1.Click += new System.EventHandler(this.appButton_Click);
            // 
            // separater1
            // 
            this.separater1.DatabaseKey = "Setup.HorizontalLine";
            this.separater1.IdentifierForControl = "Setup.HorizontalLine";
            this.separater1.Location = new System.Drawing.Point(737, 536);
            this.separater1.Name = "separater1";
            this.separater1.Size = new System.Drawing.Size(668, 3);
            this.separater1.StaticContentControl = false;
            this.separater1.TabIndex = 64;
            // 
            // FormKiosk3UpSelectionXL
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1920, 1080);
            this.Controls.Add(this.separater1);
            this.Controls.Add(this.separater3);
            this.Controls.Add(this.separater4);
            this.Controls.Add(this.separater2);
            this.Controls.Add(this.QuadControl4);
            this.Controls.Add(this.QuadControl3);
            this.Controls.Add(this.QuadControl1);
            this.Controls.Add(this.DoubleControl1);
            this.Controls.Add(this.DoubleControl2);
            this.Controls.Add(this.QuadControl2);
            this.MessageTextKey = "FormKioskFourUpMenu.Message";
            this.Name = "FormKiosk3UpSelectionXL";
            this.ScreenTitleTextKey = "FormKiosk3UpSelectionXL.ScreenTitle";
            this.ShowInTaskbar = false;
            this.Text = "FormKiosk4UpSelection";
            this.Controls.SetChildIndex(this.QuadControl2, 0);
            this.Controls.SetChildIndex(this.DoubleControl2, 0);
            this.Controls.SetChildIndex(this.DoubleControl1, 0);
            this.Controls.SetChildIndex(this.QuadControl1, 0);
            this.Controls.SetChildIndex(this.QuadControl3, 0);
            this.Controls.SetChildIndex(this.QuadControl4, 0);
            this.Controls.SetChildIndex(this.separater2, 0);
            this.Controls.SetChildIndex(this.separater4, 0);
            this.Controls.SetChildIndex(this.separater3, 0);
            this.Controls.SetChildIndex(this.separater1, 0);
            this.ResumeLayout(false);

        }

        // Activate method for IKioskViewTransition

        public void KioskViewActivated()
        {    
            // EnteringForm is called before DisplayMenu reads DoubleExists, SingleExists,
            // ProductCount and the per-product keys.
            this.MyController.EnteringForm();
            // Hiding first clears tiles and separators left from an earlier activation, because
            // DisplayMenu only turns controls on.
            HideAllControls();
            DisplayMenu();
        }


        private void DisplayMenu()
        {

           // No wide tile: four singles in the order top-left, top-right, bottom-left,
           // bottom-right, with the horizontal line and both vertical lines at x 739.
           if (!MyController.DoubleExists)
                {

                    _cardbuttons = new IScreenQuadControl[] { QuadControl1, QuadControl2, QuadControl3, QuadControl4 };

                    _showSeparaters = new ImageBox[] { separater2, separater3, separater4 };
                }
          else if (MyController.DoubleExists && MyController.SingleExists)
                {

                     // One wide tile on top and two singles below. The top vertical line
                     // (separater4) stays hidden because the wide tile spans x 340 to 1143, across
                     // x 739.
                     _cardbuttons = new IScreenQuadControl[] { DoubleControl1, QuadControl3, QuadControl4};

                     _showSeparaters = new ImageBox[] { separater2, separater3 };

                }
            else     
                {
                    // Reached when a wide tile exists but SingleExists is false: two wide tiles,
                    // so only the horizontal line between the rows is shown.
                    _cardbuttons = new IScreenQuadControl[] { DoubleControl1, DoubleControl2 };

                    _showSeparaters = new ImageBox[] { separater2 };
                }



           // Product i goes to _cardbuttons[i], so ProductCount must not exceed the layout's tile
           // count (4, 3 or 2); a larger count indexes past the array. Tiles beyond the count stay
           // hidden. For example, in the mixed layout with a count of 2, the wide tile and the
           // bottom-left single show and the bottom-right single stays hidden.
           for (int i = 0, productCount = MyController.ProductCount(); i < productCount; i++)
               SetupAppButton(i);

            // Separators are switched on only after the tiles are bound.
            foreach (ImageBox separater in _showSeparaters)
                separater.Visible = true;
        }

        private void HideAllControls()
        {
            foreach (IScreenQuadControl quadControl in _allScreenQuads)
                quadControl.HideQuadrant();

            foreach (ImageBox separater in _separaters)
                separater.Visible = false;

        }

        private void appButton_Click(object sender, System.EventArgs e)
        {
            
            // The Tag is the button key ShowQuadrant stored on the tile. Clicks on child controls
            // are re-raised by the tile itself, so sender is the tile here.
            object buttonDatabaseKey = ((Control)sender).Tag;

            MyController.SetMenuItem((string)buttonDatabaseKey);
      
            // Controls are hidden before navigating, and the next activation rebuilds the layout
            // from scratch.
            HideAllControls();
            this.MyController.GoNavigate();
        }


 
        private void SetupAppButton(int buttonIndex)
        {

            // Passes all five controller keys for the index; a single tile uses only the label and
            // button keys.
            _cardbuttons[buttonIndex].ShowQuadrant(MyController.LabelDatabaseKey(buttonIndex), MyController.ButtonDatabaseKey(buttonIndex), MyController.AnimationDatabaseKey(buttonIndex), MyController.MTextDatabaseKey(buttonIndex), MyController.MTextDetailDatabaseKey(buttonIndex));

           

        }




    }

    #region component code ScreenQuadrantControl

    /// <summary>
    /// Single tile: a 240x240 product graphic above a label, both bound to database keys that
    /// ShowQuadrant sets.
    /// </summary>
    internal class ScreenQuadrantControl : System.Windows.Forms.UserControl, Velneto.RetailPlatform.Gui.WinForm.ITransparentControl, Velneto.RetailPlatform.Gui.WinForm.ITransparencyImageProvider, IScreenQuadControl, Velneto.RetailPlatform.Gui.WinForm.IAutomatedTestingSupport
    {

        private System.ComponentModel.Container components = null;


        private Velneto.RetailPlatform.Gui.WinForm.TransparentLabel ApplicationLabel;
        private Velneto.RetailPlatform.Gui.WinForm.ImageBox ProductGraphic;


        /// <summary>
        /// Background cached on first paint; null means it must be fetched again.
        /// </summary>
        private System.Drawing.Image _image;

        public ScreenQuadrantControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_image != null)
                {
                    _image.Dispose();
                    _image = null;
                }
                if (ProductGraphic != null)
                {
                    ProductGraphic.Dispose();
                }
                if (components != null)
                {
                    components.Dispose();
                }

            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.ApplicationLabel = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
            this.ProductGraphic = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
            this.SuspendLayout();
            // 
            // ApplicationLabel
            // 
            this.ApplicationLabel.DatabaseKey = null;
            this.ApplicationLabel.Font = new System.Drawing.Font("Arial", 10F);
            this.ApplicationLabel.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Label;
            this.ApplicationLabel.ForeColor = System.Drawing.Color.White;
            this.ApplicationLabel.Location = new System.Drawing.Point(80, 259);
            this.ApplicationLabel.Name = "ApplicationLabel";
            this.ApplicationLabel.Size = new System.Drawing.Size(240, 54);
            this.ApplicationLabel.TabIndex = 0;
            this.ApplicationLabel.Text = "transparentLabel1";
            this.ApplicationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ApplicationLabel.TextAlignLocked = false;
            this.ApplicationLabel.TextColorKey = null;
            this.ApplicationLabel.TextDatabaseKey = null;
            this.ApplicationLabel.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Label;
            this.ApplicationLabel.TextMargin = 0;
            this.ApplicationLabel.TextOpacity = 255;
            this.ApplicationLabel.TextTrimming = System.Drawing.StringTrimming.Word;
            this.ApplicationLabel.TextUseParentText = true;
            this.ApplicationLabel.Trimming = System.Drawing.StringTrimming.Word;
            this.ApplicationLabel.Click += new System.EventHandler(this.Control_Click);
            // 
            // ProductGraphic
            // 
            this.ProductGraphic.DatabaseKey = "GREETING_PHOTO_CARD_GRAPHIC";
            this.ProductGraphic.Location = new System.Drawing.Point(80, 9);
            this.ProductGraphic.Name = "ProductGraphic";
            this.ProductGraphic.Size = new System.Drawing.Size(240, 240);
            this.ProductGraphic.TabIndex = 2;
            this.ProductGraphic.Text = "imageButton1";
            this.ProductGraphic.Click += new System.EventHandler(this.Control_Click);
            // 
            // ScreenQuadrantControl
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.ProductGraphic);
            this.Controls.Add(this.ApplicationLabel);
            this.Name = "ScreenQuadrantControl";
            this.Size = new System.Drawing.Size(401, 330);
            this.ResumeLayout(false);

        }




        /// <summary>
        /// Binds the label and graphic to the keys and stores the button key in Tag for the form's
        /// click handler; animation, mText and mTextDetail are ignored. Setting ProductGraphic.Name
        /// also changes IdentifierForControl to the button key. Always returns true.
        /// </summary>
        public virtual bool ShowQuadrant(string text, string button, string animation, string mText, string mTextDetail)
        {

            this.Visible = true;
            ApplicationLabel.DatabaseKey = text;
            ProductGraphic.DatabaseKey = button;
            ProductGraphic.Name = button;
            this.Tag = button;
       
            return true;
        }

        public virtual void HideQuadrant()
        {
            this.Visible = false;

        }

        /// <summary>
        /// Clicks on the label or graphic are raised as this control's Click, so the form's handler
        /// receives the tile as sender and can read its Tag.
        /// </summary>
        private void Control_Click(object sender, System.EventArgs e)
        {
            OnClick(e);
        }

        public System.Drawing.Image Image
        {
            get
            {
                return _image;
            }
        }

        public event System.EventHandler ImageChanged;

        /// <summary>
        /// Returns null, so the tile offers no handler for changes to an underlying image.
        /// </summary>
        public System.EventHandler UnderlyingImageChangedHandler
        {
            get
            {
                return null;
            }
        }

        #region refresh background.
        /// <summary>
        /// Dropping the cache and invalidating makes the next OnPaint fetch a fresh background and
        /// raise ImageChanged again.
        /// </summary>
        public void RefreshBackground()
        {
            if (_image != null)
            {
                _image.Dispose();
            }
            _image = null;
            Invalidate();
        }
        #endregion

        /// <summary>
        /// The background is fetched once and reused on later paints. If GuiUtils.GetBackground
        /// returns null, nothing is drawn and the fetch is retried on the next paint.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            if (_image == null)
            {
                _image = GuiUtils.GetBackground(this, true);
                RaiseImageChanged();
            }
            if (_image != null)
            {
                e.Graphics.DrawImage(_image, 0, 0, _image.Size.Width, _image.Size.Height);
            }
        }

        /// <summary>
        /// Left empty so the default background fill does not paint under the cached image.
        /// </summary>
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent)
        {
        }

        private void RaiseImageChanged()
        {
            if (ImageChanged != null)
                ImageChanged(this, null);
        }

        /// <summary>
        /// The identifier is the graphic's Name, so the designer value such as "quadControl1" lasts
        /// only until ShowQuadrant sets the button key.
        /// </summary>
        public string IdentifierForControl
        {
            get
            {
                return ProductGraphic.Name;
            }
            set
            {
                ProductGraphic.Name = value;
            }
        }

        /// <summary>
        /// Always reports static content; assignments, including the form designer's, are ignored.
        /// </summary>
        public bool StaticContentControl
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
    }

    #endregion


    #region component code DoubleScreenQuadrantControl

    /// <summary>
    /// Wide tile: the single tile's graphic and label on the left, plus marketing text and detail
    /// labels starting at x 402 and 412 on the right. Its designer size of 345x293 is replaced by
    /// the 803x330 the form sets.
    /// </summary>
    internal class DoubleScreenQuadrantControl : System.Windows.Forms.UserControl, Velneto.RetailPlatform.Gui.WinForm.ITransparentControl, Velneto.RetailPlatform.Gui.WinForm.ITransparencyImageProvider, IScreenQuadControl, Velneto.RetailPlatform.Gui.WinForm.IAutomatedTestingSupport
    {

        private System.ComponentModel.Container components = null;


        private Velneto.RetailPlatform.Gui.WinForm.TransparentLabel ApplicationLabel;
        private Velneto.RetailPlatform.Gui.WinForm.ImageBox ProductGraphic;

        private Velneto.RetailPlatform.Gui.WinForm.TransparentLabel MarketingText;
        private Velneto.RetailPlatform.Gui.WinForm.TransparentLabel MarketingTextDetail;

        private System.Drawing.Image _image;

        public DoubleScreenQuadrantControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // HideQuadrant sets Visible to false before the cached image and the graphic are
                // released.
                HideQuadrant();
                          if (_image != null)
                          {
                                   _image.Dispose();
                                   _image = null;
                          }
                          if (ProductGraphic != null)
                          {
                                    ProductGraphic.Dispose();
                                    ProductGraphic = null;
                          }
                          if (components != null)
                          {
                                 components.Dispose();
                          }

            }
            base.Dispose(disposing);
        }


        private void InitializeComponent() {
            this.ApplicationLabel = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
            this.MarketingText = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
            this.MarketingTextDetail = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
            this.ProductGraphic = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
            this.SuspendLayout();
            // 
            // ApplicationLabel
            // 
            this.ApplicationLabel.DatabaseKey = null;
            this.ApplicationLabel.Font = new System.Drawing.Font("Arial", 10F);
            this.ApplicationLabel.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Label;
            this.ApplicationLabel.ForeColor = System.Drawing.Color.White;
            this.ApplicationLabel.Location = new System.Drawing.Point(80, 259);
            this.ApplicationLabel.Name = "ApplicationLabel";
            this.ApplicationLabel.Size = new System.Drawing.Size(240, 54);
            this.ApplicationLabel.TabIndex = 0;
            this.ApplicationLabel.Text = "transparentLabel1";
            this.ApplicationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ApplicationLabel.TextAlignLocked = false;
            this.ApplicationLabel.TextColorKey = null;
            this.ApplicationLabel.TextDatabaseKey = null;
            this.ApplicationLabel.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Label;
            this.ApplicationLabel.TextMargin = 0;
            this.ApplicationLabel.TextOpacity = 255;
            this.ApplicationLabel.TextTrimming = System.Drawing.StringTrimming.Word;
            this.ApplicationLabel.TextUseParentText = true;
            this.ApplicationLabel.Trimming = System.Drawing.StringTrimming.Word;
            this.ApplicationLabel.Click += new System.EventHandler(this.Control_Click);
            // 
            // MarketingText
            // 
            this.MarketingText.DatabaseKey = null;
            this.MarketingText.Font = new System.Drawing.Font("Arial", 10F);
            this.MarketingText.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Label;
            this.MarketingText.ForeColor = System.Drawing.Color.White;
            this.MarketingText.Location = new System.Drawing.Point(402, 12);
            this.MarketingText.Name = "MarketingText";
            this.MarketingText.Size = new System.Drawing.Size(401, 300);
            this.MarketingText.TabIndex = 0;
            this.MarketingText.Text = "transparentLabel1";
            this.MarketingText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.MarketingText.TextAlignLocked = false;
            this.MarketingText.TextColorKey = null;
            this.MarketingText.TextDatabaseKey = null;
            this.MarketingText.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Label;
            this.MarketingText.TextMargin = 0;
            this.MarketingText.TextOpacity = 255;
            this.MarketingText.TextTrimming = System.Drawing.StringTrimming.Word;
            this.MarketingText.TextUseParentText = true;
            this.MarketingText.Trimming = System.Drawing.StringTrimming.Word;
            this.MarketingText.Click += new System.EventHandler(this.Control_Click);
            // 
            // MarketingTextDetail
            // 
            this.MarketingTextDetail.DatabaseKey = null;
            this.MarketingTextDetail.Font = new System.Drawing.Font("Arial", 10F);
            this.MarketingTextDetail.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Label;
            this.MarketingTextDetail.ForeColor = System.Drawing.Color.White;
            this.MarketingTextDetail.Location = new System.Drawing.Point(412, 108);
            this.MarketingTextDetail.Name = "MarketingTextDetail";
            this.MarketingTextDetail.Size = new System.Drawing.Size(391, 204);
            this.MarketingTextDetail.TabIndex = 0;
            this.MarketingTextDetail.Text = "transparentLabel1";
            this.MarketingTextDetail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MarketingTextDetail.TextAlignLocked = false;
            this.MarketingTextDetail.TextColorKey = null;
            this.MarketingTextDetail.TextDatabaseKey = null;
            this.MarketingTextDetail.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Label;
            this.MarketingTextDetail.TextMargin = 0;
            this.MarketingTextDetail.TextOpacity = 255;
            this.MarketingTextDetail.TextTrimming = System.Drawing.StringTrimming.Word;
            this.MarketingTextDetail.TextUseParentText = true;
            this.MarketingTextDetail.Trimming = System.Drawing.StringTrimming.Word;
            this.MarketingTextDetail.Click += new System.EventHandler(this.Control_Click);
            // 
            // ProductGraphic
            // 
            this.ProductGraphic.Location = new System.Drawing.Point(80, 9);
            this.ProductGraphic.Name = "GREETING_STATIONERY_CARD_GRAPHIC";
            this.ProductGraphic.DatabaseKey = "GREETING_STATIONERY_CARD_GRAPHIC";
            this.ProductGraphic.Size = new System.Drawing.Size(240, 240);
            this.ProductGraphic.TabIndex = 2;
            this.ProductGraphic.Text = "imageButton1";
            this.ProductGraphic.Click += new System.EventHandler(this.Control_Click);
            // 
            // DoubleScreenQuadrantControl
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.ProductGraphic);
            this.Controls.Add(this.ApplicationLabel);
            this.Controls.Add(this.MarketingText);
            this.Controls.Add(this.MarketingTextDetail);
            this.Name = "DoubleScreenQuadrantControl";
            this.Size = new System.Drawing.Size(345, 293);
            this.ResumeLayout(false);

        }




        /// <summary>
        /// Same contract as the single tile, and it also binds the marketing text and detail keys. The graphic
        /// ends up visible whether or not an animation key is given.
        /// </summary>
        public virtual bool ShowQuadrant(string text, string button, string animation, string mText, string mTextDetail)
        {

            this.Visible = true;
            this.ApplicationLabel.DatabaseKey = text;

            this.ProductGraphic.Name = button;
            this.ProductGraphic.DatabaseKey = button;
            this.Tag = button;
            this.MarketingText.DatabaseKey = mText;
            this.MarketingTextDetail.DatabaseKey = mTextDetail;


            if (animation != null && animation.Length > 0)
            {
                this.ProductGraphic.Visible = true;
             
            }
            else
            {
                this.ProductGraphic.Visible = true;
            }

            return true;
        }

        public virtual void HideQuadrant()
        {
            this.Visible = false;

        }



        private void Control_Click(object sender, System.EventArgs e)
        {
            OnClick(e);
        }

        /// <summary>
        /// Builds a left-button click at (177, 126) and sends it through Control_Click with the
        /// graphic as sender, so the form sees it as a tile click.
        /// </summary>
        private void Flash_Click() {
			System.Windows.Forms.MouseEventArgs e = new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 177, 126, 0);

			Control_Click(this.ProductGraphic, e);
		}

        private void panel1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			System.Drawing.Point p = ((System.Windows.Forms.Control)sender).PointToScreen(new System.Drawing.Point(e.X, e.Y));
			((System.Windows.Forms.Control)sender).Parent.PointToClient(p);
		}

        public System.Drawing.Image Image
        {
            get
            {
                return _image;
            }
        }

        public event System.EventHandler ImageChanged;

        #region refresh background.
        /// <summary>
        /// Same cache reset as the single tile: the next paint fetches a fresh background.
        /// </summary>
        public void RefreshBackground()
        {
            if (_image != null)
            {
                _image.Dispose();
            }
            _image = null;
            Invalidate();
        }
        #endregion

        public System.EventHandler UnderlyingImageChangedHandler
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Same lazy background caching as the single tile, drawn at the image's own size from the
        /// top-left corner.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            if (_image == null)
            {
                _image = GuiUtils.GetBackground(this, true);
                RaiseImageChanged();
            }
            if (_image != null)
            {
                e.Graphics.DrawImage(_image, 0, 0, _image.Size.Width, _image.Size.Height);
            }
        }

        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent)
        {
        }

        private void RaiseImageChanged()
        {
            if (ImageChanged != null)
                ImageChanged(this, null);
        }

        /// <summary>
        /// The identifier is the graphic's Name, which ShowQuadrant overwrites with the button key.
        /// </summary>
        public string IdentifierForControl
        {
            get
            {
                return ProductGraphic.Name;
            }
            set
            {
                ProductGraphic.Name = value;
            }
        }

        public bool StaticContentControl
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
    }

    #endregion


}
