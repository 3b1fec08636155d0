/*
 * Shows a kiosk screen with up to four selectable slots, each an image button with a caption
 * label, laid out two by two and split by line images. On activation the controller is told the
 * form is entered, then DisplayMenu asks it for the item count and each slot's button and label
 * keys. A click reads the slot index from the button's Tag, passes it to GoNavigate and redraws.
 * Every controller call goes through MyController, which in debug mode with no controller falls
 * back to one reused DummyController. The button, label and separator arrays share slot indexes 0
 * to 3.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;

using Velneto.RetailPlatform.Gui.WinForm;
using Velneto.RetailPlatform.Media;
using Velneto.RetailPlatform.Gui.WPF;
using Velneto.RetailPlatform.Logging;

using Velneto.PM.GUIComponents;

namespace Velneto.PM.Views.Products
{
	/// <summary>
	/// Summary description for FormKiosk4UpSelectionXL.
	/// </summary>
	public class FormKiosk4UpSelectionXL : KioskFormBaseXL, IKioskViewTransition
	{
		/// <summary>
		/// Nothing in this class assigns it, so Dispose checks it for null before disposing it.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private readonly LoggingHelper _logger;

		private TransparentLabel buttonLabel1;
		protected ImageButton button1;
		private TransparentLabel buttonLabel2;
		protected ImageButton button2;
		private TransparentLabel buttonLabel3;
		protected ImageButton button3;
		private TransparentLabel buttonLabel4;
		protected ImageButton button4;
		private ImageBox separater2;
		private ImageBox separater4;
		private ImageBox separater1;
		private ImageBox separater3;

		private DummyController _dummy;
		private readonly ImageButton[] _buttons;
		private readonly TransparentLabel[] _labels;
		private readonly ImageBox[] _separaters;

		/// <summary>
		/// Holds the raw MessageTextKey attribute read in the constructor; it only replaces the
		/// base message key when it is non-empty.
		/// </summary>
		private string messageTextKeyAttribute;
		private readonly ViewSettings _viewSettings;

		/// <summary>
		/// The view settings reach the controller before ShouldShowForm, so its answer can depend
		/// on them; the result tells the host whether to show this form.
		/// </summary>
		public override ViewChange InitializeKioskFormView()		
		{
			// call the controller passing in the custom view settings
			MyController.SetViewSettings(this._viewSettings);
			return MyController.ShouldShowForm();
		}

		/// <summary>
		/// In debug mode without a real controller a single dummy is created lazily and reused, so
		/// the form can run standalone.
		/// </summary>
		private FormKiosk4UpSelection.IController MyController
		{
			get 
			{ 
				if ( this.Controller == null && DebugMode == true )
				{
					if ( this._dummy == null )
						this._dummy = new DummyController(null);
					return this._dummy;
				}

				// Yields null if the assigned controller does not implement this interface, and
				// every caller would then fail.
				return this.Controller as FormKiosk4UpSelection.IController;
			}
		}

		/// <summary>
		/// InitializeComponent must run before the control arrays are built, or the arrays would
		/// hold null entries.
		/// </summary>
		public FormKiosk4UpSelectionXL(ViewSettings viewSettings): base(viewSettings)
		{
			this._viewSettings = viewSettings;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			_logger = new LoggingHelper("FormKiosk4UpSelection");

			messageTextKeyAttribute = viewSettings.Navigator.GetAttribute("MessageTextKey", "");

			// An empty or missing attribute keeps the designer default message key.
			if ( messageTextKeyAttribute != null && messageTextKeyAttribute.Length > 0 )
			{
				base.MessageTextKey = messageTextKeyAttribute;
			}

			//
			// remember the controls
			//
			this._buttons = new ImageButton[] {	  button1, button2, button3, button4};
			// Index i in all three arrays must refer to the same screen slot; the button Tag and
			// controller index rely on it.
			this._labels = new TransparentLabel[] { buttonLabel1, buttonLabel2, buttonLabel3, buttonLabel4 };
			// Separators are kept only so Dispose can release them; DisplayMenu never hides or
			// shows them.
			this._separaters = new ImageBox[] { this.separater1, this.separater2, this.separater3, this.separater4 };
			return;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Controls are disposed through the arrays before components and the base form.
			if( disposing )
			{
				// The arrays are filled in the constructor, so these loops reach the same controls
				// InitializeComponent created.
				foreach ( ImageButton theButton in this._buttons )
					theButton.Dispose();

				foreach ( TransparentLabel theLabel in this._labels )
					theLabel.Dispose();

				foreach ( ImageBox theImgBox in this._separaters )
					theImgBox.Dispose();

				if (components != null) 
				{
					components.Dispose();
				}
			}

			// The base form is disposed last, after its child controls and components.
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonLabel1 = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
			this.button1 = new Velneto.RetailPlatform.Gui.WinForm.ImageButton();
			this.buttonLabel2 = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
			this.button2 = new Velneto.RetailPlatform.Gui.WinForm.ImageButton();
			this.buttonLabel3 = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
			this.button3 = new Velneto.RetailPlatform.Gui.WinForm.ImageButton();
			this.buttonLabel4 = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
			this.button4 = new Velneto.RetailPlatform.Gui.WinForm.ImageButton();
			this.separater2 = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
			this.separater4 = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
			this.separater1 = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
			this.separater3 = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
			this.SuspendLayout();
			// 
			// buttonLabel1
			// 
			this.buttonLabel1.DatabaseKey = "";
			this.buttonLabel1.Font = new System.Drawing.Font("Arial", 10F);
			this.buttonLabel1.FontCategory = Velneto.RetailPlatform.Media.TextCategory.StaticText;
			this.buttonLabel1.ForeColor = System.Drawing.Color.White;
			this.buttonLabel1.IdentifierForControl = null;
			this.buttonLabel1.Location = new System.Drawing.Point(208, 404);
			this.buttonLabel1.Name = "buttonLabel1";
			this.buttonLabel1.Size = new System.Drawing.Size(326, 114);
			this.buttonLabel1.StaticContentControl = true;
			this.buttonLabel1.TabIndex = 26;
			this.buttonLabel1.Text = "label";
			this.buttonLabel1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.buttonLabel1.TextAlignLocked = false;
			this.buttonLabel1.TextColorKey = "Form.BigButtonLabel";
			this.buttonLabel1.TextDatabaseKey = "";
			this.buttonLabel1.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.StaticText;
			this.buttonLabel1.TextMargin = 0;
			this.buttonLabel1.TextOpacity = 255;
			this.buttonLabel1.TextTrimming = System.Drawing.StringTrimming.Word;
			this.buttonLabel1.TextUseParentText = true;
			this.buttonLabel1.Trimming = System.Drawing.StringTrimming.Word;
			// 
			// button1
			// 
			this.button1.AudioCategory = Velneto.RetailPlatform.Media.AudioCategory.General;
			this.button1.DatabaseKey = "FormKioskMenu.Blank";
			this.button1.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Button;
			this.button1.Hilighted = false;
			this.button1.IdentifierForControl = null;
			this.button1.Location = new System.Drawing.Point(127, 105);
			this.button1.Name = "button1";
			this.button1.SecureLogging = false;
			this.button1.Size = new System.Drawing.Size(488, 294);
			this.button1.StaticContentControl = false;
			this.button1.TabIndex = 25;
			this.button1.Text = "imageButton2";
			this.button1.TextAlignLocked = false;
			this.button1.TextColorKey = null;
			this.button1.TextDatabaseKey = null;
			this.button1.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Button;
			this.button1.TextMargin = 0;
			this.button1.TextOpacity = 255;
			this.button1.TextTrimming = System.Drawing.StringTrimming.Word;
			this.button1.TextUseParentText = false;
			this.button1.Trimming = System.Drawing.StringTrimming.Word;
			this.button1.Click += new System.EventHandler(this.MenuButton_Click);
			// 
			// buttonLabel2
			// 
			this.buttonLabel2.DatabaseKey = null;
			this.buttonLabel2.Font = new System.Drawing.Font("Arial", 10F);
			this.buttonLabel2.FontCategory = Velneto.RetailPlatform.Media.TextCategory.StaticText;
			this.buttonLabel2.ForeColor = System.Drawing.Color.White;
			this.buttonLabel2.IdentifierForControl = null;
			this.buttonLabel2.Location = new System.Drawing.Point(949, 404);
			this.buttonLabel2.Name = "buttonLabel2";
			this.buttonLabel2.Size = new System.Drawing.Size(326, 114);
			this.buttonLabel2.StaticContentControl = true;
			this.buttonLabel2.TabIndex = 28;
			this.buttonLabel2.Text = "label";
			this.buttonLabel2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.buttonLabel2.TextAlignLocked = false;
			this.buttonLabel2.TextColorKey = "Form.BigButtonLabel";
			this.buttonLabel2.TextDatabaseKey = null;
			this.buttonLabel2.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.StaticText;
			this.buttonLabel2.TextMargin = 0;
			this.buttonLabel2.TextOpacity = 255;
			this.buttonLabel2.TextTrimming = System.Drawing.StringTrimming.Word;
			this.buttonLabel2.TextUseParentText = true;
			this.buttonLabel2.Trimming = System.Drawing.StringTrimming.Word;
			// 
			// button2
			// 
			this.button2.AudioCategory = Velneto.RetailPlatform.Media.AudioCategory.General;
			this.button2.DatabaseKey = "FormKioskMenu.Blank";
			this.button2.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Button;
			this.button2.Hilighted = false;
			this.button2.IdentifierForControl = null;
			this.button2.Location = new System.Drawing.Point(868, 105);
			this.button2.Name = "button2";
			this.button2.SecureLogging = false;
			this.button2.Size = new System.Drawing.Size(488, 294);
			this.button2.StaticContentControl = false;
			this.button2.TabIndex = 27;
			this.button2.Text = "imageButton2";
			this.button2.TextAlignLocked = false;
			this.button2.TextColorKey = null;
			this.button2.TextDatabaseKey = null;
			this.button2.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Button;
			this.button2.TextMargin = 0;
			this.button2.TextOpacity = 255;
			this.button2.TextTrimming = System.Drawing.StringTrimming.Word;
			this.button2.TextUseParentText = false;
			this.button2.Trimming = System.Drawing.StringTrimming.Word;
			this.button2.Click += new System.EventHandler(this.MenuButton_Click);
			// 
			// buttonLabel3
			// 
			this.buttonLabel3.DatabaseKey = null;
			this.buttonLabel3.Font = new System.Drawing.Font("Arial", 10F);
			this.buttonLabel3.FontCategory = Velneto.RetailPlatform.Media.TextCategory.StaticText;
			this.buttonLabel3.ForeColor = System.Drawing.Color.White;
			this.buttonLabel3.IdentifierForControl = null;
			this.buttonLabel3.Location = new System.Drawing.Point(208, 869);
			this.buttonLabel3.Name = "buttonLabel3";
			this.buttonLabel3.Size = new System.Drawing.Size(326, 114);
			this.buttonLabel3.StaticContentControl = true;
			this.buttonLabel3.TabIndex = 30;
			this.buttonLabel3.Text = "label";
			this.buttonLabel3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.buttonLabel3.TextAlignLocked = false;
			this.buttonLabel3.TextColorKey = "Form.BigButtonLabel";
			this.buttonLabel3.TextDatabaseKey = null;
			this.buttonLabel3.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.StaticText;
			this.buttonLabel3.TextMargin = 0;
			this.buttonLabel3.TextOpacity = 255;
			this.buttonLabel3.TextTrimming = System.Drawing.StringTrimming.Word;
			this.buttonLabel3.TextUseParentText = true;
			this.buttonLabel3.Trimming = System.Drawing.StringTrimming.Word;
			// 
			// button3
			// 
			this.button3.AudioCategory = Velneto.RetailPlatform.Media.AudioCategory.General;
			this.button3.DatabaseKey = "FormKioskMenu.Blank";
			this.button3.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Button;
			this.button3.Hilighted = false;
			this.button3.IdentifierForControl = null;
			this.button3.Location = new System.Drawing.Point(127, 570);
			this.button3.Name = "button3";
			this.button3.SecureLogging = false;
			this.button3.Size = new System.Drawing.Size(488, 294);
			this.button3.StaticContentControl = false;
			this.button3.TabIndex = 29;
			this.button3.Text = "imageButton2";
			this.button3.TextAlignLocked = false;
			this.button3.TextColorKey = null;
			this.button3.TextDatabaseKey = null;
			this.button3.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Button;
			this.button3.TextMargin = 0;
			this.button3.TextOpacity = 255;
			this.button3.TextTrimming = System.Drawing.StringTrimming.Word;
			this.button3.TextUseParentText = false;
			this.button3.Trimming = System.Drawing.StringTrimming.Word;
			this.button3.Click += new System.EventHandler(this.MenuButton_Click);
			// 
			// buttonLabel4
			// 
			this.buttonLabel4.DatabaseKey = null;
			this.buttonLabel4.Font = new System.Drawing.Font("Arial", 10F);
			this.buttonLabel4.FontCategory = Velneto.RetailPlatform.Media.TextCategory.StaticText;
			this.buttonLabel4.ForeColor = System.Drawing.Color.White;
			this.buttonLabel4.IdentifierForControl = null;
			this.buttonLabel4.Location = new System.Drawing.Point(949, 869);
			this.buttonLabel4.Name = "buttonLabel4";
			this.buttonLabel4.Size = new System.Drawing.Size(326, 114);
			this.buttonLabel4.StaticContentControl = true;
			this.buttonLabel4.TabIndex = 32;
			this.buttonLabel4.Text = "label";
			this.buttonLabel4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.buttonLabel4.TextAlignLocked = false;
			this.buttonLabel4.TextColorKey = "Form.BigButtonLabel";
			this.buttonLabel4.TextDatabaseKey = null;
			this.buttonLabel4.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.StaticText;
			this.buttonLabel4.TextMargin = 0;
			this.buttonLabel4.TextOpacity = 255;
			this.buttonLabel4.TextTrimming = System.Drawing.StringTrimming.Word;
			this.buttonLabel4.TextUseParentText = true;
			this.buttonLabel4.Trimming = System.Drawing.StringTrimming.Word;
			// 
			// button4
			// 
			this.button4.AudioCategory = Velneto.RetailPlatform.Media.AudioCategory.General;
			this.button4.DatabaseKey = "FormKioskMenu.Blank";
			this.button4.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Button;
			this.button4.Hilighted = false;
			this.button4.IdentifierForControl = null;
			this.button4.Location = new System.Drawing.Point(868, 570);
			this.button4.Name = "button4";
			this.button4.SecureLogging = false;
			this.button4.Size = new System.Drawing.Size(488, 294);
			this.button4.StaticContentControl = false;
			this.button4.TabIndex = 31;
			this.button4.Text = "imageButton2";
			this.button4.TextAlignLocked = false;
			this.button4.TextColorKey = null;
			this.button4.TextDatabaseKey = null;
			this.button4.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Button;
			this.button4.TextMargin = 0;
			this.button4.TextOpacity = 255;
			this.button4.TextTrimming = System.Drawing.StringTrimming.Word;
			this.button4.TextUseParentText = false;
			this.button4.Trimming = System.Drawing.StringTrimming.Word;
			this.button4.Click += new System.EventHandler(this.MenuButton_Click);
			// 
			// separater2
			// 
			this.separater2.DatabaseKey = "Setup.HorizontalLine";
			this.separater2.IdentifierForControl = "Setup.HorizontalLine";
			this.separater2.Location = new System.Drawing.Point(52, 534);
			this.separater2.Name = "separater2";
			this.separater2.Size = new System.Drawing.Size(668, 3);
			this.separater2.StaticContentControl = false;
			this.separater2.TabIndex = 41;
			// 
			// separater4
			// 
			this.separater4.DatabaseKey = "Setup.HorizontalLine";
			this.separater4.IdentifierForControl = "Setup.HorizontalLine";
			this.separater4.Location = new System.Drawing.Point(759, 534);
			this.separater4.Name = "separater4";
			this.separater4.Size = new System.Drawing.Size(668, 3);
			this.separater4.StaticContentControl = false;
			this.separater4.TabIndex = 42;
			// 
			// separater1
			// 
			this.separater1.DatabaseKey = "Setup.VerticalLine";
			this.separater1.IdentifierForControl = "Setup.VerticalLine";
			this.separater1.Location = new System.Drawing.Point(739, 102);
			this.separater1.Name = "separater1";
			this.separater1.Size = new System.Drawing.Size(3, 411);
			this.separater1.StaticContentControl = false;
			this.separater1.TabIndex = 43;
			// 
			// separater3
			// 
			this.separater3.DatabaseKey = "Setup.VerticalLine";
			this.separater3.IdentifierForControl = "Setup.VerticalLine";
			this.separater3.Location = new System.Drawing.Point(739, 554);
			this.separater3.Name = "separater3";
			this.separater3.Size = new System.Drawing.Size(3, 411);
			this.separater3.StaticContentControl = false;
			this.separater3.TabIndex = 44;
			// 
			// FormKiosk4UpSelectionXL
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1920, 1080);
			this.Controls.Add(this.buttonLabel4);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.buttonLabel3);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.buttonLabel2);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.buttonLabel1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.separater3);
			this.Controls.Add(this.separater1);
			this.Controls.Add(this.separater4);
			this.Controls.Add(this.separater2);
			this.MessageTextKey = "FormKioskFourUpMenu.Message";
			this.Name = "FormKiosk4UpSelectionXL";
			this.ShowInTaskbar = false;
			this.Text = "FormKiosk4UpSelectionXL";
			this.Controls.SetChildIndex(this.separater2, 0);
			this.Controls.SetChildIndex(this.separater4, 0);
			this.Controls.SetChildIndex(this.separater1, 0);
			this.Controls.SetChildIndex(this.separater3, 0);
			this.Controls.SetChildIndex(this.button1, 0);
			this.Controls.SetChildIndex(this.buttonLabel1, 0);
			this.Controls.SetChildIndex(this.button2, 0);
			this.Controls.SetChildIndex(this.buttonLabel2, 0);
			this.Controls.SetChildIndex(this.button3, 0);
			this.Controls.SetChildIndex(this.buttonLabel3, 0);
			this.Controls.SetChildIndex(this.button4, 0);
			this.Controls.SetChildIndex(this.buttonLabel4, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// KioskFormController has been activated.  Update the view with these settings.
		/// </summary>
		public void KioskViewActivated()
		{
			// Tell the controller the view has been shown
			this.MyController.EnteringForm();
			
			// Update the view
			this.DisplayMenu();
			return;
		}


		#region event handlers
		//
		// event handlers
		//
		private void MenuButton_Click(object sender, System.EventArgs e)
		{
			// Tag is set to the slot index in SetupMenuButton; a button without a Tag would fail
			// this cast.
			int index = (int) ( (Control) sender).Tag;
			this.MyController.GoNavigate(index);
			// Redraws after navigating because the controller may change the item count or keys.
			this.DisplayMenu();
		}

		#endregion

		#region private functions

		private void DisplayMenu()
		{
			// The count is read once per redraw. For example, a count of 2 sets up slots 0 and 1
			// and hides slots 2 and 3, while a count of 6 still fills only the four slots.
			int itemCount = this.MyController.MenuItemCount;

			// The layout has exactly four slots; controller items beyond four are never shown.
			for (int i = 0; i < 4; i++)
			{
				if (i < itemCount)
				{
					SetupMenuButton(i);
				}
				else
				{
					// Unused slots hide both button and label, but the separators stay visible.
					ShowMenuButton(i, false);
				}
			}
			return;
		}

		private void SetupMenuButton(int index)
		{
			// The image key is set on every redraw, so after a navigation a reused slot shows the
			// new item rather than the old one.
			this._buttons[index].DatabaseKey = this.MyController.ButtonDatabaseKey(index);

			// An empty label key hides the label while the button itself stays shown.
			if ( this.MyController.LabelDatabaseKey(index).Length > 0 )
			{
				// The controller is asked for the label key twice, so it must return the same key
				// for the same index on both calls.
				this._labels[index].TextDatabaseKey = this.MyController.LabelDatabaseKey(index);
				this._labels[index].Visible = true;
			}
			else
			{
				this._labels[index].Visible = false;
			}

			// This Tag is the value MenuButton_Click casts back to an int. Only slots set up here
			// become visible and clickable, so a hidden button is never clicked without a Tag.
			this._buttons[index].Tag = index;
			this._buttons[index].Visible = true;
			return;
		}

		/// <summary>
		/// DisplayMenu passes false here to hide a whole slot. The label is hidden along with the
		/// button so no caption is left on screen without its button.
		/// </summary>
		private void ShowMenuButton( int index, bool show )
		{
			_buttons[index].Visible = show;
			_labels[index].Visible = show;
			return;
		}
		#endregion

		//
		// dummy controller
		//
	
		public class DummyController : KioskFormController, FormKiosk4UpSelection.IController
		{
			/// <summary>
			/// MyController builds this with a null navigator. Its members return fixed values, so
			/// a debug run reports one item with "foo" keys and shows only the first slot.
			/// ShouldShowForm answers DoNotChange, and navigation always reports true without
			/// moving anywhere.
			/// </summary>
			public DummyController( Navigator navigator) : base ( navigator )
			{
			}

			#region FormKiosk4UpSelection.IController Members

			public void EnteringForm()
			{
				return;
			}

			public bool GoNavigate(int index)
			{
				return true;
			}

			public string LabelDatabaseKey(int index)
			{
				return "foo";
			}

			public string ButtonDatabaseKey(int index)
			{
				return "foo";
			}

			public int MenuItemCount
			{
				get
				{
					return 1;
				}
			}

			public void SetViewSettings(ViewSettings vs)
			{
				return;
			}

			public ViewChange ShouldShowForm()
			{
				return ViewChange.DoNotChange;
			}

			#endregion
		}

	}
}
