using System;
using System.Collections.Generic;
using Microsoft.ApplicationBlocks.UIProcess;

namespace Velneto.PM.Views.Products
{
	public class FormSelectCCov
	{
		/// <summary>
		/// What the photo-book cover screen asks of its controller: the categories, their themes
		/// with a cover image each, and the chosen cover.
		/// </summary>
		public interface IController
		{
			void EnteringForm();
			string NoCoversAvailErrorTag { get; }
			int MaxThumbsPerPage { set; }
			int MaxThumbsPerTheme { set; }
			int MaxThemesPerPage { set; }
			int NumberOfCategories { get; }
			int SelectedCategoryIndex { get; set; }
			int SelectedThemeIndex { get; set; }
			int CurrentCategoryIndex { get; set; }
			string GetCategoryName(int index);
			int GetNumberOfThemesInCategory(string categoryName);
			string GetThemeNameInCategory(string categoryName, int themeIndex);
			/// <summary>The cover image files of the current category's themes.</summary>
			IList<string> CoverGlyphFileNames { get; }
		}
	}

	/// <summary>
	/// The photo-book cover screen's controller over the shipped themes (PhotoBookThemes): a
	/// category's covers are those of its themes that have one. Done stores the chosen cover
	/// image in the task state as "photobook-cover" and goes on.
	/// </summary>
	public class FormSelectCCovController : KioskFormController, FormSelectCCov.IController
	{
		private readonly PhotoBookThemes _themes = new PhotoBookThemes();
		private readonly List<string> _covers = new List<string>();
		private int _currentCategory;

		public FormSelectCCovController(Navigator navigator) : base(navigator)
		{
			SelectedCategoryIndex = -1;
			SelectedThemeIndex = -1;
		}

		public void EnteringForm()
		{
		}

		public string NoCoversAvailErrorTag
		{
			get { return "FormSelectCCov.NO_COVERS_AVAILABLE"; }
		}

		public int MaxThumbsPerPage { set { } }

		public int MaxThumbsPerTheme { set { } }

		public int MaxThemesPerPage { set { } }

		public int NumberOfCategories
		{
			get { return _themes.CategoryCount; }
		}

		public int SelectedCategoryIndex { get; set; }

		public int SelectedThemeIndex { get; set; }

		/// <summary>Setting the category lists its covers in CoverGlyphFileNames.</summary>
		public int CurrentCategoryIndex
		{
			get { return _currentCategory; }
			set
			{
				_currentCategory = value;
				_covers.Clear();
				foreach (string theme in _themes.GetThemesWithCover(GetCategoryName(value)))
					_covers.Add(PhotoBookThemes.GetCover(theme));
			}
		}

		public string GetCategoryName(int index)
		{
			return _themes.GetCategoryName(index);
		}

		public int GetNumberOfThemesInCategory(string categoryName)
		{
			return _themes.GetThemesWithCover(categoryName).Length;
		}

		public string GetThemeNameInCategory(string categoryName, int themeIndex)
		{
			return System.IO.Path.GetFileName(_themes.GetThemesWithCover(categoryName)[themeIndex]);
		}

		public IList<string> CoverGlyphFileNames
		{
			get { return _covers; }
		}

		public override void HandleAction()
		{
			string[] themes = _themes.GetThemesWithCover(GetCategoryName(SelectedCategoryIndex));
			State["photobook-cover"] = PhotoBookThemes.GetCover(themes[SelectedThemeIndex]);
			base.HandleAction();
		}
	}
}
