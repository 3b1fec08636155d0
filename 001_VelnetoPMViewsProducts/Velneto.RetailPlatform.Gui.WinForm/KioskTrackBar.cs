using System;
using System.Drawing;
using System.Windows.Forms;
using Velneto.RetailPlatform.Media;

namespace Velneto.RetailPlatform.Gui.WinForm
{
	/// <summary>
	/// A slider drawn as the bar image of BarKey with the knob image of KnobKey on it; it lies
	/// along its longer side (Minimum at the left or top). Dragging or touching the bar moves the
	/// knob and Value; the text that PositionTextNeeded gives is shown on the knob meanwhile, and
	/// ValueModified is raised once the knob is let go at another value.
	/// </summary>
	public class KioskTrackBar : Control, IAutomatedTestingSupport
	{
		public delegate string StringRequest(object sender, int position);

		private int _value;
		private int _minimum;
		private int _maximum = 100;
		private string _barKey;
		private string _knobKey;
		private bool _dragging;
		private int _valueAtPress;

		public KioskTrackBar()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		public event StringRequest PositionTextNeeded;
		public event EventHandler ValueModified;
		public event EventHandler ImageChanged;

		public string IdentifierForControl { get; set; }
		public bool StaticContentControl { get; set; }
		public string LocalizedCoordsLanguage { get; set; }
		public TextCategory TextFontCategory { get; set; }
		public bool KnobLocked { get; set; }
		public bool DrawBarToWidth { get; set; }
		public bool PositionTextBackgroundVisible { get; set; }
		public bool PositionTextBorderVisible { get; set; }

		/// <summary>
		/// Whether the knob is drawn.
		/// </summary>
		protected bool KnobVisible { get; set; } = true;

		/// <summary>
		/// Whether MouseDown, MouseMove and MouseUp reach their handlers.
		/// </summary>
		protected virtual bool RaisesMouseEvents
		{
			get { return true; }
		}

		public int Value
		{
			get { return _value; }
			set { _value = Math.Max(_minimum, Math.Min(_maximum, value)); Redraw(); }
		}

		public int Minimum
		{
			get { return _minimum; }
			set { _minimum = value; Value = _value; }
		}

		public int Maximum
		{
			get { return _maximum; }
			set { _maximum = value; Value = _value; }
		}

		public string BarKey
		{
			get { return _barKey; }
			set { _barKey = value; Redraw(); }
		}

		public string KnobKey
		{
			get { return _knobKey; }
			set { _knobKey = value; Redraw(); }
		}

		private bool Vertical
		{
			get { return Height > Width; }
		}

		private int Length
		{
			get { return Vertical ? Height : Width; }
		}

		private int Thickness
		{
			get { return Vertical ? Width : Height; }
		}

		/// <summary>
		/// The knob, a square as thick as the bar, at Value.
		/// </summary>
		private Rectangle KnobBounds
		{
			get
			{
				int range = Math.Max(1, _maximum - _minimum);
				int offset = (int)((long)(Length - Thickness) * (_value - _minimum) / range);
				return Vertical ? new Rectangle(0, offset, Thickness, Thickness) : new Rectangle(offset, 0, Thickness, Thickness);
			}
		}

		private void Redraw()
		{
			Invalidate();
			if (ImageChanged != null)
				ImageChanged(this, EventArgs.Empty);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Image bar = MediaSupport.Instance.GetImage(_barKey);
			if (bar != null)
			{
				if (DrawBarToWidth)
					e.Graphics.DrawImage(bar, ClientRectangle);
				else
					e.Graphics.DrawImage(bar, (Width - bar.Width) / 2, (Height - bar.Height) / 2, bar.Width, bar.Height);
			}
			Rectangle knob = KnobBounds;
			Image knobImage = MediaSupport.Instance.GetImage(_knobKey);
			if (KnobVisible && knobImage != null)
				e.Graphics.DrawImage(knobImage, knob);
			if (_dragging && PositionTextNeeded != null)
				DrawPositionText(e.Graphics, PositionTextNeeded(this, _value), knob);
			base.OnPaint(e);
		}

		private void DrawPositionText(Graphics g, string text, Rectangle knob)
		{
			if (string.IsNullOrEmpty(text))
				return;
			Size size = Size.Ceiling(g.MeasureString(text, Font));
			Rectangle box = new Rectangle(knob.X + (knob.Width - size.Width) / 2, knob.Y + (knob.Height - size.Height) / 2, size.Width, size.Height);
			box.X = Math.Max(0, Math.Min(Width - box.Width - 1, box.X));
			box.Y = Math.Max(0, Math.Min(Height - box.Height - 1, box.Y));
			if (PositionTextBackgroundVisible)
				g.FillRectangle(Brushes.White, box);
			if (PositionTextBorderVisible)
				g.DrawRectangle(Pens.Black, box);
			using (Brush brush = new SolidBrush(ForeColor))
				g.DrawString(text, Font, brush, box.Location);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (!KnobLocked)
			{
				_dragging = true;
				_valueAtPress = _value;
				MoveKnobTo(e.Location);
			}
			if (RaisesMouseEvents)
				base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (_dragging)
				MoveKnobTo(e.Location);
			if (RaisesMouseEvents)
				base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (_dragging)
			{
				_dragging = false;
				Redraw();
				if (_value != _valueAtPress && ValueModified != null)
					ValueModified(this, EventArgs.Empty);
			}
			if (RaisesMouseEvents)
				base.OnMouseUp(e);
		}

		/// <summary>
		/// Sets Value to the step nearest the point, with the knob centred on it.
		/// </summary>
		private void MoveKnobTo(Point p)
		{
			int along = (Vertical ? p.Y : p.X) - Thickness / 2;
			int track = Math.Max(1, Length - Thickness);
			Value = _minimum + (int)Math.Round((double)along * (_maximum - _minimum) / track);
		}
	}
}
