using System;
using Microsoft.ApplicationBlocks.UIProcess;

namespace Velneto.PM.Views.Products
{
	public class Form12Buttons
	{
		/// <summary>
		/// What the 12-button screen asks of its controller: the items, their label and image
		/// keys, and what a touch on one does.
		/// </summary>
		public interface IController
		{
			void EnteringForm();
			int ButtonCount { get; }
			void ButtonSelected(int index);
			string LabelDatabaseKey(int index);
			string ButtonDatabaseKey(int index);
		}
	}

	/// <summary>
	/// The menu: its items are the view's attributes NavValues, LabelKeys and ButtonKeys in the
	/// navigation graph (comma lists of the same length), and a touch on an item navigates with
	/// its navigate value.
	/// </summary>
	public class Form12ButtonsController : KioskFormController, Form12Buttons.IController
	{
		private string[] _navValues = new string[0];
		private string[] _labelKeys = new string[0];
		private string[] _buttonKeys = new string[0];

		public Form12ButtonsController(Navigator navigator) : base(navigator)
		{
		}

		public void EnteringForm()
		{
			_navValues = Items("NavValues");
			_labelKeys = Items("LabelKeys");
			_buttonKeys = Items("ButtonKeys");
		}

		private string[] Items(string attribute)
		{
			string list = Navigator.GetAttribute(attribute, "");
			return list.Length == 0 ? new string[0] : list.Split(',');
		}

		public int ButtonCount
		{
			get { return _navValues.Length; }
		}

		public void ButtonSelected(int index)
		{
			Navigate(_navValues[index]);
		}

		public string LabelDatabaseKey(int index)
		{
			return _labelKeys[index];
		}

		public string ButtonDatabaseKey(int index)
		{
			return _buttonKeys[index];
		}
	}
}
