using System.ComponentModel;

namespace Velneto.PM.Views.Products
{
	partial class CCovCellXL 
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components=null;

		private Velneto.RetailPlatform.Gui.WinForm.BorderPanel background;
		private Velneto.RetailPlatform.Gui.WinForm.TransparentLabel coverNameLbl;
		private Velneto.RetailPlatform.Gui.WinForm.ImageBox coverImage;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.background = new Velneto.RetailPlatform.Gui.WinForm.BorderPanel();
			this.coverNameLbl = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
			this.coverImage = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
			this.SuspendLayout();
			// 
			// background
			// 
			this.background.DatabaseKey = "ThemeCell.Background";
			this.background.Location = new System.Drawing.Point(0, 0);
			this.background.Name = "background";
			this.background.Size = new System.Drawing.Size(660, 400);
			this.background.TabIndex = 0;
			this.background.Click += new System.EventHandler(this.themeCell_Click);
			// 
			// coverNameLbl
			// 
			this.coverNameLbl.DatabaseKey = null;
			this.coverNameLbl.Font = new System.Drawing.Font("Arial", 10F);
			this.coverNameLbl.FontCategory = Velneto.RetailPlatform.Media.TextCategory.Header4;
			this.coverNameLbl.ForeColor = System.Drawing.Color.White;
			this.coverNameLbl.IdentifierForControl = null;
			this.coverNameLbl.Location = new System.Drawing.Point(14, 356);
			this.coverNameLbl.Name = "coverNameLbl";
			this.coverNameLbl.Size = new System.Drawing.Size(630, 36);
			this.coverNameLbl.StaticContentControl = true;
			this.coverNameLbl.TabIndex = 8;
			this.coverNameLbl.Text = "coverNameLbl";
			this.coverNameLbl.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.coverNameLbl.TextAlignLocked = false;
			this.coverNameLbl.TextColorKey = null;
			this.coverNameLbl.TextDatabaseKey = null;
			this.coverNameLbl.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.Header4;
			this.coverNameLbl.TextMargin = 0;
			this.coverNameLbl.TextOpacity = 255;
			this.coverNameLbl.TextTrimming = System.Drawing.StringTrimming.Word;
			this.coverNameLbl.TextUseParentText = true;
			this.coverNameLbl.Trimming = System.Drawing.StringTrimming.Word;
			this.coverNameLbl.Click += new System.EventHandler(this.themeCell_Click);
			// 
			// coverImage
			// 
			this.coverImage.DatabaseKey = null;
			this.coverImage.IdentifierForControl = null;
			this.coverImage.Location = new System.Drawing.Point(14, 12);
			this.coverImage.Name = "coverImage";
			this.coverImage.Size = new System.Drawing.Size(630, 340);
			this.coverImage.StaticContentControl = false;
			this.coverImage.TabIndex = 9;
			this.coverImage.Click += new System.EventHandler(this.themeCell_Click);
			// 
			// CCovCellXL
			// 
			this.Controls.Add(this.coverImage);
			this.Controls.Add(this.coverNameLbl);
			this.Controls.Add(this.background);
			this.Name = "CCovCellXL";
			this.Size = new System.Drawing.Size(660, 400);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
