using System;
using System.Drawing;
using System.Windows.Forms;
using Velneto.RetailPlatform.Media;
using Velneto.RetailPlatform.Gui.WinForm;

namespace Velneto.PM.Views.Products
{
	/// <summary>
	/// Summary description for CreativeThumb.
	/// </summary>
	public class CreativeThumbXL : KioskUserControlBase
	{
		public CreativeThumbXL()
		{
	 
			InitializeComponent();
		  }
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
	 
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreativeThumbXL));
			this._picture = new System.Windows.Forms.PictureBox();
			this._cellLabel = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
			this._cellInfoLabel = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
			this._pleaseWait = new Velneto.RetailPlatform.Gui.WinForm.ImageControl();
			this.SuspendLayout();
			// 
			// _picture
			// 
			this._picture.Location = new System.Drawing.Point(51, 42);
			this._picture.Name = "_picture";
			this._picture.Size = new System.Drawing.Size(263, 263);
			this._picture.TabIndex = 0;
			this._picture.TabStop = false;
			this._picture.Visible = false;
			this._picture.Click += new System.EventHandler(this.creativeThumb_Click);
			// 
			// _cellLabel
			// 
			this._cellLabel.Font = new System.Drawing.Font("Arial", 16.2F);
			this._cellLabel.ForeColor = System.Drawing.Color.White;
			this._cellLabel.Location = new System.Drawing.Point(74, 12);
			this._cellLabel.Name = "_cellLabel";
			this._cellLabel.Size = new System.Drawing.Size(211, 24);
			this._cellLabel.StaticContentControl = true;
			this._cellLabel.TabIndex = 1;
			this._cellLabel.Text = "transparentLabel1";
			this._cellLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this._cellLabel.TextAlignLocked = false;
			this._cellLabel.TextColorKey = "FormCreatives.Thumb1Label";
			this._cellLabel.TextDatabaseKey = null;
			this._cellLabel.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.ViewFinder14;
			this._cellLabel.TextMargin = 0;
			this._cellLabel.TextOpacity = 255;
			this._cellLabel.TextTrimming = System.Drawing.StringTrimming.Word;
			this._cellLabel.TextUseParentText = false;
			this._cellLabel.Trimming = System.Drawing.StringTrimming.Word;
			this._cellLabel.Click += new System.EventHandler(this.creativeThumb_Click);
			// 
			// _cellInfoLabel
			// 
			this._cellInfoLabel.Font = new System.Drawing.Font("Arial", 14.4F);
			this._cellInfoLabel.ForeColor = System.Drawing.Color.White;
			this._cellInfoLabel.Location = new System.Drawing.Point(51, 378);
			this._cellInfoLabel.Name = "_cellInfoLabel";
			this._cellInfoLabel.Size = new System.Drawing.Size(263, 21);
			this._cellInfoLabel.StaticContentControl = true;
			this._cellInfoLabel.TabIndex = 0;
			this._cellInfoLabel.Text = "X of X";
			this._cellInfoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this._cellInfoLabel.TextAlignLocked = false;
			this._cellInfoLabel.TextColorKey = "FormCreatives.Thumb1Label";
			this._cellInfoLabel.TextDatabaseKey = null;
			this._cellInfoLabel.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.EditingText;
			this._cellInfoLabel.TextMargin = 0;
			this._cellInfoLabel.TextOpacity = 255;
			this._cellInfoLabel.TextTrimming = System.Drawing.StringTrimming.Word;
			this._cellInfoLabel.TextUseParentText = false;
			this._cellInfoLabel.Trimming = System.Drawing.StringTrimming.Word;
			this._cellInfoLabel.Visible = false;
			this._cellInfoLabel.Click += new System.EventHandler(this.creativeThumb_Click);
			// 
			// _pleaseWait
			// 
			this._pleaseWait.DatabaseKey = "Kiosk.PleaseWait";
			this._pleaseWait.Image = ((System.Drawing.Image)(resources.GetObject("_pleaseWait.Image")));
			this._pleaseWait.Location = new System.Drawing.Point(161, 126);
			this._pleaseWait.Name = "_pleaseWait";
			this._pleaseWait.Size = new System.Drawing.Size(79, 12);
			this._pleaseWait.StaticContentControl = true;
			this._pleaseWait.TabIndex = 3;
			this._pleaseWait.Text = "imageControl1";
			this._pleaseWait.Visible = false;
			// 
			// CreativeThumb
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this._pleaseWait);
			this.Controls.Add(this._cellInfoLabel);
			this.Controls.Add(this._cellLabel);
			this.Controls.Add(this._picture);
			this.Name = "CreativeThumb";
			this.Size = new System.Drawing.Size(365, 412);
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.PictureBox _picture;
		private TransparentLabel _cellLabel;
		private TransparentLabel _cellInfoLabel;
		private ImageControl _pleaseWait;


		#region Public Properties
		public int CellIndex
		{
			get
			{	
				return _CellIndex;
			}
			set
			{
				_CellIndex = value;
				// Overwrites the label with a one-based "#n" (CellIndex 0 shows "#1"), so custom
				// CreativeLabelText must be set after CellIndex or it is lost.
				this._cellLabel.Text = "#" + (_CellIndex + 1).ToString(); 
			}
		}

		//New property so that CreativeLabel (_cellLabel)
		//text can be overridden if desired like in the craft creative selection screen
		public string CreativeLabelText
		{
			get 
			{
				return _cellLabel.Text;
			}
			set 
			{
				_cellLabel.Text = value;
			}
		}

		public string CreativeLabelColorKey
		{
			set 
			{
				// A null value is ignored, so the designer's null assignment keeps the label's
				// existing color key.
				if (value != null)
					_cellLabel.TextColorKey = value;
			}
		}

		public string CreativeLabelDatabaseKey
		{
			set
			{
				// Null is ignored here too, keeping whatever text key the label already has.
				if (value != null)
					_cellLabel.TextDatabaseKey = value;
			}
		}

		public string ExtraCreativeDBKey
		{
			set 
			{
				if (value != null)
				{
					_cellInfoLabel.TextDatabaseKey = value;
				}
			}
		}

		public bool ExtraCreativePresent
		{
			get 
			{  
				return _extraCreativePresent;
			}
			set 
			{
				// The flag is cleared first and only set again on the true path, so it never stays
				// true after a false assignment.
				_extraCreativePresent = false;
                if (value == true)
				{
					// The override inspects the current label text, so the creative's name must
					// already be on the label before this is set to true.
					CreativeLabelOverride();
					this._cellInfoLabel.Visible = true;
					// These font and location values mirror the designer defaults restored in the
					// else branch; change both together.
					_cellLabel.Font = new System.Drawing.Font("Arial", 14.4f);
					_cellLabel.Location = new Point(45, 0);
					_extraCreativePresent = true;
				}
				else
				{
					this._cellInfoLabel.Visible = false;
					_cellLabel.Font = new System.Drawing.Font("Arial", 16.2f);
					_cellLabel.Location = new Point(74, 12);
				}
					
			} 
		}

		#region AdditionalInfo...
		public bool AdditionalInfoVisible
		{
			set {
				this._cellInfoLabel.Visible = value;
			}
		}

		public string AdditionalInfoText {
			set {
				this._cellInfoLabel.Text = value;
			}
		}
		#endregion

		#region Image passthrough properties
		/// <summary>
		/// Picture to display in current CreativeThumb cell.  
		/// </summary>
		public Image Picture 
		{
			set 
			{
				this._picture.Image = value;
			}
		  
		}

		/// <summary>
		/// Allows for old border image indication
		/// </summary>
		public string BackgroundDBKey {
			get {
				return this.StaticBackgroundDBKey;
			}
			set {
				this.StaticBackgroundDBKey = value;
			}
		}

		#region Picture's image characteristics
		/// <summary>
		/// Coordinate pair defining location of top-left corner of picture area
		/// relative to CreativeThumb's upper-left corner
		/// </summary>
		public Point ViewLocation 
		{
			set 
			{
				this._picture.Location = value;
			}

			get 
			{
				return this._picture.Location;
			}
		}

		/// <summary>
		/// Size of picture area
		/// </summary>
		public Size ViewSize 
		{
			set 
			{
				this._picture.Size = value;
			}
			get 
			{ 
				return this._picture.Size;
			}
		}
		#endregion

		
		#endregion // end Image passthrough properties

		/// <summary>
		/// Coordinate pair defining location of label
		/// relative to CreativeThumb's upper-left corner
		/// </summary>
		public System.Drawing.Point LabelLocation
		{
			set 
			{
				this._cellLabel.Location = value;
			}
		}

		/// <summary>
		/// Size of label
		/// </summary>
		public Size LabelSize
		{
			set 
			{
				this._cellLabel.Size = value;
			}
		}
		#endregion

		#region Public accessors for internal controls
		/// <summary>
		/// Returns control of CreativeThumb's image control so highlighting can 
		/// added more easily
		/// </summary>
		public PictureBox PictureControl 
		{
			get 
			{ 
				return this._picture;
			}
		}

		public TransparentLabel LabelControl 
		{	
			get 
			{
				return this._cellLabel;
			}
		}
		#endregion

		#region Event handling
		/// <summary>
		/// Copying the delegate to a local first means a handler removed between the null check and
		/// the call cannot cause a null invocation.
		/// </summary>
		private void creativeThumb_Click(object sender, System.EventArgs e)
		{
			EventHandler _handlers = CreativeClicked;
			if (_handlers != null)
			{
				_handlers (this, e);
			}
		}

		public event EventHandler CreativeClicked;
		#endregion

		/// <summary>
		/// Mirrors _pleaseWait.Visible so the getter reports the requested state even while the
		/// control or its parent is hidden.
		/// </summary>
		private bool PleaseWaitOn = false;
		private int _CellIndex;

		#region PleaseWait
		public bool PleaseWaitVisible {
			get {
				return PleaseWaitOn;
			}
			set {
				PleaseWaitOn = value;
				_pleaseWait.Visible = value;
				// Forces an immediate repaint so the indicator appears before any blocking work
				// that follows on the UI thread.
				_pleaseWait.Update();
		  }
		}
		#endregion

		#region Label Override
		/// <summary>
		/// Names of overriding text when necessary
		/// </summary>
		private readonly string _shapeColorS = MediaSupport.Instance.GetTextString("Creative.ShapeColorS");
		private readonly string _colorS = MediaSupport.Instance.GetTextString("Creative.ColorS");


		//bool used to keep track of the state of the creative displayed
		private bool _extraCreativePresent;

		/// <summary>
		/// Text containing "Lro" or "IB2" becomes the color string; text with none of the three
		/// markers becomes the shape-and-color string; text with only "Babyalb" is left unchanged.
		/// </summary>
		private void CreativeLabelOverride()
		{

			//This is for the Select Color/Color&Shape screen


			int StyleInfo = _cellLabel.Text.IndexOf("Lro");
			int FabricID = _cellLabel.Text.IndexOf("IB2");
			int BabyAlbumID = _cellLabel.Text.IndexOf("Babyalb");
			
			if (StyleInfo != -1 || FabricID != -1)
				CreativeLabelText = _colorS;

			//This is for the facebook border option
			if (StyleInfo == -1 && FabricID == -1 && BabyAlbumID == -1)
				CreativeLabelText = _shapeColorS;


		}
		#endregion



	}
}
