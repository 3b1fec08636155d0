using System;
using System.Drawing;
using System.Windows.Forms;
using Velneto.RetailPlatform.Gui.WinForm;
using Velneto.RetailPlatform.Media;

namespace Velneto.PM.GUIComponents
{
	/// <summary>
	/// The order's figures on a screen, one row each (a label and its value): the most pictures
	/// selectable, the prints ordered, the prints remaining, the total pictures and the order total.
	/// Each row shows only when its Visible property is set; the shown rows stack from the top.
	/// </summary>
	public class OrderInformationFieldsXL : KioskUserControlBase
	{
		private const int RowHeight = 35;
		private readonly TransparentLabel[] _labels = new TransparentLabel[5];
		private readonly TransparentLabel[] _values = new TransparentLabel[5];
		private readonly bool[] _shown = new bool[5];

		public OrderInformationFieldsXL()
		{
			string[] keys = { "OrderInformation.MaxSelectable", "OrderInformation.PrintsOrdered",
				"OrderInformation.PrintsRemaining", "OrderInformation.TotalPictures", "OrderInformation.OrderTotal" };
			BackColor = Color.Transparent;
			for (int i = 0; i < 5; i++)
			{
				_labels[i] = new TransparentLabel();
				_labels[i].DatabaseKey = keys[i];
				_labels[i].Left = 0;
				_labels[i].Size = new Size(280, RowHeight);
				_labels[i].TextFontCategory = TextCategory.BodyText;
				_labels[i].Visible = false;
				_values[i] = new TransparentLabel();
				_values[i].TextUseParentText = true;
				_values[i].Left = 280;
				_values[i].Size = new Size(140, RowHeight);
				_values[i].TextAlign = ContentAlignment.TopRight;
				_values[i].TextFontCategory = TextCategory.BodyText;
				_values[i].Visible = false;
				Controls.Add(_labels[i]);
				Controls.Add(_values[i]);
			}
		}

		private void ShowRow(int row, bool visible)
		{
			_shown[row] = visible;
			_labels[row].Visible = visible;
			_values[row].Visible = visible;
			int y = 0;
			for (int i = 0; i < 5; i++)
			{
				_labels[i].Top = _values[i].Top = y;
				if (_shown[i])
					y += RowHeight;
			}
			Height = y;
		}

		/// <summary>The control is as high as its shown rows, so it covers nothing beneath the rest.</summary>
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			base.SetBoundsCore(x, y, width, Array.FindAll(_shown, s => s).Length * RowHeight, specified);
		}

		public string MaxSelectableLabelKey { get { return _labels[0].DatabaseKey; } set { _labels[0].DatabaseKey = value; } }
		public string MaxSelectable { get { return _values[0].Text; } set { _values[0].Text = value; } }
		public bool MaxSelectableVisible { get { return _shown[0]; } set { ShowRow(0, value); } }

		public string setPrintsOrderedLabel { set { _labels[1].DatabaseKey = value; } }
		public string PrintsOrdered { get { return _values[1].Text; } set { _values[1].Text = value; } }
		public bool PrintsOrderedVisible { get { return _shown[1]; } set { ShowRow(1, value); } }

		public string PrintsRemaining { get { return _values[2].Text; } set { _values[2].Text = value; } }
		public bool PrintsRemainingVisible { get { return _shown[2]; } set { ShowRow(2, value); } }

		public string setTotalPicturesLabel { set { _labels[3].DatabaseKey = value; } }
		public string TotalPictures { get { return _values[3].Text; } set { _values[3].Text = value; } }
		public bool TotalPicturesVisible { get { return _shown[3]; } set { ShowRow(3, value); } }

		public string OrderTotal { get { return _values[4].Text; } set { _values[4].Text = value; } }
		public bool OrderTotalVisible { get { return _shown[4]; } set { ShowRow(4, value); } }
	}
}
