using System;
using System.Collections.Generic;
using System.IO;
using Velneto.RetailPlatform.Config;

namespace Velneto.PM.Views.Products
{
	/// <summary>
	/// The photo-book themes shipped beside the program: the folder Themes holds a folder a
	/// category, and each category a folder a theme. A theme's backgrounds are its .png files in
	/// name order, except cover.png, its cover image. The folder names are the names' text keys.
	/// </summary>
	public class PhotoBookThemes
	{
		public const string FolderName = "Themes";
		public const string CoverFileName = "cover.png";

		private readonly string[] _categories;

		public PhotoBookThemes()
		{
			_categories = Folders(PathAccessor.Qualify(FolderName));
		}

		public int CategoryCount
		{
			get { return _categories.Length; }
		}

		public string GetCategoryName(int index)
		{
			return Path.GetFileName(_categories[index]);
		}

		/// <summary>The theme folders of a category; none for a name that is not a category.</summary>
		public string[] GetThemes(string categoryName)
		{
			foreach (string category in _categories)
			{
				if (Path.GetFileName(category) == categoryName)
					return Folders(category);
			}
			return new string[0];
		}

		/// <summary>The themes of a category that have a cover image.</summary>
		public string[] GetThemesWithCover(string categoryName)
		{
			return Array.FindAll(GetThemes(categoryName), theme => GetCover(theme) != null);
		}

		public static string[] GetBackgrounds(string themeFolder)
		{
			List<string> backgrounds = new List<string>(Directory.GetFiles(themeFolder, "*.png"));
			backgrounds.RemoveAll(file => Path.GetFileName(file).Equals(CoverFileName, StringComparison.OrdinalIgnoreCase));
			backgrounds.Sort(StringComparer.Ordinal);
			return backgrounds.ToArray();
		}

		/// <summary>The theme's cover image, or null when it has none.</summary>
		public static string GetCover(string themeFolder)
		{
			string cover = Path.Combine(themeFolder, CoverFileName);
			return File.Exists(cover) ? cover : null;
		}

		private static string[] Folders(string folder)
		{
			if (!Directory.Exists(folder))
				return new string[0];
			string[] folders = Directory.GetDirectories(folder);
			Array.Sort(folders, StringComparer.Ordinal);
			return folders;
		}
	}
}
