/*
 * Drives the shipped kiosk's borders and greeting-card screens, and a two-view graph of its own,
 * by touching cells and tabs and checking which of them show, their labels, their rendered
 * pictures and the State a chosen creative leaves. Each job wraps its work in KioskMenuTests.Sta,
 * so the facts call InKiosk without sta and the work still runs on an STA thread in the kiosk's
 * domain. Pictures render in the background, so checks that need them first wait through WaitFor,
 * which pumps the UI thread until pictures, labels or the greetings controller's level arrive.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using Velneto.PM.Views.Products;
using Xunit;

namespace Velneto.Tests
{
	// The borders and greeting-card screens, each job in a domain based in the kiosk's folder (its
	// settings, picture folder, graph and data), as the start command runs them.
	[Collection("WinForms")]
	public class KioskCreativesTests
	{
		/// <summary>
		/// Cells are numbered from 1 (imageCell1, imageCell2, ...); Find takes the first match on
		/// the current form and fails with an index error if there is none.
		/// </summary>
		private static CreativeThumbXL Cell(Navigator navigator, int n)
		{
			return (CreativeThumbXL)KioskMenuTests.Find(navigator, "imageCell" + n);
		}

		private static CreativeTabXL Tab(Navigator navigator, int n)
		{
			return (CreativeTabXL)KioskMenuTests.Find(navigator, "tab" + n);
		}

		// A touch on the tab's face.
		private static void Touch(CreativeTabXL tab)
		{
			// The face is the tab's first child control, and the click is raised there rather than
			// on the tab.
			KioskMenuTests.Touch(tab.Controls[0]);
		}

		// A touch on the cell's picture.
		private static void Touch(CreativeThumbXL cell)
		{
			// The search goes through nested children, so the viewer is found however deep it sits
			// in the cell.
			KioskMenuTests.Touch(cell.Controls.Find("creativeViewer", true)[0]);
		}

		private static string Label(CreativeThumbXL cell)
		{
			return cell.CreativeLabelText;
		}

		// The customer's picture sits in the middle of each rendered creative, whose art is white.
		private static bool HasPicture(CreativeThumbXL cell)
		{
			Bitmap image = cell.Picture as Bitmap;
			// One pixel at the centre is sampled, e.g. (100, 150) for a 200x300 picture; a null or
			// non-Bitmap picture counts as none.
			return image != null && image.GetPixel(image.Width / 2, image.Height / 2).ToArgb() != Color.White.ToArgb();
		}

		private static FormCreativesGreetingsController.GreetingsState Greetings(Navigator navigator)
		{
			// Reads the greetings controller's level, Theme or Detail; the cast fails if the
			// current form has another controller.
			return ((FormCreativesGreetingsController)navigator.CurrentForm.Controller).GetCurrentState();
		}

		static void Borders()
		{
			KioskMenuTests.Sta(() =>
			{
				Navigator navigator = KioskMenuTests.Shipped("creatives");

				Assert.Equal("creatives", navigator.CurrentView);
				Assert.True(Tab(navigator, 3).Visible);
				Assert.False(Tab(navigator, 4).Visible);
				// Labels are read only after cells 1 and 6 are rendered.
				KioskMenuTests.WaitFor(() => HasPicture(Cell(navigator, 1)) && HasPicture(Cell(navigator, 6)));
				Assert.Equal("Gold", Label(Cell(navigator, 1)));
				Assert.True(KioskMenuTests.Find(navigator, "arrowNext").Visible);
				// A touch on the next page before its pictures arrive chooses nothing.
				KioskMenuTests.Touch(navigator, "arrowNext");
				// Cell 1 of the new page has no picture yet, so this touch is ignored and the view
				// stays put.
				Touch(Cell(navigator, 1));
				Assert.Equal("creatives", navigator.CurrentView);
				KioskMenuTests.Touch(navigator, "arrowPrev");
				// Cell 2 is touched only once its picture is back, because a cell takes touches
				// only after that.
				KioskMenuTests.WaitFor(() => HasPicture(Cell(navigator, 2)));

				Touch(Cell(navigator, 2));

				Assert.Equal("productChosen", navigator.CurrentView);
				Assert.Equal("Creative.Classic.Silver", navigator.State["CURRENTCREATIVEID"]);
				Assert.Equal("4x6-border-classic-silver", navigator.State["CURRENTPRODUCTID"]);
			});
		}

		static void OneOrNoTab()
		{
			// Two temporary creative lists: one has two tab-separated rows, the second pointing at
			// art that does not exist; the other holds only a comment line.
			string one = Path.GetTempFileName(), none = Path.GetTempFileName();
			File.WriteAllLines(one, new[] { "T\tCreative.A\tpa\tCreatives/Border.png", "T\tCreative.B\tpb\tCreatives/Missing.png" });
			File.WriteAllText(none, "# none\n");
			KioskMenuTests.Sta(() =>
			{
				// Two menu items lead to two FormCreativesXL views, each reading its creatives
				// from the file in its Creatives attribute.
				Navigator navigator = KioskMenuTests.Graph(KioskMenuTests.Menu("menu",
					KioskMenuTests.Items("one,none", "a,b", "a,b"),
					"<navigate value=\"one\" view=\"one\"/><navigate value=\"none\" view=\"none\"/>")
					+ "<view name=\"one\" form=\"Velneto.PM.Views.Products.FormCreativesXL\" controller=\"Velneto.PM.Views.Products.FormCreativesController\"><attribute name=\"Creatives\" value=\"" + one + "\"/></view>"
					+ "<view name=\"none\" form=\"Velneto.PM.Views.Products.FormCreativesXL\" controller=\"Velneto.PM.Views.Products.FormCreativesController\"><attribute name=\"Creatives\" value=\"" + none + "\"/></view>");
				navigator.Start();
				KioskMenuTests.Touch(navigator, "button1");

				FormCreativesXL form = (FormCreativesXL)navigator.CurrentForm;
				Assert.False(Tab(navigator, 1).Visible);
				Assert.Equal("FormCreatives.MessageNoTabs", form.MessageTextKey);
				Assert.True(Cell(navigator, 2).Visible);
				Assert.False(Cell(navigator, 3).Visible);
				KioskMenuTests.WaitFor(() => HasPicture(Cell(navigator, 1)));
				// About 200 ms of pumping gives any background render time to reach cell 2; it
				// stays empty because its art is missing.
				for (int i = 0; i < 20; i++)
				{
					Application.DoEvents();
					Thread.Sleep(10);
				}
				Assert.Null(Cell(navigator, 2).Picture);
				// A touch on a cell with no picture chooses nothing, so the view is still "one".
				Touch(Cell(navigator, 2));
				Assert.Equal("one", navigator.CurrentView);

				// Returns to the menu so the second item can open the view with no creatives.
				navigator.Previous();
				KioskMenuTests.Touch(navigator, "button2");

				Assert.Equal("none", navigator.CurrentView);
				Assert.True(KioskMenuTests.Find(navigator, "errorLabel").Visible);
				Assert.False(Cell(navigator, 1).Visible);
				// No creatives, no pages: the slider and arrows are off.
				Assert.False(KioskMenuTests.Find(navigator, "trackBar").Enabled);
				Assert.False(KioskMenuTests.Find(navigator, "arrowNext").Enabled);
			});
		}

		static void GreetingCards()
		{
			KioskMenuTests.Sta(() =>
			{
				Navigator navigator = KioskMenuTests.Shipped("greetings");

				Assert.Equal("greetings", navigator.CurrentView);
				// The screen opens at the theme level of the first category; the wait covers both
				// the level and cell 2's render.
				KioskMenuTests.WaitFor(() => Greetings(navigator) == FormCreativesGreetingsController.GreetingsState.Theme && HasPicture(Cell(navigator, 2)));
				Assert.True(Tab(navigator, 3).Visible);
				Assert.Equal("Balloons", Label(Cell(navigator, 1)));
				Assert.Equal("Confetti", Label(Cell(navigator, 2)));
				Assert.False(Cell(navigator, 3).Visible);

				Touch(Cell(navigator, 1));
				// A theme touch moves to the design level on the same view, with that theme's
				// detail tabs.
				KioskMenuTests.WaitFor(() => Greetings(navigator) == FormCreativesGreetingsController.GreetingsState.Detail && HasPicture(Cell(navigator, 2)));
				Assert.True(Tab(navigator, 2).Visible);
				Assert.False(Tab(navigator, 3).Visible);
				Assert.Equal("Balloons 2", Label(Cell(navigator, 2)));

				Touch(Cell(navigator, 2));

				Assert.Equal("productChosen", navigator.CurrentView);
				Assert.Equal("Card.Design.Balloons.Folded.2", navigator.State["CURRENTCREATIVEID"]);
				Assert.Equal("5x7-card-folded", navigator.State["CURRENTPRODUCTID"]);
				// The category and detail tab names passed on the way are stored with the chosen
				// design.
				Assert.Equal("Card.Category.Birthday", navigator.State["NavTabCategoryName"]);
				Assert.Equal("Card.Tab.Folded", navigator.State["NavTabDetailName"]);
			});
		}

		static void GreetingLevels()
		{
			KioskMenuTests.Sta(() =>
			{
				Navigator navigator = KioskMenuTests.Shipped("greetings");
				KioskMenuTests.WaitFor(() => Greetings(navigator) == FormCreativesGreetingsController.GreetingsState.Theme && HasPicture(Cell(navigator, 1)));

				Touch(Tab(navigator, 3));
				// The label check keeps the wait going until the new category's cells replace the
				// old ones.
				KioskMenuTests.WaitFor(() => HasPicture(Cell(navigator, 2)) && Label(Cell(navigator, 1)) == "Snow");
				Assert.Equal("Stars", Label(Cell(navigator, 2)));

				// Snow has one detail tab: no tabs are shown.
				Touch(Cell(navigator, 1));
				KioskMenuTests.WaitFor(() => Greetings(navigator) == FormCreativesGreetingsController.GreetingsState.Detail && HasPicture(Cell(navigator, 3)));
				Assert.False(Tab(navigator, 1).Visible);
				Assert.Equal("Snow 3", Label(Cell(navigator, 3)));

				// At the design level, Previous goes back to the themes without leaving the view.
				navigator.CurrentForm.HandlePrevious();
				KioskMenuTests.WaitFor(() => Greetings(navigator) == FormCreativesGreetingsController.GreetingsState.Theme && HasPicture(Cell(navigator, 2)));
				Assert.Equal("greetings", navigator.CurrentView);
				Assert.Equal("Stars", Label(Cell(navigator, 2)));

				// Back on Birthday, Balloons' second detail tab holds its one flat design.
				Touch(Tab(navigator, 1));
				KioskMenuTests.WaitFor(() => HasPicture(Cell(navigator, 1)) && Label(Cell(navigator, 1)) == "Balloons");
				Touch(Cell(navigator, 1));
				KioskMenuTests.WaitFor(() => Greetings(navigator) == FormCreativesGreetingsController.GreetingsState.Detail && HasPicture(Cell(navigator, 1)));
				Touch(Tab(navigator, 2));
				// Only cell 1 stays visible, because that tab holds a single design.
				KioskMenuTests.WaitFor(() => HasPicture(Cell(navigator, 1)) && Label(Cell(navigator, 1)) == "Balloons 1" && !Cell(navigator, 2).Visible);

				navigator.CurrentForm.HandlePrevious();
				KioskMenuTests.WaitFor(() => Greetings(navigator) == FormCreativesGreetingsController.GreetingsState.Theme);
				// At the theme level, Previous leaves the view for the menu.
				navigator.CurrentForm.HandlePrevious();
				Assert.Equal("menu", navigator.CurrentView);
			});
		}

		[Fact]
		public void BordersShowTheirTabsAndRenderedCellsAndATouchStoresTheChoice() { KioskMenuTests.InKiosk(Borders); }

		[Fact]
		public void OneTabShowsNoTabsAndItsMessageACreativeWithoutArtIsNotRenderedAndNoneShowTheNotice() { KioskMenuTests.InKiosk(OneOrNoTab); }

		[Fact]
		public void GreetingCardsGoFromCategoryToThemeToDesignAndATouchStoresTheChoice() { KioskMenuTests.InKiosk(GreetingCards); }

		[Fact]
		public void GreetingTabsPickTheirThemesOrDesignsAndPreviousGoesFromTheDesignsBackToTheThemesThenLeaves() { KioskMenuTests.InKiosk(GreetingLevels); }
	}
}
