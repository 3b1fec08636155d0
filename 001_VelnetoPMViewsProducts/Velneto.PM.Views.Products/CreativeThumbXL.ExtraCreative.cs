using System;
using System.Drawing;
using System.Windows.Forms;
using Velneto.RetailPlatform.Media;
using Velneto.RetailPlatform.Gui.WinForm;

namespace Velneto.PM.Views.Products
{
	/// <summary>
	/// Summary description for CreativeThumbXL.
	/// </summary>
	public partial class CreativeThumbXL : KioskUserControlBase
	{
		public bool ExtraCreativePresent
		{
			get 
			{  
				return _extraCreativePresent;
			}
			set 
			{
				// The flag is cleared first and only set again on the true path, so it never stays
				// true after a false assignment.
				_extraCreativePresent = false;
				System.Drawing.Font oldFont = creativeLabel.Font, newFont;
                if (value == true)
				{
					// The override inspects the current label text, so the creative's name must
					// already be on the label before this is set to true.
					CreativeLabelOverride();
					this.additionalInfo.Visible = true;
					// These font and location values mirror the designer defaults restored in the
					// else branch; change both together.
					creativeLabel.Font = newFont = new System.Drawing.Font("Arial", 14.4f);
					creativeLabel.Location = new Point(45, 0);
					_extraCreativePresent = true;
				}
				else
				{
					this.additionalInfo.Visible = false;
					creativeLabel.Font = newFont = new System.Drawing.Font("Arial", 10F);
					creativeLabel.Location = new Point(18, 6);
				}
				// The label keeps the font it has when the new one equals it; the one it does not
				// hold is released.
				(creativeLabel.Font == newFont ? oldFont : newFont).Dispose();
					
			} 
		}

		#region Public accessors for internal controls
		/// <summary>
		/// Returns control of CreativeThumb's image control so highlighting can 
		/// added more easily
		/// </summary>
		public ImaViewer PictureControl 
		{
			get 
			{ 
				return this.creativeViewer;
			}
		}

		public TransparentLabel LabelControl 
		{	
			get 
			{
				return this.creativeLabel;
			}
		}
		#endregion

		#region Label Override
		/// <summary>
		/// Names of overriding text when necessary
		/// </summary>
		private readonly string _shapeColorS = MediaSupport.Instance.GetTextString("Creative.ShapeColorS");
		private readonly string _colorS = MediaSupport.Instance.GetTextString("Creative.ColorS");


		//bool used to keep track of the state of the creative displayed
		private bool _extraCreativePresent;

		/// <summary>
		/// Text containing "Lro" or "IB2" becomes the color string; text with none of the three
		/// markers becomes the shape-and-color string; text with only "Babyalb" is left unchanged.
		/// </summary>
		private void CreativeLabelOverride()
		{

			//This is for the Select Color/Color&Shape screen


			int StyleInfo = creativeLabel.Text.IndexOf("Lro");
			int FabricID = creativeLabel.Text.IndexOf("IB2");
			int BabyAlbumID = creativeLabel.Text.IndexOf("Babyalb");
			
			if (StyleInfo != -1 || FabricID != -1)
				CreativeLabelText = _colorS;

			//This is for the facebook border option
			if (StyleInfo == -1 && FabricID == -1 && BabyAlbumID == -1)
				CreativeLabelText = _shapeColorS;


		}
		#endregion



	}
}
