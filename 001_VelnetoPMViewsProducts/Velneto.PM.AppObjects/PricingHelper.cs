using System;
using System.Globalization;
using Velneto.PM.MIKEObjects;
using Velneto.RetailPlatform.BusinessObjects;
using Velneto.RetailPlatform.Config;

namespace Velneto.PM.AppObjects
{
	/// <summary>
	/// The total of the task's order (MIKE): each product's quantity at the price of its quantity
	/// band, from the data store's price list (PriceCollection: itemid, minquantity, dollars, units)
	/// in the currency the settings name (PricingSettingsValues\Currency, "dollars" or "units").
	/// </summary>
	public class PricingHelper
	{
		private const string PricingSettingsCfg = "PricingSettingsValues";
		private readonly MIKE _mike;
		private decimal _total;
		private int _printsOrdered;

		public PricingHelper(MIKE mike)
		{
			_mike = mike;
			Refresh();
		}

		/// <summary>The screens show the order total when the settings turn pricing on.</summary>
		public static bool PricingEnabled
		{
			get { return Cfg.GetBool(PricingSettingsCfg, "PricingEnabled"); }
		}

		private static bool UnitsCurrency
		{
			get { return Cfg.GetString(PricingSettingsCfg, "Currency", "dollars") == "units"; }
		}

		public static string FormatAmount(decimal amount)
		{
			return UnitsCurrency ? amount.ToString("0", CultureInfo.InvariantCulture)
				: amount.ToString("$0.00", CultureInfo.InvariantCulture);
		}

		/// <summary>The order total as of the last Refresh.</summary>
		public decimal Total
		{
			get { return _total; }
		}

		/// <summary>The number of items ordered, counted again first when asked to refresh.</summary>
		public int PrintsOrdered(bool refresh)
		{
			if (refresh)
				Refresh();
			return _printsOrdered;
		}

		/// <summary>Prices the order's products again, after they or their quantities changed.</summary>
		public void Refresh()
		{
			decimal total = 0m;
			int prints = 0;
			if (_mike.Products.Count > 0)
			{
				IRow[] prices;
				using (IRowCollection priceList = (IRowCollection)new BOFactory().GetBO("PriceCollection"))
					prices = priceList.GetRows(true);
				foreach (IProductInstance product in _mike.Products)
				{
					total += product.Quantity * BandPrice(prices, product.ProductID, product.Quantity);
					prints += product.Quantity;
				}
			}
			_total = total;
			_printsOrdered = prints;
		}

		/// <summary>The price row with the highest minquantity not above the quantity.</summary>
		internal static decimal BandPrice(IRow[] prices, string itemId, int quantity)
		{
			decimal price = 0m;
			int bestMin = -1;
			foreach (IRow p in prices)
			{
				int min = Convert.ToInt32(p["minquantity"]);
				if ((string)p["itemid"] == itemId && min <= quantity && min > bestMin)
				{
					bestMin = min;
					price = Convert.ToDecimal(p[UnitsCurrency ? "units" : "dollars"]);
				}
			}
			return price;
		}
	}
}
