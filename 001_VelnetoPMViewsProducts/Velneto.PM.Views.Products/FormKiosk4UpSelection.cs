using System;
using Microsoft.ApplicationBlocks.UIProcess;

namespace Velneto.PM.Views.Products
{
	public class FormKiosk4UpSelection
	{
		/// <summary>What the 4-up menu asks of its controller: up to four items and a touch on one.</summary>
		public interface IController
		{
			void SetViewSettings(ViewSettings vs);
			ViewChange ShouldShowForm();
			void EnteringForm();
			bool GoNavigate(int index);
			int MenuItemCount { get; }
			string ButtonDatabaseKey(int index);
			string LabelDatabaseKey(int index);
		}
	}

	/// <summary>
	/// The 4-up menu: its items are the view's NavValues, LabelKeys and ButtonKeys, as on the
	/// 12-button menu, and a touch navigates with the item's navigate value.
	/// </summary>
	public class FormKiosk4UpSelectionController : Form12ButtonsController, FormKiosk4UpSelection.IController
	{
		public FormKiosk4UpSelectionController(Navigator navigator) : base(navigator)
		{
		}

		/// <summary>The items are read from the view's attributes on entering.</summary>
		public void SetViewSettings(ViewSettings vs)
		{
		}

		public ViewChange ShouldShowForm()
		{
			return ViewChange.Show;
		}

		public bool GoNavigate(int index)
		{
			ButtonSelected(index);
			return true;
		}

		public int MenuItemCount
		{
			get { return ButtonCount; }
		}
	}
}
