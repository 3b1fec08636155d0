/*
 * A kiosk product cell that stacks a background image, an optional extra image, a caption, a
 * details line, an image viewer and a blinking wait message. Clicks and double-clicks on the
 * background, caption and viewer all go to one handler, which raises CreativeClicked only while
 * the cell is Selectable; assigning a non-null Picture turns that on. Setting PleaseWaitVisible to
 * true creates a WinForms timer whose first tick comes after INITIAL_DELAY and whose later ticks
 * toggle the wait label every BLINK_DELAY. Setting it to false hides the label and disposes the
 * timer. Dispose detaches every handler before the child controls are released.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Velneto.RetailPlatform.Gui;
using Velneto.RetailPlatform.Gui.WinForm;
using Velneto.RetailPlatform.Media;

namespace Velneto.PM.Views.Products
{
    /// <summary>
    /// Support for a single able-to-have-a-picture cell.
    /// </summary>
    public partial class CreativeThumbXL : KioskUserControlBase, IAutomatedTestingSupport
    {
        #region Private
        /// <summary>
        /// The background fills the whole 365x412 cell and is added to Controls last, so in
        /// WinForms z-order it sits behind every other child.
        /// </summary>
        private ImageBox creativeBackground;
        private ImageBox creativeExtra;
        private TransparentLabel creativeLabel;
        /// <summary>
        /// The viewer starts hidden and is shown only through the PictureVisible setter.
        /// </summary>
        private ImaViewer creativeViewer;
        // Container for components
        private System.ComponentModel.Container components;

        /********/

        private string _creativeLabelDatabaseKey = null;
        /// <summary>
        /// Copied into the viewer's Text when Picture is assigned, so set CellIndex first; an index
        /// of 3 gives "creativeCell3".
        /// </summary>
        private int _cellIndex;

        private TransparentLabel transparentLabelPleaseWait;
        /// <summary>
        /// A non-null timer means the wait notification is active, and the PleaseWaitVisible getter
        /// reads exactly this.
        /// </summary>
        private System.Windows.Forms.Timer _pleaseWaitTimer = null;
        /// <summary>
        /// Also works as a marker in the tick handler: an interval equal to INITIAL_DELAY
        /// identifies the first tick. Changes take effect at the next ShowPleaseWaitNotification.
        /// </summary>
        protected int INITIAL_DELAY = 1000;
        protected int BLINK_DELAY = 250;

        private Image img;
        /// <summary>
        /// Starts false and becomes true on the first non-null Picture; clearing the picture does
        /// not reset it.
        /// </summary>
        private bool _selectable;
        /// <summary>
        /// Starts true even though the viewer starts hidden, so the two agree only after
        /// PictureVisible has been set.
        /// </summary>
        private bool _pictureVisible = true;
        private TransparentLabel additionalInfo;



        /********/
        #endregion
        #region constructors

        /// <summary>
        /// Creates the cell and links the caption to the image viewer.
        /// </summary>
        public CreativeThumbXL()
        {
            InitializeComponent();

            // Lets the caption label react to viewer image changes; Dispose removes this handler,
            // and a new delegate with the same target and method matches it.
            creativeViewer.ImageChanged += new Velneto.RetailPlatform.Gui.WinForm.ImaViewer.ImageChangedDelegate(creativeLabel.UnderlyingImageChangedHandler);
        }
        #endregion
        #region protected
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed members are released only on an explicit dispose, not on the finalizer path.
            if (disposing)
            {
                if (_pleaseWaitTimer != null)
                {
                    try
                    {
                        _pleaseWaitTimer.Stop();
                        // The handler is detached before disposal so a queued tick cannot reach
                        // this cell through the timer.
                        _pleaseWaitTimer.Tick -= new EventHandler(_pleaseWaitTimer_Tick);
                        _pleaseWaitTimer.Dispose();
                        _pleaseWaitTimer = null;
                    }
                    catch (System.NullReferenceException)
                    {
                    }
                }
                // Handlers are removed with fresh delegates, which match the ones added because
                // delegate equality compares target and method.
                if (creativeViewer != null)
                {
                    creativeViewer.ImageChanged -= new Velneto.RetailPlatform.Gui.WinForm.ImaViewer.ImageChangedDelegate(creativeLabel.UnderlyingImageChangedHandler);
                    creativeViewer.Click -= new EventHandler(creative_Click);
                    creativeViewer.DoubleClick -= new EventHandler(creative_Click);
                    creativeViewer.Dispose();
                }
                if (creativeBackground != null)
                {
                    creativeBackground.Click -= new EventHandler(creative_Click);
                    creativeBackground.DoubleClick -= new EventHandler(creative_Click);
                    creativeBackground.Dispose();
                }
                if (creativeLabel != null)
                {
                    creativeLabel.Click -= new EventHandler(creative_Click);
                    creativeLabel.DoubleClick -= new EventHandler(creative_Click);
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region public
        #region Private methods
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.creativeBackground = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
            this.creativeExtra = new ImageBox();
            this.creativeLabel = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
            this.creativeViewer = new Velneto.RetailPlatform.Gui.WinForm.ImaViewer();
            this.transparentLabelPleaseWait = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
            this.additionalInfo = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
            this.SuspendLayout();
            // 
            // creativeBackground
            // 
            this.creativeBackground.BackColor = System.Drawing.Color.Black;
            this.creativeBackground.DatabaseKey = "FormCreatives.ThumbPlatform";
            this.creativeBackground.IdentifierForControl = "FormCreatives.ThumbPlatform";
            this.creativeBackground.Location = new System.Drawing.Point(0, 0);
            this.creativeBackground.Name = "creativeBackground";
            this.creativeBackground.Size = new System.Drawing.Size(365, 412);
            this.creativeBackground.StaticContentControl = false;
            this.creativeBackground.TabIndex = 1;
            this.creativeBackground.Click += new System.EventHandler(this.creative_Click);
            this.creativeBackground.DoubleClick += new EventHandler(creative_Click);
            // 
            // creativeExtra
            // 
            this.creativeExtra.DatabaseKey = null;
            this.creativeExtra.IdentifierForControl = null;
            this.creativeExtra.Location = new System.Drawing.Point(18, 64);
            this.creativeExtra.Name = "creativeExtra";
            this.creativeExtra.Size = new System.Drawing.Size(320, 320);
            this.creativeExtra.StaticContentControl = false;
            this.creativeExtra.TabIndex = 27;
            this.creativeExtra.Visible = false;
            // 
            // creativeLabel
            // 
            this.creativeLabel.DatabaseKey = null;
            this.creativeLabel.Font = new System.Drawing.Font("Arial", 10F);
            this.creativeLabel.FontCategory = Velneto.RetailPlatform.Media.TextCategory.ThumbProductName;
            this.creativeLabel.ForeColor = System.Drawing.Color.Black;
            this.creativeLabel.IdentifierForControl = null;
            this.creativeLabel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.creativeLabel.Location = new System.Drawing.Point(18, 6);
            this.creativeLabel.Name = "creativeLabel";
            this.creativeLabel.Size = new System.Drawing.Size(320, 24);
            this.creativeLabel.StaticContentControl = true;
            this.creativeLabel.TabIndex = 10;
            this.creativeLabel.Text = "label";
            this.creativeLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.creativeLabel.TextAlignLocked = true;
            this.creativeLabel.TextColorKey = "";
            this.creativeLabel.TextDatabaseKey = null;
            this.creativeLabel.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.ThumbProductName;
            this.creativeLabel.TextMargin = 0;
            this.creativeLabel.TextOpacity = 255;
            this.creativeLabel.TextTrimming = System.Drawing.StringTrimming.EllipsisWord;
            this.creativeLabel.TextUseParentText = true;
            this.creativeLabel.Trimming = System.Drawing.StringTrimming.EllipsisWord;
            this.creativeLabel.Click += new System.EventHandler(this.creative_Click);
            this.creativeLabel.DoubleClick += new EventHandler(creative_Click);
            // 
            // creativeViewer
            // 
            this.creativeViewer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.creativeViewer.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.creativeViewer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.creativeViewer.Location = new System.Drawing.Point(18, 64);
            this.creativeViewer.LookupForeAndBackColors = false;
            this.creativeViewer.Name = "creativeViewer";
            this.creativeViewer.Size = new System.Drawing.Size(320, 320);
            this.creativeViewer.TabIndex = 11;
            this.creativeViewer.Visible = false;
            this.creativeViewer.Click += new System.EventHandler(this.creative_Click);
            this.creativeViewer.DoubleClick += new EventHandler(creative_Click);
            // 
            // transparentLabelPleaseWait
            // 
            this.transparentLabelPleaseWait.DatabaseKey = "TN6ImageCell.PleaseWait";
            this.transparentLabelPleaseWait.Font = new System.Drawing.Font("Arial", 10F);
            this.transparentLabelPleaseWait.FontCategory = Velneto.RetailPlatform.Media.TextCategory.PleaseWait;
            this.transparentLabelPleaseWait.ForeColor = System.Drawing.Color.Black;
            this.transparentLabelPleaseWait.IdentifierForControl = null;
            this.transparentLabelPleaseWait.Location = new System.Drawing.Point(79, 148);
            this.transparentLabelPleaseWait.Name = "transparentLabelPleaseWait";
            this.transparentLabelPleaseWait.Size = new System.Drawing.Size(194, 151);
            this.transparentLabelPleaseWait.StaticContentControl = true;
            this.transparentLabelPleaseWait.TabIndex = 12;
            this.transparentLabelPleaseWait.Text = "label";
            this.transparentLabelPleaseWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.transparentLabelPleaseWait.TextAlignLocked = false;
            this.transparentLabelPleaseWait.TextColorKey = null;
            this.transparentLabelPleaseWait.TextDatabaseKey = "TN6ImageCell.PleaseWait";
            this.transparentLabelPleaseWait.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.PleaseWait;
            this.transparentLabelPleaseWait.TextMargin = 0;
            this.transparentLabelPleaseWait.TextOpacity = 255;
            this.transparentLabelPleaseWait.TextTrimming = System.Drawing.StringTrimming.Word;
            this.transparentLabelPleaseWait.TextUseParentText = true;
            this.transparentLabelPleaseWait.Trimming = System.Drawing.StringTrimming.Word;
            this.transparentLabelPleaseWait.Visible = false;
            // 
            // additionalInfo
            // 
            this.additionalInfo.DatabaseKey = null;
            this.additionalInfo.Font = new System.Drawing.Font("Arial", 10F);
            this.additionalInfo.FontCategory = Velneto.RetailPlatform.Media.TextCategory.ThumbProductDetails;
            this.additionalInfo.ForeColor = System.Drawing.Color.Black;
            this.additionalInfo.IdentifierForControl = null;
            this.additionalInfo.Location = new System.Drawing.Point(18, 35);
            this.additionalInfo.Name = "additionalInfo";
            this.additionalInfo.Size = new System.Drawing.Size(320, 24);
            this.additionalInfo.StaticContentControl = true;
            this.additionalInfo.TabIndex = 26;
            this.additionalInfo.Text = "label";
            this.additionalInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.additionalInfo.TextAlignLocked = true;
            this.additionalInfo.TextColorKey = "";
            this.additionalInfo.TextDatabaseKey = null;
            this.additionalInfo.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.ThumbProductDetails;
            this.additionalInfo.TextMargin = 0;
            this.additionalInfo.TextOpacity = 255;
            this.additionalInfo.TextTrimming = System.Drawing.StringTrimming.Word;
            this.additionalInfo.TextUseParentText = true;
            this.additionalInfo.Trimming = System.Drawing.StringTrimming.Word;
            // 
            // CreativeThumbXL
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.transparentLabelPleaseWait);
            this.Controls.Add(this.creativeViewer);
            this.Controls.Add(this.additionalInfo);
            this.Controls.Add(this.creativeLabel);
            this.Controls.Add(this.creativeExtra);
            this.Controls.Add(this.creativeBackground);
            this.Name = "CreativeThumbXL";
            this.Size = new System.Drawing.Size(365, 412);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
        #region Public methods
        /// <summary>
        /// Gets/sets the database key that this object uses to get its caption to display off of the label.
        /// </summary>
        public string CreativeLabelDatabaseKey
        {
            get { return _creativeLabelDatabaseKey; }
            set
            {
                _creativeLabelDatabaseKey = value;
                // The field and the label's DatabaseKey are kept in step, and the getter returns
                // the field.
                this.creativeLabel.DatabaseKey = _creativeLabelDatabaseKey;
            }
        }

        /// <summary>
        /// Gets/sets the text color key of the labels that display the caption and the additional info.
        /// </summary>
        public String CreativeLabelColorKey
        {
            get { return creativeLabel.TextColorKey; }
            set
            {
                // One key colours both the caption and the details line, but the getter reads only
                // the caption.
                creativeLabel.TextColorKey = value;
                additionalInfo.TextColorKey = value;
            }
        }

        /// <summary>
        /// Gets/sets the DB key in use by the background image of the cell.
        /// </summary>
        public String BackgroundDBKey
        {
            get { return this.creativeBackground.DatabaseKey; }
            set { this.creativeBackground.DatabaseKey = value; }
        }

        /// <summary>
        /// Gets/sets the DB key for the additional image of the cell.
        /// </summary>
        public String ExtraCreativeDBKey
        {
            get { return this.creativeExtra.DatabaseKey; }
            set
            {
                this.creativeExtra.DatabaseKey = value;
                // Null hides the extra image. Any other value, including an empty string, shows
                // it, and Update repaints it at once.
                if (value == null)
                {
                    this.creativeExtra.Visible = false;
                }
                else
                {
                    this.creativeExtra.Visible = true;
                    this.creativeExtra.Update();
                }
            }
        }

        /// <summary>
        /// Reports the content of the DB key in use as the background image of the cell.
        /// </summary>
        public Image creativeBackgroundImage
        {
            // Read-only; returns whatever image the background box currently holds for its key.
            get { return this.creativeBackground.Image; }
        }

        /// <summary>
        /// Location of the ImaViewer child object
        /// </summary>
        public Point ViewLocation
        {
            get { return this.creativeViewer.Location; }
            set
            {
                // Moving the viewer calls UnlockSize first, while setting ViewSize alone does not.
                creativeViewer.UnlockSize();
                this.creativeViewer.Location = value;
            }
        }

        /// <summary>
        /// Size of the ImaViewer child object
        /// </summary>
        public Size ViewSize
        {
            get { return this.creativeViewer.Size; }
            set { this.creativeViewer.Size = value; }
        }

        /// <summary>
        /// Size of the cell and its background image.
        /// </summary>
        public Size CellSize
        {
            get { return this.creativeBackground.Size; }
            set
            {
                // The control and its background are resized together so the background keeps
                // covering the whole cell; the other children keep their sizes and positions.
                this.Size = value;
                this.creativeBackground.Size = value;
            }
        }

        /// <summary>
        /// Size of the TransparentLabel object used to display the captions.
        /// </summary>
        public Size LabelSize
        {
            get { return this.creativeLabel.Size; }
            set { this.creativeLabel.Size = value; }
        }

        /// <summary>
        /// Location of the TransparentLabel object used to display the captions.
        /// </summary>
        public Point LabelLocation
        {
            get { return this.creativeLabel.Location; }
            set { this.creativeLabel.Location = value; }
        }


        /// <summary>
        /// Turn on the please wait message while the 
        /// ThumbFrame_G5 is filling.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PleaseWaitVisible
        {
            // The notification is on while its timer runs.
            get { return _pleaseWaitTimer != null; }
            set
            {
                // True starts the delayed blink and false stops it and releases the timer.
                if (value == true)
                    ShowPleaseWaitNotification();
                else
                    HidePleaseWaitNotification();
            }
        }


        /// <summary>
        /// Index of the cell in the parent collection.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int CellIndex
        {
            get { return _cellIndex; }
            set { _cellIndex = value; }
        }

        /// <summary>
        /// Flag to determine whether creative image content should be visible.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PictureVisible
        {
            get { return _pictureVisible; }
            set
            {
                _pictureVisible = value;
                // Only toggles the viewer's visibility; the stored image and Selectable stay
                // unchanged.
                creativeViewer.Visible = _pictureVisible;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public String CreativeLabelText
        {
            get { return creativeLabel.Text; }
            set { creativeLabel.Text = value; }
        }

        public String AdditionalInfoText
        {
            get { return additionalInfo.Text; }
            set { additionalInfo.Text = value; }
        }

        public Boolean AdditionalInfoVisible
        {
            get { return additionalInfo.Visible; }
            set { additionalInfo.Visible = value; }
        }

        #region Image
        /// <summary>
        /// Exposes the image shown in the cell.
        /// </summary>
        /// <returns></returns>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image Picture
        {
            get { return img; }
            set
            {
                // The viewer takes the image before the field is updated. Null clears the viewer
                // but leaves Selectable as it was.
                this.creativeViewer.PreRenderedImageSource = value;
                this.img = value;

                if (img != null)
                    Selectable = true;

                // Rebuilt on every assignment from the current index, so a later CellIndex change
                // is not reflected until Picture is set again.
                this.creativeViewer.Text = "creativeCell" + _cellIndex.ToString();
            }
        }
        #endregion


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean Selectable
        {
            // Read by RaiseCreativeTouched as the gate for the click event.
            get { return _selectable; }
            set { _selectable = value; }
        }

        /// <summary>
        /// Raised with this cell as sender and null event arguments, so handlers must not read the
        /// arguments.
        /// </summary>
        public event System.EventHandler CreativeClicked;

        private void ShowPleaseWaitNotification()
        {
            // The label is hidden first so every (re)start begins from the hidden state.
            transparentLabelPleaseWait.Visible = false;

            // An existing timer is reused. For example, mid-blink at 250 ms it is stopped, reset
            // to 1000 ms and restarted, so the initial delay applies again.
            if (_pleaseWaitTimer != null)
                _pleaseWaitTimer.Stop();

            if (_pleaseWaitTimer == null)
            {
                _pleaseWaitTimer = new System.Windows.Forms.Timer();
                _pleaseWaitTimer.Tick += new EventHandler(_pleaseWaitTimer_Tick);
            }
            _pleaseWaitTimer.Interval = INITIAL_DELAY;
            _pleaseWaitTimer.Start();
        }

        /// <summary>
        /// Hides the label and destroys the timer, after which PleaseWaitVisible reads false and a
        /// later show creates a new timer.
        /// </summary>
        private void HidePleaseWaitNotification()
        {
            transparentLabelPleaseWait.Visible = false;

            if (_pleaseWaitTimer != null)
            {
                try
                {
                    _pleaseWaitTimer.Stop();
                    _pleaseWaitTimer.Tick -= new EventHandler(_pleaseWaitTimer_Tick);
                    _pleaseWaitTimer.Dispose();
                    _pleaseWaitTimer = null;
                }
                catch (System.NullReferenceException)
                {
                }
            }
        }

        /// <summary>
        /// Drops the click silently when the cell is not selectable or nothing is subscribed.
        /// </summary>
        private void RaiseCreativeTouched()
        {
            if (Selectable == false)
                return;

            if (CreativeClicked != null)
                CreativeClicked(this, null);
        }


        #region Event handlers and delagates

        /// <summary>
        /// Shared by the Click and DoubleClick events of the background, caption and viewer, so
        /// each of those events raises CreativeClicked once.
        /// </summary>
        private void creative_Click(object sender, EventArgs e)
        {
            RaiseCreativeTouched();
        }

        /// <summary>
        /// The null check covers a tick delivered after HidePleaseWaitNotification has released the
        /// timer.
        /// </summary>
        private void _pleaseWaitTimer_Tick(object sender, EventArgs e)
        {
            // Labels are toggled from visible to invisible on the given updateInterval to provide a "blinking" effect.
            if (_pleaseWaitTimer == null)
                return;

            try
            {
                // With the default values, the first tick arrives at 1000 ms, switches the
                // interval to 250 ms and shows the label. Every later tick at 250 ms flips its
                // visibility.
                if (_pleaseWaitTimer.Interval == INITIAL_DELAY)
                {
                    _pleaseWaitTimer.Interval = BLINK_DELAY;
                }
                transparentLabelPleaseWait.Visible = !transparentLabelPleaseWait.Visible;
            }
            catch (System.NullReferenceException ex)
            {
                // The exception is swallowed only when the timer was cleared while this tick ran;
                // otherwise it propagates.
                if (_pleaseWaitTimer != null)
                    throw ex;
            }
        }

        #endregion
        #endregion Private methods
        #endregion
        #region IAutomatedTestingSupport Members

        /// <summary>
        /// Any value written is ignored, and the cell always reports itself as non-static.
        /// </summary>
        public bool StaticContentControl
        {
            set { return; }
            get { return false; }
        }

        /// <summary>
        /// The test identifier is stored in and read back from the control's own Text.
        /// </summary>
        public string IdentifierForControl
        {
            set { this.Text = value; }
            get { return this.Text; }
        }

        #endregion    
    }
}
