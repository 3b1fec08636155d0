/*
 * Tests MediaSupport, which reads a tab-separated store file and a folder of images and hands out
 * texts, colours and images by key, with defaults for keys not found. Store writes each test its
 * own store in a new temporary folder, while the shipped store is reached through
 * MediaSupport.Instance. The last test checks how ImageButton and TransparentLabel pick their
 * display text from a key or from their own Text.
 */
using System;
using System.Drawing;
using System.IO;
using Velneto.RetailPlatform.Gui.WinForm;
using Velneto.RetailPlatform.Media;
using Xunit;

namespace Velneto.Tests
{
	public class MediaStoreTests
	{
		// A store in a new folder: the given rows and one red image under the key "Red.Art".
		private static MediaSupport Store(params string[] rows)
		{
			// A GUID folder name keeps each store apart from every other.
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(Path.Combine(folder, MediaSupport.ImageFolderName));
			File.WriteAllLines(Path.Combine(folder, MediaSupport.StoreFileName), rows);
			using (Bitmap red = new Bitmap(4, 4))
			{
				using (Graphics g = Graphics.FromImage(red))
					g.Clear(Color.Red);
				// The file name is the key plus .png, which is what GetImage("Red.Art") returns.
				red.Save(Path.Combine(folder, MediaSupport.ImageFolderName, "Red.Art.png"));
			}
			return new MediaSupport(folder);
		}

		[Fact]
		public void ShippedStoreHoldsTheFirstScreensTextsAndColours()
		{
			IMediaSupport media = MediaSupport.Instance;
			Assert.Equal("en", media.CurrentLanguage);
			Assert.NotEqual("Common.TOUCH_OPTION", media.GetTextString("Common.TOUCH_OPTION"));
			Assert.Equal(Color.White.ToArgb(), media.GetColor("MainMenu.NUpText").ToArgb());
		}

		[Fact]
		public void FoundKeysGiveTheirValuesAndMissingKeysTheDefaults()
		{
			// The rows cover a comment, the language, a text with an escaped newline, a text with
			// placeholders and a hex colour.
			MediaSupport media = Store("# comment", "language\tde", "text\tGreeting\tHello\\nthere", "text\tCount\t{0} of {1}", "color\tInk\t#102030");

			Assert.Equal("de", media.CurrentLanguage);
			Assert.Equal("Hello\nthere", media.GetTextString("Greeting"));
			// The text "{0} of {1}" with 2 and 5 gives "2 of 5".
			Assert.Equal("2 of 5", media.GetTextStringSubst("Count", new string[] { "2", "5" }));
			Assert.Equal(Color.FromArgb(0x10, 0x20, 0x30).ToArgb(), media.GetColor("Ink").ToArgb());
			Assert.Equal(Color.Red.ToArgb(), ((Bitmap)media.GetImage("Red.Art")).GetPixel(1, 1).ToArgb());

			// A missing text is its key (display text handed in as a key shows as it is).
			Assert.Equal("No such text", media.GetTextString("No such text"));
			Assert.Equal("No such text 3", media.GetTextStringSubst("No such text {0}", new string[] { "3" }));
			Assert.True(media.GetColor("Missing").IsEmpty);
			Image placeholder = media.GetImage("Missing.Art");
			Assert.NotNull(placeholder);
			// Every missing image key gives the same placeholder instance, while a missing colour
			// gives Color.Empty.
			Assert.Same(placeholder, media.GetImage("Other.Missing.Art"));
			// A mid grey, on which both the white and the black texts read.
			Assert.Equal(Color.Gray.ToArgb(), ((Bitmap)placeholder).GetPixel(32, 32).ToArgb());
			// A null or empty key gives null rather than the placeholder.
			Assert.Null(media.GetImage(null));
			Assert.Null(media.GetImage(""));
		}

		[Fact]
		public void UnknownRowKindIsRejected()
		{
			// The store is read when it is built, so the unknown row kind "txt" throws from the
			// constructor.
			Assert.Throws<InvalidDataException>(() => Store("txt\tKey\tValue"));
		}

		[Fact]
		public void ControlsShowTheTextOfTheirKeyElseTheirOwnTextWhenAsked()
		{
			ImageButton button = new ImageButton { Text = "prevButton", TextDatabaseKey = "Common.TOUCH_OPTION" };
			Assert.Equal(MediaSupport.Instance.GetTextString("Common.TOUCH_OPTION"), button.DisplayText);
			button.TextDatabaseKey = null;
			// Without a key the button shows nothing, even though its Text is set.
			Assert.Null(button.DisplayText);
			TransparentLabel label = new TransparentLabel { Text = "Service level", TextUseParentText = true };
			// TextUseParentText makes a label with no key show its own Text; once a key is set,
			// the store's text wins.
			Assert.Equal("Service level", label.DisplayText);
			label.DatabaseKey = "Common.TOUCH_OPTION";
			Assert.Equal(MediaSupport.Instance.GetTextString("Common.TOUCH_OPTION"), label.DisplayText);
		}
	}
}
