/*
 * Sets up a twelve-button kiosk packages form with a subtitle label and connects it to a packages
 * controller. The constructor reads the Categories, MediaState and MessageTextKey attributes from
 * the view settings navigator. InitializeKioskFormView then passes the categories and media state
 * to the controller and returns its ShouldShowForm answer. KioskViewActivated sets the instruction
 * key and fills the label with the controller's service level title. When there is no controller
 * and DebugMode is true, the nested dummy controller stands in.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

// Velneto Framework Stuff
using Microsoft.ApplicationBlocks.UIProcess;

using Velneto.RetailPlatform.Gui.WinForm;
using Velneto.RetailPlatform.Media;

// PM Dependencies
using Velneto.PM.GUIComponents;

namespace Velneto.PM.Views.Products
{
	/// <summary>
	/// Summary description for FormPackagesXL.
	/// </summary>
	public class FormPackagesXL : Form12ButtonsXL, IKioskViewTransition
	{
		private string[] _categories;
		private string catString;
		private string _MediaState;
		private string _Instructions;

		private TransparentLabel serviceLevelLabel;

		//
		// functions
		//
		private MyDummyController _dummy;

		/// <summary>
		/// Casts the base Controller to the packages interface, so outside debug mode a missing or
		/// differently typed controller yields null. In debug mode with no controller, one dummy is
		/// created on first use and reused after that.
		/// </summary>
		private Velneto.PM.Views.Products.FormPackages.IPackagesController MyController
		{
			get 
			{ 
				if ( this.Controller == null && DebugMode == true )
				{
					if ( this._dummy == null )
						this._dummy = new MyDummyController(null);
					return this._dummy;
				}

				return this.Controller as Velneto.PM.Views.Products.FormPackages.IPackagesController;
			}
		}

		public FormPackagesXL(ViewSettings viewSettings) : base(viewSettings)
		{
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// get the additional info provided in the state using the state accessor interface
			_logger = new Velneto.RetailPlatform.Logging.LoggingHelper("FormPackagesXL");

			#region retrieve View Setup data
			
			// Get the list of service categories
			try 
			{
				// An empty attribute leaves _categories null, while "A, B" splits into "A" and "
				// B", keeping the space.
				catString = viewSettings.Navigator.GetAttribute("Categories", "");
				
				if (catString.Equals("")) 
				{
					_categories = null;
				}
				else 
				{
					_categories = catString.Split(',');
				}
			}
			catch (Exception x)
			{
				// A failure here is only logged, and _categories is left null.
				_logger.LogInfo("getting categories from State " + x.ToString() );
				if(catString == null)
				{
					_categories = null;
				}
			}

			_MediaState = viewSettings.Navigator.GetAttribute("MediaState", "");

			#endregion retrieve View Setup data
			
			try
			{
				// check if instructions are different
				_Instructions = "FormPackages.Instructions";

				// Any non-empty MessageTextKey replaces the default instruction key; if reading it
				// throws, the default is restored.
				string messageTextKeyAttribute = viewSettings.Navigator.GetAttribute("MessageTextKey", "");
				// if empty using default
				if( messageTextKeyAttribute != null && messageTextKeyAttribute.Length > 0 )
				{
					_Instructions = messageTextKeyAttribute;
				}

			}
			catch
			{
				this._Instructions = "FormPackages.Instructions";
			}

			return;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.serviceLevelLabel = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
			this.SuspendLayout();
			// 
			// serviceLevelLabel
			// 
			this.serviceLevelLabel.DatabaseKey = null;
			this.serviceLevelLabel.Font = new System.Drawing.Font("Arial", 10F);
			this.serviceLevelLabel.FontCategory = Velneto.RetailPlatform.Media.TextCategory.PageSubTitle;
			this.serviceLevelLabel.ForeColor = System.Drawing.Color.White;
			this.serviceLevelLabel.IdentifierForControl = null;
			this.serviceLevelLabel.Location = new System.Drawing.Point(283, 100);
			this.serviceLevelLabel.Name = "serviceLevelLabel";
			this.serviceLevelLabel.Size = new System.Drawing.Size(900, 41);
			this.serviceLevelLabel.StaticContentControl = true;
			this.serviceLevelLabel.TabIndex = 37;
			this.serviceLevelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.serviceLevelLabel.TextAlignLocked = false;
			this.serviceLevelLabel.TextColorKey = null;
			this.serviceLevelLabel.TextDatabaseKey = null;
			this.serviceLevelLabel.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.PageSubTitle;
			this.serviceLevelLabel.TextMargin = 0;
			this.serviceLevelLabel.TextOpacity = 255;
			this.serviceLevelLabel.TextTrimming = System.Drawing.StringTrimming.Word;
			this.serviceLevelLabel.TextUseParentText = true;
			this.serviceLevelLabel.Trimming = System.Drawing.StringTrimming.Word;
			// 
			// FormPackagesXL
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1920, 1080);
			this.Controls.Add(this.serviceLevelLabel);
			this.Name = "FormPackagesXL";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormPackagesXL";
			this.Controls.SetChildIndex(this.serviceLevelLabel, 0);
			this.ResumeLayout(false);

		}
		#endregion

		public override void KioskViewActivated() 
		{
			// ViewBusy is held true across the base activation and the instruction update, and
			// cleared before the label is filled.
			base.ViewBusy = true;

			base.KioskViewActivated();

			base.MessageTextKey = _Instructions;

			base.ViewBusy = false;

			serviceLevelLabel.Text = MyController.GetServiceLevelTitle();
			return;
		}

		/// <summary>
		/// Passes the categories and media state to the controller and asks it
		/// if the form should be shown.
		/// </summary>
		/// <returns></returns>
		public override ViewChange InitializeKioskFormView()		
		{
			// Both values are set before ShouldShowForm is asked, so the controller sees this
			// view's settings.
			MyController.Categories = _categories;
			MyController.MediaState = _MediaState;
			
			return MyController.ShouldShowForm();
		}

		#region dummy controller
		//
		// dummy controller
		//
	
		public class MyDummyController : KioskFormController, FormPackages.IPackagesController
		{
			public MyDummyController( Navigator navigator) : base ( navigator )
			{
			}

			#region FormPackages.IPackagesController Members

			public void EnteringForm()
			{
				return;
			}

			/// <summary>
			/// Reports DoNotChange, and the setters above discard their values.
			/// </summary>
			public ViewChange ShouldShowForm()
			{
				return ViewChange.DoNotChange;
			}

			public string[] Categories
			{
				set
				{
				}
			}
			public string MediaState
			{
				set
				{
				}
			}


			/// <summary>
			/// An empty title leaves the service level label blank in debug mode.
			/// </summary>
			public string GetServiceLevelTitle()
			{
				return "";
			}
			#endregion
		}
		#endregion dummy controller

	}
}
