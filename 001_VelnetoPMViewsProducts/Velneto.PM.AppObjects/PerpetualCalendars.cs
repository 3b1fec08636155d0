using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.ApplicationBlocks.UIProcess;
using Velneto.PM.MIKEObjects;
using Velneto.RetailPlatform.Config;
using Velneto.RetailPlatform.ProductSupport;
using Velneto.RetailPlatform.ShoppingCart;
using ProductDefinition = Velneto.RetailPlatform.ShoppingCart.ProductInfo.ProductDefinition;

namespace Velneto.PM.AppObjects
{
	/// <summary>
	/// Makes the pages of a calendar from a perpetual border set (sort orders 9999MM: one border
	/// per month of any year, 999900 the cover), each with one of the customer's pictures: those
	/// in the folder the settings name (Kiosk\PictureFolder, beside the program unless
	/// rooted), in name order, page after page.
	/// </summary>
	public static class PerpetualCalendars
	{
		/// <summary>
		/// Makes a page, and adds it to the order, for each month from first to last ("yyyyMM"
		/// numbers; month 00 is the cover) that the set has a border for. The pages made up to a
		/// span of months (first before last) are the task's calendar, kept in the State
		/// (productInstance-array, its page count in num-productInstance) and in the order in
		/// place of the one made before.
		/// </summary>
		public static void CreatePerpetualBorderProductDefinitions(int first, int last, ProductSelectionList items, ref ProductSelectionList pdl, string productId, ref ProductDefinition[] pds, ref IProductInstance[] products, ref int numProducts, MIKE mike, State state)
		{
			string[] pictures = CustomerPictures();
			for (int year = first / 100, month = first % 100; year * 100 + month <= last; )
			{
				foreach (ProductSelectionItem item in items)
				{
					// The month is the 5th and 6th digit of the sort order (yyyyMM, or yyyyMM and a digit).
					if (int.Parse(item.SortOrder.ToString().Substring(4, 2)) != month)
						continue;
					ProductDefinition pd = ProductInfo.GetDefinition(item.ProductID);
					string picture = pictures.Length == 0 ? null : pictures[numProducts % pictures.Length];
					CalendarPage page = new CalendarPage(pd, picture, year, month, item.UIName);
					mike.AddProduct(page);
					pdl.Add(item);
					pds[numProducts] = pd;
					products[numProducts++] = page;
					break;
				}
				if (++month > 12)
				{
					month = 1;
					year++;
				}
			}
			if (first != last)
			{
				IProductInstance old = state["productInstance-array"] as IProductInstance;
				if (old != null)
					mike.RemoveProduct(old);
				CalendarProduct calendar = new CalendarProduct(productId, products, numProducts);
				mike.AddProduct(calendar);
				state["productInstance-array"] = calendar;
				state["num-productInstance"] = numProducts;
			}
		}

		/// <summary>
		/// Captions the cover with the calendar's years: "2027", or "2027 - 2028" when the
		/// months ("yyyyMM" numbers) span two.
		/// </summary>
		public static void SetCoverYearString(IProductInfo14 cover, int firstMonth, int lastMonth)
		{
			CalendarPage page = cover as CalendarPage;
			if (page == null)
				return;
			page.CoverYearString = firstMonth / 100 == lastMonth / 100 ? (firstMonth / 100).ToString()
				: (firstMonth / 100) + " - " + (lastMonth / 100);
		}

		/// <summary>The customer's pictures: the picture files of the folder the settings name, in name order.</summary>
		public static string[] CustomerPictures()
		{
			string folder = PathAccessor.Qualify(Cfg.GetString("Kiosk", "PictureFolder", "Pictures"));
			List<string> pictures = new List<string>();
			if (Directory.Exists(folder))
			{
				foreach (string file in Directory.GetFiles(folder))
				{
					string ext = Path.GetExtension(file).ToLowerInvariant();
					if (ext == ".jpg" || ext == ".jpeg" || ext == ".png" || ext == ".bmp")
						pictures.Add(file);
				}
			}
			pictures.Sort(StringComparer.Ordinal);
			return pictures.ToArray();
		}
	}
}
