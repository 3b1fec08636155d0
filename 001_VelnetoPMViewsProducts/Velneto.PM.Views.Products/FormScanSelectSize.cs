using System;
using Microsoft.ApplicationBlocks.UIProcess;

namespace Velneto.PM.Views.Products
{
	public class FormScanSelectSize
	{
		/// <summary>What the scan-size screen asks of its controller besides the 12-button grid.</summary>
		public interface IScanSelectSizeController : Form12Buttons.IController
		{
			string[] Categories { set; }
			string[] SizeChoices { set; }
			string[] SizeChoicesAPS { set; }
			void SwitchViews();
			bool ButtonVisible(int index);
		}
	}

	/// <summary>
	/// Offers the view's SizeChoices, or its SizeChoicesAPS once the view switches to them; each
	/// size is its own text and image key. The chosen size is stored as "ScanSize" in the task
	/// State and goes on with "sizeSelected". Each entry starts on the SizeChoices.
	/// </summary>
	public class FormScanSelectSizeController : KioskFormController, FormScanSelectSize.IScanSelectSizeController
	{
		protected string[] _categories;
		private string[] _sizeChoices = new string[0];
		private string[] _sizeChoicesAPS = new string[0];
		private bool _aps;

		public FormScanSelectSizeController(Navigator navigator) : base(navigator)
		{
		}

		public string[] Categories
		{
			set { _categories = value; }
		}

		public string[] SizeChoices
		{
			set { _sizeChoices = value; }
		}

		public string[] SizeChoicesAPS
		{
			set { _sizeChoicesAPS = value; }
		}

		private string[] Sizes
		{
			get { return _aps ? _sizeChoicesAPS : _sizeChoices; }
		}

		public void EnteringForm()
		{
			_aps = false;
		}

		public void SwitchViews()
		{
			_aps = !_aps;
		}

		public int ButtonCount
		{
			get { return Sizes.Length; }
		}

		public void ButtonSelected(int index)
		{
			State["ScanSize"] = Sizes[index];
			Navigate("sizeSelected");
		}

		public string LabelDatabaseKey(int index)
		{
			return Sizes[index];
		}

		public string ButtonDatabaseKey(int index)
		{
			return Sizes[index];
		}

		public bool ButtonVisible(int index)
		{
			return index < Sizes.Length;
		}
	}
}
