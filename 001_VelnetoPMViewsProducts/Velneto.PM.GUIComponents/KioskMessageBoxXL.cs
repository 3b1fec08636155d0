/*
 * A borderless 600x300 form with no buttons, filled by a background panel that holds one centred
 * label; its three properties pass straight through to that label and panel, so setting them
 * changes the box at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Velneto.RetailPlatform.Gui.WinForm;

namespace Velneto.PM.GUIComponents
{
	/// <summary>
	/// A kiosk notice box without buttons (e.g. please wait): the text of MessageDatabaseKey in
	/// TextColor over the image of BackgroundDatabaseKey.
	/// </summary>
	public class KioskMessageBoxXL : Form
	{
		private readonly BorderPanel _background = new BorderPanel();
		private readonly TransparentLabel _message = new TransparentLabel();

		public KioskMessageBoxXL()
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			Size = new Size(600, 300);
			BackColor = Color.Black;
			_background.Dock = DockStyle.Fill;
			_message.Dock = DockStyle.Fill;
			_message.Name = "message";
			_message.TextAlign = ContentAlignment.MiddleCenter;
			// The label goes inside the panel, not on the form, so it is drawn over the panel's
			// image; both fill the form.
			_background.Controls.Add(_message);
			Controls.Add(_background);
		}

		/// <summary>
		/// Colours only the message label, not the form.
		/// </summary>
		public Color TextColor
		{
			get { return _message.ForeColor; }
			set { _message.ForeColor = value; }
		}

		public string MessageDatabaseKey
		{
			get { return _message.TextDatabaseKey; }
			set { _message.TextDatabaseKey = value; }
		}

		public string BackgroundDatabaseKey
		{
			get { return _background.DatabaseKey; }
			set { _background.DatabaseKey = value; }
		}
	}
}
