using System.Drawing;
using System.Drawing.Drawing2D;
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

		/// <summary>
		/// Under the text, what lies under the label: the parent's background, as the transparent
		/// back colour paints it, and the parent's controls beneath the label.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			for (int i = Parent.Controls.Count - 1; i > Parent.Controls.GetChildIndex(this); i--)
			{
				Control under = Parent.Controls[i];
				if (!under.Visible || !under.Bounds.IntersectsWith(Bounds))
					continue;
				GraphicsState state = e.Graphics.Save();
				e.Graphics.TranslateTransform(under.Left - Left, under.Top - Top);
				PaintEventArgs args = new PaintEventArgs(e.Graphics, new Rectangle(Point.Empty, under.Size));
				InvokePaintBackground(under, args);
				InvokePaint(under, args);
				e.Graphics.Restore(state);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			DrawText(e.Graphics, ClientRectangle, _textAlign);
			base.OnPaint(e);
		}
	}
}
