using System.Windows.Forms;
using Velneto.RetailPlatform.Media;

namespace Velneto.RetailPlatform.Gui.WinForm
{
	/// <summary>
	/// A panel whose background is the image of its key, laid out by BackgroundImageLayout
	/// (stretched unless set).
	/// </summary>
	public class BorderPanel : Panel
	{
		private string _databaseKey;

		public BorderPanel()
		{
			BackgroundImageLayout = ImageLayout.Stretch;
		}

		public string DatabaseKey
		{
			get { return _databaseKey; }
			set
			{
				_databaseKey = value;
				BackgroundImage = MediaSupport.Instance.GetImage(value);
			}
		}
	}
}
