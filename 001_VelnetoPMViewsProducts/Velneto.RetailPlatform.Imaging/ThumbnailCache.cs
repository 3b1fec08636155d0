using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using Velneto.RetailPlatform.Imaging.Common;

namespace Velneto.RetailPlatform.Imaging
{
    /// <summary>
    /// Renders the thumbnails of a paged list of renderables in the background and keeps those of
    /// the current page and of a number of future and past pages. Each image is announced through
    /// OnImageReady when it is rendered, and the current page's images again, from the cache, each
    /// time that page becomes current.
    /// </summary>
    public class ThumbnailCache : IDisposable
    {
        public interface ISupplyRenderables
        {
            int Count { get; }
            IRenderable GetRenderableImage(int index);
        }

        public delegate void ImageReadyHandler(int pageIndex, int imageIndexWithinPage, int imageIndexOverall, Image img);

        public event ImageReadyHandler OnImageReady;

        private readonly ISupplyRenderables _supplier;
        private readonly uint _thumbSize;
        private readonly int _renderThreads;
        private readonly object _lock = new object();
        // Rendered images by overall index; a null image is kept too (nothing to render).
        private readonly Dictionary<int, Image> _images = new Dictionary<int, Image>();
        // Current-page images already announced since that page became current.
        private readonly HashSet<int> _announced = new HashSet<int>();
        private readonly HashSet<int> _rendering = new HashSet<int>();
        private int _thumbsPerPage;
        private int _futurePages;
        private int _pastPages;
        private int _currentPage;
        private ImageSize _sourceRes;
        private bool _caching;
        // _run tells the workers of a stopped start to end; _generation, raised by a stop or a
        // flush, tells an image rendered before it to be dropped.
        private int _run;
        private int _generation;

        public ThumbnailCache(ISupplyRenderables supplier, uint thumbSize, int thumbsPerPage, int futurePages, int pastPages, int currentPage, int renderThreads)
        {
            _supplier = supplier;
            _thumbSize = thumbSize;
            _renderThreads = renderThreads;
            SetPageSize(thumbsPerPage, futurePages, pastPages, currentPage);
        }

        public ImageSize SourceRes
        {
            set { lock (_lock) { _sourceRes = value; } }
        }

        public bool IsCaching
        {
            get { lock (_lock) { return _caching; } }
        }

        public int CurrentPage
        {
            set
            {
                lock (_lock)
                {
                    _currentPage = value;
                    _announced.Clear();
                    // Pages that left the window are dropped.
                    List<int> gone = new List<int>();
                    foreach (int index in _images.Keys)
                    {
                        if (!InWindow(index / _thumbsPerPage))
                        {
                            gone.Add(index);
                        }
                    }
                    foreach (int index in gone)
                    {
                        _images[index]?.Dispose();
                        _images.Remove(index);
                    }
                    Monitor.PulseAll(_lock);
                }
            }
        }

        public void SetPageSize(int thumbsPerPage, int futurePages, int pastPages, int currentPage)
        {
            lock (_lock)
            {
                _thumbsPerPage = thumbsPerPage;
                _futurePages = futurePages;
                _pastPages = pastPages;
            }
            CurrentPage = currentPage;
        }

        public void StartCaching()
        {
            lock (_lock)
            {
                if (_caching)
                {
                    return;
                }
                _caching = true;
                _run++;
                for (int i = 0; i < _renderThreads; i++)
                {
                    Thread worker = new Thread(Work) { IsBackground = true, Name = "ThumbnailCache" };
                    worker.Start(_run);
                }
            }
        }

        public void StopCaching()
        {
            lock (_lock)
            {
                _caching = false;
                _generation++;
                _rendering.Clear();
                Monitor.PulseAll(_lock);
            }
        }

        public void FlushCache()
        {
            lock (_lock)
            {
                foreach (Image image in _images.Values)
                {
                    image?.Dispose();
                }
                _images.Clear();
                _announced.Clear();
                _generation++;
                _rendering.Clear();
                Monitor.PulseAll(_lock);
            }
        }

        public void Dispose()
        {
            StopCaching();
            FlushCache();
        }

        private bool InWindow(int page)
        {
            return page <= _currentPage + _futurePages && page >= _currentPage - _pastPages;
        }

        /// <summary>
        /// The next image to announce or render: the current page first, then the future pages,
        /// then the past pages, each from the nearest one out, and in index order within a page.
        /// Returns -1 when all is done.
        /// </summary>
        private int NextIndex()
        {
            int count = _supplier.Count;
            for (int step = 0; step <= _futurePages + _pastPages; step++)
            {
                int page = step <= _futurePages ? _currentPage + step : _currentPage - (step - _futurePages);
                for (int index = Math.Max(0, page * _thumbsPerPage); index < Math.Min(count, (page + 1) * _thumbsPerPage); index++)
                {
                    bool pending = page == _currentPage ? !_announced.Contains(index) : !_images.ContainsKey(index);
                    if (pending && !_rendering.Contains(index))
                    {
                        return index;
                    }
                }
            }
            return -1;
        }

        private void Work(object run)
        {
            while (true)
            {
                int index;
                int generation;
                Image image;
                bool cached;
                ImageSize sourceRes;
                lock (_lock)
                {
                    while (true)
                    {
                        if (!_caching || _run != (int)run)
                        {
                            return;
                        }
                        if ((index = NextIndex()) >= 0)
                        {
                            break;
                        }
                        Monitor.Wait(_lock);
                    }
                    generation = _generation;
                    sourceRes = _sourceRes;
                    cached = _images.TryGetValue(index, out image);
                    if (cached)
                    {
                        _announced.Add(index);
                    }
                    else
                    {
                        _rendering.Add(index);
                    }
                }
                int page = index / _thumbsPerPage;
                if (!cached)
                {
                    IRenderable renderable = _supplier.GetRenderableImage(index);
                    image = renderable == null ? null : renderable.Render(_thumbSize, sourceRes);
                    lock (_lock)
                    {
                        // Dropped when stopped or flushed meanwhile, or when its page left the window.
                        if (generation == _generation)
                        {
                            _rendering.Remove(index);
                        }
                        if (generation != _generation || !InWindow(page))
                        {
                            image?.Dispose();
                            continue;
                        }
                        _images[index] = image;
                        if (page == _currentPage)
                        {
                            _announced.Add(index);
                        }
                    }
                }
                OnImageReady?.Invoke(page, index - page * _thumbsPerPage, index, image);
            }
        }
    }
}
