namespace Velneto.PM.Views.Products
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Design;
	using System.ComponentModel.Design;
	using Velneto.RetailPlatform.Logging;
	using Microsoft.ApplicationBlocks.UIProcess;
	using Velneto.RetailPlatform.Gui.WinForm;
	using Velneto.RetailPlatform.Media; 

	/// <summary>
	/// Large screen version of form that lets the user print or scan a photo to the
	/// album, specified by the ProdCat flow parameter.
	/// </summary>
	public class FormPrintScanOptionsXL : Form12ButtonsXL, IKioskViewTransition
	{
	#region Data Members
		private String[] _categories = null;
		private String[] _navValues = null;
		private String[] _flowTypes = null;
		private String[] _destinations = null;
		private String _family = null;
		private String _usage = null;
		private String _MediaState = "";

		private ImageButtonWithLabel scanNowButton;
		private ImageButtonWithLabel showAllButton;
	#endregion Data Members

	#region Constructor(s)
		/// <summary>
		/// Constructor
		/// </summary>
		public FormPrintScanOptionsXL(ViewSettings viewSettings)
			: base(viewSettings)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_logger = new LoggingHelper("FormPrintScanOptions");

			// Split never returns null. A missing attribute gives a one-element array holding an
			// empty string, and "a,b" gives {"a","b"}.
			_categories = viewSettings.Navigator.GetAttribute("Categories", "").Split(new char[]{','});
			_navValues = viewSettings.Navigator.GetAttribute("NavValues", "").Split(new char[]{','});
			_flowTypes = viewSettings.Navigator.GetAttribute("FlowTypes", "").Split(new char[]{','});
			_destinations = viewSettings.Navigator.GetAttribute("Destinations", "").Split(new char[]{','});
			_family = viewSettings.Navigator.GetAttribute("ProductFamily", "");
			_usage = viewSettings.Navigator.GetAttribute("ProductUsage", "");
			_MediaState = viewSettings.Navigator.GetAttribute("MediaState", "");
		}	

	#endregion Constructor(s)


		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The buttons are created in InitializeComponent, which the constructor always
				// runs, so they are non-null here.
				this.scanNowButton.Click -= new EventHandler(this.scanNowButton_Click);
				this.showAllButton.Click -= new EventHandler(this.showAllButton_Click);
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
			this.scanNowButton = new ImageButtonWithLabel();
			this.showAllButton = new ImageButtonWithLabel();

			this.SuspendLayout();
			// 
			// scanNowButton
			// 
			this.scanNowButton.ButtonSize = new System.Drawing.Size(128, 128);
			this.scanNowButton.Checked = false;
			this.scanNowButton.DatabaseKey = "FormPrintScanOptions.ScanFirst";
			this.scanNowButton.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Button;
			this.scanNowButton.Hilighted = false;
			this.scanNowButton.IdentifierForControl = null;
			this.scanNowButton.Location = new System.Drawing.Point(1668, 263);
			this.scanNowButton.Name = "scanNowButton";
			this.scanNowButton.SecureLogging = false;
			this.scanNowButton.Size = new System.Drawing.Size(150, 210);
			this.scanNowButton.StaticContentControl = true;
			this.scanNowButton.TabIndex = 59;
			this.scanNowButton.Text = "scanNowButton";
			this.scanNowButton.TextAlignLocked = false;
			this.scanNowButton.TextColorKey = "Dialog.ButtonText";
			this.scanNowButton.TextDatabaseKey = "FormPrintScanOptions.ScanFirst";
			this.scanNowButton.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Button;
			this.scanNowButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.scanNowButton.TextMargin = 0;
			this.scanNowButton.TextOpacity = 255;
			this.scanNowButton.TextTrimming = System.Drawing.StringTrimming.Word;
			this.scanNowButton.TextUseParentText = false;
			this.scanNowButton.Trimming = System.Drawing.StringTrimming.Word;
			this.scanNowButton.UseVisualStyleBackColor = true;
			this.scanNowButton.Click += new System.EventHandler(this.scanNowButton_Click);
			// 
			// showAllButton
			// 
			this.showAllButton.ButtonSize = new System.Drawing.Size(79, 79);
			this.showAllButton.Checked = false;
			this.showAllButton.DatabaseKey = "ProdCat_ShowAll";
			this.showAllButton.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Button;
			this.showAllButton.Hilighted = false;
			this.showAllButton.IdentifierForControl = null;
			this.showAllButton.Location = new System.Drawing.Point(1668, 505);
			this.showAllButton.Name = "showAllButton";
			this.showAllButton.SecureLogging = false;
			this.showAllButton.Size = new System.Drawing.Size(150, 150);
			this.showAllButton.StaticContentControl = true;
			this.showAllButton.TabIndex = 60;
			this.showAllButton.Text = "showAllButton";
			this.showAllButton.TextAlignLocked = false;
			this.showAllButton.TextColorKey = "Dialog.ButtonText";
			this.showAllButton.TextDatabaseKey = "ProdCat_ShowAll";
			this.showAllButton.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Button;
			this.showAllButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.showAllButton.TextMargin = 0;
			this.showAllButton.TextOpacity = 255;
			this.showAllButton.TextTrimming = System.Drawing.StringTrimming.Word;
			this.showAllButton.TextUseParentText = false;
			this.showAllButton.Trimming = System.Drawing.StringTrimming.Word;
			this.showAllButton.UseVisualStyleBackColor = true;
			this.showAllButton.Click += new System.EventHandler(this.showAllButton_Click); 
			// 
			// FormPrintScanOptions
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1920, 1080);
			this.Name = "FormPrintScanOptionsXL";
			this.Text = "FormPrintScanOptions";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Controls.Add(this.showAllButton);
			this.Controls.Add(this.scanNowButton); this.Controls.SetChildIndex(this.scanNowButton, 0); 
			this.Controls.SetChildIndex(this.showAllButton, 0); 
			this.ResumeLayout(false); 

		}

		#endregion Component Designer generated code

		#region Methods

		#region IKioskViewTransition Members

		public override void KioskViewActivated()
		{
			// The controller receives every attribute before base.KioskViewActivated, so anything
			// the base asks of it already sees them.
			this.MyController.Categories = _categories;
			this.MyController.Destinations = _destinations;
			this.MyController.ProductFamily = _family;
			this.MyController.ProductUsage = _usage;
			this.MyController.MediaState = _MediaState;
			this.MyController.NavValues = _navValues;
			this.MyController.FlowTypes = _flowTypes;
			base.KioskViewActivated();
			MessageTextKey = "FormPrintScanOptions.Instructions";
			// Visibility is read after base activation, from the controller state set above.
			this.showAllButton.Visible = this.MyController.ShowAllVisible;
			this.scanNowButton.Visible = this.MyController.ScanNowVisible; 
		}

		private void scanNowButton_Click(object sender, EventArgs e)
		{
			this.MyController.scanNow();
		}

		private void showAllButton_Click(object sender, EventArgs e)
		{
			this.MyController.ShowAllButtonClick();
		}

		public override Microsoft.ApplicationBlocks.UIProcess.ViewChange InitializeKioskFormView()
		{
			return this.MyController.ShouldShowForm();
		}

		protected override void SetupButton(int index)
		{
			// index is the slot in _buttons. The controller is asked for index +
			// indexOfFirstButton, so with an offset of 8, slot 2 asks for 10. Tag keeps the slot
			// number.
			_buttons[index].TextDatabaseKey = this.MyController.LabelDatabaseKey(index + indexOfFirstButton);
			_buttons[index].DatabaseKey = this.MyController.ButtonDatabaseKey(index + indexOfFirstButton);
			_buttons[index].Tag = index;
			this.ShowButton(index, this.MyController.ButtonVisible(index + indexOfFirstButton));
		}

		
		#endregion

		private FormPrintScanOptions.IPrintScanOptionsController MyController
		{
			get
			{
				// In DebugMode with no controller, one dummy is created lazily and reused.
				// Otherwise a missing or wrongly typed controller yields null.
				if (this.Controller == null && this.DebugMode)
				{
					if (_dummy == null)
						_dummy = new MyDummyController(null);
					return _dummy;
				}

				return Controller as FormPrintScanOptions.IPrintScanOptionsController;
			}
		}

		private MyDummyController _dummy;
		public class MyDummyController : KioskFormController, Velneto.PM.Views.Products.FormPrintScanOptions.IPrintScanOptionsController
		{
			public MyDummyController(Microsoft.ApplicationBlocks.UIProcess.Navigator navigator):base(navigator)
			{}
			#region IPrintScanOptionsController Members

			public void EnteringForm()
			{}

			public Microsoft.ApplicationBlocks.UIProcess.ViewChange ShouldShowForm()
			{
				return ViewChange.Show;
			}

			public string[] Categories
			{
				set { }
			}

			public string[] NavValues
			{
				set { }
			}

			public string[] FlowTypes
			{
				set { }
			}

			public string[] Destinations
			{
				set {}
			}

			public string ProductUsage
			{
				set { }
			}

			public string ProductFamily
			{
				set { }
			}

			public string MediaState
			{
				set { }
			}

			public void ButtonSelected(int index)
			{}

			public String ButtonDatabaseKey(int index)
			{return "";}

			public String LabelDatabaseKey(int index)
			{ return "";}

			public Boolean ButtonVisible(int index)
			{return true; }
			#endregion
			#region IPrintScanOptionsController Members



			public void scanNow()
			{
			}

			public bool ShowAllVisible
			{
				get { return true; }
			}

			public void ShowAllButtonClick()
			{
			}

			public bool ScanNowVisible
			{
				get { return true; }
			}
			#endregion
		}
	#endregion Methods


	}
}
