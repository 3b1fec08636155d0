using System.Drawing;
using System.Windows.Forms;

namespace Velneto.RetailPlatform.Gui.WinForm
{
	/// <summary>
	/// A label without a background of its own: the text of its key over what lies under it.
	/// </summary>
	public class TransparentLabel : KioskTextControl
	{
		private ContentAlignment _textAlign = ContentAlignment.TopLeft;

		/// <summary>
		/// The key of the label's text; the same as TextDatabaseKey.
		/// </summary>
		public string DatabaseKey
		{
			get { return TextDatabaseKey; }
			set { TextDatabaseKey = value; }
		}

		public ContentAlignment TextAlign
		{
			get { return _textAlign; }
			set { _textAlign = value; Invalidate(); }
		}

		public ContentAlignment ImageAlign { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			DrawText(e.Graphics, ClientRectangle, _textAlign);
			base.OnPaint(e);
		}
	}
}
