using System;
using System.Drawing;
using System.Windows.Forms;

namespace Velneto.RetailPlatform.Gui.WinForm
{
	/// <summary>
	/// Shows a picture fitted into its size, keeping its shape, on its BackColor. The picture is
	/// scaled once for the current size and kept; UnlockSize (and any resize) drops that copy.
	/// </summary>
	public class ImaViewer : Control
	{
		public delegate void ImageChangedDelegate(object sender, EventArgs e);

		private Image _source;
		private Bitmap _sized;

		public ImaViewer()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		public event ImageChangedDelegate ImageChanged;

		public bool LookupForeAndBackColors { get; set; }

		public Image PreRenderedImageSource
		{
			set
			{
				_source = value;
				UnlockSize();
				if (ImageChanged != null)
					ImageChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Drops the picture scaled for the current size, so the next paint scales it anew.
		/// </summary>
		public void UnlockSize()
		{
			if (_sized != null)
				_sized.Dispose();
			_sized = null;
			Invalidate();
		}

		protected override void OnResize(EventArgs e)
		{
			UnlockSize();
			base.OnResize(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (_source != null && Width > 0 && Height > 0)
			{
				if (_sized == null)
				{
					float scale = Math.Min((float)Width / _source.Width, (float)Height / _source.Height);
					Size size = new Size(Math.Max(1, (int)(_source.Width * scale)), Math.Max(1, (int)(_source.Height * scale)));
					_sized = new Bitmap(_source, size);
				}
				e.Graphics.DrawImage(_sized, (Width - _sized.Width) / 2, (Height - _sized.Height) / 2, _sized.Width, _sized.Height);
			}
			base.OnPaint(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _sized != null)
				_sized.Dispose();
			base.Dispose(disposing);
		}
	}
}
