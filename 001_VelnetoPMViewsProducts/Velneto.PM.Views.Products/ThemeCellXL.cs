/*
 * Builds a kiosk tile that shows a style's name, up to six page previews, an overflow marker and a
 * design count, and reports a touch anywhere on it as one ThemeCellClicked event. Assigning
 * PageImages runs UpdatePages, which fills the preview controls in array order and shows or hides
 * the marker. Selected and the two background key setters share the stored keys, and the
 * background shows whichever key matches the current selection state. Set the keys before Selected
 * if a new selected key should apply at once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Velneto.RetailPlatform.Gui.WinForm;
using Velneto.RetailPlatform.Media;
using Velneto.RetailPlatform.Imaging.ImageObjects;
using System.ComponentModel;
using System.Drawing.Imaging;

namespace Velneto.PM.Views.Products
{
    /// <summary>
    /// Kiosk tile for one photo-book style, with the name on top, up to six page previews in a 3x2
    /// grid, a marker when there are more pages, and a design count at the bottom.
    /// </summary>
    public class ThemeCellXL : KioskUserControlBase, IAutomatedTestingSupport
    {
        /// <summary>
        /// These are the default keys. The unselected one matches the key InitializeComponent gives
        /// the background, so a new tile starts out looking unselected.
        /// </summary>
        protected string _backGroundDatabaseKeySelected = "ThemeCell.BackgroundSelected";
        protected string _backGroundDatabaseKeyUnSelected = "ThemeCell.Background";
        protected List<Image> _pageImages;
        protected ImaViewer[] _viewers;
        protected int _cellIndex;
        protected int _numDesigns;
        protected bool _selected;

        private IContainer components = null;
        private ImageBox background;
        private ImaViewer imaViewer1;
        private ImaViewer imaViewer2;
        private ImaViewer imaViewer3;
        private ImaViewer imaViewer4;
        private ImaViewer imaViewer5;
        private ImaViewer imaViewer6;
        private TransparentLabel themeNameLbl;
        private TransparentLabel numDesignsLbl;
        private ImageBox pageStack;

        public ThemeCellXL()
        {
            InitializeComponent();
            // Array order sets which page goes where: row one is pages 1-3, row two is pages 4-6.
            // MaxPagesDisplayed is the length of this array.
            _viewers = new ImaViewer[] { imaViewer1, imaViewer2, imaViewer3, imaViewer4, imaViewer5, imaViewer6 };
            foreach (ImaViewer v in _viewers)
            {
                // Previews and the marker stay hidden until PageImages is assigned.
                v.Hide();
            }
            pageStack.Hide();
        }

        /// <summary>
        /// returns the index of the cell
        /// </summary>
        public int CellIndex
        {
            get { return _cellIndex; }
            set 
            {
                // The value is only stored; nothing in this control reads it.
                _cellIndex = value;
            }
        }

        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                // Each assignment rewrites the key even if the state has not changed, so setting
                // Selected again also picks up a key changed through
                // BackGroundDatabaseKeySelected.
                if (_selected)
                    background.DatabaseKey = _backGroundDatabaseKeySelected;
                else
                    background.DatabaseKey = _backGroundDatabaseKeyUnSelected;

                // Refresh background to repaint transparent labels.
                numDesignsLbl.RefreshBackground();
                themeNameLbl.RefreshBackground();
            }
        }

        /// <summary>
        /// Pass a list of images that will be displayed. It could be a single, double or multi page spaced group.
        /// the image should be a full set of bitmaps for each page.
        /// </summary>
        public List<Image> PageImages
        {
            get { return _pageImages; }
            set 
            {
                // The list is kept by reference, so adding images to it later shows nothing until
                // PageImages is assigned again.
                _pageImages = value;
                UpdatePages();
            }
        }

        public string ThemeName
        {
            // This property is write-only. The label left-aligns the text and trims on word
            // boundaries when it does not fit the label's 505-pixel width.
            set { themeNameLbl.Text = value; }
        }

        public int NumberOfDesigns
        {
            get { return _numDesigns; }
            set
            {
                // ToString formats the count with the current culture's number format.
                _numDesigns = value;
                // The count is put into a localized text template.
                numDesignsLbl.Text = MediaSupport.Instance.GetTextStringSubst("FormSelectPhotoBookStyle.RotatingNumInSet", new string[] { _numDesigns.ToString() });
            }
        }

        // The max number of pages displayed in a cell.
        public int MaxPagesDisplayed
        {
            get { return _viewers.Length; }
        }

        /// <summary>
        /// Using general format.
        /// </summary>
        public string BackGroundDatabaseKeyUnSelected
        {
            set 
            {
                // A null or empty value is ignored and the current key is kept. A selected cell
                // keeps its selected background.
                if (!string.IsNullOrEmpty(value))
                {
                    _backGroundDatabaseKeyUnSelected = value;
                    if (!_selected)
                        background.DatabaseKey = _backGroundDatabaseKeyUnSelected;
                } 
            }
        }

        /// <summary>
        /// Using general format.  On selection command cell changes background.
        /// </summary>
        public string BackGroundDatabaseKeySelected
        {
            set
            {
                // The new key is only used the next time Selected is set.
                if (!string.IsNullOrEmpty(value))
                {
                    _backGroundDatabaseKeySelected = value;
                }
            }
        }

        private void UpdatePages()
        {
            //clears the images regardless
            foreach (ImaViewer v in _viewers)
            {
                v.Hide();
            }
            pageStack.Hide();

            // A null or empty list leaves every preview hidden and forces no repaint.
            if (_pageImages != null && _pageImages.Count > 0)
            {
                // Bounded by both counts. With 9 images, pages 1-6 are shown and the other three
                // only show up as the stack marker.
                for(int i = 0; i < _viewers.Length && i < _pageImages.Count; i++)
                {
                    _viewers[i].PreRenderedImageSource = _pageImages[i];
                    _viewers[i].Show();
                    // Puts each shown preview above its sibling controls in the z-order.
                    _viewers[i].BringToFront();
                }

                // The marker appears only when at least one image is left over: 6 images leave it
                // hidden, and 7 show it.
                if (_pageImages.Count > _viewers.Length)
                {
                    // The marker at x 510 overlaps the last 4 pixels of the third column (359 +
                    // 155 = 514), so the previews brought to the front above are drawn over that
                    // strip.
                    pageStack.Show();
                }
                else
                {
                    pageStack.Hide();
                }
                // Invalidate followed by Update repaints right away, so the new previews appear
                // without waiting for the message loop.
                Invalidate();
                Update();
            }
        }

        private void AddOutlineToPage(Image img)
        {
            // The black border is drawn onto the image itself, so the bitmap is changed in place.
            Graphics g = Graphics.FromImage(img);

            // Subtracting one from the width and height keeps the right and bottom edges inside
            // the bitmap: a 155 by 155 image gets a rectangle from 0,0 to 154,154.
            g.DrawRectangle(Pens.Black, 0, 0, img.Width - 1, img.Height - 1);
        }

        private void RaiseThemeCellClicked()
        {
            // With no subscribers nothing is raised. Handlers receive null for the event
            // arguments, so they must not read e.
            if(ThemeCellClicked != null)
                ThemeCellClicked(this, null);
        }

        /// <summary>
        /// The click of every child control is wired here, so a touch anywhere on the tile raises
        /// ThemeCellClicked.
        /// </summary>
        private void themeCell_Click(object sender, EventArgs e)
        {
            RaiseThemeCellClicked();
        }

        public event EventHandler ThemeCellClicked; 

        protected override void Dispose(bool disposing)
        {
            // Only the component container is disposed here; the base class disposes the child
            // controls in Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 532 by 404 tile: the name label at the top, two rows of 155-pixel previews at
        /// y 44 and y 208 with 15-pixel gaps between columns, the marker at the right edge of the
        /// second row, and the count label at y 371. The background is added to Controls last,
        /// which puts it at the back of the z-order behind the previews and labels, and every
        /// child's Click is routed to themeCell_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.background = new ImageBox();
            this.imaViewer1 = new ImaViewer();
            this.imaViewer2 = new ImaViewer();
            this.imaViewer3 = new ImaViewer();
            this.imaViewer4 = new ImaViewer();
            this.imaViewer5 = new ImaViewer();
            this.imaViewer6 = new ImaViewer();
            this.themeNameLbl = new TransparentLabel();
            this.numDesignsLbl = new TransparentLabel();
            this.pageStack = new ImageBox();
            this.SuspendLayout();
            // 
            // background
            // 
            this.background.DatabaseKey = "ThemeCell.Background";
            this.background.IdentifierForControl = "ThemeCell.Background";
            this.background.Location = new Point(0, 0);
            this.background.Name = "background";
            this.background.Size = new Size(532, 404);
            this.background.StaticContentControl = false;
            this.background.TabIndex = 0;
            this.background.Click += new EventHandler(this.themeCell_Click);
            // 
            // imaViewer1
            // 
            this.imaViewer1.BackColor = Color.SteelBlue;
            this.imaViewer1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.imaViewer1.ForeColor = Color.White;
            this.imaViewer1.Location = new Point(19, 44);
            this.imaViewer1.Name = "imaViewer1";
            this.imaViewer1.Size = new Size(155, 155);
            this.imaViewer1.TabIndex = 1;
            this.imaViewer1.Click += new EventHandler(this.themeCell_Click);
            // 
            // imaViewer2
            // 
            this.imaViewer2.BackColor = Color.SteelBlue;
            this.imaViewer2.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.imaViewer2.ForeColor = Color.White;
            this.imaViewer2.Location = new Point(189, 44);
            this.imaViewer2.Name = "imaViewer2";
            this.imaViewer2.Size = new Size(155, 155);
            this.imaViewer2.TabIndex = 2;
            this.imaViewer2.Click += new EventHandler(this.themeCell_Click);
            // 
            // imaViewer3
            // 
            this.imaViewer3.BackColor = Color.SteelBlue;
            this.imaViewer3.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.imaViewer3.ForeColor = Color.White;
            this.imaViewer3.Location = new Point(359, 44);
            this.imaViewer3.Name = "imaViewer3";
            this.imaViewer3.Size = new Size(155, 155);
            this.imaViewer3.TabIndex = 3;
            this.imaViewer3.Click += new EventHandler(this.themeCell_Click);
            // 
            // imaViewer4
            // 
            this.imaViewer4.BackColor = Color.SteelBlue;
            this.imaViewer4.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.imaViewer4.ForeColor = Color.White;
            this.imaViewer4.Location = new Point(19, 208);
            this.imaViewer4.Name = "imaViewer4";
            this.imaViewer4.Size = new Size(155, 155);
            this.imaViewer4.TabIndex = 4;
            this.imaViewer4.Click += new EventHandler(this.themeCell_Click);
            // 
            // imaViewer5
            // 
            this.imaViewer5.BackColor = Color.SteelBlue;
            this.imaViewer5.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.imaViewer5.ForeColor = Color.White;
            this.imaViewer5.Location = new Point(189, 208);
            this.imaViewer5.Name = "imaViewer5";
            this.imaViewer5.Size = new Size(155, 155);
            this.imaViewer5.TabIndex = 5;
            this.imaViewer5.Click += new EventHandler(this.themeCell_Click);
            // 
            // imaViewer6
            // 
            this.imaViewer6.BackColor = Color.SteelBlue;
            this.imaViewer6.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.imaViewer6.ForeColor = Color.White;
            this.imaViewer6.Location = new Point(359, 208);
            this.imaViewer6.Name = "imaViewer6";
            this.imaViewer6.Size = new Size(155, 155);
            this.imaViewer6.TabIndex = 6;
            this.imaViewer6.Click += new EventHandler(this.themeCell_Click);
            // 
            // themeNameLbl
            // 
            this.themeNameLbl.DatabaseKey = null;
            this.themeNameLbl.Font = new Font("Arial", 10F);
            this.themeNameLbl.FontCategory = TextCategory.Normal;
            this.themeNameLbl.ForeColor = Color.White;
            this.themeNameLbl.IdentifierForControl = null;
            this.themeNameLbl.Location = new Point(14, 12);
            this.themeNameLbl.Name = "themeNameLbl";
            this.themeNameLbl.Size = new Size(505, 24);
            this.themeNameLbl.StaticContentControl = true;
            this.themeNameLbl.TabIndex = 8;
            this.themeNameLbl.Text = "themeNameLbl";
            this.themeNameLbl.TextAlign = ContentAlignment.MiddleLeft;
            this.themeNameLbl.TextAlignLocked = false;
            this.themeNameLbl.TextColorKey = null;
            this.themeNameLbl.TextDatabaseKey = null;
            this.themeNameLbl.TextFontCategory = TextCategory.Normal;
            this.themeNameLbl.TextMargin = 0;
            this.themeNameLbl.TextOpacity = 255;
            this.themeNameLbl.TextTrimming = StringTrimming.Word;
            this.themeNameLbl.TextUseParentText = true;
            this.themeNameLbl.Trimming = StringTrimming.Word;
            this.themeNameLbl.Click += new EventHandler(this.themeCell_Click);
            // 
            // numDesignsLbl
            // 
            this.numDesignsLbl.DatabaseKey = null;
            this.numDesignsLbl.Font = new Font("Arial", 10F);
            this.numDesignsLbl.FontCategory = TextCategory.Normal;
            this.numDesignsLbl.ForeColor = Color.White;
            this.numDesignsLbl.IdentifierForControl = null;
            this.numDesignsLbl.Location = new Point(14, 371);
            this.numDesignsLbl.Name = "numDesignsLbl";
            this.numDesignsLbl.Size = new Size(505, 24);
            this.numDesignsLbl.StaticContentControl = true;
            this.numDesignsLbl.TabIndex = 9;
            this.numDesignsLbl.Text = "numDesignsLbl";
            this.numDesignsLbl.TextAlign = ContentAlignment.MiddleRight;
            this.numDesignsLbl.TextAlignLocked = false;
            this.numDesignsLbl.TextColorKey = null;
            this.numDesignsLbl.TextDatabaseKey = null;
            this.numDesignsLbl.TextFontCategory = TextCategory.Normal;
            this.numDesignsLbl.TextMargin = 0;
            this.numDesignsLbl.TextOpacity = 255;
            this.numDesignsLbl.TextTrimming = StringTrimming.Word;
            this.numDesignsLbl.TextUseParentText = true;
            this.numDesignsLbl.Trimming = StringTrimming.Word;
            this.numDesignsLbl.Click += new EventHandler(this.themeCell_Click);
            // 
            // pageStack
            // 
            this.pageStack.BackColor = Color.FromArgb(64, 64, 64);
            this.pageStack.BorderStyle = BorderStyle.FixedSingle;
            this.pageStack.DatabaseKey = null;
            this.pageStack.IdentifierForControl = null;
            this.pageStack.Location = new Point(510, 208);
            this.pageStack.Name = "pageStack";
            this.pageStack.Size = new Size(12, 155);
            this.pageStack.StaticContentControl = false;
            this.pageStack.TabIndex = 10;
            this.pageStack.Click += new EventHandler(this.themeCell_Click);
            // 
            // ThemeCellXL
            // 
            this.Controls.Add(this.imaViewer1);
            this.Controls.Add(this.imaViewer2);
            this.Controls.Add(this.imaViewer3);
            this.Controls.Add(this.imaViewer4);
            this.Controls.Add(this.imaViewer5);
            this.Controls.Add(this.imaViewer6);
            this.Controls.Add(this.themeNameLbl);
            this.Controls.Add(this.numDesignsLbl);
            this.Controls.Add(this.pageStack);
            this.Controls.Add(this.background);
            this.Name = "ThemeCellXL";
            this.Size = new Size(532, 404);
            this.ResumeLayout(false);
        }
    }
}
