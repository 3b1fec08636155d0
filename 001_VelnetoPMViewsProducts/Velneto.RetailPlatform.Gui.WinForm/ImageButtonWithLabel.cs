/*
 * An image button that lays out its image and label apart. ImageBounds places the image at
 * ButtonSize, or at the whole client size when that is empty, as TextImageRelation says, and
 * TextBounds takes the space left beside it, so ImageButton's OnPaint draws both; Checked, not
 * Hilighted, frames it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Velneto.RetailPlatform.Gui.WinForm
{
	/// <summary>
	/// An image button of ButtonSize with its label beside it, placed as TextImageRelation says;
	/// a checked button is framed. With ButtonClickTogglesHighlight a click toggles Checked.
	/// </summary>
	public class ImageButtonWithLabel : ImageButton
	{
		private Size _buttonSize;
		private bool _checked;
		private TextImageRelation _textImageRelation = TextImageRelation.ImageAboveText;

		public Size ButtonSize
		{
			get { return _buttonSize; }
			set { _buttonSize = value; Invalidate(); }
		}

		public bool Checked
		{
			get { return _checked; }
			set { _checked = value; Invalidate(); }
		}

		public TextImageRelation TextImageRelation
		{
			get { return _textImageRelation; }
			set { _textImageRelation = value; Invalidate(); }
		}

		public bool ButtonClickTogglesHighlight { get; set; }
		public bool UseVisualStyleBackColor { get; set; }

		protected override bool Framed
		{
			get { return _checked; }
		}

		protected override Rectangle ImageBounds
		{
			get
			{
				// An empty ButtonSize fills the control, leaving an ImageAboveText label little or
				// no height.
				Size size = _buttonSize.IsEmpty ? ClientSize : _buttonSize;
				switch (_textImageRelation)
				{
					case TextImageRelation.ImageAboveText:
						// Example: Width 120 and ButtonSize 80x60 put the image at (20,0), and the
						// label takes everything below row 60.
						return new Rectangle((Width - size.Width) / 2, 0, size.Width, size.Height);
					case TextImageRelation.ImageBeforeText:
						return new Rectangle(0, (Height - size.Height) / 2, size.Width, size.Height);
					// The other relations centre the image and draw the text over the whole
					// control.
					default:
						return new Rectangle((Width - size.Width) / 2, (Height - size.Height) / 2, size.Width, size.Height);
				}
			}
		}

		protected override Rectangle TextBounds
		{
			get
			{
				Rectangle image = ImageBounds;
				switch (_textImageRelation)
				{
					case TextImageRelation.ImageAboveText:
						return new Rectangle(0, image.Bottom, Width, Height - image.Bottom);
					case TextImageRelation.ImageBeforeText:
						return new Rectangle(image.Right, 0, Width - image.Right, Height);
					default:
						return ClientRectangle;
				}
			}
		}

		protected override void OnClick(EventArgs e)
		{
			// Toggling before base.OnClick lets Click handlers see the new Checked value.
			if (ButtonClickTogglesHighlight)
				Checked = !Checked;
			base.OnClick(e);
		}
	}
}
