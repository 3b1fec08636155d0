using System.Drawing;
using System.Windows.Forms;

using Microsoft.ApplicationBlocks.UIProcess;

using Velneto.RetailPlatform.Gui.WinForm;
using Velneto.RetailPlatform.Gui.WPF;

namespace Velneto.PM.Views.Products
{
	/// <summary>
	/// Summary description for FormKiosk4UpSelectionWideXL.
	/// </summary>
	public class FormKiosk4UpSelectionWideXL : Velneto.PM.Views.Products.FormKiosk4UpSelectionXL
	{

		/// <summary>
		/// Runs after the base constructor, so these positions and sizes replace the designer
		/// layout of the standard form.
		/// </summary>
		public FormKiosk4UpSelectionWideXL(ViewSettings viewSettings) : base(viewSettings)
		{
			//
			// Adjust Controls for Wide format
			//
			button1.Location = new System.Drawing.Point(78, 216);
			button1.Size = new System.Drawing.Size(576, 192);
			
			// Right column starts at 819, leaving a 165 pixel gap after the 576 wide left button
			// (78 + 576 = 654).
			button2.Location = new System.Drawing.Point(819, 216);
            button2.Size = new System.Drawing.Size(576, 192);
			
			button3.Location = new System.Drawing.Point(78, 660);
            button3.Size = new System.Drawing.Size(576, 192);
			
			button4.Location = new System.Drawing.Point(819, 660);
            button4.Size = new System.Drawing.Size(576, 192);

		}

		/// <summary>
		/// Returning false keeps the user on this screen; only an explicit Continue lets navigation
		/// go back.
		/// </summary>
		protected override bool VerifyPrevious()
		{
			KioskMessageWindowXL alertBox = new KioskMessageWindowXL();
			
			// Set up dialog to use buttons for:  Cancel and Continue
			alertBox.ButtonDatabaseKeys = "Dialog.Button.Cancel,Dialog.Button.Continue";			

			// Set up labels for the buttons
			alertBox.LabelDatabaseKeys	= "FormBatchSelectTN.BackupNo,FormBatchSelectTN.BackupYes";
			
			// Set up for no automatic action selected
			alertBox.AutoDismissButtonIndex	= 0;
			// Zero seconds means the dialog never dismisses itself, so the user must choose.
			alertBox.AutoDismissSeconds		= 0;
			
			alertBox.MessageDatabaseKey = "FormBatchSelectTN.LoseChangesWarning";
			
			alertBox.BackgroundDatabaseKey = "Dialog.Background.Alert";
			
			// Blocks until a button is pressed; ButtonPressed is read only after the dialog
			// closes.
			alertBox.ShowDialog();

			// Go back only if the second button (Continue) was pressed
			return (alertBox.ButtonPressed == 1);
		}
	}
}
