using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.ApplicationBlocks.UIProcess;

namespace Velneto.PM.Views.Products
{
	/// <summary>A creative's thumbnail is ready: its index in the tab and its image (null when it could not be rendered).</summary>
	public delegate void ThumbNailReadyHandler(int index, Image img);

	public class FormCreatives
	{
		/// <summary>
		/// What the creatives screen asks of its controller: the tabs, the creatives of a tab and
		/// their thumbnails, and the choice of one.
		/// </summary>
		public interface IController
		{
			string MediaState { set; }
			void EnteringForm();
			int NumberOfTabs();
			string NameOfTabs(int index);
			bool IsDuplexGreeting();
			event ThumbNailReadyHandler ThumbnailReady;
			int ActiveTab { set; }
			int NumberOfCreativesInTab(int tab);
			string GetCreativeID(int tab, int index);
			string GetProductID(int tab, int index);
			void PageChanged(int newPageNumber);
			void HandleAction(int tab, int index);
		}
	}

	/// <summary>
	/// The creatives (e.g. borders) of the view's creatives file, one line each: tab (text key),
	/// creative (text key), product and art file. The tabs are the tab column's values; the chosen
	/// creative and its product are stored in the task state (CURRENTCREATIVEID, CURRENTPRODUCTID)
	/// and the task goes on with "action". The view's attribute DuplexGreeting ("true") makes them
	/// duplex greeting cards.
	/// </summary>
	public class FormCreativesController : CreativesControllerBase, FormCreatives.IController
	{
		private List<string[]> _rows = new List<string[]>();
		private List<string> _tabs = new List<string>();

		public FormCreativesController(Navigator navigator) : base(navigator)
		{
		}

		public event ThumbNailReadyHandler ThumbnailReady;

		public string MediaState { get; set; }

		public void EnteringForm()
		{
			_rows = ReadCreatives();
			_tabs = Names(_rows, 0);
		}

		public int NumberOfTabs()
		{
			return _tabs.Count;
		}

		public string NameOfTabs(int index)
		{
			return _tabs[index];
		}

		public bool IsDuplexGreeting()
		{
			return Navigator.GetAttribute("DuplexGreeting", "") == "true";
		}

		/// <summary>Renders the tab's creatives, from its first page.</summary>
		public int ActiveTab
		{
			set
			{
				List<KeyValuePair<string, string>> creatives = new List<KeyValuePair<string, string>>();
				foreach (string[] row in Creatives(value))
					creatives.Add(new KeyValuePair<string, string>(row[1], row[3]));
				RenderCreatives(creatives);
			}
		}

		private List<string[]> Creatives(int tab)
		{
			// No tabs: the one tab the screen shows is empty.
			return tab < _tabs.Count ? _rows.FindAll(row => row[0] == _tabs[tab]) : new List<string[]>();
		}

		public int NumberOfCreativesInTab(int tab)
		{
			return Creatives(tab).Count;
		}

		public string GetCreativeID(int tab, int index)
		{
			return Creatives(tab)[index][1];
		}

		public string GetProductID(int tab, int index)
		{
			return Creatives(tab)[index][2];
		}

		public void HandleAction(int tab, int index)
		{
			StopCaching();
			State["CURRENTCREATIVEID"] = GetCreativeID(tab, index);
			State["CURRENTPRODUCTID"] = GetProductID(tab, index);
			HandleAction();
		}

		protected override void RaiseThumbnailReady(int index, Image img)
		{
			ThumbNailReadyHandler handler = ThumbnailReady;
			if (handler != null)
				handler(index, img);
		}
	}
}
