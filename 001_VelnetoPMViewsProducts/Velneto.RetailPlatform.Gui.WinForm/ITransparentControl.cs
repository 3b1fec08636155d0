using System;

namespace Velneto.RetailPlatform.Gui.WinForm
{
	/// <summary>
	/// A control that shows what lies under it and redraws when that changes.
	/// </summary>
	public interface ITransparentControl
	{
		void RefreshBackground();
		EventHandler UnderlyingImageChangedHandler { get; }
	}
}
