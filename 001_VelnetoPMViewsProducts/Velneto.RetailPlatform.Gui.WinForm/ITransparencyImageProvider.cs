using System;
using System.Drawing;

namespace Velneto.RetailPlatform.Gui.WinForm
{
	/// <summary>
	/// A control whose image the transparent controls on it show through.
	/// </summary>
	public interface ITransparencyImageProvider
	{
		Image Image { get; }
		event EventHandler ImageChanged;
	}
}
