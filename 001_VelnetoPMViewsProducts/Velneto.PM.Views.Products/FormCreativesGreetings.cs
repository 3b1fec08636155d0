using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;

namespace Velneto.PM.Views.Products
{
	/// <summary>The greeting screen's data for the controller's current state is ready (raised on the UI thread).</summary>
	public delegate void GreetingsDataReadyHandler();

	/// <summary>A greeting thumbnail is ready: its index in the tab and its image (null when it could not be rendered).</summary>
	public delegate void ThumbNailReadyHandler_Greetings(int index, Image img);

	public class FormCreativesGreetings
	{
		/// <summary>
		/// What the greeting-card screen asks of its controller: the category tabs with their
		/// themes, then the detail tabs of a theme with its designs, their thumbnails, and the
		/// choice of a design.
		/// </summary>
		public interface IController
		{
			event GreetingsDataReadyHandler GreetingsDataReady;
			event ThumbNailReadyHandler_Greetings ThumbnailReady;
			void EnteringForm();
			FormCreativesGreetingsController.GreetingsState GetCurrentState();
			int NumberOfTabs();
			string NameOfTabs(int absTabIndex);
			void GetTabData();
			void GetDetailTabsDefinition(int cellIndex);
			int CurrentThemePage { get; set; }
			int CurrentDetailPage { get; set; }
			int CurrentThemeTab { get; set; }
			int CurrentDetailTab { get; set; }
			int CurrentThemeTabPage { get; set; }
			int CurrentDetailTabPage { set; }
			int ActiveTab { set; }
			bool IsDetailScreen();
			bool AcceptTab();
			bool ShouldUnhook();
			string NavTabCategoryChoice { set; }
			string NavTabDetailChoice { set; }
			string NavTabCategoryName { set; }
			string NavTabDetailName { set; }
			void HandleAction(int tab, int index);
			int NumberOfCreativesInTab(int tab);
			string GetCreativeID(int tab, int index);
			string GetProductID(int tab, int index);
			void PageChanged(int page);
		}
	}

	/// <summary>
	/// The greeting cards of the view's creatives file, one design a line: category, theme, detail
	/// tab, design (all text keys), product and art file. The screen goes through the states:
	/// Category (the category tabs are set up), Theme (the themes of the active category, each
	/// shown as its first design), DetailsBegin (a theme was chosen: its detail tabs are set up)
	/// and Detail (the designs of the active detail tab). Each step is announced by
	/// GreetingsDataReady; Previous on the detail level goes back to the themes. The chosen design
	/// and its product are stored in the task state (CURRENTCREATIVEID, CURRENTPRODUCTID), as are
	/// the NavTab* names, and the task goes on with "action".
	/// </summary>
	public class FormCreativesGreetingsController : CreativesControllerBase, FormCreativesGreetings.IController
	{
		public enum GreetingsState
		{
			Category,
			Theme,
			DetailsBegin,
			Detail
		}

		private const int ThemeColumn = 1, DesignColumn = 3, ProductColumn = 4, ArtColumn = 5;

		private List<string[]> _rows = new List<string[]>();
		private List<string> _tabs = new List<string>();
		private GreetingsState _state;
		private int _activeTab;
		private string _category;
		private string _theme;
		private Control _view;

		public FormCreativesGreetingsController(Navigator navigator) : base(navigator)
		{
		}

		public event GreetingsDataReadyHandler GreetingsDataReady;

		public event ThumbNailReadyHandler_Greetings ThumbnailReady;

		public int CurrentThemePage { get; set; }
		public int CurrentDetailPage { get; set; }
		public int CurrentThemeTab { get; set; }
		public int CurrentDetailTab { get; set; }
		public int CurrentThemeTabPage { get; set; }
		public int CurrentDetailTabPage { get; set; }

		public string NavTabCategoryChoice { set { State["NavTabCategoryChoice"] = value; } }
		public string NavTabDetailChoice { set { State["NavTabDetailChoice"] = value; } }
		public string NavTabCategoryName { set { State["NavTabCategoryName"] = value; } }
		public string NavTabDetailName { set { State["NavTabDetailName"] = value; } }

		public int ActiveTab
		{
			set { _activeTab = value; }
		}

