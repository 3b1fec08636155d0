namespace Velneto.RetailPlatform.Gui.WinForm
{
	/// <summary>
	/// A KioskTrackBar whose knob may be hidden and whose mouse events reach their handlers only
	/// with FireMouseEvents.
	/// </summary>
	public class KioskTrackBarEx : KioskTrackBar
	{
		public bool OverlapsPeers { get; set; }
		public bool FireMouseEvents { get; set; }

		public bool DrawBarToLength
		{
			get { return DrawBarToWidth; }
			set { DrawBarToWidth = value; }
		}

		public bool HideKnob
		{
			get { return !KnobVisible; }
			set { KnobVisible = !value; Invalidate(); }
		}

		protected override bool RaisesMouseEvents
		{
			get { return FireMouseEvents; }
		}
	}
}
