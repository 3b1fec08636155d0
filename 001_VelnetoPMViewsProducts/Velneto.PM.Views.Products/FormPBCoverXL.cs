namespace Velneto.PM.Views.Products
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Velneto.RetailPlatform.Gui.WinForm;
	using Velneto.RetailPlatform.Media;
	using Velneto.RetailPlatform.Logging;
	using Microsoft.ApplicationBlocks.UIProcess;

	/// <summary>
	/// Form of PBCover screen adapted for use with large screen.
	/// </summary>
	public class FormPBCoverXL : Form12ButtonsXL, IKioskViewTransition
	{
		#region Data Members
		private String[] _categories = null;
		private String catString = null;
		private String _MediaState = "";
		private String _Instructions;
		#endregion Data Members

		#region Constructor(s)
		/// <summary>
		/// Constructor
		/// </summary>
		public FormPBCoverXL(ViewSettings viewSettings)
			: base(viewSettings)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_logger = new LoggingHelper("FormPBCoverXL");


			try
			{
				// An empty attribute gives null categories. Otherwise the string is split on
				// commas, so "a,,b" yields three entries, one of them empty.
				catString = viewSettings.Navigator.GetAttribute("Categories", "");

				if (catString.Equals(""))
				{
					_categories = null;
				}
				else
				{
					_categories = catString.Split(new char[] { ',' });
				}
			}
			catch (Exception err)
			{
				_logger.LogInfo("getting categories from State " + err.ToString());
				// A null attribute makes Equals throw, and this path leaves _categories null.
				if (catString == null)
				{
					_categories = null;
				}
			}

			_MediaState = viewSettings.Navigator.GetAttribute("MediaState", "");


			try
			{
				// The default key is replaced only by a non-empty MessageTextKey attribute. Any
				// failure falls back to it.
				_Instructions = "FormPBCover.Instructions";
				String messageTextKeyAttribute = viewSettings.Navigator.GetAttribute("MessageTextKey", "");
				if (messageTextKeyAttribute != null && messageTextKeyAttribute.Length > 0)
					_Instructions = messageTextKeyAttribute;
			}
			catch
			{
				_Instructions = "FormPBCover.Instructions";
			}


		}
		#endregion Constructor(s)

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// FormPBCoverXL
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1920, 1080);
			this.Name = "FormPBCoverXL";
			this.Text = "FormPBCoverXL";
			this.ResumeLayout(false);

		}


		#region Methods
		#region IKioskViewTransition Members

		public override void KioskViewActivated()
		{
			// ViewBusy stays true while the base activation runs and the message key is applied.
			this.ViewBusy = true;
			base.KioskViewActivated();
			MessageTextKey = _Instructions;

			this.ViewBusy = false;
		}

		private FormPBCover.IPBCoverController MyController
		{
			get { return Controller as FormPBCover.IPBCoverController; }
		}

		public override Microsoft.ApplicationBlocks.UIProcess.ViewChange InitializeKioskFormView()
		{
			// The controller must implement IPBCoverController, or MyController is null here.
			return this.MyController.ShouldShowForm();
		}
		#endregion

		#endregion Methods


	}
}
