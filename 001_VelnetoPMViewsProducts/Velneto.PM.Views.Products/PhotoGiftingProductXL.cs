namespace Velneto.PM.Views.Products
{
    using Velneto.RetailPlatform.Gui.WinForm;
    using Velneto.RetailPlatform.Logging;
    using Velneto.RetailPlatform.Media;
    
    
	/// <summary>
	/// Summary description for PhotoGiftingProductXL.
	/// </summary>
	public class PhotoGiftingProductXL : KioskUserControlBase, IAutomatedTestingSupport
	{
		#region Control variables

		private TransparentLabel productDescriptionLabel;
		private System.ComponentModel.IContainer components = null;
		private ImageBox productImageBox;
		private TransparentLabel priceLabel;
		private TransparentLabel productNameLabel;
		private ImageToggleButton productRadioButton;
		private Velneto.RetailPlatform.Logging.LoggingHelper _logger = null;
		private TransparentPanel transparentPanel1;
		private int _id;

		#endregion Control variables

		#region Events

		public event System.EventHandler ProductClicked;
		#endregion Events
		

		public PhotoGiftingProductXL()
		{
			InitializeComponent();
			_logger = new LoggingHelper("PhotoGiftingProduct");
		}

		#region Properties
		
		public string ProductNameKey
		{
			get
			{
				return this.productNameLabel.DatabaseKey;
			}

			set
			{
				this.productNameLabel.DatabaseKey = value;
				// The identifier is the key, a comma, then its localized text: key K with text T
				// gives "K,T". Because IdentifierForControl writes Text, this also replaces the
				// control's Text.
				this.IdentifierForControl = value + "," + MediaSupport.Instance.GetTextString(value);
				// Derived from the key so each product's radio button gets a distinct name.
				this.productRadioButton.Name = value + ".RadioButton";
			}
		}

		public string ProductIconKey
		{
			get
			{
				return this.productImageBox.DatabaseKey;
			}
			set
			{
				this.productImageBox.DatabaseKey = value;
			}
		}
		
		public string Price
		{
			get
			{
				return this.priceLabel.Text;
			}
			set
			{
				this.priceLabel.Text = value;
			}
		}

		public string ProductDescriptionKey
		{
			get
			{
				return this.productDescriptionLabel.DatabaseKey;
			}
			set
			{
				this.productDescriptionLabel.DatabaseKey = value;
			}
		}

		public int ID
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		public bool Checked
		{
			get
			{
				return this.productRadioButton.Checked;
			}
			set
			{
				this.productRadioButton.Checked = value;
			}
		}

		public bool ShowPrice
		{
			get
			{
				return this.priceLabel.Visible;
			}
			set
			{
				this.priceLabel.Visible = value;
			}
		}
		public bool ShowIcon
		{
			get
			{
				return this.productImageBox.Visible;
			}
			set
			{
				this.productImageBox.Visible = value;
			}
		}
		public bool ShowDescription
		{
			get
			{
				return this.productDescriptionLabel.Visible;
			}
			set
			{
				this.productDescriptionLabel.Visible = value;
			}
		}

		#endregion Properties

		#region Clean-up

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (this.components != null) 
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Generated code

		/// <summary>
		/// Every child, including the full-size panel added last and so lying behind the others,
		/// routes Click to productRadioButton_Click. A touch anywhere on the row selects the
		/// product.
		/// </summary>
		private void InitializeComponent()
		{
			this.productDescriptionLabel = new TransparentLabel();
			this.productImageBox = new ImageBox();
			this.priceLabel = new TransparentLabel();
			this.productNameLabel = new TransparentLabel();
			this.productRadioButton = new ImageToggleButton();
			this.transparentPanel1 = new TransparentPanel();
			this.SuspendLayout();
			// 
			// productDescriptionLabel
			// 
			this.productDescriptionLabel.DatabaseKey = "";
			this.productDescriptionLabel.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
			this.productDescriptionLabel.FontCategory = TextCategory.Small;
			this.productDescriptionLabel.ForeColor = System.Drawing.Color.White;
			this.productDescriptionLabel.IdentifierForControl = null;
			this.productDescriptionLabel.Location = new System.Drawing.Point(928, 4);
			this.productDescriptionLabel.Name = "productDescriptionLabel";
			this.productDescriptionLabel.Size = new System.Drawing.Size(374, 140);
			this.productDescriptionLabel.StaticContentControl = true;
			this.productDescriptionLabel.TabIndex = 67;
			this.productDescriptionLabel.Text = "transparentLabel2";
			this.productDescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.productDescriptionLabel.TextAlignLocked = false;
			this.productDescriptionLabel.TextColorKey = "Dialog.ButtonText";
			this.productDescriptionLabel.TextDatabaseKey = "";
			this.productDescriptionLabel.TextFontCategory = TextCategory.Small;
			this.productDescriptionLabel.TextMargin = 0;
			this.productDescriptionLabel.TextOpacity = ((byte)(255));
			this.productDescriptionLabel.TextTrimming = System.Drawing.StringTrimming.Word;
			this.productDescriptionLabel.TextUseParentText = true;
			this.productDescriptionLabel.Trimming = System.Drawing.StringTrimming.Word;
			this.productDescriptionLabel.Click += new System.EventHandler(this.productRadioButton_Click);
			// 
			// productImageBox
			// 
			this.productImageBox.DatabaseKey = "MainMenu.2UpPanel";
			this.productImageBox.IdentifierForControl = "MainMenu"+".2UpPanel";
			this.productImageBox.Location = new System.Drawing.Point(669, 18);
			this.productImageBox.Name = "productImageBox";
			this.productImageBox.Size = new System.Drawing.Size(132, 99);
			this.productImageBox.StaticContentControl = false;
			this.productImageBox.TabIndex = 66;
			this.productImageBox.Click += new System.EventHandler(this.productRadioButton_Click);
			// 
			// priceLabel
			// 
			this.priceLabel.DatabaseKey = "";
			this.priceLabel.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
			this.priceLabel.FontCategory = TextCategory.Small;
			this.priceLabel.ForeColor = System.Drawing.Color.White;
			this.priceLabel.IdentifierForControl = null;
			this.priceLabel.Location = new System.Drawing.Point(172, 88);
			this.priceLabel.Name = "priceLabel";
			this.priceLabel.Size = new System.Drawing.Size(330, 37);
			this.priceLabel.StaticContentControl = true;
			this.priceLabel.TabIndex = 65;
			this.priceLabel.Text = "transparentLabel1";
			this.priceLabel.TextAlignLocked = false;
			this.priceLabel.TextColorKey = "Dialog.ButtonText";
			this.priceLabel.TextDatabaseKey = "";
			this.priceLabel.TextFontCategory = TextCategory.Small;
			this.priceLabel.TextMargin = 0;
			this.priceLabel.TextOpacity = ((byte)(255));
			this.priceLabel.TextTrimming = System.Drawing.StringTrimming.Word;
			this.priceLabel.TextUseParentText = true;
			this.priceLabel.Trimming = System.Drawing.StringTrimming.Word;
			this.priceLabel.Click += new System.EventHandler(this.productRadioButton_Click);
			// 
			// productNameLabel
			// 
			this.productNameLabel.DatabaseKey = "";
			this.productNameLabel.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
			this.productNameLabel.FontCategory = TextCategory.Small;
			this.productNameLabel.ForeColor = System.Drawing.Color.White;
			this.productNameLabel.IdentifierForControl = null;
			this.productNameLabel.Location = new System.Drawing.Point(172, 26);
			this.productNameLabel.Name = "productNameLabel";
			this.productNameLabel.Size = new System.Drawing.Size(330, 62);
			this.productNameLabel.StaticContentControl = true;
			this.productNameLabel.TabIndex = 64;
			this.productNameLabel.Text = "labelTypeOfService";
			this.productNameLabel.TextAlignLocked = false;
			this.productNameLabel.TextColorKey = "Dialog.ButtonText";
			this.productNameLabel.TextDatabaseKey = "";
			this.productNameLabel.TextFontCategory = TextCategory.Small;
			this.productNameLabel.TextMargin = 0;
			this.productNameLabel.TextOpacity = ((byte)(255));
			this.productNameLabel.TextTrimming = System.Drawing.StringTrimming.Word;
			this.productNameLabel.TextUseParentText = true;
			this.productNameLabel.Trimming = System.Drawing.StringTrimming.Word;
			this.productNameLabel.Click += new System.EventHandler(this.productRadioButton_Click);
			// 
			// productRadioButton
			// 
			this.productRadioButton.Checked = false;
			this.productRadioButton.DatabaseKey = "Common.Radio";
			this.productRadioButton.FontCategory = TextCategory.SmallBold;
			this.productRadioButton.Hilighted = false;
			this.productRadioButton.IdentifierForControl = null;
			this.productRadioButton.Location = new System.Drawing.Point(84, 4);
			this.productRadioButton.Name = "productRadioButton";
			this.productRadioButton.SecureLogging = false;
			this.productRadioButton.Size = new System.Drawing.Size(62, 62);
			this.productRadioButton.StaticContentControl = true;
			this.productRadioButton.TabIndex = 63;
			this.productRadioButton.Text = null;
			this.productRadioButton.TextAlignLocked = false;
			this.productRadioButton.TextColorKey = null;
			this.productRadioButton.TextDatabaseKey = null;
			this.productRadioButton.TextFontCategory = TextCategory.SmallBold;
			this.productRadioButton.TextMargin = 0;
			this.productRadioButton.TextOpacity = ((byte)(255));
			this.productRadioButton.TextTrimming = System.Drawing.StringTrimming.Word;
			this.productRadioButton.TextUseParentText = false;
			this.productRadioButton.Trimming = System.Drawing.StringTrimming.Word;
			this.productRadioButton.Click += new System.EventHandler(this.productRadioButton_Click);
			// 
			// transparentPanel1
			// 
			this.transparentPanel1.BorderColor = System.Drawing.Color.Yellow;
			this.transparentPanel1.BorderRoundedPercent = 0D;
			this.transparentPanel1.BorderVisible = false;
			this.transparentPanel1.BorderWidth = 3F;
			this.transparentPanel1.LocalizedCoordsLanguage = "";
			this.transparentPanel1.StaticContentControl = true;
			this.transparentPanel1.IdentifierForControl = null;
			this.transparentPanel1.Location = new System.Drawing.Point(0, 0);
			this.transparentPanel1.Name = "transparentPanel1";
			this.transparentPanel1.Size = new System.Drawing.Size(1383, 147);
			this.transparentPanel1.TabIndex = 68;
			this.transparentPanel1.Click += new System.EventHandler(this.productRadioButton_Click);
			// 
			// PhotoGiftingProductXL
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.productDescriptionLabel);
			this.Controls.Add(this.productImageBox);
			this.Controls.Add(this.priceLabel);
			this.Controls.Add(this.productNameLabel);
			this.Controls.Add(this.productRadioButton);
			this.Controls.Add(this.transparentPanel1);
			this.Name = "PhotoGiftingProductXL";
			this.Size = new System.Drawing.Size(1383, 147);
			this.ResumeLayout(false);

		}

		#endregion

		#region IAutomatedTestingSupport Members
		/// <summary>
		/// Flag to indicate if this control has static content and doesn't
		/// need to be added to the AppTestingIndex.xml file
		/// </summary>
		public bool StaticContentControl
		{
			get 
			{
				// Always reports static content, and the setter ignores its value.
				return true;
			}
			set 
			{
				// not used
			}
		}

		/// <summary>
		/// Text or other ID to be associated to this control, must be unique in the UI
		/// Generally is set using IdentifierGenerator.GenerateIDName(this); and it can
		/// later be changed to something more meaning full using
		/// IdentifierGenerator.ModifyGeneratedIDName(texttoappend, this);
		/// </summary>
		public string IdentifierForControl
		{
			get
			{
				// The identifier is kept in Control.Text, so setting one changes the other.
				return Text;
			}
			set
			{
				Text = value;
			}
		}
		#endregion

		#region Event Handlers

		private void productRadioButton_Click(object sender, System.EventArgs e)
		{
			_logger.LogInfo("Product clicked");
			// This only ever sets Checked to true; nothing here unchecks it.
			this.productRadioButton.Checked = true;
			// Raised with null EventArgs, so handlers must not read e.
			this.ProductClicked?.Invoke(this, null);
		}
		
		#endregion Event Handlers
	}
}
