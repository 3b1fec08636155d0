using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using Velneto.PM.Views.Products;
using Xunit;
using static Velneto.Tests.KioskMenuTests;

namespace Velneto.Tests
{
	// The photo-gift screens on the shipped graph and data: the menu's item photoGifts leads to the
	// groups. They read the kiosk's settings and data store beside the program, so each job runs in
	// an app domain based in the kiosk's own folder, as the start command runs it.
	[Collection("WinForms")]
	public class KioskPhotoGiftTests
	{
		private static PhotoGiftingProductXL Row(Navigator navigator, int number)
		{
			return (PhotoGiftingProductXL)Find(navigator, "photoGiftingProduct" + number);
		}

		private static Navigator Groups()
		{
			Navigator navigator = Shipped("photoGifts");
			Assert.Equal("photoGiftGroups", navigator.CurrentView);
			return navigator;
		}

		// The Mugs group (the first tile of the first category): six products, the first chosen.
		private static Navigator Mugs()
		{
			Navigator navigator = Groups();
			TouchIn(navigator, "productGroup1", "creativeBackground");
			Assert.Equal("photoGiftProducts", navigator.CurrentView);
			return navigator;
		}

		[Fact]
		public void GroupScreenPagesACategorysGroupsByTabAndATouchChoosesTheGroup() { InKiosk(GroupScreenPagesACategorysGroupsByTabAndATouchChoosesTheGroupJob, sta: true); }

		private static void GroupScreenPagesACategorysGroupsByTabAndATouchChoosesTheGroupJob()
		{
			Navigator navigator = Groups();
			Assert.True(Find(navigator, "tab3").Visible);
			Assert.False(Find(navigator, "tab4").Visible);
			Assert.Equal("PhotoGift.Mugs", ((ProductGroupXL)Find(navigator, "productGroup1")).GroupNameKey);
			Assert.True(Find(navigator, "productGroup12").Visible);
			Assert.True(Find(navigator, "categoryDescriptionLabel").Visible);

			Touch(navigator, "buttonPageNext");
			Assert.Equal("PhotoGift.Metal", ((ProductGroupXL)Find(navigator, "productGroup1")).GroupNameKey);
			Assert.False(Find(navigator, "productGroup2").Visible);
			Assert.False(Find(navigator, "buttonPageNext").Enabled);

			TouchIn(navigator, "tab2", null);
			Assert.Equal("PhotoGift.Cases", ((ProductGroupXL)Find(navigator, "productGroup1")).GroupNameKey);
			Assert.False(Find(navigator, "productGroup4").Visible);
			Assert.False(Find(navigator, "buttonPageNext").Visible);

			Touch(navigator, "productGroup2");
			Assert.Equal("photoGiftProducts", navigator.CurrentView);
			Assert.Equal("PhotoGift.Totes", navigator.State["photo-gift-group"]);
			Assert.Equal("PhotoGift.Totes.Tote", Row(navigator, 1).ProductNameKey);
		}

		[Fact]
		public void PreviousAndStartOverLieOverTheGroupScreensBackground() { InKiosk(PreviousAndStartOverLieOverTheGroupScreensBackgroundJob, sta: true); }

		private static void PreviousAndStartOverLieOverTheGroupScreensBackgroundJob()
		{
			Navigator navigator = Groups();
			Assert.Same(Find(navigator, "previousButton"), navigator.CurrentForm.GetChildAtPoint(new Point(120, 1048)));
			Assert.Same(Find(navigator, "startOverButton"), navigator.CurrentForm.GetChildAtPoint(new Point(340, 1048)));
		}

		[Fact]
		public void GroupNamesShowTheCellsPictureUnderTheirTextNotTheCellsWhite() { InKiosk(GroupNamesShowTheCellsPictureUnderTheirTextNotTheCellsWhiteJob, sta: true); }

		private static void GroupNamesShowTheCellsPictureUnderTheirTextNotTheCellsWhiteJob()
		{
			Control cell = Find(Groups(), "productGroup1");
			Assert.Equal(Color.White, cell.BackColor);
			Assert.False(Shows(Painted(cell.Controls.Find("groupNameLabel", false)[0], "OnPaintBackground"), Color.White));
		}

		[Fact]
		public void ProductScreenPagesTheGroupsProductsAndDoneStoresTheChosenProduct() { InKiosk(ProductScreenPagesTheGroupsProductsAndDoneStoresTheChosenProductJob, sta: true); }

