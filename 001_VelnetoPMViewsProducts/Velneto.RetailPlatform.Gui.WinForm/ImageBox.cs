using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Velneto.RetailPlatform.Media;

namespace Velneto.RetailPlatform.Gui.WinForm
{
	/// <summary>
	/// Shows the image of its key, or of an image file, laid out by BackgroundImageLayout
	/// (stretched unless set).
	/// </summary>
	public class ImageBox : Control, IAutomatedTestingSupport
	{
		private string _databaseKey;
		private BorderStyle _borderStyle;

		public ImageBox()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			BackgroundImageLayout = ImageLayout.Stretch;
		}

		public string IdentifierForControl { get; set; }
		public bool StaticContentControl { get; set; }

		public string DatabaseKey
		{
			get { return _databaseKey; }
			set
			{
				_databaseKey = value;
				SetImage(MediaSupport.Instance.GetImage(value));
			}
		}

		/// <summary>
		/// Shows the image in this file; a missing file shows nothing.
		/// </summary>
		public string ImageFilePath
		{
			set
			{
				Image image = null;
				if (File.Exists(value))
					using (Image file = Image.FromFile(value))
						image = new Bitmap(file);
				SetImage(image);
			}
		}

		public Image Image
		{
			get { return BackgroundImage; }
		}

		public BorderStyle BorderStyle
		{
			get { return _borderStyle; }
			set { _borderStyle = value; Invalidate(); }
		}

		protected void SetImage(Image image)
		{
			BackgroundImage = image;
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (_borderStyle != BorderStyle.None)
				ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, _borderStyle == BorderStyle.Fixed3D ? Border3DStyle.Sunken : Border3DStyle.Flat);
			base.OnPaint(e);
		}
	}
}
