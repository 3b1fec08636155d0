using System;
using Microsoft.ApplicationBlocks.UIProcess;
using Velneto.RetailPlatform.BusinessObjects;
using Velneto.RetailPlatform.Logging;
using Velneto.RetailPlatform.Media;
using Velneto.RetailPlatform.ProductSupport;

namespace Velneto.PM.Views.Products
{
	public class FormPackages
	{
		/// <summary>
		/// What the package screen asks of its controller besides the 12-button grid: the view's
		/// categories and media state, whether to show, and the service-level title.
		/// </summary>
		public interface IPackagesController
		{
			string[] Categories { set; }
			string MediaState { set; }
			ViewChange ShouldShowForm();
			string GetServiceLevelTitle();
		}
	}

	/// <summary>
	/// Offers the products of the view's categories from the data store (ProductInfo rows, in
	/// the order of the categories), with the title of their service level. A choice stores the
	/// product and its service level in the task State and goes on with "productSelected"; a
	/// single product is chosen without showing the screen.
	/// </summary>
	public class FormPackagesController : KioskFormController, Form12Buttons.IController, FormPackages.IPackagesController
	{
		protected LoggingHelper _logger;
		protected ProductSelectionList _currentProductList = new ProductSelectionList();
		private string[] _categories;
		protected string _mediaState;

		public FormPackagesController(Navigator navigator) : base(navigator)
		{
			_logger = new LoggingHelper("FormPackagesController");
		}

		public string[] Categories
		{
			set { _categories = value; }
		}

		public string MediaState
		{
			set { _mediaState = value; }
		}

		public virtual ViewChange ShouldShowForm()
		{
			LoadProducts();
			if (_currentProductList.Count == 1)
			{
				ButtonSelected(0, false);
				return ViewChange.Switch;
			}
			return ViewChange.Show;
		}

		private void LoadProducts()
		{
			_currentProductList.Clear();
			IRowCollection products = (IRowCollection)new BOFactory().GetBO("ProductInfoCollection", true);
			foreach (string category in _categories ?? new string[] { null })
			{
				// Quotes are doubled so the category cannot break the row filter.
				string filter = category == null ? null : "Category = '" + category.Replace("'", "''") + "'";
				foreach (IRow row in products.GetRows(true, filter))
				{
					ProductSelectionItem item = new ProductSelectionItem();
					item.ProductID = (string)row["ProductIdentifier"];
					item.UIName = (string)row["UIName"];
					item.ServiceLevel = row["ServiceLevel"] as string;
					item.Enabled = true;
					_currentProductList.Add(item);
				}
			}
			products.Dispose();
			_logger.LogInfo("{0} products for categories {1}", _currentProductList.Count, _categories == null ? "(all)" : String.Join(",", _categories));
		}

		/// <summary>The text of the offered products' service level (ServiceLevel.&lt;level&gt;).</summary>
		public string GetServiceLevelTitle()
		{
			ProductSelectionItem first = _currentProductList.Item(0);
			return first == null || first.ServiceLevel == null ? "" : MediaSupport.Instance.GetTextString("ServiceLevel." + first.ServiceLevel);
		}

		public void EnteringForm()
		{
		}

		public int ButtonCount
		{
			get { return _currentProductList.Count; }
		}

		public void ButtonSelected(int index)
		{
			ButtonSelected(index, true);
		}

		/// <summary>Stores the chosen product; nav picks Navigate over Redirect.</summary>
		public virtual void ButtonSelected(int prodIndex, bool nav)
		{
			ProductSelectionItem item = _currentProductList.Item(prodIndex);
			if (item == null)
				return;
			State["CURRENTPRODUCTID"] = item.ProductID;
			State["CurrentProductServiceLevel"] = item.ServiceLevel;
			if (nav)
				Navigate("productSelected");
			else
				Redirect("productSelected");
		}

		public string LabelDatabaseKey(int index)
		{
			return _currentProductList.Item(index).UIName;
		}

		public string ButtonDatabaseKey(int index)
		{
			return _currentProductList.Item(index).UIName;
		}
	}
}
