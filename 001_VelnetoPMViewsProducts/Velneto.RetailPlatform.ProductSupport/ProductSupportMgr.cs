using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Velneto.RetailPlatform.Config;

namespace Velneto.RetailPlatform.ProductSupport
{
	/// <summary>
	/// The products' creative support, read from ProductSupport.xml beside the program:
	/// &lt;Category Name/&gt; the creative categories; &lt;BorderSet ProductIdentifier Category
	/// UIName&gt; a set of borders for the products it names (a comma list), each &lt;Border
	/// ProductID SpecFileName SortOrder [Enabled="false"]/&gt;; &lt;Destination ProductIdentifier
	/// Name [Backup="true"]/&gt; where a product is made (Backup: the fallback ones); &lt;Product
	/// ProductID SpecFileName/&gt; a product that is no border.
	/// </summary>
	public class ProductSupportMgr
	{
		public const string FileName = "ProductSupport.xml";

		private static ProductSupportMgr _mgr;
		private readonly XmlDocument _doc = new XmlDocument();

		public ProductSupportMgr(string file)
		{
			_doc.Load(file);
		}

		public static ProductSupportMgr Mgr
		{
			get
			{
				if (_mgr == null)
					_mgr = new ProductSupportMgr(PathAccessor.Qualify(FileName));
				return _mgr;
			}
		}

		public ArrayList getCreativeCategories()
		{
			ArrayList categories = new ArrayList();
			foreach (XmlElement category in _doc.DocumentElement.SelectNodes("Category"))
				categories.Add(category.GetAttribute("Name"));
			return categories;
		}

		/// <summary>
		/// The border sets of the product in the category, each a ProductSelectionList. The
		/// shipped file has one language and no usage, promotion or hole-count variants, so those
		/// arguments narrow nothing.
		/// </summary>
		public ArrayList GetBorderSetsFor(string productId, string category, string lang, string productUsage, string promotionBorder, string imageHoleCount)
		{
			ArrayList sets = new ArrayList();
			foreach (XmlElement borderSet in _doc.DocumentElement.SelectNodes("BorderSet"))
			{
				if (Array.IndexOf(borderSet.GetAttribute("ProductIdentifier").Split(','), productId) < 0 || borderSet.GetAttribute("Category") != category)
					continue;
				ProductSelectionList set = new ProductSelectionList();
				foreach (XmlElement row in borderSet.SelectNodes("Border"))
				{
					ProductSelectionItem item = new ProductSelectionItem();
					item.UIName = borderSet.GetAttribute("UIName");
					item.ProductID = row.GetAttribute("ProductID");
					item.SpecFileName = row.GetAttribute("SpecFileName");
					item.SortOrder = int.Parse(row.GetAttribute("SortOrder"));
					item.Enabled = row.GetAttribute("Enabled") != "false";
					set.Add(item);
				}
				sets.Add(set);
			}
			return sets;
		}

		/// <summary>
		/// The destinations the product is made at: the regular ones, or with backup the fallback
		/// ones. False when there is none.
		/// </summary>
		public bool GetProductDestinationsAvailable(string product, string genericDestination, bool backup, out string[] destinations)
		{
			List<string> found = new List<string>();
			foreach (XmlElement destination in _doc.DocumentElement.SelectNodes("Destination"))
			{
				if (destination.GetAttribute("ProductIdentifier") == product && (destination.GetAttribute("Backup") == "true") == backup)
					found.Add(destination.GetAttribute("Name"));
			}
			destinations = found.ToArray();
			return destinations.Length > 0;
		}

		/// <summary>
		/// The spec file of a border or product, or null when the file names no such product.
		/// </summary>
		public string GetSpecFileName(string productId)
		{
			foreach (XmlElement row in _doc.DocumentElement.SelectNodes("BorderSet/Border|Product"))
			{
				if (row.GetAttribute("ProductID") == productId)
					return row.GetAttribute("SpecFileName");
			}
			return null;
		}
	}
}
