using System;
using Microsoft.ApplicationBlocks.UIProcess;

namespace Velneto.PM.Views.Products
{
	public class FormPBCover
	{
		/// <summary>What the photo-book cover screen asks of its controller besides the 12-button grid.</summary>
		public interface IPBCoverController
		{
			ViewChange ShouldShowForm();
		}
	}

	/// <summary>
	/// Offers the cover types, the products of the view's Categories, as the package screen offers
	/// its products; the choice is stored and goes on with "productSelected".
	/// </summary>
	public class FormPBCoverController : FormPackagesController, FormPBCover.IPBCoverController
	{
		public FormPBCoverController(Navigator navigator) : base(navigator)
		{
		}

		public override ViewChange ShouldShowForm()
		{
			string categories = Navigator.GetAttribute("Categories", "");
			Categories = categories.Length == 0 ? null : categories.Split(',');
			return base.ShouldShowForm();
		}
	}
}
