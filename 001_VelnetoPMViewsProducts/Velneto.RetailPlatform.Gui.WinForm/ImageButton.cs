using System;
using System.Drawing;
using System.Windows.Forms;
using Velneto.RetailPlatform.Media;

namespace Velneto.RetailPlatform.Gui.WinForm
{
	/// <summary>
	/// A button drawn as the image of its key, with the text of its text key over it. A
	/// highlighted button is framed; a disabled one is greyed. With AutoClickEnabled, holding it
	/// down raises AutoClick AutoClicksPerSecond times a second.
	/// </summary>
	public class ImageButton : KioskTextControl
	{
		private string _databaseKey;
		private bool _hilighted;
		private Timer _autoClickTimer;

		public string DatabaseKey
		{
			get { return _databaseKey; }
			set { _databaseKey = value; Invalidate(); }
		}

		public bool Hilighted
		{
			get { return _hilighted; }
			set { _hilighted = value; Invalidate(); }
		}

		public bool SecureLogging { get; set; }
		public AudioCategory AudioCategory { get; set; }
		public bool AutoClickEnabled { get; set; }
		public float AutoClicksPerSecond { get; set; } = 10F;

		public event EventHandler AutoClick;

		/// <summary>
		/// Where the image is drawn; all of the button here.
		/// </summary>
		protected virtual Rectangle ImageBounds
		{
			get { return ClientRectangle; }
		}

		/// <summary>
		/// Where the text is drawn; all of the button here.
		/// </summary>
		protected virtual Rectangle TextBounds
		{
			get { return ClientRectangle; }
		}

		/// <summary>
		/// Whether the frame of a highlighted button is drawn.
		/// </summary>
		protected virtual bool Framed
		{
			get { return _hilighted; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Image image = MediaSupport.Instance.GetImage(_databaseKey);
			Rectangle bounds = ImageBounds;
			if (image != null)
			{
				if (Enabled)
					e.Graphics.DrawImage(image, bounds);
				else
					using (Image scaled = new Bitmap(image, bounds.Size))
						ControlPaint.DrawImageDisabled(e.Graphics, scaled, bounds.X, bounds.Y, Color.Transparent);
			}
			if (Framed)
				ControlPaint.DrawBorder(e.Graphics, bounds, Color.Gold, 4, ButtonBorderStyle.Solid, Color.Gold, 4, ButtonBorderStyle.Solid,
					Color.Gold, 4, ButtonBorderStyle.Solid, Color.Gold, 4, ButtonBorderStyle.Solid);
			DrawText(e.Graphics, TextBounds, ContentAlignment.MiddleCenter);
			base.OnPaint(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			Invalidate();
			base.OnEnabledChanged(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (AutoClickEnabled && AutoClicksPerSecond > 0)
			{
				if (_autoClickTimer == null)
				{
					_autoClickTimer = new Timer();
					_autoClickTimer.Tick += new EventHandler(AutoClickTimer_Tick);
				}
				_autoClickTimer.Interval = Math.Max(1, (int)(1000 / AutoClicksPerSecond));
				_autoClickTimer.Start();
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (_autoClickTimer != null)
				_autoClickTimer.Stop();
			base.OnMouseUp(e);
		}

		private void AutoClickTimer_Tick(object sender, EventArgs e)
		{
			if (AutoClick != null && Enabled && Visible)
				AutoClick(this, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _autoClickTimer != null)
				_autoClickTimer.Dispose();
			base.Dispose(disposing);
		}
	}
}
