/*
 * Tests the photo-book theme and cover screens and the collage background screen on the shipped
 * kiosk, started directly at a given menu item. Tests touch tabs, cells, paging buttons and the
 * action button, then check visible cells, page offsets and what is stored in State: a theme path,
 * a My Pictures colour style, a cover path or a background path. Pictures that appear after the
 * screen is shown are waited for with WaitFor before assertions read them. Relative keeps only the
 * last parts of stored paths, so the checks hold wherever the kiosk folder lies.
 */
using System;
using System.Drawing;
using System.IO;
using Microsoft.ApplicationBlocks.UIProcess;
using Velneto.PM.Views.Products;
using Velneto.RetailPlatform.Gui.WinForm;
using Xunit;
using static Velneto.Tests.KioskMenuTests;

namespace Velneto.Tests
{
	// The photo-book theme and cover screens and the collage background screen, on the shipped
	// graph, themes, backgrounds and pictures.
	[Collection("WinForms")]
	public class KioskThemeCoverCollageTests
	{
		/// <summary>
		/// Birthday is the second cell of the second tab; choosing it and touching Done moves to
		/// photoBookThemeCover, which the cover tests start from.
		/// </summary>
		private static void ChooseBirthdayTheme(Navigator navigator)
		{
			TouchIn(navigator, "tab2", null);
			TouchIn(navigator, "themeCell2", "background");
			Touch(navigator, "actionButton");
		}

		[Fact]
		public void ThemeTabsPageThemePreviewsAndDoneStoresTheTouchedTheme()
		{
			Sta(() =>
			{
				Navigator navigator = Shipped("photoBookTheme");
				Assert.Equal("photoBookTheme", navigator.CurrentView);
				// The tabs hold three theme categories and then My Pictures, so tab5 is hidden.
				Assert.Equal("Classic", ((CreativeTabXL)Find(navigator, "tab1")).IdentifierForControl);
				Assert.Equal("FormSelectTheme.MyPictures", ((CreativeTabXL)Find(navigator, "tab4")).IdentifierForControl);
				Assert.False(Find(navigator, "tab5").Visible);

				// Nothing chosen: the error dialog (WPF, not shown under Mono) keeps the screen.
				Touch(navigator, "actionButton");
				Assert.Equal("photoBookTheme", navigator.CurrentView);

				TouchIn(navigator, "tab2", null);
				ThemeCellXL birthday = (ThemeCellXL)Find(navigator, "themeCell2");
				// Birthday has seven designs, and its six preview page images are waited for
				// before paging.
				Assert.Equal(7, birthday.NumberOfDesigns);
				WaitFor(() => birthday.PageImages != null && birthday.PageImages.Count == 6);
				Assert.True(Find(navigator, "nextThemesBtn").Visible);
				Touch(navigator, "nextThemesBtn");
				// On the next page the first cell holds index 4 and the second cell is hidden;
				// Previous themes then returns to the first page, where Birthday is chosen.
				Assert.Equal(4, ((ThemeCellXL)Find(navigator, "themeCell1")).CellIndex);
				Assert.False(Find(navigator, "themeCell2").Visible);
				Touch(navigator, "prevThemesBtn");

				TouchIn(navigator, "themeCell2", "background");
				Assert.True(birthday.Selected);
				Touch(navigator, "actionButton");

				Assert.Equal("photoBookThemeCover", navigator.CurrentView);
				// The stored theme is a full path; only its last two parts are compared, and no My
				// Pictures style is recorded.
				Assert.Equal(Path.Combine("Family", "Birthday"), Relative((string)navigator.State["photobook-theme"], 2));
				Assert.Equal(MyPicturesThemeChoice.Unknown, navigator.State["mypictures-theme"]);
			});
		}

		[Fact]
		public void MyPicturesTabStoresTheCheckedColourStyleInsteadOfATheme()
		{
			Sta(() =>
			{
				Navigator navigator = Shipped("photoBookTheme");
				TouchIn(navigator, "tab4", null);
				Assert.True(Find(navigator, "sepiaButton").Visible);
				// The My Pictures tab hides the theme cells and offers colour-style buttons
				// instead.
				Assert.False(Find(navigator, "themeCell1").Visible);
				Touch(navigator, "sepiaButton");
				Touch(navigator, "actionButton");

				Assert.Equal("photoBookThemeCover", navigator.CurrentView);
				Assert.Equal(MyPicturesThemeChoice.Sepia, navigator.State["mypictures-theme"]);
				// A colour style is stored as a MyPicturesThemeChoice, and no theme path is stored
				// beside it.
				Assert.False(navigator.State.Contains("photobook-theme"));
			});
		}

		[Fact]
		public void OnlyTheCheckedColourStyleIsFramed()
		{
			Sta(() =>
			{
				Navigator navigator = Shipped("photoBookTheme");
				TouchIn(navigator, "tab4", null);
				Touch(navigator, "sepiaButton");

				// Only the checked button is painted with the gold frame.
				Assert.True(Shows(Painted(Find(navigator, "sepiaButton"), "OnPaint"), Color.Gold));
				Assert.False(Shows(Painted(Find(navigator, "softColorButton"), "OnPaint"), Color.Gold));
			});
		}

