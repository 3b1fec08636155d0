using System;
using System.Drawing;
using Microsoft.ApplicationBlocks.UIProcess;
using Velneto.RetailPlatform.Imaging;
using Velneto.RetailPlatform.Imaging.ImageObjects;

namespace Velneto.PM.Views.Products
{
	/// <summary>The colour style of a photo book made of the customer's own pictures.</summary>
	public enum MyPicturesThemeChoice
	{
		Unknown,
		SoftColor,
		Sepia,
		BlackWhite
	}

	public class FormSelectTheme
	{
		/// <summary>A theme page's preview: index is theme * MaxThumbsPerTheme + page.</summary>
		public delegate void ThumbNailReadyHandler(int index, Image img);

		/// <summary>
		/// What the theme screen asks of its controller: the categories and their themes, the
		/// previews of the themes' pages, and the chosen theme or My Pictures colour style.
		/// </summary>
		public interface IController
		{
			int MaxThumbsPerPage { set; }
			int MaxThumbsPerTheme { get; set; }
			int MaxThemesPerPage { set; }
			void EnteringForm();
			int NumberOfCategories { get; }
			event ThumbNailReadyHandler ThumbnailReady;
			int CurrentCategoryIndex { get; set; }
			int SelectedCategoryIndex { get; set; }
			int SelectedThemeIndex { get; set; }
			MyPicturesThemeChoice MyPicturesTheme { get; set; }
			void StopCaching();
			string GetCategoryName(int index);
			int GetNumberOfThemesInCategory(string categoryName);
			string GetThemeNameInCategory(string categoryName, int themeIndex);
			int GetNumberOfBackgroundsForTheme(string categoryName, int themeIndex);
			void PageChanged(int pageIndex);
		}
	}

	/// <summary>
	/// The photo-book theme screen's controller over the shipped themes (PhotoBookThemes). The
	/// current category's page previews are its themes' backgrounds, rendered in the background
	/// a page at a time, each category by a cache of its own. Done stores the chosen theme's folder in the task state as
	/// "photobook-theme", or the My Pictures colour style as "mypictures-theme", and goes on.
	/// </summary>
	public class FormSelectThemeController : KioskFormController, FormSelectTheme.IController
	{
		private const uint ThumbnailSize = 155;

		private readonly PhotoBookThemes _themes = new PhotoBookThemes();
		private ThumbnailCache _cache;
		private int _currentCategory = -1;
		private int _currentPage;
		private int _maxThumbsPerPage = 24;
		private int _maxThumbsPerTheme = 6;

		public FormSelectThemeController(Navigator navigator) : base(navigator)
		{
			SelectedCategoryIndex = -1;
			SelectedThemeIndex = -1;
		}

		public event FormSelectTheme.ThumbNailReadyHandler ThumbnailReady;

		public int MaxThumbsPerPage
		{
			set { _maxThumbsPerPage = value; }
		}

		public int MaxThumbsPerTheme
		{
			get { return _maxThumbsPerTheme; }
			set { _maxThumbsPerTheme = value; }
		}

		public int MaxThemesPerPage { get; set; }

		public int SelectedCategoryIndex { get; set; }

		public int SelectedThemeIndex { get; set; }

		public MyPicturesThemeChoice MyPicturesTheme { get; set; }

		public void EnteringForm()
		{
		}

		public int NumberOfCategories
		{
			get { return _themes.CategoryCount; }
		}

		/// <summary>A new category (or My Pictures, past the last one) drops the old one's previews.</summary>
		public int CurrentCategoryIndex
		{
			get { return _currentCategory; }
			set
			{
				if (value == _currentCategory)
					return;
				if (_cache != null)
					_cache.Dispose();
				_currentCategory = value;
				string[] themes = value < NumberOfCategories ? _themes.GetThemes(GetCategoryName(value)) : new string[0];
				_cache = new ThumbnailCache(new ThemePreviews(themes, _maxThumbsPerTheme), ThumbnailSize, _maxThumbsPerPage, 1, 1, 0, 1);
				_cache.OnImageReady += Cache_OnImageReady;
			}
		}

		public string GetCategoryName(int index)
		{
			return _themes.GetCategoryName(index);
		}

		public int GetNumberOfThemesInCategory(string categoryName)
		{
			return _themes.GetThemes(categoryName).Length;
		}

		public string GetThemeNameInCategory(string categoryName, int themeIndex)
		{
			return System.IO.Path.GetFileName(_themes.GetThemes(categoryName)[themeIndex]);
		}

		public int GetNumberOfBackgroundsForTheme(string categoryName, int themeIndex)
		{
			return PhotoBookThemes.GetBackgrounds(_themes.GetThemes(categoryName)[themeIndex]).Length;
		}

		public void PageChanged(int pageIndex)
		{
			_currentPage = pageIndex;
			if (_cache.IsCaching)
			{
				_cache.CurrentPage = pageIndex;
			}
			else
			{
				_cache.SetPageSize(_maxThumbsPerPage, 1, 1, pageIndex);
				_cache.StartCaching();
			}
		}

		public void StopCaching()
		{
			if (_cache != null && _cache.IsCaching)
				_cache.StopCaching();
		}

		private void Cache_OnImageReady(int pageIndex, int imageIndexWithinPage, int imageIndexOverall, Image img)
		{
			// Previews of a page no longer shown wait in the cache for the page's return. The screen
			// gets copies, as the cache disposes its images when they leave it.
			if (img != null && pageIndex == _currentPage && ThumbnailReady != null)
				ThumbnailReady(imageIndexOverall, new Bitmap(img));
		}

		public override void HandleAction()
		{
			State.Remove("photobook-theme");
			State["mypictures-theme"] = MyPicturesTheme;
			if (MyPicturesTheme == MyPicturesThemeChoice.Unknown)
				State["photobook-theme"] = _themes.GetThemes(GetCategoryName(SelectedCategoryIndex))[SelectedThemeIndex];
			base.HandleAction();
		}

		/// <summary>The page previews of a category's themes: MaxThumbsPerTheme slots a theme.</summary>
		private class ThemePreviews : ThumbnailCache.ISupplyRenderables
		{
			private readonly string[] _themes;
			private readonly int _perTheme;

			public ThemePreviews(string[] themes, int perTheme)
			{
				_themes = themes;
				_perTheme = perTheme;
			}

			public int Count
			{
				get { return _themes.Length * _perTheme; }
			}

			/// <summary>A theme page's background, or nothing past the theme's last background.</summary>
			public IRenderable GetRenderableImage(int index)
			{
				string[] backgrounds = PhotoBookThemes.GetBackgrounds(_themes[index / _perTheme]);
				int page = index % _perTheme;
				return page < backgrounds.Length ? new ImageEdits(new FileImageSource(backgrounds[page], "KioskFile")) : null;
			}
		}
	}
}
