using System;

namespace Velneto.RetailPlatform.Gui.WinForm
{
	/// <summary>
	/// An image button that a click checks and unchecks; a checked button is framed.
	/// </summary>
	public class ImageToggleButton : ImageButton
	{
		private bool _checked;

		public bool Checked
		{
			get { return _checked; }
			set { _checked = value; Invalidate(); }
		}

		protected override bool Framed
		{
			get { return _checked; }
		}

		protected override void OnClick(EventArgs e)
		{
			Checked = !Checked;
			base.OnClick(e);
		}
	}
}
