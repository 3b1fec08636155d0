namespace Velneto.PM.Views.Products
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Velneto.RetailPlatform.Gui.WinForm;
	using Velneto.RetailPlatform.Media;  // TextCategory - referenced by 
									   //		ImageButtonWithLabel
	using Velneto.RetailPlatform.Logging;
	using Microsoft.ApplicationBlocks.UIProcess;

	/// <summary>
	/// Large screen version of the FormScanSelectSize window.
	/// </summary>
	public class FormScanSelectSizeXL : Form12ButtonsXL, IKioskViewTransition
	{
		#region Data Members
		private String[] _categories = null;
		private String[] _sizeChoices = null;
		private String[] _sizeChoicesAPS = null;

		private ImageButtonWithLabel buttonAlt;
		#endregion Data Members

		#region Constructor(s)
		/// <summary>
		/// Constructor
		/// </summary>
		public FormScanSelectSizeXL(ViewSettings viewSettings)
			: base(viewSettings)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_logger = new LoggingHelper("FormScanSelectSize");

			// Each list is split on commas. A missing attribute gives {""}, never null.
			_categories = viewSettings.Navigator.GetAttribute("Categories", "").Split(new char[]{','});
			_sizeChoices = viewSettings.Navigator.GetAttribute("SizeChoices", "").Split(new char[]{','});
			_sizeChoicesAPS = viewSettings.Navigator.GetAttribute("SizeChoicesAPS", "").Split(new char[]{','});
		}	

		#endregion Constructor(s)


		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonAlt = new ImageButtonWithLabel();

			this.SuspendLayout();
			// 
			// buttonAlt
			// 
			this.buttonAlt.ButtonSize = new System.Drawing.Size(128, 128);
			this.buttonAlt.Checked = false;
			this.buttonAlt.DatabaseKey = "ProdCat_ShowAlt";
			this.buttonAlt.FontCategory = Velneto.RetailPlatform.Media.TextCategory.MainMenu;
			this.buttonAlt.Hilighted = false;
			this.buttonAlt.IdentifierForControl = null;
			this.buttonAlt.Location = new System.Drawing.Point(114, 756);
			this.buttonAlt.Name = "buttonAlt";
			this.buttonAlt.SecureLogging = false;
			this.buttonAlt.Size = new System.Drawing.Size(280, 260);
			this.buttonAlt.StaticContentControl = true;
			this.buttonAlt.TabIndex = 37;
			this.buttonAlt.Text = "buttonAlt";
			this.buttonAlt.TextAlignLocked = false;
			this.buttonAlt.TextColorKey = "MainMenu.NUpText";
			this.buttonAlt.TextDatabaseKey = "ProdCat_ShowAlt";
			this.buttonAlt.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.MainMenu;
			this.buttonAlt.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.buttonAlt.TextMargin = 0;
			this.buttonAlt.TextOpacity = 255;
			this.buttonAlt.TextTrimming = System.Drawing.StringTrimming.Word;
			this.buttonAlt.TextUseParentText = false;
			this.buttonAlt.Trimming = System.Drawing.StringTrimming.Word;
			this.buttonAlt.UseVisualStyleBackColor = true;
			this.buttonAlt.Click += new System.EventHandler(this.altButton_Click);

			// 
			// FormScanSelectSize
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1920, 1080);
			this.Name = "FormScanSelectSizeXL";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormScanSelectSize";
			// adding things to the form.
			this.Controls.Add(this.buttonAlt);

			this.Controls.SetChildIndex(this.buttonAlt, 0);

			this.ResumeLayout(false);
		}

		#endregion Component Designer generated code


		#region Methods


		#region IKioskViewTransition Members

		public override void KioskViewActivated()
		{
			// The size lists must reach the controller before base activation builds the buttons
			// from it.
			this.MyController.Categories = _categories;
			this.MyController.SizeChoices = _sizeChoices;
			this.MyController.SizeChoicesAPS = _sizeChoicesAPS;
			base.KioskViewActivated();
			MessageTextKey = "FormScanSelectSize.Instructions";
		}

		public void redoButtons()
		{
			// Layout is suspended so all eight slots are rearranged in one pass.
			this.SuspendLayout();
			// Eight slots are always walked, so _buttons must hold at least eight. Slots at or
			// past ButtonCount are hidden; with ButtonCount 6, slots 6 and 7 disappear.
			for (int i = 0; i < 8; i++)
			{
				if (i < MyController.ButtonCount)
				{
					SetupButton(i);
				}
				else
				{
					ShowButton(i, false);
				}
			}
			this.ResumeLayout();
		}

		private void altButton_Click(object sender, EventArgs e)
		{
			// SwitchViews runs first so the rebuilt buttons read the switched choices.
			this.MyController.SwitchViews();
			this.redoButtons();
		}

		protected override void SetupButton(int index)
		{
			// The controller index is the slot plus indexOfFirstButton, while Tag keeps the slot
			// number.
			_buttons[index].TextDatabaseKey = this.MyController.LabelDatabaseKey(index + indexOfFirstButton);
			_buttons[index].DatabaseKey = this.MyController.ButtonDatabaseKey(index + indexOfFirstButton);
			_buttons[index].Tag = index;
			this.ShowButton(index, this.MyController.ButtonVisible(index + indexOfFirstButton));
		}
		#endregion

		#endregion Methods

	
		private FormScanSelectSize.IScanSelectSizeController MyController
		{
			get
			{
				if (this.Controller == null && this.DebugMode)
				{
					if(_dummy == null)
						_dummy = new MyDummyController(null);
					return _dummy;
				}

				return Controller as FormScanSelectSize.IScanSelectSizeController;
			}
		}
		private MyDummyController _dummy;
		public class MyDummyController : KioskFormController, Velneto.PM.Views.Products.FormScanSelectSize.IScanSelectSizeController
		{
			#region IScanSelectSizeController Members
			public MyDummyController(Microsoft.ApplicationBlocks.UIProcess.Navigator navigator):base(navigator)	
			{
			}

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

			public string[] SizeChoices
			{
				set { }
			}

			public string[] SizeChoicesAPS
			{
				set { }
			}

			public int ButtonCount
			{
				// Fixed at six, so redoButtons shows slots 0 to 5 and hides 6 and 7.
				get {return 6; }
			}

			public void SwitchViews()
			{}

			public void ButtonSelected(int index)
			{}

			public String ButtonDatabaseKey(int index)
			{return "";}

			public String LabelDatabaseKey(int index)
			{ return "";}

			public Boolean ButtonVisible(int index)
			{return true; }
			#endregion
		}
		
	}

}