		[Fact]
		public void CoverTabsShowEachCategorysCoversAndDoneStoresTheTouchedCover()
		{
			Sta(() =>
			{
				Navigator navigator = Shipped("photoBookTheme");
				ChooseBirthdayTheme(navigator);
				Assert.Equal("photoBookThemeCover", navigator.CurrentView);

				// The first category has no covers; the tabs of all three show.
				Assert.True(Find(navigator, "errorLabel").Visible);
				Assert.True(Find(navigator, "tab3").Visible);
				Assert.False(Find(navigator, "tab4").Visible);
				Touch(navigator, "actionButton");
				Assert.Equal("photoBookThemeCover", navigator.CurrentView);

				TouchIn(navigator, "tab2", null);
				Assert.False(Find(navigator, "errorLabel").Visible);
				Assert.True(Find(navigator, "themeCell4").Visible);
				Assert.True(Find(navigator, "themeCell2").Controls.Find("coverImage", true)[0].Visible);
				Touch(navigator, "nextThemesBtn");
				Assert.False(Find(navigator, "themeCell2").Visible);
				Touch(navigator, "nextThemesBtn");

				TouchIn(navigator, "themeCell2", "background");
				Touch(navigator, "actionButton");

				Assert.Equal("productChosen", navigator.CurrentView);
				// The stored cover path ends in the theme's folder and the cover file, so the last
				// three parts are compared.
				Assert.Equal(Path.Combine("Family", "Birthday", "cover.png"), Relative((string)navigator.State["photobook-cover"], 3));
			});
		}

		[Fact]
		public void CoverTabWithNoCoversAfterOneWithCoversHidesTheirCellsAndDoneStays()
		{
			Sta(() =>
			{
				Navigator navigator = Shipped("photoBookTheme");
				ChooseBirthdayTheme(navigator);
				TouchIn(navigator, "tab2", null);
				// Visiting tab2 first puts cover cells on screen, so this check proves the empty
				// tab hides them and does not merely never show them.
				TouchIn(navigator, "tab1", null);

				Assert.False(Find(navigator, "themeCell1").Visible);
				Assert.True(Find(navigator, "errorLabel").Visible);
				Touch(navigator, "actionButton");
				Assert.Equal("photoBookThemeCover", navigator.CurrentView);
			});
		}

		[Fact]
		public void ThemeTabWithNoThemesAfterOneWithThemesHidesTheirCellsAndShowsTheMessage() { InKiosk(EmptyThemeCategoryJob, sta: true, rows: ""); }

		// On a copy of the kiosk's folder with a fourth category, Zoo, that has no themes.
		private static void EmptyThemeCategoryJob()
		{
			// An empty Zoo folder under the app domain's base directory becomes a fourth theme
			// category with no themes, reached by tab4.
			Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Themes", "Zoo"));
			Navigator navigator = Shipped("photoBookTheme");
			// As with covers, tab2 is visited first so that theme cells are on screen before the
			// empty tab.
			TouchIn(navigator, "tab2", null);
			TouchIn(navigator, "tab4", null);

			Assert.False(Find(navigator, "themeCell1").Visible);
			Assert.True(Find(navigator, "errorLabel").Visible);
		}

		[Fact]
		public void CollageBackgroundsArriveRenderedPageByPageAndATouchStoresOne()
		{
			Sta(() =>
			{
				Navigator navigator = Shipped("collage");
				Assert.Equal("collageBackground", navigator.CurrentView);
				CreativeThumbXL first = (CreativeThumbXL)Find(navigator, "imageCell1");
				// Cell pictures arrive after the screen shows, so each is waited for; the second
				// cell's first-page picture is kept for comparison.
				WaitFor(() => first.Picture != null);
				Assert.True(Find(navigator, "arrowNext").Visible);
				CreativeThumbXL second = (CreativeThumbXL)Find(navigator, "imageCell2");
				WaitFor(() => second.Picture != null);
				System.Drawing.Image onFirstPage = second.Picture;

				Touch(navigator, "arrowNext");
				// After paging, the first cell holds index 6.
				Assert.Equal(6, first.CellIndex);
				Assert.False(Find(navigator, "imageCell3").Visible);
				// A touch before the new page's picture has arrived chooses nothing.
				TouchIn(navigator, "imageCell2", "creativeViewer");
				Assert.Equal("collageBackground", navigator.CurrentView);
				WaitFor(() => second.Picture != null);
				// The test waits until the second cell's picture is one other than the one kept
				// from the first page, so the next touch chooses from the new page.
				WaitFor(() => second.Picture != onFirstPage);
				TouchIn(navigator, "imageCell2", "creativeViewer");

				Assert.Equal("productChosen", navigator.CurrentView);
				Assert.Equal("Background8.png", Path.GetFileName((string)navigator.State["autocollage-background"]));
			});
		}

		// The last parts of a path.
		private static string Relative(string path, int parts)
		{
			// Split on the separator and rejoin the last parts, for example a path ending in
			// Themes, Family, Birthday with two parts gives Family and Birthday joined; fewer
			// names than parts makes the start index negative and Join throws.
			string[] names = path.Split(Path.DirectorySeparatorChar);
			return string.Join(Path.DirectorySeparatorChar.ToString(), names, names.Length - parts, parts);
		}
	}
}
