namespace Velneto.PM.Views.Products
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;	
	using System.Resources;
	using Velneto.RetailPlatform.Gui.WinForm; 
	using Velneto.RetailPlatform.Logging;
	using Velneto.RetailPlatform.Media;
    using Velneto.RetailPlatform.Imaging.ImageObjects;
	/// <summary>
	/// Summary description for ProductGroupXL.
	/// </summary>
	public class ProductGroupXL : KioskUserControlBase, IAutomatedTestingSupport
	{
		#region Control variables
		private System.ComponentModel.IContainer components = null;
		private ImageBox groupImage;
		private TransparentLabel groupDescriptionLabel;
		private TransparentLabel groupNameLabel;
		private Velneto.RetailPlatform.Logging.LoggingHelper _logger = null;
		private ImageBox creativeBackground;
		#endregion Control variables
		
		private int productGroupIndex = 0;
		public event System.EventHandler ProductGroupClicked;
		
		#region Constructor
		/// <summary>
		/// Summary description for ProductGroupXL.
		/// </summary>
		public ProductGroupXL()
		{
			_logger = new LoggingHelper("ProductGroup");
			// This call is required by the Designer.
			InitializeComponent();
		}
		#endregion Constructor
		
		#region Properties
		public string GroupNameKey
		{
			get
			{
				return this.groupNameLabel.DatabaseKey;
			}

			set
			{
				this.groupNameLabel.DatabaseKey = value;
				IdentifierForControl = value + "," + Velneto.RetailPlatform.Media.MediaSupport.Instance.GetTextString(value);
			}
		}
		
		public string GroupImageKey
		{
			get
			{
				return this.groupImage.DatabaseKey;
			}
			set
			{
				this.groupImage.DatabaseKey = value;
			}
		}
		public string GroupDescriptionKey
		{
			get
			{
				return this.groupDescriptionLabel.DatabaseKey;
			}
			set
			{
				this.groupDescriptionLabel.DatabaseKey = value;
			}
		}
		public int ProductGroupIndex
		{
			get
			{
				return this.productGroupIndex;
			}
			set
			{
				this.productGroupIndex = value;
			}
		}
		public bool ShowImage
		{
			set
			{
				this.groupImage.Visible = value;
			}
		}
		public bool ShowShortDescription
		{
			set
			{
				this.groupDescriptionLabel.Visible = value;
			}
		}
		#endregion Properties
		
		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion Dispose

		#region Component Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			this.groupImage = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
			this.groupDescriptionLabel = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
			this.groupNameLabel = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
			this.creativeBackground = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
			this.SuspendLayout();
			// 
			// groupImage
			// 
			this.groupImage.BackColor = System.Drawing.Color.Transparent;
			this.groupImage.DatabaseKey = null;
			this.groupImage.ForeColor = System.Drawing.Color.Transparent;
			this.groupImage.IdentifierForControl = null;
			this.groupImage.Location = new System.Drawing.Point(47, 81);
			this.groupImage.Name = "groupImage";
			this.groupImage.Size = new System.Drawing.Size(180, 100);
			this.groupImage.StaticContentControl = false;
			this.groupImage.TabIndex = 0;
			this.groupImage.Click += new System.EventHandler(this.ProductGroup_Click);
			// 
			// groupDescriptionLabel
			// 
			this.groupDescriptionLabel.DatabaseKey = "XXXggg";
			this.groupDescriptionLabel.Font = new System.Drawing.Font("Arial", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.groupDescriptionLabel.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Tiny;
			this.groupDescriptionLabel.ForeColor = System.Drawing.Color.Transparent;
			this.groupDescriptionLabel.IdentifierForControl = null;
			this.groupDescriptionLabel.Location = new System.Drawing.Point(35, 42);
			this.groupDescriptionLabel.Name = "groupDescriptionLabel";
			this.groupDescriptionLabel.Size = new System.Drawing.Size(205, 33);
			this.groupDescriptionLabel.StaticContentControl = true;
			this.groupDescriptionLabel.TabIndex = 123;
			this.groupDescriptionLabel.Text = "transparentLabel24";
			this.groupDescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.groupDescriptionLabel.TextAlignLocked = false;
			this.groupDescriptionLabel.TextColorKey = "Dialog.ButtonText";
			this.groupDescriptionLabel.TextDatabaseKey = "XXXggg";
			this.groupDescriptionLabel.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Tiny;
			this.groupDescriptionLabel.TextMargin = 0;
			this.groupDescriptionLabel.TextOpacity = ((byte)(255));
			this.groupDescriptionLabel.TextTrimming = System.Drawing.StringTrimming.Word;
			this.groupDescriptionLabel.TextUseParentText = true;
			this.groupDescriptionLabel.Trimming = System.Drawing.StringTrimming.Word;
			this.groupDescriptionLabel.Click += new System.EventHandler(this.ProductGroup_Click);
			// 
			// groupNameLabel
			// 
			this.groupNameLabel.DatabaseKey = "XXXxxx";
			this.groupNameLabel.Font = new System.Drawing.Font("Arial", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.groupNameLabel.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Small;
			this.groupNameLabel.ForeColor = System.Drawing.Color.Transparent;
			this.groupNameLabel.IdentifierForControl = null;
			this.groupNameLabel.Location = new System.Drawing.Point(37, 4);
			this.groupNameLabel.Name = "groupNameLabel";
			this.groupNameLabel.Size = new System.Drawing.Size(205, 28);
			this.groupNameLabel.StaticContentControl = true;
			this.groupNameLabel.TabIndex = 122;
			this.groupNameLabel.Text = "transparentLabel9";
			this.groupNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.groupNameLabel.TextAlignLocked = false;
			this.groupNameLabel.TextColorKey = "Dialog.ButtonText";
			this.groupNameLabel.TextDatabaseKey = "XXXxxx";
			this.groupNameLabel.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Small;
			this.groupNameLabel.TextMargin = 0;
			this.groupNameLabel.TextOpacity = ((byte)(255));
			this.groupNameLabel.TextTrimming = System.Drawing.StringTrimming.Word;
			this.groupNameLabel.TextUseParentText = true;
			this.groupNameLabel.Trimming = System.Drawing.StringTrimming.Word;
			this.groupNameLabel.Click += new System.EventHandler(this.ProductGroup_Click);
			// 
			// creativeBackground
			// 
			this.creativeBackground.BackColor = System.Drawing.Color.Black;
			this.creativeBackground.DatabaseKey = "FormCreatives.ThumbPlatform";
			this.creativeBackground.IdentifierForControl = "FormCreatives"+".ThumbPlatform";
			this.creativeBackground.Location = new System.Drawing.Point(0, 0);
			this.creativeBackground.Name = "creativeBackground";
			this.creativeBackground.Size = new System.Drawing.Size(280, 205);
			this.creativeBackground.StaticContentControl = false;
			this.creativeBackground.TabIndex = 124;
			this.creativeBackground.Click += new System.EventHandler(this.ProductGroup_Click);
			// 
			// ProductGroupXL
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.groupImage);
			this.Controls.Add(this.groupDescriptionLabel);
			this.Controls.Add(this.groupNameLabel);
			this.Controls.Add(this.creativeBackground);
			this.Name = "ProductGroupXL";
			this.Size = new System.Drawing.Size(280, 205);
			this.Click += new System.EventHandler(this.ProductGroup_Click);
			this.ResumeLayout(false);

		}
		#endregion Component Designer generated code
		
		#region IAutomatedTestingSupport Members
		/// <summary>
		/// Flag to indicate if this control has static content and doesn't
		/// need to be added to the AppTestingIndex.xml file
		/// </summary>
		public bool StaticContentControl
		{
			get
			{
				return false;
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
				return Text;
			}
			set
			{
				Text = value;
			}
		}
		#endregion

		
		#region Control event handlers
		private void ProductGroup_Click(object sender, System.EventArgs e)
		{
			_logger.LogInfo("ProductGroup clicked");
			this.ProductGroupClicked?.Invoke(this, null);
		}
		#endregion Control event handlers
	}
}
