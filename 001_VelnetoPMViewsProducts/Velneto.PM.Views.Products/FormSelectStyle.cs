using System;
using System.Collections;
using System.Drawing;

namespace Velneto.PM.Views.Products
{
	/// <summary>A thumbnail of the creative (or, for duplex, creative half) at index is ready.</summary>
	public delegate void FSSThumbNailReadyHandler(int index, Image img);

	public class FormSelectStyle
	{
		/// <summary>
		/// What the style and month screens ask of their controller: the creatives (or creative
		/// sets) and their thumbnails page by page, the choice, and in review the order's quantity
		/// and total.
		/// </summary>
		public interface IController
		{
			void EnteringForm();
			string ImageHoleCount { get; set; }
			string AdditionalSetInfo { get; set; }
			string RetainSelection { get; set; }
			string MediaState { set; }
			void HaveSets();
			bool HaveDuplex { get; }
			void ThumbsPerPage(int thumbsPerPage);
			int ThumbnailSize { get; set; }
			void ReviewMode();
			event FSSThumbNailReadyHandler ThumbnailReady;
			ArrayList CreativeSetSelectionList { get; set; }
			/// <summary>The creatives of a list; -1 gives the number of lists.</summary>
			int NumberOfCreatives(int whichList);
			int NumberOfSelectedCreatives(int whichList);
			string GetCreativeID(int whichList, int index);
			string GetProductID(int whichList, int index);
			void PageChanged(int newPageNumber);
			void GoPreview(int index);
			void StopCaching();
			void HandleAction(int index, bool changed);
			int MaximumPrintCount { get; }
			int PrintsOrdered { get; }
			void UpdateQuantity(int qty);
			string FormattedOrderTotal { get; }
		}
	}
}
