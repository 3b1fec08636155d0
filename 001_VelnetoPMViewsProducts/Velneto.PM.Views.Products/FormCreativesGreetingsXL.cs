/*
 * Runs a kiosk screen that lets the user browse greeting creatives in a six-cell thumbnail grid,
 * with a column of up to nine tabs and paging by arrows and a track bar. Activation hides
 * everything, hooks the controller's GreetingsDataReady and ThumbnailReady events and calls
 * EnteringForm. The data-ready handler branches on the controller's state: Category and
 * DetailsBegin lay out tabs, activate one and request its data, while Theme and Detail show a
 * stored page. ShowPage labels the cells of a page and reports the page to the controller, and
 * thumbnails then arrive by absolute creative index and are mapped onto the visible cell. The view
 * keeps its own page and tab state and copies it into the controller's theme or detail properties,
 * depending on IsDetailScreen.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using Velneto.PM.Common.Session;
using Velneto.RetailPlatform.Gui.WinForm;
using Velneto.PM.GUIComponents;
using Velneto.RetailPlatform.Gui.WPF;
using Velneto.RetailPlatform.Logging;
using Velneto.RetailPlatform.Media;

namespace Velneto.PM.Views.Products
{
	public class FormCreativesGreetingsXL : KioskFormBaseXL, IKioskViewTransition, IKioskActionSettings, IKioskViewTransition3
	{
		
		private System.ComponentModel.Container components;
		private Velneto.RetailPlatform.Media.IMediaSupport _mediaSupport = Velneto.RetailPlatform.Media.MediaSupport.Instance;		
		private Velneto.RetailPlatform.Logging.LoggingHelper _logger;
		private Velneto.RetailPlatform.Gui.WinForm.ImageBox backPlatform;
		private Velneto.RetailPlatform.Gui.WinForm.ImageButton arrowPrev;
		private Velneto.RetailPlatform.Gui.WinForm.ImageButton arrowNext;
		/// <summary>
		/// -1 means no page is shown yet, so the next ShowPage call never takes its "already
		/// showing" early return.
		/// </summary>
		private int _page = -1;
		private CreativeThumbXL imageCell1;
		private CreativeThumbXL imageCell2;
		private CreativeThumbXL imageCell3;
		private CreativeThumbXL imageCell4;
		private CreativeThumbXL imageCell5;
		private CreativeThumbXL imageCell6;
		private CreativeTabXL tab1;
		private CreativeTabXL tab2;
		private CreativeTabXL tab3;
		private CreativeTabXL tab4;
		private CreativeTabXL tab5;
		private CreativeTabXL tab6;
		private CreativeTabXL tab7;
		private CreativeTabXL tab8;
		private CreativeTabXL tab9;
		private string _positionText;
		/// <summary>
		/// Cells 1 to 3 sit in the top row and 4 to 6 in the bottom row, so array position ii is
		/// the grid position used by ShowPage and the thumbnail handler.
		/// </summary>
		private CreativeThumbXL[] _imageCells;		
		private CreativeTabXL[] _tabs;
		private FormCreativesGreetings.IController MyController
		{
			get
			{
				return this.Controller as FormCreativesGreetings.IController;
			}
		}
		/// <summary>
		/// Creatives per page, used to convert between absolute creative indexes and grid cells.
		/// </summary>
		private int ImageCellCount = 6;
		private bool m_PageWrappingEnabled;
		private bool _cellClicked;
		private const int bottomRowStartsAt = 3;
		private int _initialImage;
		private int _TabCount;
		private Velneto.RetailPlatform.Gui.WinForm.TransparentLabel errorLabel;
		private Velneto.RetailPlatform.Gui.WinForm.KioskTrackBar trackBar;
		private int _CreativeCount;
		private int _currentTabPage;
		private int _currentTab;
		/// <summary>
		/// Button slot of the selected tab, not the full tab index; -1 until a tab has been
		/// activated.
		/// </summary>
		private int _tabIndex = -1;
		/// <summary>
		/// Tag value that marks the "more choices" button, so the tab handler can tell it apart
		/// from a real tab.
		/// </summary>
		private string _moreproductsstring = "moreproducts";
		/// <summary>
		/// Number of tab buttons that show real tabs; SetUpTabs resets it to nine and drops it to
		/// eight when one button is taken for "more choices".
		/// </summary>
		private int numUsableButtons = 9;
		/// <summary>
		/// Set while the controller events are detached; the thumbnail handler checks it to drop
		/// callbacks that were already queued.
		/// </summary>
		private bool _unhooked = true;
		public FormCreativesGreetingsXL(ViewSettings viewSettings) : base(viewSettings)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			_logger = new LoggingHelper("FormCreativesGreetings");
			
			this._imageCells = new CreativeThumbXL[] 
								{
									this.imageCell1,
									this.imageCell2,
									this.imageCell3,
									this.imageCell4,
									this.imageCell5,
									this.imageCell6
								};						
			this._tabs = new CreativeTabXL[]
								{
									this.tab1,
									this.tab2,
									this.tab3,
									this.tab4,
									this.tab5,
									this.tab6,
									this.tab7,
									this.tab8,
									this.tab9
								};
			// Forwards the track bar's image changes to both arrow buttons; Dispose detaches these
			// same handlers.
			trackBar.ImageChanged += arrowPrev.UnderlyingImageChangedHandler;
			trackBar.ImageChanged += arrowNext.UnderlyingImageChangedHandler;			
							
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				this.trackBar.ImageChanged -= this.arrowPrev.UnderlyingImageChangedHandler;
				this.trackBar.ImageChanged -= this.arrowNext.UnderlyingImageChangedHandler;
				// The controller handlers are removed here as well as in Unhook, so disposal does
				// not depend on the view having been removed first.
				this.MyController.GreetingsDataReady -= new GreetingsDataReadyHandler(this.MyController_GreetingsDataReady);
				this.MyController.ThumbnailReady -= new ThumbNailReadyHandler_Greetings(this.MyController_ThumbnailReady);
				foreach(CreativeThumbXL ct in _imageCells)
				{ct.Dispose();}
				foreach(CreativeTabXL tab in _tabs)
				{tab.Dispose();}
				this.trackBar.Dispose();
				this.backPlatform.Dispose();
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.backPlatform = new Velneto.RetailPlatform.Gui.WinForm.ImageBox();
			this.arrowPrev = new Velneto.RetailPlatform.Gui.WinForm.ImageButton();
			this.arrowNext = new Velneto.RetailPlatform.Gui.WinForm.ImageButton();
			this.errorLabel = new Velneto.RetailPlatform.Gui.WinForm.TransparentLabel();
			this.trackBar = new Velneto.RetailPlatform.Gui.WinForm.KioskTrackBar();
			this.tab9 = new Velneto.PM.Views.Products.CreativeTabXL();
			this.tab8 = new Velneto.PM.Views.Products.CreativeTabXL();
			this.tab7 = new Velneto.PM.Views.Products.CreativeTabXL();
			this.tab6 = new Velneto.PM.Views.Products.CreativeTabXL();
			this.tab5 = new Velneto.PM.Views.Products.CreativeTabXL();
			this.tab3 = new Velneto.PM.Views.Products.CreativeTabXL();
			this.tab4 = new Velneto.PM.Views.Products.CreativeTabXL();
			this.tab2 = new Velneto.PM.Views.Products.CreativeTabXL();
			this.tab1 = new Velneto.PM.Views.Products.CreativeTabXL();
			this.imageCell6 = new Velneto.PM.Views.Products.CreativeThumbXL();
			this.imageCell5 = new Velneto.PM.Views.Products.CreativeThumbXL();
			this.imageCell4 = new Velneto.PM.Views.Products.CreativeThumbXL();
			this.imageCell3 = new Velneto.PM.Views.Products.CreativeThumbXL();
			this.imageCell2 = new Velneto.PM.Views.Products.CreativeThumbXL();
			this.imageCell1 = new Velneto.PM.Views.Products.CreativeThumbXL();
			this.SuspendLayout();
			// 
			// backPlatform
			// 
			this.backPlatform.DatabaseKey = "FormCreatives.BackPlatformNoTab";
			this.backPlatform.IdentifierForControl = "FormCreatives.BackPlatformNoTab";
			this.backPlatform.Location = new System.Drawing.Point(20, 115);
			this.backPlatform.Name = "backPlatform";
			this.backPlatform.Size = new System.Drawing.Size(1184, 944);
			this.backPlatform.StaticContentControl = false;
			this.backPlatform.TabIndex = 7;
			// 
			// arrowPrev
			// 
			this.arrowPrev.DatabaseKey = "Common.LongArrowPrev";
			this.arrowPrev.FontCategory = Velneto.RetailPlatform.Media.TextCategory.medium;
			this.arrowPrev.Hilighted = false;
			this.arrowPrev.IdentifierForControl = null;
			this.arrowPrev.Location = new System.Drawing.Point(49, 985);
			this.arrowPrev.Name = "arrowPrev";
			this.arrowPrev.SecureLogging = false;
			this.arrowPrev.Size = new System.Drawing.Size(44, 44);
			this.arrowPrev.StaticContentControl = true;
			this.arrowPrev.TabIndex = 8;
			this.arrowPrev.Text = "imageButton1";
			this.arrowPrev.TextAlignLocked = false;
			this.arrowPrev.TextColorKey = null;
			this.arrowPrev.TextDatabaseKey = null;
			this.arrowPrev.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.medium;
			this.arrowPrev.TextMargin = 0;
			this.arrowPrev.TextOpacity = ((System.Byte)(255));
			this.arrowPrev.TextTrimming = System.Drawing.StringTrimming.Word;
			this.arrowPrev.TextUseParentText = false;
			this.arrowPrev.Trimming = System.Drawing.StringTrimming.Word;
			this.arrowPrev.AutoClick += new EventHandler(this.arrowPrev_Click);
			this.arrowPrev.Click += new System.EventHandler(this.arrowPrev_Click);

			this.arrowNext.DatabaseKey = "Common.LongArrowNext";
			this.arrowNext.FontCategory = Velneto.RetailPlatform.Media.TextCategory.medium;
			this.arrowNext.Hilighted = false;
			this.arrowNext.IdentifierForControl = null;
			this.arrowNext.Location = new System.Drawing.Point(1130, 985);
			this.arrowNext.Name = "arrowNext";
			this.arrowNext.SecureLogging = false;
			this.arrowNext.Size = new System.Drawing.Size(44, 44);
			this.arrowNext.StaticContentControl = true;
			this.arrowNext.TabIndex = 9;
			this.arrowNext.Text = "imageButton1";
			this.arrowNext.TextAlignLocked = false;
			this.arrowNext.TextColorKey = null;
			this.arrowNext.TextDatabaseKey = null;
			this.arrowNext.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.medium;
			this.arrowNext.TextMargin = 0;
			this.arrowNext.TextOpacity = ((System.Byte)(255));
			this.arrowNext.TextTrimming = System.Drawing.StringTrimming.Word;
			this.arrowNext.TextUseParentText = false;
			this.arrowNext.Trimming = System.Drawing.StringTrimming.Word;
			this.arrowNext.AutoClick += new EventHandler(this.arrowNext_Click);
			this.arrowNext.Click += new System.EventHandler(this.arrowNext_Click);			
			
			// 
			// errorLabel
			// 
			this.errorLabel.DatabaseKey = "FormCreatives.NO_BORDERS_AVAILABLE";
			this.errorLabel.Font = new System.Drawing.Font("Arial", 10F);
			this.errorLabel.FontCategory = Velneto.RetailPlatform.Media.TextCategory.page_title;
			this.errorLabel.ForeColor = System.Drawing.Color.White;
			this.errorLabel.IdentifierForControl = null;
			this.errorLabel.Location = new System.Drawing.Point(338, 515);
			this.errorLabel.Name = "errorLabel";
			this.errorLabel.Size = new System.Drawing.Size(536, 80);
			this.errorLabel.StaticContentControl = true;
			this.errorLabel.TabIndex = 19;
			this.errorLabel.Text = "There are no borders available.";
			this.errorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.errorLabel.TextAlignLocked = false;
			this.errorLabel.TextColorKey = null;
			this.errorLabel.TextDatabaseKey = "FormCreatives.NO_BORDERS_AVAILABLE";
			this.errorLabel.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.page_title;
			this.errorLabel.TextMargin = 0;
			this.errorLabel.TextOpacity = ((System.Byte)(255));
			this.errorLabel.TextTrimming = System.Drawing.StringTrimming.Word;
			this.errorLabel.TextUseParentText = true;
			this.errorLabel.Trimming = System.Drawing.StringTrimming.Word;
			// 
			// trackBar
			// 
			this.trackBar.BackColor = System.Drawing.Color.White;
			this.trackBar.BarKey = "FormBatchSelectTN.TrackbarBackground";
			this.trackBar.DrawBarToWidth = true;
			this.trackBar.IdentifierForControl = null;
			this.trackBar.KnobKey = "FormBatchSelectTN.TrackbarKnob";
			this.trackBar.LocalizedCoordsLanguage = "";
			this.trackBar.Location = new System.Drawing.Point(117, 985);
			this.trackBar.Maximum = 100;
			this.trackBar.Minimum = 0;
			this.trackBar.Name = "trackBar";
			this.trackBar.PositionTextBackgroundVisible = true;
			this.trackBar.PositionTextBorderVisible = true;
			this.trackBar.Size = new System.Drawing.Size(979, 44);
			this.trackBar.StaticContentControl = true;
			this.trackBar.TabIndex = 20;
			this.trackBar.TextFontCategory = Velneto.RetailPlatform.Media.TextCategory.small;
			this.trackBar.Value = 100;
			this.trackBar.ValueModified += new System.EventHandler(this.trackBar_ValueModified);
			this.trackBar.PositionTextNeeded += new Velneto.RetailPlatform.Gui.WinForm.KioskTrackBar.StringRequest(this.trackBar_PositionTextNeeded);
			// 
			// tab9
			// 
			this.tab9.CreativeTabDatabaseKey = null;
			this.tab9.IdentifierForControl = "";
			this.tab9.LocalizedCoordsLanguage = "";
			this.tab9.Location = new System.Drawing.Point(1204, 965);
			this.tab9.Name = "tab9";
			this.tab9.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
			this.tab9.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
			this.tab9.Size = new System.Drawing.Size(255, 93);
			this.tab9.StaticContentControl = false;
			this.tab9.TabIndex = 7;

			this.tab9.TabClicked += new System.EventHandler(this.tab_tabTouched);

			// 
			// tab8
			// 
			this.tab8.CreativeTabDatabaseKey = null;
			this.tab8.IdentifierForControl = "";
			this.tab8.LocalizedCoordsLanguage = "";
			this.tab8.Location = new System.Drawing.Point(1204, 859);
			this.tab8.Name = "tab8";
			this.tab8.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
			this.tab8.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
			this.tab8.Size = new System.Drawing.Size(255, 93);
			this.tab8.StaticContentControl = false;
			this.tab8.TabIndex = 8;

			this.tab8.TabClicked += new System.EventHandler(this.tab_tabTouched);

			// 
			// tab7
			// 
			this.tab7.CreativeTabDatabaseKey = null;
			this.tab7.IdentifierForControl = "";
			this.tab7.LocalizedCoordsLanguage = "";
			this.tab7.Location = new System.Drawing.Point(1204, 753);
			this.tab7.Name = "tab7";
			this.tab7.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
			this.tab7.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
			this.tab7.Size = new System.Drawing.Size(255, 93);
			this.tab7.StaticContentControl = false;
			this.tab7.TabIndex = 9;

			this.tab7.TabClicked += new System.EventHandler(this.tab_tabTouched);

			// 
			// tab6
			// 
			this.tab6.CreativeTabDatabaseKey = null;
			this.tab6.IdentifierForControl = "";
			this.tab6.LocalizedCoordsLanguage = "";
			this.tab6.Location = new System.Drawing.Point(1204, 647);
			this.tab6.Name = "tab6";
			this.tab6.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
			this.tab6.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
			this.tab6.Size = new System.Drawing.Size(255, 93);
			this.tab6.StaticContentControl = false;
			this.tab6.TabIndex = 10;

			this.tab6.TabClicked += new System.EventHandler(this.tab_tabTouched);

			// 
			// tab5
			// 
			this.tab5.CreativeTabDatabaseKey = null;
			this.tab5.IdentifierForControl = "";
			this.tab5.LocalizedCoordsLanguage = "";
			this.tab5.Location = new System.Drawing.Point(1204, 541);
			this.tab5.Name = "tab5";
			this.tab5.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
			this.tab5.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
			this.tab5.Size = new System.Drawing.Size(255, 93);
			this.tab5.StaticContentControl = false;
			this.tab5.TabIndex = 11;

			this.tab5.TabClicked += new System.EventHandler(this.tab_tabTouched);

			// 
			// tab3
			// 
			this.tab3.CreativeTabDatabaseKey = null;
			this.tab3.IdentifierForControl = "";
			this.tab3.LocalizedCoordsLanguage = "";
			this.tab3.Location = new System.Drawing.Point(1204, 328);
			this.tab3.Name = "tab3";
			this.tab3.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
			this.tab3.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
			this.tab3.Size = new System.Drawing.Size(255, 93);
			this.tab3.StaticContentControl = false;
			this.tab3.TabIndex = 13;

			this.tab3.TabClicked += new System.EventHandler(this.tab_tabTouched);

			// 
			// tab4
			// 
			this.tab4.CreativeTabDatabaseKey = null;
			this.tab4.IdentifierForControl = "";
			this.tab4.LocalizedCoordsLanguage = "";
			this.tab4.Location = new System.Drawing.Point(1204, 434);
			this.tab4.Name = "tab4";
			this.tab4.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
			this.tab4.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
			this.tab4.Size = new System.Drawing.Size(255, 93);
			this.tab4.StaticContentControl = false;
			this.tab4.TabIndex = 12;

			this.tab4.TabClicked += new System.EventHandler(this.tab_tabTouched);

			// 
			// tab2
			// 
			this.tab2.CreativeTabDatabaseKey = null;
			this.tab2.IdentifierForControl = "";
			this.tab2.LocalizedCoordsLanguage = "";
			this.tab2.Location = new System.Drawing.Point(1204, 221);
			this.tab2.Name = "tab2";
			this.tab2.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
			this.tab2.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
			this.tab2.Size = new System.Drawing.Size(255, 93);
			this.tab2.StaticContentControl = false;
			this.tab2.TabIndex = 14;

			this.tab2.TabClicked += new System.EventHandler(this.tab_tabTouched);

			// 
			// tab1
			// 
			this.tab1.CreativeTabDatabaseKey = null;
			this.tab1.IdentifierForControl = "";
			this.tab1.LocalizedCoordsLanguage = "";
			this.tab1.Location = new System.Drawing.Point(1204, 115);
			this.tab1.Name = "tab1";
			this.tab1.RegularBackgroundDatabaseKey = "FormCreatives.TabUnSelected";
			this.tab1.SelectedBackgroundDatabaseKey = "FormCreatives.TabSelected";
			this.tab1.Size = new System.Drawing.Size(255, 93);
			this.tab1.StaticContentControl = false;
			this.tab1.TabIndex = 15;

			this.tab1.TabClicked += new System.EventHandler(this.tab_tabTouched);

			// 
			// imageCell6
			// 
			this.imageCell6.AdditionalInfoText = "label";
			this.imageCell6.AdditionalInfoVisible = true;
			this.imageCell6.BackgroundDBKey = "FormCreatives.ThumbPlatform";
			this.imageCell6.CellSize = new System.Drawing.Size(365, 412);
			this.imageCell6.CreativeLabelColorKey = null;
			this.imageCell6.CreativeLabelDatabaseKey = null;
			this.imageCell6.ExtraCreativeDBKey = null;
			this.imageCell6.IdentifierForControl = "";
			this.imageCell6.LabelLocation = new System.Drawing.Point(10, 311);
			this.imageCell6.LabelSize = new System.Drawing.Size(345, 90);
			this.imageCell6.LocalizedCoordsLanguage = "";
			this.imageCell6.Location = new System.Drawing.Point(809, 558);
			this.imageCell6.Name = "imageCell6";
			this.imageCell6.Size = new System.Drawing.Size(365, 412);
			this.imageCell6.StaticContentControl = false;
			this.imageCell6.TabIndex = 18;
			this.imageCell6.ViewLocation = new System.Drawing.Point(51, 42);
			this.imageCell6.ViewSize = new System.Drawing.Size(263, 263);

			this.imageCell6.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);

			// 
			// imageCell5
			// 
			this.imageCell5.AdditionalInfoText = "label";
			this.imageCell5.AdditionalInfoVisible = true;
			this.imageCell5.BackgroundDBKey = "FormCreatives.ThumbPlatform";
			this.imageCell5.CellSize = new System.Drawing.Size(365, 412);
			this.imageCell5.CreativeLabelColorKey = null;
			this.imageCell5.CreativeLabelDatabaseKey = null;
			this.imageCell5.ExtraCreativeDBKey = null;
			this.imageCell5.IdentifierForControl = "";
			this.imageCell5.LabelLocation = new System.Drawing.Point(10, 311);
			this.imageCell5.LabelSize = new System.Drawing.Size(345, 90);
			this.imageCell5.LocalizedCoordsLanguage = "";
			this.imageCell5.Location = new System.Drawing.Point(430, 558);
			this.imageCell5.Name = "imageCell5";
			this.imageCell5.Size = new System.Drawing.Size(365, 412);
			this.imageCell5.StaticContentControl = false;
			this.imageCell5.TabIndex = 18;
			this.imageCell5.ViewLocation = new System.Drawing.Point(51, 42);
			this.imageCell5.ViewSize = new System.Drawing.Size(263, 263);

			this.imageCell5.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);

			// 
			// imageCell4
			// 
			this.imageCell4.AdditionalInfoText = "label";
			this.imageCell4.AdditionalInfoVisible = true;
			this.imageCell4.BackgroundDBKey = "FormCreatives.ThumbPlatform";
			this.imageCell4.CellSize = new System.Drawing.Size(365, 412);
			this.imageCell4.CreativeLabelColorKey = null;
			this.imageCell4.CreativeLabelDatabaseKey = null;
			this.imageCell4.ExtraCreativeDBKey = null;
			this.imageCell4.IdentifierForControl = "";
			this.imageCell4.LabelLocation = new System.Drawing.Point(10, 311);
			this.imageCell4.LabelSize = new System.Drawing.Size(345, 90);
			this.imageCell4.LocalizedCoordsLanguage = "";
			this.imageCell4.Location = new System.Drawing.Point(51, 558);
			this.imageCell4.Name = "imageCell4";
			this.imageCell4.Size = new System.Drawing.Size(365, 412);
			this.imageCell4.StaticContentControl = false;
			this.imageCell4.TabIndex = 18;
			this.imageCell4.ViewLocation = new System.Drawing.Point(51, 42);
			this.imageCell4.ViewSize = new System.Drawing.Size(263, 263);

			this.imageCell4.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);

			// 
			// imageCell3
			// 
			this.imageCell3.AdditionalInfoText = "label";
			this.imageCell3.AdditionalInfoVisible = true;
			this.imageCell3.BackgroundDBKey = "FormCreatives.ThumbPlatform";
			this.imageCell3.CellSize = new System.Drawing.Size(365, 412);
			this.imageCell3.CreativeLabelColorKey = null;
			this.imageCell3.CreativeLabelDatabaseKey = null;
			this.imageCell3.ExtraCreativeDBKey = null;
			this.imageCell3.IdentifierForControl = "";
			this.imageCell3.LabelLocation = new System.Drawing.Point(10, 311);
			this.imageCell3.LabelSize = new System.Drawing.Size(345, 90);
			this.imageCell3.LocalizedCoordsLanguage = "";
			this.imageCell3.Location = new System.Drawing.Point(809, 133);
			this.imageCell3.Name = "imageCell3";
			this.imageCell3.Size = new System.Drawing.Size(365, 412);
			this.imageCell3.StaticContentControl = false;
			this.imageCell3.TabIndex = 18;
			this.imageCell3.ViewLocation = new System.Drawing.Point(51, 42);
			this.imageCell3.ViewSize = new System.Drawing.Size(263, 263);

			this.imageCell3.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);

			// 
			// imageCell2
			// 
			this.imageCell2.AdditionalInfoText = "label";
			this.imageCell2.AdditionalInfoVisible = true;
			this.imageCell2.BackgroundDBKey = "FormCreatives.ThumbPlatform";
			this.imageCell2.CellSize = new System.Drawing.Size(365, 412);
			this.imageCell2.CreativeLabelColorKey = null;
			this.imageCell2.CreativeLabelDatabaseKey = null;
			this.imageCell2.ExtraCreativeDBKey = null;
			this.imageCell2.IdentifierForControl = "";
			this.imageCell2.LabelLocation = new System.Drawing.Point(10, 311);
			this.imageCell2.LabelSize = new System.Drawing.Size(345, 90);
			this.imageCell2.LocalizedCoordsLanguage = "";
			this.imageCell2.Location = new System.Drawing.Point(430, 133);
			this.imageCell2.Name = "imageCell2";
			this.imageCell2.Size = new System.Drawing.Size(365, 412);
			this.imageCell2.StaticContentControl = false;
			this.imageCell2.TabIndex = 18;
			this.imageCell2.ViewLocation = new System.Drawing.Point(51, 42);
			this.imageCell2.ViewSize = new System.Drawing.Size(263, 263);

			this.imageCell2.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);

			// 
			// imageCell1
			// 
			this.imageCell1.AdditionalInfoText = "label";
			this.imageCell1.AdditionalInfoVisible = true;
			this.imageCell1.BackgroundDBKey = "FormCreatives.ThumbPlatform";
			this.imageCell1.CellSize = new System.Drawing.Size(365, 412);
			this.imageCell1.CreativeLabelColorKey = null;
			this.imageCell1.CreativeLabelDatabaseKey = null;
			this.imageCell1.ExtraCreativeDBKey = null;
			this.imageCell1.IdentifierForControl = "";
			this.imageCell1.LabelLocation = new System.Drawing.Point(10, 311);
			this.imageCell1.LabelSize = new System.Drawing.Size(345, 90);
			this.imageCell1.LocalizedCoordsLanguage = "";
			this.imageCell1.Location = new System.Drawing.Point(51, 133);
			this.imageCell1.Name = "imageCell1";
			this.imageCell1.Size = new System.Drawing.Size(365, 412);
			this.imageCell1.StaticContentControl = false;
			this.imageCell1.TabIndex = 18;
			this.imageCell1.ViewLocation = new System.Drawing.Point(51, 42);
			this.imageCell1.ViewSize = new System.Drawing.Size(263, 263);

			this.imageCell1.CreativeClicked += new System.EventHandler(this.imageCell_ImageCellTouched);

			// 
			// FormCreativesGreetingsXL
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1920, 1080);
			this.Controls.Add(this.trackBar);
			this.Controls.Add(this.arrowPrev);
			this.Controls.Add(this.arrowNext);
			this.Controls.Add(this.errorLabel);
			this.Controls.Add(this.tab9);
			this.Controls.Add(this.tab8);
			this.Controls.Add(this.tab7);
			this.Controls.Add(this.tab6);
			this.Controls.Add(this.tab5);
			this.Controls.Add(this.tab3);
			this.Controls.Add(this.tab4);
			this.Controls.Add(this.tab2);
			this.Controls.Add(this.tab1);
			this.Controls.Add(this.imageCell6);
			this.Controls.Add(this.imageCell5);
			this.Controls.Add(this.imageCell4);
			this.Controls.Add(this.imageCell3);
			this.Controls.Add(this.imageCell2);
			this.Controls.Add(this.imageCell1);
			this.Controls.Add(this.backPlatform);
			this.Name = "FormCreativesGreetingsXL";
			this.ShowInTaskbar = false;
			this.Text = "FormCreativesGreetingsXL";
			this.Controls.SetChildIndex(this.backPlatform, 0);
			this.Controls.SetChildIndex(this.imageCell1, 0);
			this.Controls.SetChildIndex(this.imageCell2, 0);
			this.Controls.SetChildIndex(this.imageCell3, 0);
			this.Controls.SetChildIndex(this.imageCell4, 0);
			this.Controls.SetChildIndex(this.imageCell5, 0);
			this.Controls.SetChildIndex(this.imageCell6, 0);
			this.Controls.SetChildIndex(this.tab1, 0);
			this.Controls.SetChildIndex(this.tab2, 0);
			this.Controls.SetChildIndex(this.tab4, 0);
			this.Controls.SetChildIndex(this.tab3, 0);
			this.Controls.SetChildIndex(this.tab5, 0);
			this.Controls.SetChildIndex(this.tab6, 0);
			this.Controls.SetChildIndex(this.tab7, 0);
			this.Controls.SetChildIndex(this.tab8, 0);
			this.Controls.SetChildIndex(this.tab9, 0);
			this.Controls.SetChildIndex(this.errorLabel, 0);
			this.Controls.SetChildIndex(this.arrowNext, 0);
			this.Controls.SetChildIndex(this.arrowPrev, 0);
			this.Controls.SetChildIndex(this.trackBar, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Handles the form's selected event
		/// </summary>
		public void KioskViewActivated()
		{
			this.InitView();
			_cellClicked = false;	
			
			this.MessageTextKey = "FormCreativesGreetings.CatTheme.Message";			
			this.AudioKey = "FormCreativesGreetingTheme.Audio";

			// Each handler is removed before it is added, so repeated activations leave a single
			// subscription instead of stacking duplicates.
			this.MyController.GreetingsDataReady -= new GreetingsDataReadyHandler(this.MyController_GreetingsDataReady);
			this.MyController.GreetingsDataReady += new GreetingsDataReadyHandler(this.MyController_GreetingsDataReady);
			this.MyController.ThumbnailReady -= new ThumbNailReadyHandler_Greetings(this.MyController_ThumbnailReady);
			this.MyController.ThumbnailReady += new ThumbNailReadyHandler_Greetings(this.MyController_ThumbnailReady);			
			
			// The hooks are attached before EnteringForm, so a data-ready event raised by that
			// call reaches this view.
			this.MyController.EnteringForm();
			this._unhooked = false;
		}

		/// <summary>
		/// Initializes the view to its default state by hiding all the controls until the data is
		/// retrieved and ready to set the view with
		/// </summary>
		private void InitView()
		{
			foreach(CreativeTabXL tab in _tabs)
			{ tab.Visible = false; }
			
			foreach(CreativeThumbXL ct in _imageCells)
			{ ct.Visible = false; }

			this.arrowPrev.Visible = false;
			this.arrowNext.Visible = false;
			this.trackBar.Visible = false;
			// The error label doubles as the please-wait message until data arrives.
			this.errorLabel.DatabaseKey = "Dialog.PleaseWait";
			this.errorLabel.Visible = true;
		}

		/// <summary>
		/// Once data has been found to populate the controls, the tabs are set with the correct
		/// tab names, and if there is only 1 tab, it is hidden.
		/// </summary>
		public void MyController_GreetingsDataReady()
		{
			// The state decides whether this callback brings tab definitions (Category,
			// DetailsBegin) or a page of creatives for the current tab (Theme, Detail).
			FormCreativesGreetingsController.GreetingsState state = this.MyController.GetCurrentState();
			
			switch(state)
			{
				case FormCreativesGreetingsController.GreetingsState.Category:
				{					
					this._unhooked = false;
					this._TabCount = this.MyController.NumberOfTabs();
					
					// The tabbed background is used only when more than one tab is available; a
					// single tab keeps the no-tab background.
					if(this._TabCount > 1){this.backPlatform.DatabaseKey = "FormCreatives.BackPlatform";}
					// With no tabs there is nothing to page through, so the no-borders message is
					// shown and tab setup and data requests are skipped.
					if(this._TabCount == 0)
					{
						this.errorLabel.DatabaseKey = "FormCreatives.NO_BORDERS_AVAILABLE";
						this.errorLabel.Visible = true;
						
						this.arrowPrev.Visible = false;
						this.arrowNext.Visible = false;
						this.trackBar.Visible = false;
						return;
					}					
					
					this.SetUpTabs();						
					this.AudioKey = "FormCreativesGreetingTheme.Audio";
					this.PlayAudio();

					// Restores the tab remembered in _currentTab, which HandlePrevious may have
					// loaded from the controller's theme tab.
					this.ActivateTab(_currentTab);
								
					this.MyController.GetTabData();
				}
					break;
				case FormCreativesGreetingsController.GreetingsState.Theme:
					ForceShowPage(MyController.CurrentThemePage);
					break;
				case FormCreativesGreetingsController.GreetingsState.DetailsBegin:
					// Blanks the cells left over from the theme screen while the detail tabs are
					// set up.
					foreach(CreativeThumbXL ct in _imageCells)
					{
						if(ct.Visible)
						{
							ct.PictureVisible = false;
							ct.CreativeLabelText = "";
							ct.AdditionalInfoVisible = false;
						}
					}
					
					this._TabCount = this.MyController.NumberOfTabs();
					if(this._TabCount > 1){this.backPlatform.DatabaseKey = "FormCreatives.BackPlatform";}					

					this.SetUpTabs();
					this.AudioKey = "FormCreativesGreetingDesign.Audio";					
					this.PlayAudio();
					this.ActivateTab(MyController.CurrentDetailTab);	
					this.MyController.GetTabData();
					break;
				case FormCreativesGreetingsController.GreetingsState.Detail:
					ForceShowPage(MyController.CurrentDetailPage);
					break;					
				default:
					break;
			}
		}

		/// <summary>
		/// Settings that keep the kiosk action button hidden on this screen.
		/// </summary>
		public bool ActionVisible
		{
			get {return false;}
		}
		public string ActionGraphicKey
		{
			get{return "Navigate.Action.Done";}
		}

		public string ActionTextKey
		{
			get{return "FormBatchSelectTN.ActionLabel";}
		}
		
		private void RenderSubmitsFinished(IAsyncResult result)
		{
			((EventHandler)result.AsyncState).EndInvoke(result);
		}

		#region Handle Events
		private void imageCell_ImageCellTouched(object sender, System.EventArgs e)
		{
			CreativeThumbXL tn = sender as CreativeThumbXL;
			if( tn == null ) return;
			
			// Leaving the theme level always opens the detail screen on its first page.
			if (!MyController.IsDetailScreen())
				MyController.CurrentDetailPage = 0;
			
			// A cell with no picture has not rendered, so a message window is shown and no
			// navigation happens.
			if(tn.Picture != null)
			{				
				switch(this.MyController.GetCurrentState())	
				{					
					case FormCreativesGreetingsController.GreetingsState.Theme:
						MyController.NavTabCategoryChoice = tn.CreativeLabelText;
						this.CleanUpArrows();
						this.CleanUpCells();
						errorLabel.DatabaseKey = "Dialog.PleaseWait";
						errorLabel.Visible = true;
						this.CleanUpTabs();
						this.MessageTextKey = "FormCreativesGreetings.Design.Message";
						this.AudioKey = "FormCreativesGreetingDesign.Audio";
						// CellIndex is the absolute creative index (page × 6 + cell), not the grid
						// position.
						MyController.GetDetailTabsDefinition(tn.CellIndex);
						this._cellClicked = true;						
						break;
					case FormCreativesGreetingsController.GreetingsState.Detail:
						this._cellClicked = true;						
						// Unhooks before handing the choice to the controller, so later thumbnail
						// or data events do not touch this view.
						Unhook();
						MyController.NavTabDetailChoice = tn.CreativeLabelText;
						MyController.HandleAction(this._tabIndex, tn.CellIndex);
						break;
					default:
						break;
				}
			}
			else
			{
				KioskMessageWindowXL new_dialog = new KioskMessageWindowXL();
				new_dialog.LabelDatabaseKeys = "Common.OK";	//Message button labels
				new_dialog.ButtonDatabaseKeys = "Common.SmallDone";	//Graphic button labels
				new_dialog.MessageDatabaseKey = "This Border has failed to Render, please select a different border";
				new_dialog.BackgroundDatabaseKey = "Dialog.Background.Alert";
				new_dialog.AutoDismissSeconds = 20;
				new_dialog.ShowDialog();
			}
		}

		private void trackBar_ValueModified(object sender, System.EventArgs e)
		{
			ShowPage(this.trackBar.Value);
		}

		private string trackBar_PositionTextNeeded(object sender, int position)
		{
			// Reads the track bar's current value rather than the position argument.
			int page = trackBar.Value;
			// Example: page 2 of 15 creatives gives start 13; LastPage is 2, so the end is the
			// tab's count, 15, and the text shows 13 to 15.
			string startIndex = ((page * ImageCellCount)+ 1).ToString();
			
			string endIndex;
			
			if(page < this.LastPage)
			{
				endIndex = (page * ImageCellCount + ImageCellCount).ToString();
			}
			else
			{
				endIndex = MyController.NumberOfCreativesInTab(_tabIndex).ToString();
			}

			// One item on the page (for example 13 creatives on page 2) makes start and end equal,
			// and the single number is returned.
			if(endIndex.Equals(startIndex))
			{
				// For the sake of localization, simply return the index when there's just one item on the page
				return endIndex;
			}
			else
			{
				if(_positionText == null)
				{
					// The format string is looked up once and cached for later calls.
					_positionText = _mediaSupport.GetTextString("FormBatchSelectTN.ScrollPosition");
				}
				
				return string.Format(_positionText, startIndex, endIndex);
			}
		}
		
		private void tab_tabTouched(object sender, System.EventArgs e)
		{
            // The controller can refuse a tab touch, and the screen is then left unchanged.
            if (!MyController.AcceptTab())
                return;

            this.CleanUpArrows();
			this.CleanUpCells();
			errorLabel.DatabaseKey = "Dialog.PleaseWait";
			errorLabel.Visible = true;
			
			object tag = ((Control)sender).Tag;

			// Any tab touch restarts paging at the first page of the current level.
			if (MyController.IsDetailScreen())
				MyController.CurrentDetailPage = 0;
			else
				MyController.CurrentThemePage = 0;				

			if(tag.ToString() == this._moreproductsstring)
			{
				int newTabPage = 0;
				
				// Moves to the next tab page while tabs remain beyond it, otherwise wraps to page
				// 0; with 8 usable buttons and 20 tabs the pages run 0, 1, 2, then back to 0.
				if(((_currentTabPage + 1) * (numUsableButtons)) < this._TabCount)
				{newTabPage = (this._currentTabPage + 1);}
				
				this.SetCurrentTabPage(newTabPage);

				this.SetUpTabs();
				this.ActivateTab(0);
				this.MyController.GetTabData();
			}
			else
			{
				CreativeTabXL tab = sender as CreativeTabXL;
				if( tab == null ) return;

				// SetUpTabs stores the full tab index in each button's TabIndex, so this is the
				// global tab index, not the button slot.
				ActivateTab(tab.TabIndex);
				this.MyController.GetTabData();
			}
		}

		private void Unhook()
		{
			this._unhooked = true;
			this.MyController.ThumbnailReady -= new ThumbNailReadyHandler_Greetings(this.MyController_ThumbnailReady);
			this.MyController.GreetingsDataReady -= new GreetingsDataReadyHandler(this.MyController_GreetingsDataReady);
		}

		#endregion
		
		/// <summary>
		/// Handles the action of the previous button.  Sets up the form to display the previous screen.  If the
		/// form should be unhooked when the user presses Previous, the activity is handled by the controller, if
		/// not, it is handled by the view.
		/// </summary>
		public override void HandlePrevious()
		{			
			// When the controller asks for an unhook, the view resets to the first tab page and
			// tab. Otherwise it restores the theme tab page and tab from the controller so the
			// theme screen reopens where it was.
			if(this.MyController.ShouldUnhook())				
			{
				Unhook();
				this.CleanUpCells();
				this.CleanUpTabs();
				this.CleanUpArrows();
				this._currentTabPage = 0;
				this._currentTab = 0;
			}			
			else
			{
				this.CleanUpCells();
				this.CleanUpTabs();
				this.CleanUpArrows();
				
				this._currentTabPage = MyController.CurrentThemeTabPage;
				this._currentTab = MyController.CurrentThemeTab;
				
				this.MessageTextKey = "FormCreativesGreetings.CatTheme.Message";
				this.AudioKey = "FormCreativesGreetingTheme.Audio";
				this.PlayAudio();
			}

			base.HandlePrevious();
		}

		/// <summary>
		/// Sets the current Tab Page in the View and attempts to set the corresponding Tab Page in
		/// the controller.  This method is to be used when processing Tab functionality.
		/// </summary>
		/// <param name="page"></param>
		private void SetCurrentTabPage(int page)
		{
			// Page state is kept separately for the theme and detail levels, so only the level now
			// showing is updated.
			if (MyController.IsDetailScreen())
				MyController.CurrentDetailTabPage = page;
			else
				MyController.CurrentThemeTabPage = page;
			this._currentTabPage = page;
		}

		/// <summary>
		/// Sets the current active Tab in the View and attempts to set the corresponding Tab in
		/// the controller.  This method is to be used when processing Tab functionality.
		/// </summary>
		/// <param name="tab"></param>
		private void SetCurrentActiveTab(int tab)
		{			
			MyController.ActiveTab = tab;
			_currentTab = tab;
			if(MyController.IsDetailScreen())
				MyController.CurrentDetailTab = tab;			
			else
				MyController.CurrentThemeTab = tab;
		}
		
		private void SetUpTabs()
		{
			// Starts from all nine buttons; the block below reserves one for "more choices" when
			// needed.
			this.numUsableButtons = this._tabs.Length;
			int tabCount = MyController.NumberOfTabs();
			int x;
			int i;
			int j;
			for(x=0; x<_tabs.Length; x++)
			{
				_tabs[x].Visible = false;
			}


			// A "more choices" button is needed when tabs overflow nine buttons, or when a later
			// tab page is already showing.
			if(tabCount > _tabs.Length || this._currentTabPage > 0)
			{
				this.numUsableButtons -= 1;

				// A saved tab page beyond the current tab count falls back to page 0.
				if(tabCount <= (this.numUsableButtons*this._currentTabPage))
				{this.SetCurrentTabPage(0);}

				// The "more" button takes the last slot, or the slot right after the final real
				// tab on the last page. Example with 12 tabs and 8 usable buttons: page 0 puts it
				// in slot 8; page 1 gives 12 − 8 = 4, so slots 0 to 3 hold tabs 8 to 11 and slot 4
				// is "more".
				int tabIndex = _tabs.Length - 1;
				
				if(tabCount < (this.numUsableButtons * (this._currentTabPage+1)) )
				{
					tabIndex = (tabCount - (this.numUsableButtons*this._currentTabPage));
				}

				_tabs[tabIndex].TabLabelText = Velneto.RetailPlatform.Media.MediaSupport.Instance.GetTextString("SCTED_MORE_CHOICES");
				_tabs[tabIndex].IdentifierForControl = "SCTED_MORE_CHOICES";
				_tabs[tabIndex].Tag = this._moreproductsstring;
				_tabs[tabIndex].Visible = true;
			}

			i = 0;
			j = 0;
			for(x=0; x<this.numUsableButtons; x++)
			{
				// Maps button slot x on the current tab page to a global tab index; for example,
				// slot 2 on page 1 with 8 usable buttons is tab 10.
				int tabIndex = x + (this._currentTabPage*this.numUsableButtons);

				// With one tab or none, no tab buttons are shown.
				if(MyController.NumberOfTabs() > 1)
				{				
					if(tabIndex < tabCount)
					{	
						this._tabs[x].TabIndex = tabIndex;
						this._tabs[x].Visible = true;

						// Tab names serve as text keys for the label and are also stored as
						// identifier and tag.
						this._tabs[x].TabLabelText = _mediaSupport.GetTextString(MyController.NameOfTabs(tabIndex));
						this._tabs[x].IdentifierForControl = MyController.NameOfTabs(tabIndex);
						this._tabs[x].Tag = MyController.NameOfTabs(tabIndex);
					}
					else
					{
						break;
					}
				}
				else
				{
					this._tabs[0].Visible = false;
				}
			
				i++;
				j++;
			}
		}
		private int LastPage 
		{
			get
			{
				// Last zero-based page number, found by ceiling division of the creative count by
				// six. Examples: 13 creatives give 2 + 1 = 3 pages and return 2; 12 give 2 pages
				// and return 1; 0 give −1.
				int creativeCount = MyController.NumberOfCreativesInTab(_tabIndex);
				int roundCount = creativeCount / ImageCellCount;
				if (creativeCount > roundCount * ImageCellCount)
					roundCount += 1;
				return roundCount - 1;				
			}
		}

		private void ActivateTab(int index)
		{	
			this.SetCurrentActiveTab(index);
			
			// Clears the highlight on the previously selected slot before selecting the new one.
			if (this._tabIndex >= 0)
				this._tabs[this._tabIndex].SelectedMode = false;
			
			// Reduces the full tab index to a button slot; for example, index 10 with 8 usable
			// buttons gives slot 2.
			this._tabIndex = index % this.numUsableButtons;			
			this._tabs[this._tabIndex].SelectedMode = true;
			// The tab's name is recorded under the theme or detail level, whichever is showing.
			if (MyController.IsDetailScreen())
				MyController.NavTabDetailName = MyController.NameOfTabs(index);
			else
				MyController.NavTabCategoryName = MyController.NameOfTabs(index);
			
			// Replaces the full index that SetCurrentActiveTab stored in ActiveTab with the slot
			// number.
			MyController.ActiveTab = this._tabIndex;			
		}

		private void ForceShowPage(int page)
		{
			// Resetting _page makes ShowPage redraw even if the requested page number matches the
			// one shown.
			_page = -1;
			_CreativeCount = MyController.NumberOfCreativesInTab(_tabIndex);
			
			// Arrows and track bar appear once there are at least six creatives.
			if (_CreativeCount >= ImageCellCount )
				m_PageWrappingEnabled = true;
			else
				m_PageWrappingEnabled = false;
			this.arrowPrev.Visible = m_PageWrappingEnabled;
			this.arrowNext.Visible = m_PageWrappingEnabled;
			this.trackBar.Visible = m_PageWrappingEnabled;

			ShowPage(page);
		}
		
		private void CleanUpCells()
		{
			for (int ii=0;ii<this.ImageCellCount;ii++)
			{
				CreativeThumbXL tn = this._imageCells[ii];
				if(tn.Visible)
				{
					tn.PictureVisible = false;
					tn.CreativeLabelText = "";
					tn.IdentifierForControl = "";
					tn.AdditionalInfoVisible = false;					
					tn.Selectable = false;
					tn.Visible = false;
				}
			}
		}

		private void CleanUpArrows()
		{
			this.arrowPrev.Visible = false;
			this.arrowNext.Visible = false;
			this.trackBar.Visible = false;
		}

		private void CleanUpTabs()
		{
			foreach(CreativeTabXL tab in this._tabs)
			{tab.Visible = false;}
		}

		private void ShowPage(int page)
		{		
			if (errorLabel.Visible)
				errorLabel.Visible = false;
			// Repeated requests for the page already shown do nothing.
			if (_page == page)
			{
				// the page is already showing
				return;
			}
			this._page = page;
			this._initialImage = this._page * this.ImageCellCount;
			
			// Paging controls are enabled whenever LastPage is not 0, that is, whenever there is
			// more than one page.
			bool enableArrows = this.LastPage != 0;			
			arrowPrev.Enabled = enableArrows;
			arrowNext.Enabled = enableArrows;

			if(enableArrows)
			{			
				trackBar.Enabled = true;
				trackBar.Minimum = 0;
				trackBar.Maximum = this.LastPage;
				// _page is set before Value, so if this raises ValueModified, the nested ShowPage
				// call returns at the same-page check.
				trackBar.Value = page;
			}
			else
			{
				trackBar.Enabled = false;
			}

	
			int creativeCount = MyController.NumberOfCreativesInTab(_tabIndex);
			
			for (int ii=0;ii<this.ImageCellCount;ii++)
			{
				CreativeThumbXL tn = this._imageCells[ii];				
				// The first cell shows please-wait until its thumbnail arrives; the thumbnail
				// handler moves the indicator to the next cell as each one fills.
				if(ii==0){tn.PleaseWaitVisible = true;}
				
				// Example: page 2, cell 3 gives creative index 15; the cell is shown only if the
				// tab holds more than 15 creatives.
				tn.CellIndex = (this._page * this.ImageCellCount + ii);				
				tn.Visible = (tn.CellIndex < creativeCount);

				if(tn.Visible)
				{						
					// The picture stays hidden and the cell unselectable until ThumbnailReady
					// supplies the image.
					tn.PictureVisible = false;
					tn.CreativeLabelText = _mediaSupport.GetTextString(MyController.GetCreativeID(_tabIndex, tn.CellIndex));
					tn.IdentifierForControl = MyController.GetCreativeID(_tabIndex, tn.CellIndex) + "," + tn.CreativeLabelText + "," + MyController.GetProductID(_tabIndex, tn.CellIndex);
					tn.AdditionalInfoVisible = false;
					tn.Selectable = false;
				}
			}

			if (creativeCount == 0) 
			{
				errorLabel.DatabaseKey = "FormCreatives.NO_BORDERS_AVAILABLE";
				errorLabel.Visible = true;
			}
			else
			{
				errorLabel.Visible = false;			
			}
			// The controller is told about the page only after the cells are labeled for it.
			MyController.PageChanged(page);
			this.Update();
		}

		
		private void arrowPrev_Click(object sender, System.EventArgs e)
		{
			int newPage;
			// Paging wraps around: Previous on page 0 goes to LastPage, and Next on LastPage
			// returns to page 0.
			if (this._page == 0)
				newPage = this.LastPage;
			else
				newPage = this._page - 1;
			
				// The new page is saved under the theme or detail level before it is shown, so a
				// later data-ready callback reopens it.
				if(MyController.IsDetailScreen())
					this.MyController.CurrentDetailPage = newPage;
				else
					this.MyController.CurrentThemePage = newPage;
			
			ShowPage(newPage);
		}
		
		private void arrowNext_Click(object sender, System.EventArgs e)
		{
			int newPage;
			if (this._page == this.LastPage)
				newPage = 0;
			else
				newPage = this._page + 1;

			if(MyController.IsDetailScreen())
				this.MyController.CurrentDetailPage = newPage;
			else
				this.MyController.CurrentThemePage = newPage;	

			ShowPage(newPage);
		}

		private void MyController_ThumbnailReady(int index, Image img)
		{
			// Drops callbacks queued before Unhook ran.
			if(this._unhooked){return;}

			// Images may arrive on another thread; the call is posted to the UI thread and
			// re-enters this method there.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new ThumbNailReadyHandler_Greetings(this.MyController_ThumbnailReady), new object[] { index, img });
				return;
			}
			// Converts the absolute creative index to a grid cell; for example, index 14 on page 2
			// maps to cell 2. Images for other pages fall outside 0 to 5 and are ignored.
			int cellIndex = index - (_page * ImageCellCount);
			if ( cellIndex < 0 || cellIndex >= ImageCellCount )
				return;
			CreativeThumbXL tn = _imageCells[cellIndex];							
			
			// On the theme screen, please-wait moves to the next empty cell, wrapping from the
			// last cell back to the first.
			if(!MyController.IsDetailScreen())
			{
				int nextIndex  = cellIndex + 1;
				if(nextIndex >= _imageCells.Length)
				{nextIndex = 0;}
				
				if(!_imageCells[nextIndex].PictureVisible)
				{_imageCells[nextIndex].PleaseWaitVisible = true;}
			}
			
			try
			{
				tn.Picture = img;
				tn.PictureVisible = true;
				tn.PleaseWaitVisible = false;
				tn.CreativeLabelText = _mediaSupport.GetTextString(MyController.GetCreativeID(_tabIndex, tn.CellIndex));
				tn.IdentifierForControl = MyController.GetCreativeID(_tabIndex, tn.CellIndex) + "," + tn.CreativeLabelText + "," + MyController.GetProductID(_tabIndex, tn.CellIndex);
				tn.AdditionalInfoVisible = false;	
				tn.Selectable = true;
			}
			catch
			{
				// When an image cannot be applied, the cell stays unselectable and shows an error
				// label instead.
				tn.Selectable = false;
				tn.AdditionalInfoText = "Image Error";
			}		
		}

		/// <summary>
		/// Hides all controls and detaches the controller events when the view leaves the screen.
		/// </summary>
		public void KioskViewRemoved()
		{
			CleanUpArrows();
			CleanUpCells();
			CleanUpTabs();
			Unhook();
		}
	}
}
