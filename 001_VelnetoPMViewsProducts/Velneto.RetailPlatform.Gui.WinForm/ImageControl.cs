using System.Drawing;

namespace Velneto.RetailPlatform.Gui.WinForm
{
	/// <summary>
	/// An image box whose image may also be given directly.
	/// </summary>
	public class ImageControl : ImageBox
	{
		public new Image Image
		{
			get { return base.Image; }
			set { SetImage(value); }
		}
	}
}
