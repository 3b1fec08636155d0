using System.Drawing;
using System.Windows.Forms;

namespace Velneto.RetailPlatform.Gui.WinForm
{
	public static class GuiUtils
	{
		/// <summary>
		/// A new image, owned by the caller, of what lies under the control in its parent. With
		/// useProviderImage, a parent that provides an image gives the part of it under the
		/// control; otherwise the parent paints its background into the image.
		/// </summary>
		public static Image GetBackground(Control control, bool useProviderImage)
		{
			Bitmap background = new Bitmap(System.Math.Max(1, control.Width), System.Math.Max(1, control.Height));
			Control parent = control.Parent;
			if (parent == null)
				return background;
			using (Graphics g = Graphics.FromImage(background))
			{
				ITransparencyImageProvider provider = parent as ITransparencyImageProvider;
				if (useProviderImage && provider != null && provider.Image != null)
				{
					g.DrawImage(provider.Image, -control.Left, -control.Top, provider.Image.Width, provider.Image.Height);
				}
				else
				{
					g.TranslateTransform(-control.Left, -control.Top);
					BackgroundPainter.PaintBackground(parent, new PaintEventArgs(g, control.Bounds));
				}
			}
			return background;
		}

		/// <summary>
		/// Reaches the protected InvokePaintBackground, which has a control paint its background
		/// into the given graphics.
		/// </summary>
		private class BackgroundPainter : Control
		{
			private static readonly BackgroundPainter _painter = new BackgroundPainter();

			public static void PaintBackground(Control control, PaintEventArgs e)
			{
				_painter.InvokePaintBackground(control, e);
			}
		}
	}
}
