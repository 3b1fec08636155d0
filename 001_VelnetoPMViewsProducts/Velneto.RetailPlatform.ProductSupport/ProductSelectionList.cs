using System;
using System.Collections;

namespace Velneto.RetailPlatform.ProductSupport
{
	/// <summary>
	/// One product offered for selection: its identifier, the key of its name, its spec file, its
	/// place in a set (SortOrder) and its service level.
	/// </summary>
	public class ProductSelectionItem
	{
		public string ProductID { get; set; }
		public string UIName { get; set; }
		public string SpecFileName { get; set; }
		public int SortOrder { get; set; }
		public bool Enabled { get; set; }
		public string ServiceLevel { get; set; }
	}

	/// <summary>
	/// The products offered for selection, in order. Item gives null past the end.
	/// </summary>
	public class ProductSelectionList : CollectionBase
	{
		public ProductSelectionItem Item(int index)
		{
			return index >= 0 && index < Count ? (ProductSelectionItem)List[index] : null;
		}

		public int Add(ProductSelectionItem item)
		{
			return List.Add(item);
		}

		public void Insert(int index, ProductSelectionItem item)
		{
			List.Insert(index, item);
		}
	}
}
