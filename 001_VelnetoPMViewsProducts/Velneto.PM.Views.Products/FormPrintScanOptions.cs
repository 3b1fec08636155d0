using System;
using Microsoft.ApplicationBlocks.UIProcess;
using Velneto.RetailPlatform.BusinessObjects;

namespace Velneto.PM.Views.Products
{
	public class FormPrintScanOptions
	{
		/// <summary>What the print-or-scan screen asks of its controller besides the 12-button grid.</summary>
		public interface IPrintScanOptionsController
		{
			string[] Categories { set; }
			string[] Destinations { set; }
			string ProductFamily { set; }
			string ProductUsage { set; }
			string MediaState { set; }
			string[] NavValues { set; }
			string[] FlowTypes { set; }
			bool ShowAllVisible { get; }
			bool ScanNowVisible { get; }
			void scanNow();
			void ShowAllButtonClick();
			ViewChange ShouldShowForm();
			string LabelDatabaseKey(int index);
			string ButtonDatabaseKey(int index);
			bool ButtonVisible(int index);
		}
	}

	/// <summary>
	/// Option i is the product category Categories[i] (text and image key ProdCat_&lt;category&gt;),
	/// shown when the data store holds a product of that category in the view's ProductFamily and
	/// ProductUsage (an empty one takes all). A touch stores the option's Destinations[i] as
	/// "Destination" and FlowTypes[i] as "FlowType" in the task State and navigates with
	/// NavValues[i]. Show all is offered while an option is hidden and goes on with "showAll";
	/// Scan first is offered when an option's flow type is "scan" and goes on with "scanNow".
	/// </summary>
	public class FormPrintScanOptionsController : KioskFormController, Form12Buttons.IController, FormPrintScanOptions.IPrintScanOptionsController
	{
		public const string ScanFlow = "scan";

		private string[] _categories = new string[0];
		private string[] _destinations = new string[0];
		private string[] _navValues = new string[0];
		private string[] _flowTypes = new string[0];
		private string _family = "";
		private string _usage = "";
		protected string _mediaState;
		private bool[] _visible = new bool[0];

		public FormPrintScanOptionsController(Navigator navigator) : base(navigator)
		{
		}

		public string[] Categories { set { _categories = value; } }
		public string[] Destinations { set { _destinations = value; } }
		public string ProductFamily { set { _family = value; } }
		public string ProductUsage { set { _usage = value; } }
		public string MediaState { set { _mediaState = value; } }
		public string[] NavValues { set { _navValues = value; } }
		public string[] FlowTypes { set { _flowTypes = value; } }

		public ViewChange ShouldShowForm()
		{
			return ViewChange.Show;
		}

		/// <summary>The view has handed over its values: which options the data store offers.</summary>
		public void EnteringForm()
		{
			IRowCollection products = (IRowCollection)new BOFactory().GetBO("ProductInfoCollection", true);
			_visible = new bool[_categories.Length];
			for (int i = 0; i < _categories.Length; i++)
			{
				// Quotes are doubled so the values cannot break the row filter.
				string filter = "Category = '" + Escape(_categories[i]) + "'";
				if (_family.Length > 0)
					filter += " AND ProductFamily = '" + Escape(_family) + "'";
				if (_usage.Length > 0)
					filter += " AND ProductUsage = '" + Escape(_usage) + "'";
				_visible[i] = products.GetRows(true, filter).Length > 0;
			}
			products.Dispose();
		}

		private static string Escape(string value)
		{
			return value.Replace("'", "''");
		}

		public int ButtonCount
		{
			get { return _categories.Length; }
		}

		public string LabelDatabaseKey(int index)
		{
			return "ProdCat_" + _categories[index];
		}

		public string ButtonDatabaseKey(int index)
		{
			return "ProdCat_" + _categories[index];
		}

		public bool ButtonVisible(int index)
		{
			return _visible[index];
		}

		public void ButtonSelected(int index)
		{
			State["Destination"] = index < _destinations.Length ? _destinations[index] : "";
			State["FlowType"] = index < _flowTypes.Length ? _flowTypes[index] : "";
			Navigate(_navValues[index]);
		}

		public bool ShowAllVisible
		{
			get { return Array.IndexOf(_visible, false) >= 0; }
		}

		public void ShowAllButtonClick()
		{
			Navigate("showAll");
		}

		public bool ScanNowVisible
		{
			get { return Array.IndexOf(_flowTypes, ScanFlow) >= 0; }
		}

		public void scanNow()
		{
			State["FlowType"] = ScanFlow;
			Navigate("scanNow");
		}
	}
}