		private static void ProductScreenPagesTheGroupsProductsAndDoneStoresTheChosenProductJob()
		{
			Navigator navigator = Mugs();
			Assert.Equal("PhotoGift.Mugs.Classic", Row(navigator, 1).ProductNameKey);
			Assert.True(Row(navigator, 1).Checked);
			Assert.Equal("$16.99", Row(navigator, 2).Price);
			Assert.True(Row(navigator, 5).Visible);
			Assert.True(Find(navigator, "_trackBar").Visible);

			Touch(navigator, "buttonPageNext");
			Assert.Equal("PhotoGift.Mugs.Pair", Row(navigator, 1).ProductNameKey);
			Assert.False(Row(navigator, 2).Visible);
			Touch(navigator, "buttonPagePrevious");

			TouchIn(navigator, "photoGiftingProduct2", "transparentPanel1");
			Assert.False(Row(navigator, 1).Checked);
			Touch(navigator, "actionButton");
			Assert.Equal("productChosen", navigator.CurrentView);
			Assert.Equal("MUG-MAGIC", navigator.State["CURRENTPRODUCTID"]);
		}

		[Fact]
		public void AttributeChoicesStackOnTheProductScreenAndPreviousUnstacksThemWithTheirChoice() { InKiosk(AttributeChoicesStackOnTheProductScreenAndPreviousUnstacksThemWithTheirChoiceJob, sta: true); }

		private static void AttributeChoicesStackOnTheProductScreenAndPreviousUnstacksThemWithTheirChoiceJob()
		{
			Navigator navigator = Mugs();
			// The travel mug (the fourth product) on to its colours, a one-page list: no
			// paging, the first colour chosen.
			TouchIn(navigator, "photoGiftingProduct4", "transparentPanel1");
			Touch(navigator, "actionButton");
			Assert.Equal("photoGiftProducts", navigator.CurrentView);
			Assert.Equal("PhotoGift.Option.Silver", Row(navigator, 1).ProductNameKey);
			Assert.False(Row(navigator, 3).Visible);
			Assert.False(Find(navigator, "_trackBar").Visible);
			Assert.True(Row(navigator, 1).Checked);

			// Back: the products with the travel mug chosen.
			Touch(navigator, "previousButton");
			Assert.Equal("PhotoGift.Mugs.Travel", Row(navigator, 4).ProductNameKey);
			Assert.True(Row(navigator, 4).Checked);
			Assert.True(Find(navigator, "_trackBar").Visible);

			// The classic mug's sizes, 15 oz on to its colours, and back to the sizes with 15 oz chosen.
			TouchIn(navigator, "photoGiftingProduct1", "transparentPanel1");
			Touch(navigator, "actionButton");
			Assert.Equal("PhotoGift.Option.Size11", Row(navigator, 1).ProductNameKey);
			TouchIn(navigator, "photoGiftingProduct2", "transparentPanel1");
			Touch(navigator, "actionButton");
			Assert.Equal("PhotoGift.Option.White", Row(navigator, 1).ProductNameKey);
			Assert.False(Row(navigator, 3).Visible);
			Touch(navigator, "previousButton");
			Assert.Equal("PhotoGift.Option.Size15", Row(navigator, 2).ProductNameKey);
			Assert.True(Row(navigator, 2).Checked);
			Assert.False(Row(navigator, 1).Checked);

			// Forward again to the last choice, which is the product stored.
			Touch(navigator, "actionButton");
			TouchIn(navigator, "photoGiftingProduct2", "transparentPanel1");
			Touch(navigator, "actionButton");
			Assert.Equal("productChosen", navigator.CurrentView);
			Assert.Equal("MUG-15-BLACK", navigator.State["CURRENTPRODUCTID"]);

			// Previous comes back to the colours, then unstacks the sizes and the products, and
			// with nothing left on the stack leaves the screen for the groups.
			Touch(navigator, "previousButton");
			Assert.Equal("photoGiftProducts", navigator.CurrentView);
			Assert.True(Row(navigator, 2).Checked);
			Touch(navigator, "previousButton");
			Touch(navigator, "previousButton");
			Assert.Equal("PhotoGift.Mugs.Classic", Row(navigator, 1).ProductNameKey);
			Touch(navigator, "previousButton");
			Assert.Equal("photoGiftGroups", navigator.CurrentView);
		}
	}
}
