using System;
using System.Drawing;
using System.IO;
using Microsoft.ApplicationBlocks.UIProcess;
using Velneto.PM.AppObjects;
using Velneto.RetailPlatform.Config;
using Velneto.RetailPlatform.Imaging;
using Velneto.RetailPlatform.Media;
using Velneto.RetailPlatform.ShoppingCart;

namespace Velneto.PM.Views.Products
{
	public class FormSelectAutoCollageBackground
	{
		/// <summary>A background's preview: index is the background's index.</summary>
		public delegate void ThumbNailReadyHandler(int index, Image img);

		/// <summary>
		/// What the auto-collage background screen asks of its controller: the backgrounds, their
		/// previews as they are rendered, and what a touch on one does.
		/// </summary>
		public interface IController
		{
			string MediaState { set; }
			void EnteringForm();
			event ThumbNailReadyHandler ThumbnailReady;
			int NumberOfCreatives();
			void PageChanged(int newPageNumber);
			void HandleAction(int index);
			ViewChange ShouldShowForm();
		}
	}

	/// <summary>
	/// The auto-collage background screen's controller: the backgrounds are the .png files of the
	/// folder Backgrounds beside the program, in name order, each previewed with one of the
	/// customer's pictures in it (the pictures of the folder the setting Kiosk\PictureFolder
	/// names, Pictures beside the program without it). A touch stores the background's file in
	/// the task state as "autocollage-background" and goes on.
	/// </summary>
	public class FormSelectAutoCollageBackgroundController : KioskFormController, FormSelectAutoCollageBackground.IController
	{
		public const string FolderName = "Backgrounds";
		private const int ThumbsPerPage = 6;
		private const uint ThumbnailSize = 263;

		private string[] _backgrounds = new string[0];
		private ThumbnailCache _cache;
		private int _currentPage;

		public FormSelectAutoCollageBackgroundController(Navigator navigator) : base(navigator)
		{
		}

		public event FormSelectAutoCollageBackground.ThumbNailReadyHandler ThumbnailReady;

		public string MediaState { get; set; }

		public ViewChange ShouldShowForm()
		{
			return ViewChange.Default;
		}

		/// <summary>Reads the backgrounds and the customer's pictures afresh and renders anew.</summary>
		public void EnteringForm()
		{
			if (_cache != null)
				_cache.Dispose();
			_backgrounds = Files(PathAccessor.Qualify(FolderName), "*.png");
			_cache = new ThumbnailCache(new Collages(_backgrounds, PerpetualCalendars.CustomerPictures()), ThumbnailSize, ThumbsPerPage, 1, 1, 0, 1);
			_cache.OnImageReady += Cache_OnImageReady;
		}

		private static string[] Files(string folder, string pattern)
		{
			if (!Directory.Exists(folder))
				return new string[0];
			string[] files = Directory.GetFiles(folder, pattern);
			Array.Sort(files, StringComparer.Ordinal);
			return files;
		}

		public int NumberOfCreatives()
		{
			return _backgrounds.Length;
		}

		public void PageChanged(int newPageNumber)
		{
			_currentPage = newPageNumber;
			if (_cache.IsCaching)
			{
				_cache.CurrentPage = newPageNumber;
			}
			else if (_backgrounds.Length > 0)
			{
				_cache.SetPageSize(ThumbsPerPage, 1, 1, newPageNumber);
				_cache.StartCaching();
			}
		}

		private void Cache_OnImageReady(int pageIndex, int imageIndexWithinPage, int imageIndexOverall, Image img)
		{
			// The screen gets copies, as the cache disposes its images when they leave it.
			if (img != null && pageIndex == _currentPage && ThumbnailReady != null)
				ThumbnailReady(imageIndexOverall, new Bitmap(img));
		}

		public void HandleAction(int index)
		{
			_cache.StopCaching();
			State["autocollage-background"] = _backgrounds[index];
			HandleAction();
		}

		/// <summary>The backgrounds, each with one of the customer's pictures in it, in turn.</summary>
		private class Collages : ThumbnailCache.ISupplyRenderables
		{
			private readonly string[] _backgrounds;
			private readonly string[] _pictures;

			public Collages(string[] backgrounds, string[] pictures)
			{
				_backgrounds = backgrounds;
				_pictures = pictures;
			}

			public int Count
			{
				get { return _backgrounds.Length; }
			}

			public IRenderable GetRenderableImage(int index)
			{
				string picture = _pictures.Length == 0 ? null : _pictures[index % _pictures.Length];
				return new TemplatePreviewSupplier(new Collage(_backgrounds[index], picture), MediaSupport.Instance.CurrentLanguage);
			}
		}

		/// <summary>A collage on a background: the background's art, a picture and the background's name.</summary>
		private class Collage : IProductInfo
		{
			private readonly string _background;
			private readonly string _picture;

			public Collage(string background, string picture)
			{
				_background = background;
				_picture = picture;
			}

			public string ArtFileName
			{
				get { return _background; }
			}

			public string PictureFileName
			{
				get { return _picture; }
			}

			public string GetCaption(string language)
			{
				return MediaSupport.Instance.GetTextString(Path.GetFileNameWithoutExtension(_background));
			}
		}
	}
}
