using System.Windows.Forms;

namespace Velneto.RetailPlatform.Gui.WinForm
{
	/// <summary>
	/// Base of the kiosk's cells and tabs: a user control with the automated-testing identity and
	/// the language its designer coordinates were laid out for.
	/// </summary>
	public class KioskUserControlBase : UserControl
	{
		public string LocalizedCoordsLanguage { get; set; }

		public string IdentifierForControl { get; set; }

		public bool StaticContentControl { get; set; }

		/// <summary>Kept but not applied, as on the screens (KioskFormBaseXL): the cells are laid out in pixels.</summary>
		public new AutoScaleMode AutoScaleMode { get; set; }
	}
}
