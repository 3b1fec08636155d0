using Velneto.RetailPlatform.ProductSupport;

namespace Velneto.RetailPlatform.ShoppingCart
{
	/// <summary>
	/// The definitions of the products the kiosk makes.
	/// </summary>
	public class ProductInfo
	{
		/// <summary>
		/// A product's definition: its product id and its spec (.cts) file.
		/// </summary>
		public class ProductDefinition
		{
			public ProductDefinition(string productId, string ctsFileName)
			{
				ProductId = productId;
				CtsFileName = ctsFileName;
			}

			public string ProductId { get; private set; }
			public string CtsFileName { get; private set; }
		}

		/// <summary>
		/// The definition of the product, from the product support's file; null when it names no
		/// such product.
		/// </summary>
		public static ProductDefinition GetDefinition(string productId)
		{
			string spec = ProductSupportMgr.Mgr.GetSpecFileName(productId);
			return spec == null ? null : new ProductDefinition(productId, spec);
		}
	}
}
