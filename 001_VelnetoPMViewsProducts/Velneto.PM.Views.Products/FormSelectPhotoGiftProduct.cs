using System;
using System.Collections.Generic;
using Microsoft.ApplicationBlocks.UIProcess;
using Velneto.PM.AppObjects;
using Velneto.RetailPlatform.BusinessObjects;

namespace Velneto.PM.Views.Products
{
	public class FormSelectPhotoGiftProduct
	{
		/// <summary>
		/// What the photo-gift product screen asks of its controller: the shown list of products (or
		/// of one product's attribute choices) by page with their keys and prices, the chosen index,
		/// and the stack of the choices made on the way to the shown list.
		/// </summary>
		public interface IController
		{
			void EnteringForm();
			string ProductGroupDescriptionKey { get; }
			List<string> ProductsOnPage(int pageIndex, int productsPerPage);
			void GetProductInfo(string product, out string price, out string iconKey, out string descriptionKey);
			int NumProductsInProductGroup { get; }
			int ProductIndex { get; set; }
			string ProductListName(int productIndex);
			bool MoreAttributes(string productListName);
			void SaveSelectedProductOnStack();
			bool MoreAttributesOnStack { get; }
			void RemoveSelectedProductOnStack();
		}
	}

	/// <summary>
	/// The products of the photo-gift group in the task state ("photo-gift-group"): the rows of
	/// PhotoGiftProduct whose list is the group's name, each at the price of its productid in the
	/// price list (PriceCollection) for one. A row whose attributes column names another
	/// list has further choices, the rows of that list, shown in its place; the stack keeps the
	/// lists and choices made on the way. The last choice's productid goes into the task state
	/// ("CURRENTPRODUCTID") and the task goes on with the navigate value "action".
	/// </summary>
	public class FormSelectPhotoGiftProductController : KioskFormController, FormSelectPhotoGiftProduct.IController
	{
		private string _group;
		private string _groupDescriptionKey;
		private string _listName;
		private IRow[] _products = new IRow[0];
		private readonly Stack<KeyValuePair<string, int>> _stack = new Stack<KeyValuePair<string, int>>();

		public FormSelectPhotoGiftProductController(Navigator navigator) : base(navigator)
		{
		}

		/// <summary>A new group starts on its product list; the same group keeps the shown list and stack.</summary>
		public void EnteringForm()
		{
			string group = State["photo-gift-group"] as string;
			if (group == _group)
				return;
			_group = group;
			_groupDescriptionKey = FormSelectPhotoGiftGroupController.Key(Rows("PhotoGiftGroupCollection", "name", group)[0], "description");
			_stack.Clear();
			ShowList(group);
			ProductIndex = 0;
		}

		private static IRow[] Rows(string boName, string column, string value)
		{
			return ((IRowCollection)new BOFactory().GetBO(boName)).GetRows(true, "[" + column + "] = '" + value.Replace("'", "''") + "'");
		}

		private void ShowList(string listName)
		{
			_listName = listName;
			_products = Rows("PhotoGiftProductCollection", "list", listName);
		}

		public string ProductGroupDescriptionKey
		{
			get { return _groupDescriptionKey; }
		}

		public List<string> ProductsOnPage(int pageIndex, int productsPerPage)
		{
			List<string> names = new List<string>();
			for (int i = pageIndex * productsPerPage; i < _products.Length && i < (pageIndex + 1) * productsPerPage; i++)
				names.Add(FormSelectPhotoGiftGroupController.Key(_products[i], "name"));
			return names;
		}

		public void GetProductInfo(string product, out string price, out string iconKey, out string descriptionKey)
		{
			IRow row = Array.Find(_products, r => FormSelectPhotoGiftGroupController.Key(r, "name") == product);
			string productId = FormSelectPhotoGiftGroupController.Key(row, "productid");
			IRow[] prices = Rows("PriceCollection", "itemid", productId);
			price = prices.Length == 0 ? null : PricingHelper.FormatAmount(PricingHelper.BandPrice(prices, productId, 1));
			iconKey = FormSelectPhotoGiftGroupController.Key(row, "icon");
			descriptionKey = FormSelectPhotoGiftGroupController.Key(row, "description");
		}

		public int NumProductsInProductGroup
		{
			get { return _products.Length; }
		}

		public int ProductIndex { get; set; }

		/// <summary>The list of the product's further attribute choices, or null.</summary>
		public string ProductListName(int productIndex)
		{
			return FormSelectPhotoGiftGroupController.Key(_products[productIndex], "attributes");
		}

		public bool MoreAttributes(string productListName)
		{
			return productListName != null && Rows("PhotoGiftProductCollection", "list", productListName).Length > 0;
		}

		/// <summary>Keeps the shown list and the chosen product, and shows that product's attribute choices.</summary>
		public void SaveSelectedProductOnStack()
		{
			_stack.Push(new KeyValuePair<string, int>(_listName, ProductIndex));
			ShowList(ProductListName(ProductIndex));
			ProductIndex = 0;
		}

		public bool MoreAttributesOnStack
		{
			get { return _stack.Count > 0; }
		}

		/// <summary>Shows the list of the last kept choice again, with that choice made.</summary>
		public void RemoveSelectedProductOnStack()
		{
			KeyValuePair<string, int> saved = _stack.Pop();
			ShowList(saved.Key);
			ProductIndex = saved.Value;
		}

		public override void HandleAction()
		{
			State["CURRENTPRODUCTID"] = FormSelectPhotoGiftGroupController.Key(_products[ProductIndex], "productid");
			base.HandleAction();
		}
	}
}