		/// <summary>Starts on the category tabs, from the first tab and page.</summary>
		public void EnteringForm()
		{
			_view = Navigator.CurrentForm;
			_rows = ReadCreatives();
			CurrentThemePage = CurrentDetailPage = CurrentThemeTab = CurrentDetailTab = CurrentThemeTabPage = CurrentDetailTabPage = 0;
			ShowCategories();
		}

		private void ShowCategories()
		{
			StopCaching();
			_state = GreetingsState.Category;
			_tabs = Names(_rows, 0);
			RaiseGreetingsDataReady();
		}

		public GreetingsState GetCurrentState()
		{
			return _state;
		}

		public bool IsDetailScreen()
		{
			return _state == GreetingsState.DetailsBegin || _state == GreetingsState.Detail;
		}

		/// <summary>A tab is taken only once its level is set up.</summary>
		public bool AcceptTab()
		{
			return _state == GreetingsState.Theme || _state == GreetingsState.Detail;
		}

		/// <summary>Previous leaves the screen from the themes; from the designs it goes back to the themes.</summary>
		public bool ShouldUnhook()
		{
			return !IsDetailScreen();
		}

		public int NumberOfTabs()
		{
			return _tabs.Count;
		}

		public string NameOfTabs(int absTabIndex)
		{
			return _tabs[absTabIndex];
		}

		/// <summary>Renders the themes of the active category, or the designs of the active detail tab.</summary>
		public void GetTabData()
		{
			if (IsDetailScreen())
				_state = GreetingsState.Detail;
			else
			{
				_state = GreetingsState.Theme;
				_category = _tabs[_activeTab];
			}
			List<KeyValuePair<string, string>> creatives = new List<KeyValuePair<string, string>>();
			foreach (string[] row in Creatives(_activeTab))
				creatives.Add(new KeyValuePair<string, string>(row[CaptionColumn], row[ArtColumn]));
			RenderCreatives(creatives);
			RaiseGreetingsDataReady();
		}

		/// <summary>The theme at the cell of the active category is chosen: its detail tabs follow.</summary>
		public void GetDetailTabsDefinition(int cellIndex)
		{
			StopCaching();
			_theme = Creatives(_activeTab)[cellIndex][ThemeColumn];
			_state = GreetingsState.DetailsBegin;
			_tabs = Names(_rows.FindAll(row => row[0] == _category && row[ThemeColumn] == _theme), 2);
			CurrentDetailTab = CurrentDetailTabPage = 0;
			RaiseGreetingsDataReady();
		}

		/// <summary>
		/// On the theme level the themes of the category tab, each as its first design; on the
		/// detail level the designs of the detail tab.
		/// </summary>
		private List<string[]> Creatives(int tab)
		{
			if (IsDetailScreen())
				return _rows.FindAll(row => row[0] == _category && row[ThemeColumn] == _theme && row[2] == _tabs[tab]);
			List<string[]> themes = new List<string[]>();
			foreach (string[] row in _rows)
			{
				if (row[0] == _tabs[tab] && !themes.Exists(theme => theme[ThemeColumn] == row[ThemeColumn]))
					themes.Add(row);
			}
			return themes;
		}

		private int CaptionColumn
		{
			get { return IsDetailScreen() ? DesignColumn : ThemeColumn; }
		}

		public int NumberOfCreativesInTab(int tab)
		{
			return Creatives(tab).Count;
		}

		public string GetCreativeID(int tab, int index)
		{
			return Creatives(tab)[index][CaptionColumn];
		}

		public string GetProductID(int tab, int index)
		{
			return Creatives(tab)[index][ProductColumn];
		}

		public void HandleAction(int tab, int index)
		{
			StopCaching();
			State["CURRENTCREATIVEID"] = GetCreativeID(tab, index);
			State["CURRENTPRODUCTID"] = GetProductID(tab, index);
			HandleAction();
		}

		public override void HandlePrevious()
		{
			if (IsDetailScreen())
				ShowCategories();
			else
				base.HandlePrevious();
		}

		private void RaiseGreetingsDataReady()
		{
			// The screen handles it on its own thread, after the call that asked for the data.
			_view.BeginInvoke(new MethodInvoker(delegate
			{
				GreetingsDataReadyHandler handler = GreetingsDataReady;
				if (handler != null)
					handler();
			}));
		}

		protected override void RaiseThumbnailReady(int index, Image img)
		{
			ThumbNailReadyHandler_Greetings handler = ThumbnailReady;
			if (handler != null)
				handler(index, img);
		}
	}
}
