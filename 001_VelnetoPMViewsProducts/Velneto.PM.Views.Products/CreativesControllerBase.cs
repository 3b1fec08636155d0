using System;
using System.Collections.Generic;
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
	/// <summary>
	/// Base of the creative screens' controllers. The creatives ship as a tab-separated file beside
	/// the program, named by the view's attribute "Creatives" (one creative a line, lines starting
	/// with # are comments). The creatives on show are rendered with the customer's picture, the
	/// first picture in the folder the settings name (Kiosk\PictureFolder), by a ThumbnailCache
	/// that renders the current page first, then the pages beside it.
	/// </summary>
	public abstract class CreativesControllerBase : KioskFormController
	{
		private const int ThumbsPerPage = 6;
		private const uint ThumbSize = 320;

		private ThumbnailCache _cache;
		private string _picture;

		protected CreativesControllerBase(Navigator navigator) : base(navigator)
		{
		}

		/// <summary>The rows of the view's creatives file.</summary>
		protected List<string[]> ReadCreatives()
		{
			string[] pictures = PerpetualCalendars.CustomerPictures();
			_picture = pictures.Length == 0 ? null : pictures[0];
			List<string[]> rows = new List<string[]>();
			foreach (string line in File.ReadAllLines(PathAccessor.Qualify(Navigator.GetAttribute("Creatives", ""))))
			{
				if (line.Trim().Length > 0 && !line.StartsWith("#"))
					rows.Add(line.Split('\t'));
			}
			return rows;
		}

		/// <summary>The distinct values of a column, in the order they first come.</summary>
		protected static List<string> Names(List<string[]> rows, int column)
		{
			List<string> names = new List<string>();
			foreach (string[] row in rows)
			{
				if (!names.Contains(row[column]))
					names.Add(row[column]);
			}
			return names;
		}

		/// <summary>
		/// Starts rendering the given creatives (each the text key of its caption and its art file)
		/// from page 0; the earlier ones stop.
		/// </summary>
		protected void RenderCreatives(List<KeyValuePair<string, string>> creatives)
		{
			StopCaching();
			ThumbnailCache cache = new ThumbnailCache(new Renderables(creatives, _picture), ThumbSize, ThumbsPerPage, 1, 1, 0, 1);
			cache.OnImageReady += delegate(int page, int withinPage, int overall, Image img)
			{
				// Images still on their way from an earlier set are dropped. The screen gets a copy:
				// the cache disposes its images of pages that leave its window.
				if (cache != _cache)
					return;
				Image copy;
				try
				{
					copy = img == null ? null : new Bitmap(img);
				}
				catch (ArgumentException)
				{
					// Disposed meanwhile: its page has gone by.
					return;
				}
				RaiseThumbnailReady(overall, copy);
			};
			_cache = cache;
			cache.StartCaching();
		}

		protected abstract void RaiseThumbnailReady(int index, Image img);

		public void PageChanged(int newPageNumber)
		{
			if (_cache != null)
				_cache.CurrentPage = newPageNumber;
		}

		protected void StopCaching()
		{
			if (_cache != null)
				_cache.StopCaching();
			_cache = null;
		}

		public override void HandlePrevious()
		{
			StopCaching();
			base.HandlePrevious();
		}

		public override bool HandleStartOver()
		{
			StopCaching();
			return base.HandleStartOver();
		}

		private class Renderables : ThumbnailCache.ISupplyRenderables
		{
			private readonly List<KeyValuePair<string, string>> _creatives;
			private readonly string _picture;

			public Renderables(List<KeyValuePair<string, string>> creatives, string picture)
			{
				_creatives = creatives;
				_picture = picture;
			}

			public int Count
			{
				get { return _creatives.Count; }
			}

			/// <summary>A creative whose art is not there cannot be rendered: it has no image.</summary>
			public IRenderable GetRenderableImage(int index)
			{
				string art = PathAccessor.Qualify(_creatives[index].Value);
				if (!File.Exists(art))
					return null;
				return new TemplatePreviewSupplier(new Creative(art, _picture, _creatives[index].Key), MediaSupport.Instance.CurrentLanguage);
			}
		}

		/// <summary>What the renderer draws of a creative: its art with the customer's picture and its caption.</summary>
		private class Creative : IProductInfo
		{
			private readonly string _captionKey;

			public Creative(string art, string picture, string captionKey)
			{
				ArtFileName = art;
				PictureFileName = picture;
				_captionKey = captionKey;
			}

			public string ArtFileName { get; private set; }

			public string PictureFileName { get; private set; }

			public string GetCaption(string language)
			{
				return MediaSupport.Instance.GetTextString(_captionKey);
			}
		}
	}
}
