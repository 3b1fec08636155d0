using System.Drawing;
using System.Windows.Forms;
using Velneto.RetailPlatform.Media;

namespace Velneto.RetailPlatform.Gui.WinForm
{
	/// <summary>
	/// A field of text on the image of its key (e.g. a quantity): the text of TextDatabaseKey, or
	/// its own Text with TextUseParentText, aligned as TextAlign. The caret settings keep how an
	/// input caret would be drawn; the kiosk's fields here are written by the screen, not typed in.
	/// </summary>
	public class TextField : KioskTextControl
	{
		private string _databaseKey;
		private ContentAlignment _textAlign = ContentAlignment.MiddleLeft;

		public TextField()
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
				Invalidate();
			}
		}

		public ContentAlignment TextAlign
		{
			get { return _textAlign; }
			set { _textAlign = value; Invalidate(); }
		}

		public Color CaretBackgroundColor { get; set; }
		public Color CaretColor { get; set; }
		public int CaretHeight { get; set; }
		public int CaretPosition { get; set; }
		public int CaretWidth { get; set; }
		public int SpaceWidth { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			DrawText(e.Graphics, ClientRectangle, _textAlign);
			base.OnPaint(e);
		}
	}
}
