using System;
using Velneto.RetailPlatform.BusinessObjects;

namespace Velneto.PM.AppObjects
{
	/// <summary>
	/// Page counts of the book-like products, from the data store's ProductPropertyCollection
	/// (ProductIdentifier, PropertyName, PropertyValue).
	/// </summary>
	public class PhotoBookHelper
	{
		private static readonly PhotoBookHelper _instance = new PhotoBookHelper();

		public static PhotoBookHelper Instance
		{
			get { return _instance; }
		}

		/// <summary>The pages of a duplex product: its property PagesPerDuplexProduct.</summary>
		public int Current_PagesPerDuplexProduct(string productId)
		{
			using (IRowCollection properties = (IRowCollection)new BOFactory().GetBO("ProductPropertyCollection"))
			{
				IRow[] rows = properties.GetRows(true, "ProductIdentifier = '" + productId.Replace("'", "''")
					+ "' AND PropertyName = 'PagesPerDuplexProduct'");
				return Convert.ToInt32(rows[0]["PropertyValue"]);
			}
		}
	}
}
