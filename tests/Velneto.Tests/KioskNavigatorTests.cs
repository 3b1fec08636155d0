/*
 * Tests the back stack, shared state and unknown-value errors of the Navigator, each on a small
 * view graph built from XML fragments instead of the shipped one. Every test runs its body through
 * Sta, starts the navigator on the graph's first view, drives it by touching named controls or by
 * calling Redirect and Navigate, and checks the current view, its attributes, the back button and
 * the shared State.
 */
using System;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using Xunit;
using static Velneto.Tests.KioskMenuTests;

namespace Velneto.Tests
{
	[Collection("WinForms")]
	public class KioskNavigatorTests
	{
		// menu -(navigate)-> b -(navigate)-> c -(redirect)-> d
		private static Navigator Chain()
		{
			// The Where attribute exists only on menu, so GetAttribute finds it there and gives
			// the caller's default on every other view; c has no items and is left only through
			// Redirect("skip").
			return Graph(Menu("menu", Items("go", "L", "B") + "<attribute name=\"Where\" value=\"menu\"/>", "<navigate value=\"go\" view=\"b\"/>")
				+ Menu("b", Items("go", "L", "B"), "<navigate value=\"go\" view=\"c\"/>")
				+ Menu("c", "", "<navigate value=\"skip\" view=\"d\"/>")
				+ Menu("d", "", ""));
		}

		[Fact]
		public void PreviousGoesBackOverNavigatesAndPastRedirects()
		{
			Sta(() =>
			{
				Navigator navigator = Chain();
				navigator.Start();
				Assert.False(Find(navigator, "previousButton").Visible);
				Assert.Equal("menu", navigator.GetAttribute("Where", "none"));
				// Two touches of button1 move menu to b and then b to c, where Where is absent and
				// the default "none" comes back.
				Touch(navigator, "button1");
				Touch(navigator, "button1");
				Assert.Equal("none", navigator.GetAttribute("Where", "none"));
				navigator.Redirect("skip");
				Assert.Equal("d", navigator.CurrentView);
				Assert.True(Find(navigator, "previousButton").Visible);

				// The history is menu, b, c then d, but c was left by a redirect, so Previous from
				// d lands on b rather than on c.
				Touch(navigator, "previousButton");
				Assert.Equal("b", navigator.CurrentView);
				Touch(navigator, "previousButton");
				Assert.Equal("menu", navigator.CurrentView);
				Assert.False(navigator.CanGoBack);
			});
		}

		[Fact]
		public void StateLastsAcrossViewsUntilStartOverShowsTheFirstViewAfresh()
		{
			Sta(() =>
			{
				Navigator navigator = Chain();
				navigator.Start();
				// The first form is kept so the test can check that starting over disposes it and
				// shows a new one.
				Form firstMenu = navigator.CurrentForm;
				navigator.State["CURRENTPRODUCTID"] = "P1";
				Touch(navigator, "button1");
				Touch(navigator, "button1");
				// The value set on the navigator's State two views earlier is read through the
				// current form's controller, so both see the same State.
				Assert.Equal("P1", navigator.CurrentForm.Controller.State["CURRENTPRODUCTID"]);

				Touch(navigator, "startOverButton");
				// The checks below expect start over to be complete, so window messages still
				// queued are run first.
				Application.DoEvents();

				Assert.Equal("menu", navigator.CurrentView);
				Assert.NotSame(firstMenu, navigator.CurrentForm);
				Assert.True(firstMenu.IsDisposed);
				Assert.False(navigator.State.Contains("CURRENTPRODUCTID"));
				Assert.False(navigator.CanGoBack);
			});
		}

		[Fact]
		public void UnknownNavigateValueNamesTheView()
		{
			Sta(() =>
			{
				Navigator navigator = Graph(Menu("menu", Items("nowhere", "L", "B"), ""));
				navigator.Start();
				// The menu item's value "nowhere" has no navigate rule, so Navigate throws; the
				// message names the view in quotes and the navigator stays on menu.
				InvalidOperationException e = Assert.Throws<InvalidOperationException>(() => navigator.Navigate("nowhere"));
				Assert.Contains("'menu'", e.Message);
				Assert.Equal("menu", navigator.CurrentView);
			});
		}
	}
}
