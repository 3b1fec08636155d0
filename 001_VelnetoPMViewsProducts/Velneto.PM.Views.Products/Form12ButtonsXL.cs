/*
 * Shows a kiosk page of up to twelve labeled image buttons, split into pages when there are more
 * items. The item count, labels and images come from a Form12Buttons.IController, and each click
 * is reported back to it as an item index. KioskViewActivated reads the count, decides whether the
 * arrows are shown, then fills the slots and sets the arrow states. The arrows move
 * indexOfFirstButton by twelve and repeat those two steps. indexOfFirstButton is the state shared
 * by display, click mapping and arrow state; it persists between activations until HandlePrevious
 * resets it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Microsoft.ApplicationBlocks.UIProcess;
using Velneto.PM.GUIComponents;
using Velneto.RetailPlatform.Logging;
using Velneto.RetailPlatform.Gui.WinForm;
using Velneto.RetailPlatform.Media;

namespace Velneto.PM.Views.Products
{
	/// <summary>
	/// Form12ButtonsXL.cs
	/// </summary>
	public class Form12ButtonsXL : KioskFormBaseXL, IKioskViewTransition
	{
		#region Designer Generated Code

		private System.ComponentModel.Container components = null;
		private ImageButton prevButton;
		private ImageButton nextButton;
		/// <summary>
		/// Slot array indexed 0 to 11. SetupButton and ShowButton index into it by slot number, so
		/// it must hold numberOfButtons entries. It is filled only by the constructor that takes
		/// ViewSettings.
		/// </summary>
		protected ImageButton[] _buttons;
		/// <summary>
		/// Slots per page and also the page step: both arrows move indexOfFirstButton by this
		/// amount.
		/// </summary>
		private int numberOfButtons = 12;

		private Velneto.RetailPlatform.Gui.WinForm.ImageButtonWithLabel button12;
		private Velneto.RetailPlatform.Gui.WinForm.ImageButtonWithLabel button11;
		private Velneto.RetailPlatform.Gui.WinForm.ImageButtonWithLabel button10;
		private Velneto.RetailPlatform.Gui.WinForm.ImageButtonWithLabel button9;
		private Velneto.RetailPlatform.Gui.WinForm.ImageButtonWithLabel button8;
		private Velneto.RetailPlatform.Gui.WinForm.ImageButtonWithLabel button7;
		private Velneto.RetailPlatform.Gui.WinForm.ImageButtonWithLabel button6;
		private Velneto.RetailPlatform.Gui.WinForm.ImageButtonWithLabel button5;
		private Velneto.RetailPlatform.Gui.WinForm.ImageButtonWithLabel button4;
		private Velneto.RetailPlatform.Gui.WinForm.ImageButtonWithLabel button3;
		private Velneto.RetailPlatform.Gui.WinForm.ImageButtonWithLabel button2;
		private Velneto.RetailPlatform.Gui.WinForm.ImageButtonWithLabel button1;
		/// <summary>
		/// Item count, read from the controller on each activation. It bounds which slots are
		/// filled and whether Next is enabled.
		/// </summary>
		int buttonCount;
		/// <summary>
		/// Item index shown in slot 0. In this file it changes only by steps of twelve or by a
		/// reset to zero, so it stays a multiple of twelve here.
		/// </summary>
		protected int indexOfFirstButton;
		/// <summary>
		/// True when items exceed the slots. It sets arrow visibility and whether
		/// setPrevNextButtonEnabled updates the arrows at all.
		/// </summary>
		private bool m_PageWrappingEnabled;
		protected LoggingHelper _logger;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is released here; base disposal runs on both paths.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		///// <summary>
		///// Required method for Designer support - do not modify
		///// the contents of this method with the code editor.
		///// </summary>
		private void InitializeComponent()
		{
			this.prevButton = new ImageButton();
			this.nextButton = new ImageButton();
			this.button12 = new Velneto.RetailPlatform.Gui.WinForm.ImageButtonWithLabel();
			this.button11 = new Velneto.RetailPlatform.Gui.WinForm.ImageButtonWithLabel();
			this.button10 = new Velneto.RetailPlatform.Gui.WinForm.ImageButtonWithLabel();
			this.button9 = new Velneto.RetailPlatform.Gui.WinForm.ImageButtonWithLabel();
			this.button8 = new Velneto.RetailPlatform.Gui.WinForm.ImageButtonWithLabel();
			this.button7 = new Velneto.RetailPlatform.Gui.WinForm.ImageButtonWithLabel();
			this.button6 = new Velneto.RetailPlatform.Gui.WinForm.ImageButtonWithLabel();
			this.button5 = new Velneto.RetailPlatform.Gui.WinForm.ImageButtonWithLabel();
			this.button4 = new Velneto.RetailPlatform.Gui.WinForm.ImageButtonWithLabel();
			this.button3 = new Velneto.RetailPlatform.Gui.WinForm.ImageButtonWithLabel();
			this.button2 = new Velneto.RetailPlatform.Gui.WinForm.ImageButtonWithLabel();
			this.button1 = new Velneto.RetailPlatform.Gui.WinForm.ImageButtonWithLabel();
			this.SuspendLayout();
			// 
			// prevButton
			// 
			this.prevButton.DatabaseKey = "Common.LongArrowPrev";
			this.prevButton.FontCategory = (Velneto.RetailPlatform.Media.TextCategory)(12);
			this.prevButton.Hilighted = false;
			this.prevButton.IdentifierForControl = null;
			this.prevButton.Location = new System.Drawing.Point(63, 526);
			this.prevButton.Name = "prevButton";
			this.prevButton.SecureLogging = false;
			this.prevButton.Size = new System.Drawing.Size(44, 44);
			this.prevButton.StaticContentControl = true;
			this.prevButton.TabIndex = 24;
			this.prevButton.Text = "prevButton";
			this.prevButton.TextAlignLocked = false;
			this.prevButton.TextColorKey = null;
			this.prevButton.TextDatabaseKey = null;
			this.prevButton.TextFontCategory = (Velneto.RetailPlatform.Media.TextCategory)(12);
			this.prevButton.TextMargin = 0;
			this.prevButton.TextOpacity = 255;
			this.prevButton.TextTrimming = System.Drawing.StringTrimming.Word;
			this.prevButton.TextUseParentText = false;
			this.prevButton.Trimming = System.Drawing.StringTrimming.Word;
			this.prevButton.Click += new System.EventHandler(this.prevButton_click);
			// 
			// nextButton
			// 
			this.nextButton.DatabaseKey = "Common.LongArrowNext";
			this.nextButton.FontCategory = (Velneto.RetailPlatform.Media.TextCategory)(12);
			this.nextButton.Hilighted = false;
			this.nextButton.IdentifierForControl = null;
			this.nextButton.Location = new System.Drawing.Point(1372, 526);
			this.nextButton.Name = "nextButton";
			this.nextButton.SecureLogging = false;
			this.nextButton.Size = new System.Drawing.Size(44, 44);
			this.nextButton.StaticContentControl = true;
			this.nextButton.TabIndex = 24;
			this.nextButton.Text = "nextButton";
			this.nextButton.TextAlignLocked = false;
			this.nextButton.TextColorKey = null;
			this.nextButton.TextDatabaseKey = null;
			this.nextButton.TextFontCategory = (Velneto.RetailPlatform.Media.TextCategory)(12);
			this.nextButton.TextMargin = 0;
			this.nextButton.TextOpacity = 255;
			this.nextButton.TextTrimming = System.Drawing.StringTrimming.Word;
			this.nextButton.TextUseParentText = false;
			this.nextButton.Trimming = System.Drawing.StringTrimming.Word;
			this.nextButton.Click += new System.EventHandler(this.nextButton_click);
			// 
			// button12
			// 
			this.button12.ButtonSize = new System.Drawing.Size(180, 180);
			this.button12.Checked = false;
			this.button12.DatabaseKey = "FormKioskMenu.Blank";
			this.button12.FontCategory = (Velneto.RetailPlatform.Media.TextCategory)(1);
			this.button12.Hilighted = false;
			this.button12.IdentifierForControl = null;
			this.button12.Location = new System.Drawing.Point(1085, 756);
			this.button12.Name = "button12";
			this.button12.SecureLogging = false;
			this.button12.Size = new System.Drawing.Size(280, 260);
			this.button12.StaticContentControl = false;
			this.button12.TabIndex = 36;
			this.button12.Text = "label";
			this.button12.TextAlignLocked = false;
			this.button12.TextColorKey = "MainMenu.NUpText";
			this.button12.TextDatabaseKey = null;
			this.button12.TextFontCategory = (Velneto.RetailPlatform.Media.TextCategory)(1);
			this.button12.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.button12.TextMargin = 0;
			this.button12.TextOpacity = 255;
			this.button12.TextTrimming = System.Drawing.StringTrimming.Word;
			this.button12.TextUseParentText = false;
			this.button12.Trimming = System.Drawing.StringTrimming.Word;
			this.button12.UseVisualStyleBackColor = true;
			this.button12.Click += new System.EventHandler(this.menuButton_Click);
			// 
			// button11
			// 
			this.button11.ButtonSize = new System.Drawing.Size(180, 180);
			this.button11.Checked = false;
			this.button11.DatabaseKey = "FormKioskMenu.Blank";
			this.button11.FontCategory = (Velneto.RetailPlatform.Media.TextCategory)(1);
			this.button11.Hilighted = false;
			this.button11.IdentifierForControl = null;
			this.button11.Location = new System.Drawing.Point(759, 756);
			this.button11.Name = "button11";
			this.button11.SecureLogging = false;
			this.button11.Size = new System.Drawing.Size(280, 260);
			this.button11.StaticContentControl = false;
			this.button11.TabIndex = 35;
			this.button11.Text = "label";
			this.button11.TextAlignLocked = false;
			this.button11.TextColorKey = "MainMenu.NUpText";
			this.button11.TextDatabaseKey = null;
			this.button11.TextFontCategory = (Velneto.RetailPlatform.Media.TextCategory)(1);
			this.button11.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.button11.TextMargin = 0;
			this.button11.TextOpacity = 255;
			this.button11.TextTrimming = System.Drawing.StringTrimming.Word;
			this.button11.TextUseParentText = false;
			this.button11.Trimming = System.Drawing.StringTrimming.Word;
			this.button11.UseVisualStyleBackColor = true;
			this.button11.Click += new System.EventHandler(this.menuButton_Click);
			// 
			// button10
			// 
			this.button10.ButtonSize = new System.Drawing.Size(180, 180);
			this.button10.Checked = false;
			this.button10.DatabaseKey = "FormKioskMenu.Blank";
			this.button10.FontCategory = (Velneto.RetailPlatform.Media.TextCategory)(1);
			this.button10.Hilighted = false;
			this.button10.IdentifierForControl = null;
			this.button10.Location = new System.Drawing.Point(440, 756);
			this.button10.Name = "button10";
			this.button10.SecureLogging = false;
			this.button10.Size = new System.Drawing.Size(280, 260);
			this.button10.StaticContentControl = false;
			this.button10.TabIndex = 34;
			this.button10.Text = "label";
			this.button10.TextAlignLocked = false;
			this.button10.TextColorKey = "MainMenu.NUpText";
			this.button10.TextDatabaseKey = null;
			this.button10.TextFontCategory = (Velneto.RetailPlatform.Media.TextCategory)(1);
			this.button10.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.button10.TextMargin = 0;
			this.button10.TextOpacity = 255;
			this.button10.TextTrimming = System.Drawing.StringTrimming.Word;
			this.button10.TextUseParentText = false;
			this.button10.Trimming = System.Drawing.StringTrimming.Word;
			this.button10.UseVisualStyleBackColor = true;
			this.button10.Click += new System.EventHandler(this.menuButton_Click);
			// 
			// button9
			// 
			this.button9.ButtonSize = new System.Drawing.Size(180, 180);
			this.button9.Checked = false;
			this.button9.DatabaseKey = "FormKioskMenu.Blank";
			this.button9.FontCategory = (Velneto.RetailPlatform.Media.TextCategory)(1);
			this.button9.Hilighted = false;
			this.button9.IdentifierForControl = null;
			this.button9.Location = new System.Drawing.Point(114, 756);
			this.button9.Name = "button9";
			this.button9.SecureLogging = false;
			this.button9.Size = new System.Drawing.Size(280, 260);
			this.button9.StaticContentControl = false;
			this.button9.TabIndex = 33;
			this.button9.Text = "label";
			this.button9.TextAlignLocked = false;
			this.button9.TextColorKey = "MainMenu.NUpText";
			this.button9.TextDatabaseKey = null;
			this.button9.TextFontCategory = (Velneto.RetailPlatform.Media.TextCategory)(1);
			this.button9.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.button9.TextMargin = 0;
			this.button9.TextOpacity = 255;
			this.button9.TextTrimming = System.Drawing.StringTrimming.Word;
			this.button9.TextUseParentText = false;
			this.button9.Trimming = System.Drawing.StringTrimming.Word;
			this.button9.UseVisualStyleBackColor = true;
			this.button9.Click += new System.EventHandler(this.menuButton_Click);
			// 
			// button8
			// 
			this.button8.ButtonSize = new System.Drawing.Size(180, 180);
			this.button8.Checked = false;
			this.button8.DatabaseKey = "FormKioskMenu.Blank";
			this.button8.FontCategory = (Velneto.RetailPlatform.Media.TextCategory)(1);
			this.button8.Hilighted = false;
			this.button8.IdentifierForControl = null;
			this.button8.Location = new System.Drawing.Point(1085, 460);
			this.button8.Name = "button8";
			this.button8.SecureLogging = false;
			this.button8.Size = new System.Drawing.Size(280, 260);
			this.button8.StaticContentControl = false;
			this.button8.TabIndex = 32;
			this.button8.Text = "label";
			this.button8.TextAlignLocked = false;
			this.button8.TextColorKey = "MainMenu.NUpText";
			this.button8.TextDatabaseKey = null;
			this.button8.TextFontCategory = (Velneto.RetailPlatform.Media.TextCategory)(1);
			this.button8.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.button8.TextMargin = 0;
			this.button8.TextOpacity = 255;
			this.button8.TextTrimming = System.Drawing.StringTrimming.Word;
			this.button8.TextUseParentText = false;
			this.button8.Trimming = System.Drawing.StringTrimming.Word;
			this.button8.UseVisualStyleBackColor = true;
			this.button8.Click += new System.EventHandler(this.menuButton_Click);
			// 
			// button7
			// 
			this.button7.ButtonSize = new System.Drawing.Size(180, 180);
			this.button7.Checked = false;
			this.button7.DatabaseKey = "FormKioskMenu.Blank";
			this.button7.FontCategory = (Velneto.RetailPlatform.Media.TextCategory)(1);
			this.button7.Hilighted = false;
			this.button7.IdentifierForControl = null;
			this.button7.Location = new System.Drawing.Point(759, 460);
			this.button7.Name = "button7";
			this.button7.SecureLogging = false;
			this.button7.Size = new System.Drawing.Size(280, 260);
			this.button7.StaticContentControl = false;
			this.button7.TabIndex = 31;
			this.button7.Text = "label";
			this.button7.TextAlignLocked = false;
			this.button7.TextColorKey = "MainMenu.NUpText";
			this.button7.TextDatabaseKey = null;
			this.button7.TextFontCategory = (Velneto.RetailPlatform.Media.TextCategory)(1);
			this.button7.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.button7.TextMargin = 0;
			this.button7.TextOpacity = 255;
			this.button7.TextTrimming = System.Drawing.StringTrimming.Word;
			this.button7.TextUseParentText = false;
			this.button7.Trimming = System.Drawing.StringTrimming.Word;
			this.button7.UseVisualStyleBackColor = true;
			this.button7.Click += new System.EventHandler(this.menuButton_Click);
			// 
			// button6
			// 
			this.button6.ButtonSize = new System.Drawing.Size(180, 180);
			this.button6.Checked = false;
			this.button6.DatabaseKey = "FormKioskMenu.Blank";
			this.button6.FontCategory = (Velneto.RetailPlatform.Media.TextCategory)(1);
			this.button6.Hilighted = false;
			this.button6.IdentifierForControl = null;
			this.button6.Location = new System.Drawing.Point(440, 460);
			this.button6.Name = "button6";
			this.button6.SecureLogging = false;
			this.button6.Size = new System.Drawing.Size(280, 260);
			this.button6.StaticContentControl = false;
			this.button6.TabIndex = 30;
			this.button6.Text = "label";
			this.button6.TextAlignLocked = false;
			this.button6.TextColorKey = "MainMenu.NUpText";
			this.button6.TextDatabaseKey = null;
			this.button6.TextFontCategory = (Velneto.RetailPlatform.Media.TextCategory)(1);
			this.button6.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.button6.TextMargin = 0;
			this.button6.TextOpacity = 255;
			this.button6.TextTrimming = System.Drawing.StringTrimming.Word;
			this.button6.TextUseParentText = false;
			this.button6.Trimming = System.Drawing.StringTrimming.Word;
			this.button6.UseVisualStyleBackColor = true;
			this.button6.Click += new System.EventHandler(this.menuButton_Click);
			// 
			// button5
			// 
			this.button5.ButtonSize = new System.Drawing.Size(180, 180);
			this.button5.Checked = false;
			this.button5.DatabaseKey = "FormKioskMenu.Blank";
			this.button5.FontCategory = (Velneto.RetailPlatform.Media.TextCategory)(1);
			this.button5.Hilighted = false;
			this.button5.IdentifierForControl = null;
			this.button5.Location = new System.Drawing.Point(114, 460);
			this.button5.Name = "button5";
			this.button5.SecureLogging = false;
			this.button5.Size = new System.Drawing.Size(280, 260);
			this.button5.StaticContentControl = false;
			this.button5.TabIndex = 29;
			this.button5.Text = "label";
			this.button5.TextAlignLocked = false;
			this.button5.TextColorKey = "MainMenu.NUpText";
			this.button5.TextDatabaseKey = null;
			this.button5.TextFontCategory = (Velneto.RetailPlatform.Media.TextCategory)(1);
			this.button5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.button5.TextMargin = 0;
			this.button5.TextOpacity = 255;
			this.button5.TextTrimming = System.Drawing.StringTrimming.Word;
			this.button5.TextUseParentText = false;
			this.button5.Trimming = System.Drawing.StringTrimming.Word;
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new System.EventHandler(this.menuButton_Click);
			// 
			// button4
			// 
			this.button4.ButtonSize = new System.Drawing.Size(180, 180);
			this.button4.Checked = false;
			this.button4.DatabaseKey = "FormKioskMenu.Blank";
			this.button4.FontCategory = (Velneto.RetailPlatform.Media.TextCategory)(1);
			this.button4.Hilighted = false;
			this.button4.IdentifierForControl = null;
			this.button4.Location = new System.Drawing.Point(1085, 164);
			this.button4.Name = "button4";
			this.button4.SecureLogging = false;
			this.button4.Size = new System.Drawing.Size(280, 260);
			this.button4.StaticContentControl = false;
			this.button4.TabIndex = 28;
			this.button4.Text = "label";
			this.button4.TextAlignLocked = false;
			this.button4.TextColorKey = "MainMenu.NUpText";
			this.button4.TextDatabaseKey = null;
			this.button4.TextFontCategory = (Velneto.RetailPlatform.Media.TextCategory)(1);
			this.button4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.button4.TextMargin = 0;
			this.button4.TextOpacity = 255;
			this.button4.TextTrimming = System.Drawing.StringTrimming.Word;
			this.button4.TextUseParentText = false;
			this.button4.Trimming = System.Drawing.StringTrimming.Word;
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new System.EventHandler(this.menuButton_Click);
			// 
			// button3
			// 
			this.button3.ButtonSize = new System.Drawing.Size(180, 180);
			this.button3.Checked = false;
			this.button3.DatabaseKey = "FormKioskMenu.Blank";
			this.button3.FontCategory = (Velneto.RetailPlatform.Media.TextCategory)(1);
			this.button3.Hilighted = false;
			this.button3.IdentifierForControl = null;
			this.button3.Location = new System.Drawing.Point(759, 164);
			this.button3.Name = "button3";
			this.button3.SecureLogging = false;
			this.button3.Size = new System.Drawing.Size(280, 260);
			this.button3.StaticContentControl = false;
			this.button3.TabIndex = 27;
			this.button3.Text = "label";
			this.button3.TextAlignLocked = false;
			this.button3.TextColorKey = "MainMenu.NUpText";
			this.button3.TextDatabaseKey = null;
			this.button3.TextFontCategory = (Velneto.RetailPlatform.Media.TextCategory)(1);
			this.button3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.button3.TextMargin = 0;
			this.button3.TextOpacity = 255;
			this.button3.TextTrimming = System.Drawing.StringTrimming.Word;
			this.button3.TextUseParentText = false;
			this.button3.Trimming = System.Drawing.StringTrimming.Word;
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.menuButton_Click);
			// 
			// button2
			// 
			this.button2.ButtonSize = new System.Drawing.Size(180, 180);
			this.button2.Checked = false;
			this.button2.DatabaseKey = "FormKioskMenu.Blank";
			this.button2.FontCategory = (Velneto.RetailPlatform.Media.TextCategory)(1);
			this.button2.Hilighted = false;
			this.button2.IdentifierForControl = null;
			this.button2.Location = new System.Drawing.Point(440, 164);
			this.button2.Name = "button2";
			this.button2.SecureLogging = false;
			this.button2.Size = new System.Drawing.Size(280, 260);
			this.button2.StaticContentControl = false;
			this.button2.TabIndex = 26;
			this.button2.Text = "label";
			this.button2.TextAlignLocked = false;
			this.button2.TextColorKey = "MainMenu.NUpText";
			this.button2.TextDatabaseKey = null;
			this.button2.TextFontCategory = (Velneto.RetailPlatform.Media.TextCategory)(1);
			this.button2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.button2.TextMargin = 0;
			this.button2.TextOpacity = 255;
			this.button2.TextTrimming = System.Drawing.StringTrimming.Word;
			this.button2.TextUseParentText = false;
			this.button2.Trimming = System.Drawing.StringTrimming.Word;
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.menuButton_Click);
			// 
			// button1
			// 
			this.button1.ButtonSize = new System.Drawing.Size(180, 180);
			this.button1.Checked = false;
			this.button1.DatabaseKey = "FormKioskMenu.Blank";
			this.button1.FontCategory = (Velneto.RetailPlatform.Media.TextCategory)(1);
			this.button1.Hilighted = false;
			this.button1.IdentifierForControl = null;
			this.button1.Location = new System.Drawing.Point(114, 164);
			this.button1.Name = "button1";
			this.button1.SecureLogging = false;
			this.button1.Size = new System.Drawing.Size(280, 260);
			this.button1.StaticContentControl = false;
			this.button1.TabIndex = 25;
			this.button1.Text = "label";
			this.button1.TextAlignLocked = false;
			this.button1.TextColorKey = "MainMenu.NUpText";
			this.button1.TextDatabaseKey = null;
			this.button1.TextFontCategory = (Velneto.RetailPlatform.Media.TextCategory)(1);
			this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.button1.TextMargin = 0;
			this.button1.TextOpacity = 255;
			this.button1.TextTrimming = System.Drawing.StringTrimming.Word;
			this.button1.TextUseParentText = false;
			this.button1.Trimming = System.Drawing.StringTrimming.Word;
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.menuButton_Click);
			// 
			// Form12ButtonsXL
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1920, 1080);
			this.Controls.Add(this.nextButton);
			this.Controls.Add(this.prevButton);
			this.Controls.Add(this.button12);
			this.Controls.Add(this.button11);
			this.Controls.Add(this.button10);
			this.Controls.Add(this.button9);
			this.Controls.Add(this.button8);
			this.Controls.Add(this.button7);
			this.Controls.Add(this.button6);
			this.Controls.Add(this.button5);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.MessageTextKey = "Common.TOUCH_OPTION";
			this.Name = "Form12ButtonsXL";
			this.ShowInTaskbar = false;
			this.Text = "Form12ButtonsXL";
			this.Controls.SetChildIndex(this.button1, 0);
			this.Controls.SetChildIndex(this.button2, 0);
			this.Controls.SetChildIndex(this.button3, 0);
			this.Controls.SetChildIndex(this.button4, 0);
			this.Controls.SetChildIndex(this.button5, 0);
			this.Controls.SetChildIndex(this.button6, 0);
			this.Controls.SetChildIndex(this.button7, 0);
			this.Controls.SetChildIndex(this.button8, 0);
			this.Controls.SetChildIndex(this.button9, 0);
			this.Controls.SetChildIndex(this.button10, 0);
			this.Controls.SetChildIndex(this.button11, 0);
			this.Controls.SetChildIndex(this.button12, 0);
			this.Controls.SetChildIndex(this.prevButton, 0);
			this.Controls.SetChildIndex(this.nextButton, 0);
			this.ResumeLayout(false);

		}

		#endregion
		#endregion

		private Form12Buttons.IController MyController
		{
			get
			{
				// A controller is built only when none is set and the form runs in debug mode; it
				// is created once and reused after that.
				if( Controller == null && DebugMode )
				{
					if( _dummy == null )
					{
						_dummy = new DummyController( null );
					}
					return _dummy;
				} 
				else
				{
					// This gives null when the set controller lacks Form12Buttons.IController.
					return Controller as Form12Buttons.IController;
				}
			}
		}

		public Form12ButtonsXL()
		{
			InitializeComponent();
		}

		public Form12ButtonsXL(ViewSettings viewSettings) : base(viewSettings)
		{
			InitializeComponent();
			_logger = new LoggingHelper( "Form12ButtonsXL" );
			// The order here fixes which slot shows which item: button1 is slot 0, button12 is
			// slot 11.
			_buttons = new ImageButton[] { button1, button2, button3, button4, button5, button6, button7, button8, button9, button10, button11, button12 };
		}

		public virtual void KioskViewActivated()
		{
			MyController.EnteringForm();
			buttonCount = MyController.ButtonCount;
			// A page kept from an earlier entry that the items no longer reach starts again on the
			// first page.
			if (indexOfFirstButton >= buttonCount)
			{
				indexOfFirstButton = 0;
			}
			// Paging is needed only when the items outnumber the twelve slots; 12 items fit on one
			// page, 13 need two.
			if (numberOfButtons >= buttonCount)
			{
				m_PageWrappingEnabled = false;
			}
			else
			{
				m_PageWrappingEnabled = true;
			}
			prevButton.Visible = m_PageWrappingEnabled;
			nextButton.Visible = m_PageWrappingEnabled;
			DisplayButtons();
			setPrevNextButtonEnabled();
		}

		private void menuButton_Click(object sender, EventArgs e)
		{
			// Tag holds the slot position 0-11 set in SetupButton, not the item index; adding
			// indexOfFirstButton maps it to the item. Example: slot 2 on the second page gives 2 +
			// 12 = 14.
			int index = (int)((Control)sender).Tag;
			index += indexOfFirstButton;
			MyController.ButtonSelected(index);
		}

		public override void HandlePrevious()
		{
			// The first item is reset so the next entry to this page starts at the first page.
			indexOfFirstButton = 0;
			base.HandlePrevious();
		}

		private void PreviousButton_Click(object sender, System.EventArgs e)
		{
			HandlePrevious();
		}

		private void StartoverButton_Click(object sender, System.EventArgs e)
		{
			HandleStartOver();
		}

		/// <summary>
		/// Slot i shows item i + indexOfFirstButton while that is below buttonCount; the rest are
		/// hidden. With 13 items, the second page shows slot 0 only.
		/// </summary>
		private void DisplayButtons()
		{
			// Paired with ResumeLayout so the visibility changes of all twelve slots are laid out
			// once rather than per button.
			this.SuspendLayout();
			for (int i=0; i < numberOfButtons; i++)
			{
				if ((i+indexOfFirstButton) < (buttonCount))
				{
					SetupButton(i);
				}
				else
				{
					ShowButton(i, false);
				}
			}
			this.ResumeLayout();
		}

		/// <summary>
		/// Fetches the label and image keys for item index + indexOfFirstButton, then stores the
		/// bare slot number in Tag for menuButton_Click. Example: slot 3 on the second page asks
		/// for item 15 but tags 3.
		/// </summary>
		protected virtual void SetupButton(int index)
		{
			_buttons[index].TextDatabaseKey = MyController.LabelDatabaseKey(index+indexOfFirstButton);
			_buttons[index].DatabaseKey = MyController.ButtonDatabaseKey(index+indexOfFirstButton);
			_buttons[index].Tag = index; 
			ShowButton(index, true);
		}

		/// <summary>
		/// Only toggles visibility. A hidden slot keeps its previous keys and Tag until SetupButton
		/// overwrites them.
		/// </summary>
		protected void ShowButton(int index, bool show)
		{
			_buttons[index].Visible = show; 
		}

		/// <summary>
		/// Advances a full page without a bounds check of its own; setPrevNextButtonEnabled
		/// disables this arrow on the last page. Example: 0 becomes 12.
		/// </summary>
		private void nextButton_click(object source, System.EventArgs e)
		{
			indexOfFirstButton = indexOfFirstButton + numberOfButtons;
			DisplayButtons();
			setPrevNextButtonEnabled();
		}

		/// <summary>
		/// Goes back one page, for example from 12 to 0. The arrow is disabled while the first item
		/// is 0.
		/// </summary>
		private void prevButton_click(object source, System.EventArgs e)
		{
			indexOfFirstButton = indexOfFirstButton - numberOfButtons;
			DisplayButtons();
			setPrevNextButtonEnabled();
		}

		private void setPrevNextButtonEnabled()
		{
			// Without paging both arrows are hidden, so their Enabled state is left alone.
			if(m_PageWrappingEnabled == true)
			{
				if (indexOfFirstButton == 0)
				{
					prevButton.Enabled = false;
				}
				else
				{
					prevButton.Enabled = true;
				}
				// Next is disabled once this page reaches the last item. With 13 items: first page
				// 0 + 12 < 13 enables it, second page 12 + 12 >= 13 disables it.
				if ((indexOfFirstButton+numberOfButtons) >= buttonCount)
				{
					nextButton.Enabled = false;
				}
				else
				{
					nextButton.Enabled = true;
				}
			}
		}
		#region DummyController

		private DummyController _dummy;

		/// <summary>
		/// Built with a null navigator. Its methods do nothing or return fixed keys, so every item
		/// gets the same label and image key.
		/// </summary>
		public class DummyController : KioskFormController, Form12Buttons.IController
		{
			public DummyController( Navigator navigator ) : base( navigator ) { }

			public void EnteringForm()
			{

			}

			public void ButtonSelected(int index)
			{
			}

			public string LabelDatabaseKey(int index)
			{
				return "4X6";
			}

			public string ButtonDatabaseKey(int index)
			{
				return "4X6";
			}

			public int ButtonCount
			{
				// Thirteen is one more than the slots, so sample data always brings up a second
				// page.
				get { return 13; }
			}

		}

		#endregion
	}
}
