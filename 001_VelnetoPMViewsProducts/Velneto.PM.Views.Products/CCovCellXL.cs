/*
 * Shows one cover as a user control: an image box and a name label drawn over a background panel,
 * and a click on any of the three raises the single ThemeCellClicked event. Setting PageFileNames
 * copies the paths into the image viewers and shows those that received one. Selected switches the
 * background between two database keys, which callers may override. The viewers start hidden in
 * the constructor, so the cell stays blank until a non-empty list of file names is assigned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Velneto.RetailPlatform.Gui.WinForm;


namespace Velneto.PM.Views.Products
{
    /// <summary>
    /// This is the cell used for one cover on the photo-book cover screen, FormSelectCCovXL.
    /// </summary>
    public partial class CCovCellXL 
        : KioskUserControlBase,IAutomatedTestingSupport
    {
        #region Declarations

        protected List<string> _pageFilenames;
        /// <summary>
        /// Viewer slots are filled in order from the file list; this array holds only coverImage,
        /// so MaxPagesDisplayed is 1.
        /// </summary>
        protected ImageBox[] _viewers;
        protected int _cellIndex;
        protected bool _selected = false;

        public event EventHandler ThemeCellClicked;

            // Default background database keys              
        protected string _backGroundDatabaseKeySelected = @"ThemeCell.BackgroundSelected";
        protected string _backGroundDatabaseKeyUnSelected = @"ThemeCell.Background";      

     
        #endregion

        #region Constructor
        public CCovCellXL() 
        {
            InitializeComponent();


            // Load Viewers Array
            _viewers = new ImageBox[] {this.coverImage};

            // Hide Viewers;
            foreach (ImageBox viewer in _viewers)
            {
                // Viewers stay hidden until UpdatePages gives them a path.
                viewer.Hide();
            }
        }

        #endregion

        #region Public Properties

        public int CellIndex
        {
            get { return _cellIndex;}
            set { _cellIndex = value; }
        }

        public string BackGroundDatabaseKey
        {
            get { return this.background.DatabaseKey;}
            set { this.background.DatabaseKey = value; }
        }

        public Color BackGroundBackColor
        {
            get { return this.background.BackColor; }
            set { this.background.BackColor = value; }
        }

        public bool Selected
        {
            get { return _selected; }

            set
            {
                _selected = value;
                if ( _selected == true )
                {                    
                    this.background.DatabaseKey = _backGroundDatabaseKeySelected;
                }
                else
                {
                    this.background.DatabaseKey = _backGroundDatabaseKeyUnSelected;
                }   

                // Runs after the key swap so the label refreshes against the panel's new
                // background key.
                coverNameLbl.RefreshBackground();
            }
        }

        public List<string> PageFileNames
        {
            get { return _pageFilenames; }
            set
            {
                _pageFilenames = value;

                // Update Viewers
                UpdatePages();
            }
        }

        /// <summary>
        /// gets set to the theme name by FormSelectCCovXL.
        /// </summary>
        public string ThemeName 
        {
            set 
            {
                coverNameLbl.Text = value; 
            }
        }

        #region Automated Testing Support

        public int MaxPagesDisplayed
        {
            get { return _viewers.Length; }
        }


        #endregion

        #endregion

        #region New Background Colors
        public string BackGroundDatabaseKeyUnSelected
        {
            set { if ( ! string.IsNullOrEmpty(value) ) {
                _backGroundDatabaseKeyUnSelected = value;
                // The new unselected key is applied to the panel at once, whatever Selected
                // currently is; a null or empty value is ignored.
                this.background.DatabaseKey = _backGroundDatabaseKeyUnSelected;
            } }
        }

        public string BackGroundDatabaseKeySelected
        { 
            set { if ( ! string.IsNullOrEmpty(value) ) {
                // Only stored here; it takes effect the next time Selected is set to true.
                _backGroundDatabaseKeySelected = value;
            } }
        }
        #endregion


        #region Private Methods

        private void UpdatePages()
        {
            // Hide Viewers
            // Update Pages
            // Restore Visibility of first n viewers (up to max)

            // Hide Viewers;
            foreach (ImageBox viewer in _viewers)
            {
                viewer.Hide();
            }

            // A null or empty list leaves every viewer hidden and skips the repaint.
            if (_pageFilenames != null && _pageFilenames.Count > 0)
            {
                // Update & Make Visible
                for (int index = 0;
                    (index < _viewers.Length && index < _pageFilenames.Count);
                    index++)
                {
                    // The index stops at the shorter of the two lengths: with three file names and
                    // the one viewer, only the first name is shown.
                    _viewers[index].ImageFilePath = _pageFilenames[index];
                    _viewers[index].Show();
                    _viewers[index].BringToFront();
                }

                // Refresh
                Invalidate();
                // Update forces the invalidated area to repaint now rather than on a later paint
                // message.
                Update();
            }
        }

        private void AddOutlineToPage(Image img)
        {
            Graphics g = Graphics.FromImage(img);
            // Width - 1 and Height - 1 keep the one-pixel black border on the image's last column
            // and row.
            g.DrawRectangle(Pens.Black, 0, 0, img.Width - 1, img.Height - 1);
        }

        private void RaiseThemeCellClicked()
        {
            // Raised with this cell as sender and null event args, so handlers must not read e.
            if (ThemeCellClicked != null)
                ThemeCellClicked(this, null);
        }
        #endregion

        #region Event Handling

        /// <summary>
        /// Wired in InitializeComponent to the panel, the label and the image box, so a click
        /// anywhere on the cell raises the same event.
        /// </summary>
        private void themeCell_Click(object sender, EventArgs e)
        {
            RaiseThemeCellClicked();
        }

        #endregion

    }

}
