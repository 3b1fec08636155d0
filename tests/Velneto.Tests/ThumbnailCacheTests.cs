/*
 * Checks the order in which ThumbnailCache announces images and when it renders or disposes them,
 * using one Supplier object as both the image source and the renderable it hands back. Start wires
 * the supplier's OnImageReady to the cache's event, sets the page window and then starts caching.
 * Each test reads newly announced overall indices with Next, which polls the Events list filled by
 * the cache's callbacks. Render counts in Renders show whether an announcement came from the cache
 * or from a fresh render.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using Velneto.RetailPlatform.Imaging;
using Velneto.RetailPlatform.Imaging.Common;
using Xunit;

namespace Velneto.Tests
{
    public class ThumbnailCacheTests
    {
        // Renders image i as a bitmap i+1 pixels wide and the thumbnail size high, counting renders.
        private class Supplier : ThumbnailCache.ISupplyRenderables, IRenderable
        {
            /// <summary>
            /// Times each index was rendered; a count of 2 shows the cached image was dropped or
            /// flushed and had to be rendered again.
            /// </summary>
            public readonly Dictionary<int, int> Renders = new Dictionary<int, int>();
            /// <summary>
            /// Each event is stored as {page, withinPage, overall, width, height}; _read records
            /// how many of them Next has already returned.
            /// </summary>
            public readonly List<int[]> Events = new List<int[]>();
            public readonly Dictionary<int, Image> Images = new Dictionary<int, Image>();
            private int _next;
            private int _read;

            public Supplier(int count) { Count = count; }
            public int Count { get; }

            public IRenderable GetRenderableImage(int index)
            {
                // Render takes its index from _next, so this relies on GetRenderableImage being
                // called just before each Render of that image.
                _next = index;
                return this;
            }

            public Image Render(uint size, ImageSize sourceRes)
            {
                lock (Renders)
                {
                    Renders[_next] = Renders.TryGetValue(_next, out int n) ? n + 1 : 1;
                }
                // Width is index + 1, so an event's width ties the image back to the index it was
                // rendered for; index 13, for example, gives width 14.
                return new Bitmap(_next + 1, (int)size);
            }

            public void OnImageReady(int page, int withinPage, int overall, Image img)
            {
                lock (Events)
                {
                    Events.Add(new[] { page, withinPage, overall, img.Width, img.Height });
                    Images[overall] = img;
                }
            }

            // Waits for n more events, then a little longer to see that no others follow.
            public int[] Next(int n)
            {
                // Polls for at most 500 × 10 ms, about 5 s; if fewer than n events arrive it still
                // returns what came, and the sequence assertion fails.
                for (int i = 0; i < 500 && Events.Count < _read + n; i++)
                    Thread.Sleep(10);
                // This extra pause lets any events beyond n arrive, so a surplus shows up in the
                // comparison; Next(0) is only this pause.
                Thread.Sleep(100);
                lock (Events)
                {
                    int[] next = Events.Skip(_read).Select(e => e[2]).ToArray();
                    _read = Events.Count;
                    return next;
                }
            }
        }

        private static ThumbnailCache Start(Supplier supplier, int perPage, int future, int past, int page)
        {
            ThumbnailCache cache = new ThumbnailCache(supplier, 8, perPage, 1, 1, 0, 1);
            cache.OnImageReady += supplier.OnImageReady;
            // The window is set before StartCaching, so the first render pass already uses the
            // test's page, future and past counts.
            cache.SetPageSize(perPage, future, past, page);
            cache.StartCaching();
            return cache;
        }

        [Fact]
        public void RendersTheCurrentPageThenFutureThenPastPages()
        {
            Supplier supplier = new Supplier(20);
            using (ThumbnailCache cache = Start(supplier, 4, 1, 1, 2))
            {
                // With 4 per page and page 2 current, page 2 is 8–11, the one future page 3 is
                // 12–15 and the one past page 1 is 4–7, announced in that order.
                Assert.Equal(new[] { 8, 9, 10, 11, 12, 13, 14, 15, 4, 5, 6, 7 }, supplier.Next(12));
                // Each event must agree with its index: overall 13 gives page 3, position 1, width
                // 14 and height 8.
                Assert.All(supplier.Events, e => Assert.Equal(new[] { e[2] / 4, e[2] % 4, e[2] + 1, 8 }, new[] { e[0], e[1], e[3], e[4] }));
            }
        }

        [Fact]
        public void APageThatBecomesCurrentIsAnnouncedFromTheCacheAndPagesLeftBehindAreDropped()
        {
            Supplier supplier = new Supplier(20);
            using (ThumbnailCache cache = Start(supplier, 4, 1, 1, 0))
            {
                // Page 0 has no page before it, so only pages 0 and 1 are rendered.
                Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 7 }, supplier.Next(8));
                Image first = supplier.Images[0];

                // Page 1 comes from the cache, page 2 is rendered; page 0 stays as the past page.
                cache.CurrentPage = 1;
                Assert.Equal(new[] { 4, 5, 6, 7, 8, 9, 10, 11 }, supplier.Next(8));
                Assert.True(supplier.Renders.Values.All(n => n == 1));

                // Pages 0 and 1 leave the window: their images are disposed and rendered again on return.
                cache.CurrentPage = 3;
                // Page 3 and future page 4 are announced; page 2, rendered earlier as page 1's
                // future page, becomes the past page without a new announcement.
                Assert.Equal(new[] { 12, 13, 14, 15, 16, 17, 18, 19 }, supplier.Next(8));
                // A disposed Bitmap throws ArgumentException on Width, which shows that page 0's
                // image was disposed.
                Assert.Throws<ArgumentException>(() => first.Width);
                cache.CurrentPage = 0;
                Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 7 }, supplier.Next(8));
                Assert.Equal(2, supplier.Renders[0]);
                // Index 8 was never rendered again, so it was rendered only once, as part of page
                // 1's future page.
                Assert.Equal(1, supplier.Renders[8]);
            }
        }

        [Fact]
        public void StopEndsCachingAndFlushDisposesTheImagesSoTheyAreRenderedAgain()
        {
            Supplier supplier = new Supplier(6);
            using (ThumbnailCache cache = Start(supplier, 3, 1, 1, 0))
            {
                // Six images at 3 per page: page 0 and future page 1 cover all of them.
                Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, supplier.Next(6));
                cache.StopCaching();
                Assert.False(cache.IsCaching);
                cache.CurrentPage = 0;
                // Setting the page while stopped must announce nothing; Next(0) only waits and
                // collects.
                Assert.Empty(supplier.Next(0));

                cache.FlushCache();
                Assert.Throws<ArgumentException>(() => supplier.Images[3].Width);
                cache.StartCaching();
                Assert.True(cache.IsCaching);
                Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, supplier.Next(6));
                // After FlushCache and the restart, every image has been rendered exactly twice.
                Assert.True(supplier.Renders.Values.All(n => n == 2));
            }
        }
    }
}
