using System;
using System.Collections.Generic;
using Microsoft.ApplicationBlocks.UIProcess;
using Velneto.RetailPlatform.BusinessObjects;

namespace Velneto.PM.Views.Products
{
	public class FormSelectPhotoGiftGroup
	{
		/// <summary>
		/// What the photo-gift group screen asks of its controller: the categories (its tabs), each
		/// category's product groups by page, their keys, and what a touch on a group does.
		/// </summary>
		public interface IController
		{
			void EnteringForm();
			int NumberOfCategories { get; }
			string GetCategoryDatabaseKey(int index);
			int GetNumberOfPagesInCategory(int index, int productGroupsPerPage);
			string GetCategoryDescriptionKey(int index);
			List<string> GetProductGroups(int categoryIndex, int pageIndex, int pageCount);
			string GetProductGroupNameKey(string productGroupName);
			string GetProductGroupShortDescriptionKey(string productGroupName);
			string GetProductGroupImageKey(string productGroupName);
			void SetSelectMember(int categoryIndex, string productGroupName);
		}
	}

	/// <summary>
	/// The photo-gift groups of the data store: the rows of PhotoGiftCategory (name, description
	/// keys) in order, each with its rows of PhotoGiftGroup. A group's name is the text key of its
	/// name. Touching a group keeps its name in the task state ("photo-gift-group") and goes on
	/// with the navigate value "productGroupSelected".
	/// </summary>
	public class FormSelectPhotoGiftGroupController : KioskFormController, FormSelectPhotoGiftGroup.IController
	{
		private IRow[] _categories = new IRow[0];
		private readonly List<IRow[]> _groups = new List<IRow[]>();

		public FormSelectPhotoGiftGroupController(Navigator navigator) : base(navigator)
		{
		}

		public void EnteringForm()
		{
			_categories = ((IRowCollection)new BOFactory().GetBO("PhotoGiftCategoryCollection")).GetRows(true);
			_groups.Clear();
			foreach (IRow category in _categories)
				_groups.Add(((IRowCollection)category.GetChild("PhotoGiftGroupCollection", true)).GetRows(true));
		}

		internal static string Key(IRow row, string column)
		{
			return row[column] as string;
		}

		private IRow Group(string productGroupName)
		{
			foreach (IRow[] groups in _groups)
				foreach (IRow group in groups)
					if (Key(group, "name") == productGroupName)
						return group;
			return null;
		}

		public int NumberOfCategories
		{
			get { return _categories.Length; }
		}

		public string GetCategoryDatabaseKey(int index)
		{
			return Key(_categories[index], "name");
		}

		public int GetNumberOfPagesInCategory(int index, int productGroupsPerPage)
		{
			return (_groups[index].Length + productGroupsPerPage - 1) / productGroupsPerPage;
		}

		public string GetCategoryDescriptionKey(int index)
		{
			return Key(_categories[index], "description");
		}

		public List<string> GetProductGroups(int categoryIndex, int pageIndex, int pageCount)
		{
			List<string> names = new List<string>();
			IRow[] groups = _groups[categoryIndex];
			for (int i = pageIndex * pageCount; i < groups.Length && i < (pageIndex + 1) * pageCount; i++)
				names.Add(Key(groups[i], "name"));
			return names;
		}

		public string GetProductGroupNameKey(string productGroupName)
		{
			return productGroupName;
		}

		public string GetProductGroupShortDescriptionKey(string productGroupName)
		{
			return Key(Group(productGroupName), "shortdescription");
		}

		public string GetProductGroupImageKey(string productGroupName)
		{
			return Key(Group(productGroupName), "image");
		}

		public void SetSelectMember(int categoryIndex, string productGroupName)
		{
			State["photo-gift-group"] = productGroupName;
			Navigate("productGroupSelected");
		}
	}
}
