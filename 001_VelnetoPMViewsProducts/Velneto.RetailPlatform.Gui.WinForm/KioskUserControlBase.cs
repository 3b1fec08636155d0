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
	}
}
