using System;
using Microsoft.ApplicationBlocks.UIProcess;

namespace Velneto.PM.GUIComponents
{
	/// <summary>
	/// Base of the screens that show the customer's pictures from a media card.
	/// </summary>
	public class KpkFormBaseXL : KioskFormBaseXL
	{
		public KpkFormBaseXL()
		{
		}

		public KpkFormBaseXL(ViewSettings viewSettings) : base(viewSettings)
		{
		}

		public virtual void KioskViewActivated()
		{
		}

		/// <summary>
		/// Would start over once the customer's media card is taken out; the card reader is a
		/// device this machine does not have, so no card is watched.
		/// </summary>
		public void StartCheckingForMediaGone()
		{
		}
	}
}
