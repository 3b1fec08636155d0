using System;
using Microsoft.ApplicationBlocks.UIProcess;

namespace Velneto.PM.Views.Products
{
	public class FormKiosk3UpSelection
	{
		/// <summary>What the tile menu asks of its controller: the tiles, their layout and a touch on one.</summary>
		public interface IController
		{
			ViewChange ShouldShowForm();
			void EnteringForm();
			bool DoubleExists { get; }
			bool SingleExists { get; }
			int ProductCount();
			string LabelDatabaseKey(int index);
			string ButtonDatabaseKey(int index);
			string AnimationDatabaseKey(int index);
			string MTextDatabaseKey(int index);
			string MTextDetailDatabaseKey(int index);
			void SetMenuItem(string buttonDatabaseKey);
			void GoNavigate();
		}
	}

	/// <summary>One tile of the tile menu.</summary>
	public interface IScreenQuadControl
	{
		bool ShowQuadrant(string text, string button, string animation, string mText, string mTextDetail);
		void HideQuadrant();
	}

	/// <summary>
	/// The tile menu: its items are the view's NavValues, LabelKeys and ButtonKeys, as on the
	/// 12-button menu, with AnimationKeys, MTextKeys and MTextDetailKeys beside them. An item
	/// with a marketing text is a double tile; the doubles come first. A touched tile is found by
	/// its button key and navigates with its navigate value.
	/// </summary>
	public class FormKiosk3UpSelectionController : Form12ButtonsController, FormKiosk3UpSelection.IController
	{
		private string[] _animationKeys, _mTextKeys, _mTextDetailKeys;
		private int _menuItem = -1;

		public FormKiosk3UpSelectionController(Navigator navigator) : base(navigator)
		{
		}

		public ViewChange ShouldShowForm()
		{
			return ViewChange.Show;
		}

		public new void EnteringForm()
		{
			base.EnteringForm();
			_animationKeys = Keys("AnimationKeys");
			_mTextKeys = Keys("MTextKeys");
			_mTextDetailKeys = Keys("MTextDetailKeys");
		}

		// One key an item; an attribute that is missing or shorter gives empty keys.
		private string[] Keys(string attribute)
		{
			string[] keys = new string[ButtonCount];
			string[] given = Navigator.GetAttribute(attribute, "").Split(',');
			for (int i = 0; i < keys.Length; i++)
				keys[i] = i < given.Length ? given[i] : "";
			return keys;
		}

		public bool DoubleExists
		{
			get { return Array.Exists(_mTextKeys, k => k.Length > 0); }
		}

		public bool SingleExists
		{
			get { return Array.Exists(_mTextKeys, k => k.Length == 0); }
		}

		public int ProductCount()
		{
			return ButtonCount;
		}

		public string AnimationDatabaseKey(int index)
		{
			return _animationKeys[index];
		}

		public string MTextDatabaseKey(int index)
		{
			return _mTextKeys[index];
		}

		public string MTextDetailDatabaseKey(int index)
		{
			return _mTextDetailKeys[index];
		}

		public void SetMenuItem(string buttonDatabaseKey)
		{
			_menuItem = -1;
			for (int i = 0; i < ButtonCount && _menuItem < 0; i++)
				if (ButtonDatabaseKey(i) == buttonDatabaseKey)
					_menuItem = i;
		}

		public void GoNavigate()
		{
			ButtonSelected(_menuItem);
		}
	}
}
