using System;
using System.IO;
using Velneto.RetailPlatform.Config;
using Velneto.RetailPlatform.Imaging;
using Velneto.RetailPlatform.Media;
using Velneto.RetailPlatform.ShoppingCart;
using ProductDefinition = Velneto.RetailPlatform.ShoppingCart.ProductInfo.ProductDefinition;

namespace Velneto.PM.MIKEObjects
{
	/// <summary>
	/// One page of a calendar: a border product with the customer's picture in it, captioned with
	/// its month and year, or (month 0) the cover, captioned with the calendar's years.
	/// </summary>
	public class CalendarPage : IProductInstance, IProductInfo14
	{
		private readonly ProductDefinition _definition;
		private readonly string _picture;
		private readonly int _year;
		private readonly int _month;
		private readonly string _nameKey;

		public CalendarPage(ProductDefinition definition, string picture, int year, int month, string nameKey)
		{
			_definition = definition;
			_picture = picture;
			_year = year;
			_month = month;
			_nameKey = nameKey;
			Quantity = 1;
		}

		public string ProductID { get { return _definition.ProductId; } }
		public int Quantity { get; set; }

		/// <summary>The cover's years, e.g. "2027 - 2028".</summary>
		public string CoverYearString { get; set; }

		public object RenderProduct()
		{
			return this;
		}

		/// <summary>The border's art: the .101 beside its spec file.</summary>
		public string ArtFileName
		{
			get { return Path.ChangeExtension(PathAccessor.Qualify(_definition.CtsFileName), ".101"); }
		}

		public string PictureFileName { get { return _picture; } }

		public string GetCaption(string language)
		{
			if (_month == 0)
				return CoverYearString ?? MediaSupport.Instance.GetTextString(_nameKey);
			return MediaSupport.Instance.GetTextString("Common.Month" + _month.ToString("00")) + " " + _year;
		}
	}

	/// <summary>
	/// A calendar: its pages are the cover and the months, each printed on two sides, so product
	/// i is pages 2i and 2i+1.
	/// </summary>
	public class CalendarProduct : IMultiPageProductInstance
	{
		private readonly IProductInstance[] _pages;

		public CalendarProduct(string productId, IProductInstance[] pages, int count)
		{
			ProductID = productId;
			_pages = new IProductInstance[count];
			Array.Copy(pages, _pages, count);
			Quantity = 1;
		}

		public string ProductID { get; private set; }
		public int Quantity { get; set; }
		public int CurrentPageIndex { get; set; }

		public int NumberofPagesInProduct
		{
			get { return 2 * _pages.Length; }
		}

		public object GetPage()
		{
			return new TemplatePreviewSupplier((IProductInfo)_pages[CurrentPageIndex / 2].RenderProduct(), MediaSupport.Instance.CurrentLanguage);
		}

		/// <summary>The calendar as its cover shows it.</summary>
		public object RenderProduct()
		{
			return _pages[0].RenderProduct();
		}
	}
}
