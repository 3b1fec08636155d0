/*
 * Shows one tab as a background panel whose image key depends on the selected mode, with a label
 * docked over it. A click on either the panel or the label is passed on as a single event from the
 * tab.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Velneto.RetailPlatform.Gui.WinForm;
using Velneto.RetailPlatform.Media;

namespace Velneto.PM.Views.Products
{
	/// <summary>
	/// One category tab: the image of RegularBackgroundDatabaseKey, or of
	/// SelectedBackgroundDatabaseKey in selected mode, with the tab's label over it. The label is
	/// the text of CreativeTabDatabaseKey, or TabLabelText. A touch anywhere raises TabClicked.
	/// </summary>
	public class CreativeTabXL : KioskUserControlBase
	{
		private readonly BorderPanel _background = new BorderPanel();
		private readonly TransparentLabel _label = new TransparentLabel();
		private string _regularBackgroundDatabaseKey;
		private string _selectedBackgroundDatabaseKey;
		private bool _selectedMode;

		public CreativeTabXL()
		{
			_background.Dock = DockStyle.Fill;
			_label.Dock = DockStyle.Fill;
			_label.TextAlign = ContentAlignment.MiddleCenter;
			_label.TextUseParentText = true;
			_label.TextFontCategory = TextCategory.Button;
			_label.ForeColor = Color.White;
			_background.Controls.Add(_label);
			Controls.Add(_background);
			// The label fills the panel, so most touches land on it; both children are hooked so
			// that a touch anywhere on the tab reaches Tab_Click.
			_background.Click += new EventHandler(Tab_Click);
			_label.Click += new EventHandler(Tab_Click);
		}

		public event EventHandler TabClicked;

		public string CreativeTabDatabaseKey
		{
			get { return _label.TextDatabaseKey; }
			set { _label.TextDatabaseKey = value; }
		}

		public string TabLabelText
		{
			set { _label.Text = value; }
		}

		public string RegularBackgroundDatabaseKey
		{
			get { return _regularBackgroundDatabaseKey; }
			// Each key or mode setter recomputes the shown key, so the keys and the mode may be
			// set in any order.
			set { _regularBackgroundDatabaseKey = value; ShowBackground(); }
		}

		public string SelectedBackgroundDatabaseKey
		{
			get { return _selectedBackgroundDatabaseKey; }
			set { _selectedBackgroundDatabaseKey = value; ShowBackground(); }
		}

		public bool SelectedMode
		{
			set { _selectedMode = value; ShowBackground(); }
		}

		private void ShowBackground()
		{
			_background.DatabaseKey = _selectedMode ? _selectedBackgroundDatabaseKey : _regularBackgroundDatabaseKey;
		}

		private void Tab_Click(object sender, EventArgs e)
		{
			// The tab itself, not the child that was touched, is passed as the sender.
			if (TabClicked != null)
				TabClicked(this, e);
		}
	}
}
