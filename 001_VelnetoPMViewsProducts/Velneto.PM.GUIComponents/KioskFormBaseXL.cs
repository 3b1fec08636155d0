using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using Velneto.RetailPlatform.Gui.WinForm;
using Velneto.RetailPlatform.Media;

namespace Velneto.PM.GUIComponents
{
	/// <summary>
	/// Base of the kiosk screens: a full-screen form with the screen title and message on top and
	/// the Previous, Start over and action buttons below, which hand on to the view's controller.
	/// </summary>
	public class KioskFormBaseXL : Form
	{
		private readonly ViewSettings _viewSettings;
		private readonly TransparentLabel _titleLabel = new TransparentLabel();
		private readonly TransparentLabel _messageLabel = new TransparentLabel();
		private readonly ImageButton _previousButton = new ImageButton();
		private readonly ImageButton _startOverButton = new ImageButton();
		private readonly ImageButton _actionButton = new ImageButton();
		private string _audioKey;

		public KioskFormBaseXL()
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.Manual;
			Location = new Point(0, 0);
			// The kiosk's screens are dark with light text, as the cells and their text colours are.
			BackColor = Color.Black;
			ForeColor = Color.White;
			AddFrameControl(_titleLabel, "titleLabel", new Point(114, 20), new Size(1692, 60), TextCategory.FormTitle);
			AddFrameControl(_messageLabel, "messageLabel", new Point(114, 84), new Size(1692, 60), TextCategory.Instructions);
			AddFrameControl(_previousButton, "previousButton", new Point(20, 1020), new Size(200, 56), TextCategory.SystemButton);
			AddFrameControl(_startOverButton, "startOverButton", new Point(240, 1020), new Size(200, 56), TextCategory.SystemButton);
			AddFrameControl(_actionButton, "actionButton", new Point(1700, 1020), new Size(200, 56), TextCategory.SystemButton);
			_previousButton.DatabaseKey = "Navigate.Previous";
			_previousButton.TextDatabaseKey = "Navigate.Previous";
			_startOverButton.DatabaseKey = "Navigate.StartOver";
			_startOverButton.TextDatabaseKey = "Navigate.StartOver";
			_previousButton.Click += delegate { HandlePrevious(); };
			_startOverButton.Click += delegate { HandleStartOver(); };
			_actionButton.Click += delegate { HandleAction(); };
		}

		public KioskFormBaseXL(ViewSettings viewSettings) : this()
		{
			_viewSettings = viewSettings;
		}

		private void AddFrameControl(Control control, string name, Point location, Size size, TextCategory font)
		{
			control.Name = name;
			control.Location = location;
			control.Size = size;
			if (control is TransparentLabel)
				((TransparentLabel)control).TextFontCategory = font;
			else
				((ImageButton)control).TextFontCategory = font;
			Controls.Add(control);
		}

		/// <summary>
		/// The screens are laid out in pixels for the kiosk's 1920x1080 screen: the designers' scaling
		/// mode is kept but not applied, so that a default font of other size does not move them.
		/// </summary>
		public new AutoScaleMode AutoScaleMode { get; set; }

		/// <summary>The controller the navigator made for this view.</summary>
		public KioskFormController Controller { get; set; }

		/// <summary>A view made without a navigator (alone, as in the designer) runs on its own dummy controller.</summary>
		public bool DebugMode
		{
			get { return _viewSettings == null || _viewSettings.Navigator == null; }
		}

		public string MessageTextKey
		{
			get { return _messageLabel.TextDatabaseKey; }
			set { _messageLabel.TextDatabaseKey = value; }
		}

		public string ScreenTitleTextKey
		{
			get { return _titleLabel.TextDatabaseKey; }
			set { _titleLabel.TextDatabaseKey = value; }
		}

		public string AudioKey
		{
			get { return _audioKey; }
			set { _audioKey = value; }
		}

		/// <summary>A busy view shows the wait cursor and takes no touches.</summary>
		public bool ViewBusy
		{
			get { return UseWaitCursor; }
			set
			{
				UseWaitCursor = value;
				Enabled = !value;
			}
		}

		/// <summary>
		/// Stops the sounds that play, for the sound of AudioKey; that goes to the sound device,
		/// which the AudioHelper stand-in does not have.
		/// </summary>
		public void PlayAudio()
		{
			AudioHelper.ActiveAudiosStopAll();
		}

		/// <summary>
		/// The screens are laid out for 1920x1080 whatever the system font, so the designer's
		/// AutoScaleBaseSize scales nothing.
		/// </summary>
		protected override void ScaleCore(float dx, float dy)
		{
		}

		/// <summary>Asked by the navigator on each entry, before the view is shown.</summary>
		public virtual ViewChange InitializeKioskFormView()
		{
			return ViewChange.Default;
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			// The frame buttons follow the view each time it is shown, over the view's own controls.
			foreach (Control button in new Control[] { _previousButton, _startOverButton, _actionButton })
				button.BringToFront();
			IKioskActionSettings action = this as IKioskActionSettings;
			_actionButton.Visible = action != null && action.ActionVisible;
			if (_actionButton.Visible)
			{
				_actionButton.DatabaseKey = action.ActionGraphicKey;
				_actionButton.TextDatabaseKey = action.ActionTextKey;
			}
			_previousButton.Visible = PreviousVisible;
			_startOverButton.Visible = StartOverVisible;
			base.OnVisibleChanged(e);
		}

		/// <summary>Previous and Start over are offered once the task has left its first view.</summary>
		public virtual bool PreviousVisible
		{
			get { return Controller != null && Controller.Navigator.CanGoBack; }
		}

		public virtual bool StartOverVisible
		{
			get { return PreviousVisible; }
		}

		public virtual void HandleAction()
		{
			if (Controller != null)
				Controller.HandleAction();
		}

		public virtual void HandlePrevious()
		{
			if (Controller != null && VerifyPrevious())
				Controller.HandlePrevious();
		}

		public virtual bool HandleStartOver()
		{
			return Controller != null && Controller.HandleStartOver();
		}

		/// <summary>Asked before going back; a view that must confirm it returns false to stay.</summary>
		protected virtual bool VerifyPrevious()
		{
			return true;
		}

		/// <summary>The customer has left the kiosk alone too long: the task starts over.</summary>
		public virtual void HandleTimeout()
		{
			HandleStartOver();
		}

		public virtual void TimeoutDialogTimedOut()
		{
			if (Controller != null)
				Controller.HandleStartOver();
		}

		public virtual void TimeoutDialogStartOver()
		{
			if (Controller != null)
				Controller.HandleStartOver();
		}
	}
}
