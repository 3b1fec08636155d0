using System;
using System.Drawing;
using System.Windows.Forms;
using Velneto.RetailPlatform.Media;

namespace Velneto.RetailPlatform.Gui.WinForm
{
	/// <summary>
	/// The text settings shared by the labels and buttons: the text of TextDatabaseKey (or, with
	/// TextUseParentText, the control's own Text when no key is set), drawn in the colour of
	/// TextColorKey (else ForeColor) over what lies under the control.
	/// </summary>
	public class KioskTextControl : Control, IAutomatedTestingSupport, ITransparentControl
	{
		private string _textDatabaseKey;
		private string _textColorKey;
		private int _textOpacity = 255;
		private EventHandler _underlyingImageChangedHandler;

		public KioskTextControl()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
				| ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			BackColor = Color.Transparent;
		}

		public string IdentifierForControl { get; set; }
		public bool StaticContentControl { get; set; }
		public TextCategory FontCategory { get; set; }
		public TextCategory TextFontCategory { get; set; }
		public bool TextAlignLocked { get; set; }
		public int TextMargin { get; set; }
		public StringTrimming TextTrimming { get; set; }
		public StringTrimming Trimming { get; set; }
		public bool TextUseParentText { get; set; }

		public string TextDatabaseKey
		{
			get { return _textDatabaseKey; }
			set { _textDatabaseKey = value; Invalidate(); }
		}

		public string TextColorKey
		{
			get { return _textColorKey; }
			set { _textColorKey = value; Invalidate(); }
		}

		public int TextOpacity
		{
			get { return _textOpacity; }
			set { _textOpacity = value; Invalidate(); }
		}

		/// <summary>
		/// The text drawn: that of the key, else the own Text when TextUseParentText, else none.
		/// </summary>
		public string DisplayText
		{
			get
			{
				if (!string.IsNullOrEmpty(_textDatabaseKey))
					return MediaSupport.Instance.GetTextString(_textDatabaseKey);
				return TextUseParentText ? Text : null;
			}
		}

		public void RefreshBackground()
		{
			Invalidate();
		}

		/// <summary>
		/// Always the same delegate, so that it can be detached again.
		/// </summary>
		public EventHandler UnderlyingImageChangedHandler
		{
			get
			{
				if (_underlyingImageChangedHandler == null)
					_underlyingImageChangedHandler = new EventHandler(UnderlyingImageChanged);
				return _underlyingImageChangedHandler;
			}
		}

		private void UnderlyingImageChanged(object sender, EventArgs e)
		{
			RefreshBackground();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			Invalidate();
			base.OnTextChanged(e);
		}

		/// <summary>
		/// Draws DisplayText into the bounds, aligned and trimmed as set.
		/// </summary>
		protected void DrawText(Graphics g, Rectangle bounds, ContentAlignment align)
		{
			string text = DisplayText;
			if (string.IsNullOrEmpty(text))
				return;
			Color color = MediaSupport.Instance.GetColor(_textColorKey);
			if (color.IsEmpty)
				color = ForeColor;
			bounds.Inflate(-TextMargin, -TextMargin);
			using (StringFormat format = new StringFormat())
			using (Brush brush = new SolidBrush(Color.FromArgb(Math.Max(0, Math.Min(255, _textOpacity)), color)))
			{
				format.Trimming = TextTrimming;
				format.Alignment = Position(align, ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter,
					ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight);
				format.LineAlignment = Position(align, ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight,
					ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight);
				g.DrawString(text, Font, brush, bounds, format);
			}
		}

		private static StringAlignment Position(ContentAlignment align, ContentAlignment center, ContentAlignment far)
		{
			if ((align & center) != 0)
				return StringAlignment.Center;
			return (align & far) != 0 ? StringAlignment.Far : StringAlignment.Near;
		}
	}
}
