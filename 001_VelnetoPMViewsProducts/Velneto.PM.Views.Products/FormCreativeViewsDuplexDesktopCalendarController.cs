/*
 * Lists calendar border designs, or in review mode the pages of an already built multi-page
 * calendar, and supplies their thumbnails to the select-style form. On entry it loads either
 * creatives from the task State or the existing multi-page product. Creatives are a single
 * selection list or per-category border sets, trimmed by PareDisabledBorders and
 * HaveEveryRequiredMonth to the chosen month range. It then starts a ThumbnailCache that is given
 * this controller as its renderable supplier and reports finished images through ThumbnailReady.
 * Task State carries the product id, calendar months, selection lists and the cache table between
 * forms. HaveSets, ReviewMode and ThumbsPerPage must be called before EnteringForm, and start
 * over, previous and action handling stop and flush the caches and, outside review mode, delete
 * the preview products created in MIKE.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows;

using Microsoft.ApplicationBlocks.UIProcess;
using System.Drawing;

using Velneto.PM.MIKEObjects;
using Velneto.PM.AppObjects;
using Velneto.PM.Common.Session;

using Velneto.RetailPlatform.Input;
using Velneto.RetailPlatform.Logging;
using Velneto.RetailPlatform.Imaging;
using Velneto.RetailPlatform.Imaging.Common;
using Velneto.RetailPlatform.Imaging.ImageObjects;
using Velneto.RetailPlatform.Gui.WinForm;
using Velneto.RetailPlatform.Media;
using Velneto.PM.Views.Products;
using Velneto.PM.Views.ImageEdit;
using Velneto.PM.Views.Preview;

using Velneto.RetailPlatform.BusinessObjects;
using Velneto.RetailPlatform.ShoppingCart;
using Velneto.RetailPlatform.ProductSupport;

using Velneto.RetailPlatform.Config;

using ProductDefinition = Velneto.RetailPlatform.ShoppingCart.ProductInfo.ProductDefinition;


namespace Velneto.PM.Views.Products
{
    /// <summary>
    /// Acts as the form's controller and also as the source of renderables for its own thumbnail
    /// caches.
    /// </summary>
    public class FormCreativeViewsDuplexDesktopCalendarController : KioskFormController, FormSelectStyle.IController, ThumbnailCache.ISupplyRenderables
    {
        protected LoggingHelper _logger;
        protected MIKE _mike;
        /// <summary>
        /// Holds ProductSelectionList entries: one per border set in sets mode, otherwise at most
        /// one list holding every creative.
        /// </summary>
        protected ArrayList _currentProductList;
        /// <summary>
        /// Sized to the number of sets or items; a slot is filled only for perpetual borders, and
        /// CleanupMIKE empties the filled slots again.
        /// </summary>
        private IProductInstance[] _products;
        /// <summary>
        /// In review mode this is the page count read from State; otherwise it counts positions in
        /// _products, including sets that got no product instance.
        /// </summary>
        private int _numProducts;
        private ArrayList _categories;
        protected string _cacheName;
        /// <summary>
        /// Stays "1" unless the product row or the ImageHoleCount setter supplies a value; it is
        /// passed on to the border set lookup.
        /// </summary>
        private string _imageHoleCount = "1";
        private string _MediaState;
        /// <summary>
        /// Page size used both when the cache is created and when SetPageSize is called in
        /// StartCaching.
        /// </summary>
        private int _thumbsPerPage = 6;
        /// <summary>
        /// Part of the thumbnail cache key, so each size gets its own cache instance.
        /// </summary>
        private int _thumbnailSize = 190;
        private string _additionalInfoMessage;
        private string _retainSelection;
        /// <summary>
        /// Chooses between reading a built multi-page product (true) and building creative lists
        /// (false); it changes loading, counting, rendering and cleanup.
        /// </summary>
        private bool _reviewMode = false;
        /// <summary>
        /// Selects border-set mode, in which each list entry is a whole set and a separate cache
        /// table name is used.
        /// </summary>
        private bool _haveSets = false;
        /// <summary>
        /// Created lazily by GetDefaultBackPage and reused for later lookups.
        /// </summary>
        private RetailPlatform.BusinessObjects.IRowCollectionBase productPropertyCollection;
        private readonly string _productIdentifier = "";
        private PricingHelper _pricingHelper;
        /// <summary>
        /// Month strings in year-then-month form, parsed as the first four characters plus the
        /// rest, for example "202411" gives year 2024 and month 11.
        /// </summary>
        string _calendarFirstMonth;
        string _calendarLastMonth;
        /// <summary>
        /// Compared in ThumbnailCache_OnImageReady so images for pages no longer shown are dropped.
        /// </summary>
        private int _currentPage;
        private readonly string _productUsage;
        /// <summary>
        /// Only set in review mode by LoadProducts; the quantity, rendering and page mapping code
        /// reads it.
        /// </summary>
        private IMultiPageProductInstance _multiPageProduct;
        /// <summary>
        /// Set to 1 by default because of the Highlight Frame. If we encounter a product w/o
        /// the highlight first, we need to update this to pick the right product.
        /// </summary>
        protected int skipCount = 1;


        /// <summary>
        /// The product id and MIKE object come from the task session, so the controller must be
        /// built inside a task whose State already holds them.
        /// </summary>
        public FormCreativeViewsDuplexDesktopCalendarController(Navigator navigator)
            : base(navigator)
        {
            _logger = new LoggingHelper("FormCreativeViewsDuplexDesktopCalendarController");

            var session = SessionManager.Instance.GetTaskSession(State.TaskId);
            _mike = session.GetBusinessObject("mike") as MIKE;
            if (State.Contains("CURRENTPRODUCTID"))
            {
                _productIdentifier = State["CURRENTPRODUCTID"] as string;
            }

            if (!String.IsNullOrWhiteSpace(_productIdentifier))
            {
                RetailPlatform.BusinessObjects.IBOFactory boFactory = new BOFactory();
                var productInfoCollection = (RetailPlatform.BusinessObjects.IRowCollection)boFactory.GetBO("ProductInfoCollection", true);
                // The id is quoted inside a filter string, so single quotes are doubled first to
                // keep the filter well formed.
                var productInfo = productInfoCollection.GetRows(true, "ProductIdentifier = '" + EscapeFilterValue(_productIdentifier) + "'");
                if (productInfo.Length > 0)
                {
                    _productUsage = (string)productInfo[0]["ProductUsage"];
                    // Both values come only from the first matching row; without a row the
                    // defaults stay in place.
                    _imageHoleCount = ((int)productInfo[0]["ImageHoleCount"]).ToString();
                }
                // The collection is disposed here because it is only needed for this one lookup.
                if (!productInfoCollection.Disposed)
                {
                    productInfoCollection.Dispose();
                }
            }
        }

        /// <summary>
        /// Doubles each single quote for use inside a quoted filter value, for example a'b becomes
        /// a''b; null is passed through as null.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Loads the data for the current mode, picks the cache table name, and only then starts
        /// caching, because ThumbnailCacheTable reads _cacheName from State.
        /// </summary>
        public virtual void EnteringForm()
        {
            if (_reviewMode)
            {
                LoadProducts();
            }
            else
            {
                LoadCreatives();
            }
            // Sets and single creatives keep their cache tables under different State keys, so
            // switching modes does not reuse the other mode's thumbnails.
            if (_haveSets)
            {
                _cacheName = "borderSets-cache-table";
            }
            else
            {
                _cacheName = "calendar-cache-table";
            }

            if (_reviewMode)
            {
                ISession session = SessionManager.Instance.GetTaskSession(State.TaskId);
                // The pricing helper is fetched only in review mode; FormattedOrderTotal,
                // PrintsOrdered and UpdateQuantity depend on it.
                _pricingHelper = (PricingHelper)session.GetBusinessObject("pricing-helper");
            }

            // Caching always begins on page zero when the form is entered.
            StartCaching(0);
        }

        /// <summary>
        /// Gets or sets the ImageHoleCount.
        /// </summary>
        /// <value>The ImageHoleCount.</value>
        public string ImageHoleCount
        {
            get { return _imageHoleCount; }
            set
            {
                // Null or empty input is ignored, keeping the previous count.
                if ((value != null) && (value.Length > 0))
                {
                    _imageHoleCount = value;
                }
            }

        }


        #region FormSelectStyle.IController implementation
        /// <summary>
        /// Always reports one selected creative, whatever list is asked for.
        /// </summary>
        public int NumberOfSelectedCreatives(int whichList)
        {
            return 1;
        }

        /// <summary>
        /// A negative whichList returns the number of lists, an index inside the range returns that
        /// list's item count, and anything past the end returns 0; review mode ignores whichList
        /// and returns the page count.
        /// </summary>
        public int NumberOfCreatives(int whichList)
        {
            if (_reviewMode)
                return _numProducts;
            if (_currentProductList != null)
            {
                if (whichList < _currentProductList.Count)
                {
                    if (whichList < 0)
                    {
                        return _currentProductList.Count;
                    }
                    return ((ProductSelectionList)_currentProductList[whichList]).Count;
                }
                else
                {
                    return 0;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns null when the list index is past the end; the item index itself is not checked
        /// here.
        /// </summary>
        public string GetCreativeID(int whichList, int index)
        {
            if (_currentProductList == null
                || _currentProductList.Count <= whichList)
            {
                return null;
            }
            return ((ProductSelectionList)_currentProductList[whichList]).Item(index).UIName;
        }

        public string GetProductID(int whichList, int index)
        {
            if (_currentProductList == null
                || _currentProductList.Count <= whichList)
            {
                return null;
            }
            return ((ProductSelectionList)_currentProductList[whichList]).Item(index).ProductID;
        }

        /// <summary>
        /// Resolves the spec file of an item to a fully qualified path and swaps its extension for
        /// the spec used by the dialog.
        /// </summary>
        public string GetCreativePath(int whichList, int index)
        {
            if ((_currentProductList == null) || (_currentProductList.Count <= whichList))
            {
                return null;
            }
            string pathStr = null;

            try
            {
                pathStr = ((ProductSelectionList)_currentProductList[whichList]).Item(index).SpecFileName;

                // After qualification the text after the last dot is replaced, so a/b.xyz becomes
                // a/b.101; a path with no dot makes Substring throw, and the catch then returns
                // the qualified path unchanged.
                pathStr = RetailPlatform.Config.PathAccessor.Qualify(pathStr);

                // use the cts spec for the dialog itself.
                pathStr = pathStr.Substring(0, pathStr.LastIndexOf(".")) + ".101";
            }
            catch (Exception)
            {
            }
            return pathStr;
        }


        /// <summary>
        /// The page number is stored before caching moves so ThumbnailCache_OnImageReady accepts
        /// images for the new page.
        /// </summary>
        public void PageChanged(int newPageNumber)
        {
            _currentPage = newPageNumber;
            StartCaching(newPageNumber);
        }
        #endregion



        /// <summary>
        /// HaveSets, ReviewMode and ThumbsPerPage are one-way settings that must be applied before
        /// EnteringForm to take effect.
        /// </summary>
        public void HaveSets()
        {
            _haveSets = true;
        }
        public void ReviewMode()
        {
            _reviewMode = true;
        }
        public void ThumbsPerPage(int thumbsPerPage)
        {
            _thumbsPerPage = thumbsPerPage;
        }

        #region properties for the review page.
        public string FormattedOrderTotal
        {
            get
            {
                return PricingHelper.FormatAmount(_pricingHelper.Total);
            }
        }

        /// <summary>
        /// Returns -1 when the task State has no maximum, so callers can tell the limit is absent.
        /// </summary>
        public virtual int MaximumPrintCount
        {
            get
            {
                if (State.Contains("maximum-print-count"))
                {
                    return (int)State["maximum-print-count"];
                }
                return -1;
            }
        }

        /// <summary>
        /// Does nothing outside review mode; otherwise the quantity goes onto the multi-page
        /// product and the pricing helper is refreshed so totals follow it.
        /// </summary>
        public void UpdateQuantity(int qty)
        {
            if (_reviewMode == false)
                return;

            if (_multiPageProduct != null)
            {
                _multiPageProduct.Quantity = qty;
            }
            _pricingHelper.Refresh();
        }

        public virtual int PrintsOrdered
        {
            get
            {
                return _pricingHelper.PrintsOrdered(false);
            }
        }
        #endregion

        /// <summary>
        /// Holds the indexes chosen inside a creative set; HandleAction reads them to build the
        /// reduced set, and assigning null removes the key.
        /// </summary>
        public virtual System.Collections.ArrayList CreativeSetSelectionList
        {
            get
            {
                if (State.Contains("creative-set-selection-list"))
                {
                    return State["creative-set-selection-list"] as ArrayList;
                }
                return null;
            }
            set
            {
                if (value == null)
                {
                    if (State.Contains("creative-set-selection-list"))
                    {
                        State.Remove("creative-set-selection-list");
                    }
                }
                else
                {
                    State["creative-set-selection-list"] = value;
                }
            }
        }

        /// <summary>
        /// Review mode returns pages, sets mode returns the number of sets, and otherwise returns
        /// the items in the first list.
        /// </summary>
        public int Count
        {
            get
            {
                if (_reviewMode)
                {
                    return _numProducts;
                }
                if (_currentProductList != null)
                {
                    if (_haveSets)
                    {
                        return _currentProductList.Count;
                    }
                    return ((ProductSelectionList)_currentProductList[0]).Count;
                }
                return 0;
            }
        }

        /// <summary>
        /// Takes one of three paths: a built page in review mode, a live template preview for
        /// perpetual border products, or a file image of the creative spec.
        /// </summary>
        public IRenderable GetRenderableImage(int index)
        {
            if (_reviewMode)
            {
                if (index < _numProducts)
                {
                    // The product's current page is moved only to render, then reset to 0 so other
                    // users of the product find it on its first page.
                    _multiPageProduct.CurrentPageIndex = MapProductToPageIndex(index);
                    IRenderable image = (IRenderable)_multiPageProduct.GetPage();
                    _multiPageProduct.CurrentPageIndex = 0;
                    return image;
                }
                else
                    return null;
            }
            else if ((index < _numProducts) && (_products[index] != null))
            {
                // Only perpetual borders have a product instance, so other sets fall through to
                // the file image path below.
                return new TemplatePreviewSupplier(_products[index].RenderProduct() as IProductInfo, MediaSupport.Instance.CurrentLanguage);
            }
            ImageSource source;
            try
            {
                if (_haveSets)
                {
                    // In sets mode the index picks a set and its first item is shown; otherwise
                    // the index picks an item in the single list.
                    source = new FileImageSource(GetCreativePath(index, 0), "KioskFile");
                }
                else
                {
                    source = new FileImageSource(GetCreativePath(0, index), "KioskFile");
                }
            }
            catch
            {
                // A bad path yields an ImageEdits around a null source instead of an exception.
                source = null;
            }
            return new ImageEdits(source);
        }

        #region properties customized by derived types
        public string AdditionalSetInfo
        {
            get { return _additionalInfoMessage; }
            set { _additionalInfoMessage = value; }
        }
        public string RetainSelection
        {
            get { return _retainSelection; }
            set { _retainSelection = value; }
        }
        #endregion

        #region private/protected members for thumbnail caching
        /// <summary>
        /// This creative-page specific ThumbnailCache.  We need to qualify it
        /// a little beyond the size of the thumbnail because we may also be
        /// fetching modifications to the size we get from the product.
        /// </summary>
        private ThumbnailCache ThumbnailCache
        {
            get
            {
                // The key combines a fixed prefix with the size, for example size 190 gives
                // calendar-creative-190, so a size change creates a new cache.
                Hashtable cache = ThumbnailCacheTable;
                string key = "calendar-creative-" + ThumbnailSize.ToString();
                if (cache.Contains(key))
                {
                    return (ThumbnailCache)cache[key];
                }
                else
                {
                    //need a bookend so the class can init a overlaycache.

                    ThumbnailCache newCache
                        = new ThumbnailCache(
                            this,
                            (uint)ThumbnailSize,
                            _thumbsPerPage,
                            CacheFuturePagesCount,
                            CachePastPagesCount,
                            0,
                            1
                          );
                    // Thumbnails larger than 250 are drawn from the Size1_3 source resolution.
                    if (ThumbnailSize > 250)
                    {

                        newCache.SourceRes = ImageSize.Size1_3; /* 4x6 is a good BASE for all the calendars */

                    }
                    cache[key] = newCache;
                    return newCache;
                }
            }
        }

        /// <summary>
        /// A task-specific Hashtable of ThumbnailCaches, qualified by the size
        /// "in effect" when they were created.
        /// </summary>
        private Hashtable ThumbnailCacheTable
        {
            // The table lives in the task State under _cacheName, so it outlives this controller
            // until FlushCaches removes it.
            get
            {
                if (State.Contains(_cacheName))
                {
                    return State[_cacheName] as Hashtable;
                }
                else
                {
                    Hashtable table = new Hashtable();
                    State[_cacheName] = table;
                    return table;
                }
            }
        }

        public virtual int ThumbnailSize
        {
            get
            {
                return _thumbnailSize;
            }
            set
            {
                // A different size makes existing thumbnails unusable, so caching is stopped and
                // every cache is flushed before the new size is stored.
                if (_thumbnailSize != value)
                {
                    StopCaching();
                    FlushCaches();
                }
                // Zero or negative sizes are replaced with 100.
                if (value <= 0)
                {
                    _thumbnailSize = 100;
                }
                else
                {
                    _thumbnailSize = value;
                }
            }
        }



        /// <summary>
        /// How many future pages (in addition to the current page) will we cache?
        /// </summary>
        protected virtual int CacheFuturePagesCount
        {
            get { return 1; /* by default, cache one extra page. */ }
        }

        /// <summary>
        /// How many past pages (in addition to the current page) will we cache?
        /// </summary>
        protected virtual int CachePastPagesCount
        {
            get { return 1; /* by default, cache one extra page. */ }
        }

        protected virtual void RaiseThumbnailReady(int index, Image img)
        {
            if (ThumbnailReady != null)
            {
                ThumbnailReady(index, img);
            }
        }

        /// <summary>
        /// The overall image index is what the form receives, not the index within the page.
        /// </summary>
        private void ThumbnailCache_OnImageReady(int pageIndex, int imageIndexWithinPage, int imageIndexOverall, Image img)
        {
            // Late results for an earlier page are dropped; revisiting that page either hits the
            // cache or renders again.
            if (pageIndex != _currentPage)
            {
                /* thumnail finished its work for a page that has since gone by.
                 * Just ignore, because if we get called next on the page it
                 * belongs to we'll have a cache hit (or miss, if it has since
                 * been evicted) */
            }
            else
            {
                if (img != null)
                {
                    try
                    {
                        // Reading Size is a probe: if the image was already disposed it throws and
                        // the result is dropped; a null image is still passed on.
                        System.Drawing.Size size = img.Size;
                    }
                    catch
                    {
                        /* The thumbnail cache has already been destroyed or the image has been disposed. */
                        return;
                    }
                }
                RaiseThumbnailReady(imageIndexOverall, img);
            }
        }

        public event FSSThumbNailReadyHandler ThumbnailReady;


        #endregion

        public virtual string MediaState
        {
            get
            {
                return _MediaState;
            }
            set
            {
                // Null is ignored, so the last non-null state is kept.
                if (value != null)
                {
                    _MediaState = value;
                }
            }
        }

        /// <summary>
        /// This form always reports a non-duplex product.
        /// </summary>
        public virtual bool HaveDuplex
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Stores the chosen list and its index for the preview form; caches are left running, but
        /// MIKE products are removed outside review mode.
        /// </summary>
        public virtual void GoPreview(int creativeIndex)
        {
            State["product-selection-list"] = (ProductSelectionList)_currentProductList[creativeIndex];
            State["product-selection-list-index"] = creativeIndex;
            if (_reviewMode == false)
                CleanupMIKE();
            Navigate("preview");
        }

        /// <summary>
        /// In review mode a non-negative index selects a page to edit and goes back; otherwise it
        /// builds the selection for the next form.
        /// </summary>
        public virtual void HandleAction(int creativeIndex, bool changed)
        {
            if (_reviewMode && (creativeIndex >= 0))
            {
                State["current-PI-index"] = creativeIndex;
                if (_multiPageProduct != null)
                {
                    // Page positions are taken as twice the index, so index 3 points at page 6.
                    _multiPageProduct.CurrentPageIndex = creativeIndex * 2;
                }
                HandlePrevious();
                return;
            }

            // Caching is stopped and flushed before leaving so no cache keeps rendering for a form
            // that is gone.
            StopCaching();
            FlushCaches();

            if (_haveSets)
            {
                // selected a CreativeSet
                ProductSelectionList theCreativeSet = (ProductSelectionList)_currentProductList[creativeIndex];

                _logger.LogInfo("Creative Set (UIName) selected - "
                    + theCreativeSet.Item(0).UIName.ToString());

                if (State.Contains("creative-set-selection-list"))
                {
                    ArrayList list = State["creative-set-selection-list"] as ArrayList;

                    ProductSelectionList selectedSet = new ProductSelectionList();
                    // With skipCount 1 the first item of the set is always kept and index 0 of the
                    // saved list means the set's second item.
                    if (skipCount == 1)
                    {
                        selectedSet.Add(theCreativeSet.Item(0));
                    }
                    int count = theCreativeSet.Count;
                    // For example a set of 5 items with saved indexes 0 and 2 keeps items 0, 1 and
                    // 3; the loop covers indexes 0 to 3.
                    for (int index = 0; index < (count - skipCount); ++index)
                    {
                        if (list.Contains(index))
                        {
                            selectedSet.Add(theCreativeSet.Item(index + skipCount));
                        }
                    }
                    theCreativeSet = selectedSet;
                    // A reduced set counts as a change even if the caller passed false.
                    changed = true;
                }
                State["product-selection-list"] = theCreativeSet;

                if (changed)
                {
                    State["changed-creative-set"] = "yes";
                }
            }
            else if (creativeIndex >= 0)
            {
                // selected one creative or
                // Low-to-high resolution switch (e.g.Standard resolution to Professional resolution)
                ProductSelectionItem item = ((ProductSelectionList)_currentProductList[0])
                    .Item(creativeIndex);

                // Only item selection is stored here; a negative index outside sets mode stores
                // nothing and still continues to HandleAction.
                State["product-selection-item"] = item;
                _logger.LogInfo("Creative (ProductID) selected - "
                    + item.ProductID.ToString());
            }
            if (_reviewMode == false)
                CleanupMIKE();
            HandleAction();
        }

        /// <summary>
        /// Caches are stopped and flushed, and outside review mode the preview products are
        /// deleted, before the base start over runs.
        /// </summary>
        public override bool HandleStartOver()
        {
            StopCaching();
            FlushCaches();
            if (_reviewMode == false)
                CleanupMIKE();
            return base.HandleStartOver();
        }

        public override void HandlePrevious()
        {
            if (_haveSets)
            {
                // In sets mode the chosen list is dropped when going back unless RetainSelection
                // has text.
                if (_retainSelection == null || _retainSelection.Length == 0)
                {
                    State.Remove("product-selection-list");
                }
            }
            StopCaching();
            FlushCaches();
            if (_reviewMode == false)
                CleanupMIKE();
            base.HandlePrevious();
        }

        #region ThumbnailCacheControl
        /// <summary>
        /// Each product is first removed from MIKE and then deleted, and its slot is nulled so
        /// repeat calls skip it.
        /// </summary>
        protected void CleanupMIKE()
        {
            if (_products != null)
            {
                if (_mike != null)
                {
                    for (int i = 0; i < _products.Length; ++i)
                    {
                        if (_products[i] != null)
                        {
                            _mike.RemoveProduct(_products[i]);
                            _mike.DeleteProduct(_products[i]);
                            _products[i] = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every cache is flushed and disposed, then the table and its State entry are removed; the
        /// next access builds an empty table.
        /// </summary>
        public void FlushCaches()
        {
            Hashtable cache = ThumbnailCacheTable;
            foreach (string key in cache.Keys)
            {
                ThumbnailCache c = (ThumbnailCache)cache[key];
                c.FlushCache();
                c.Dispose();
            }
            cache.Clear();
            if (State.Contains(_cacheName))
            {
                State.Remove(_cacheName);
            }
        }

        public void StopCaching()
        {
            // Unsubscribing stops late images from reaching a form that has stopped caching.
            if (ThumbnailCache.IsCaching)
            {
                ThumbnailCache.StopCaching();
                ThumbnailCache.OnImageReady -= ThumbnailCache_OnImageReady;
            }
        }

        /// <summary>
        /// A running cache only moves to the new page; a stopped one is subscribed, sized and
        /// started, but only if the first list has creatives.
        /// </summary>
        private void StartCaching(int pageNumber)
        {
            if (ThumbnailCache.IsCaching)
            {
                ThumbnailCache.CurrentPage = pageNumber;
            }
            else
            {
                if (NumberOfCreatives(0) > 0)
                {
                    // Removing before adding guarantees the handler is attached once even after
                    // repeated starts.
                    ThumbnailCache.OnImageReady -= ThumbnailCache_OnImageReady;
                    ThumbnailCache.OnImageReady += ThumbnailCache_OnImageReady;

                    ThumbnailCache.SetPageSize(
                        _thumbsPerPage,
                        CacheFuturePagesCount,
                        CachePastPagesCount,
                        pageNumber
                    );
                    ThumbnailCache.StartCaching();
                }
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds _currentProductList from State, and for perpetual borders creates product
        /// instances in MIKE for preview.
        /// </summary>
        void LoadCreatives()
        {
            if (null != _currentProductList)
                _currentProductList.Clear();
            else
                _currentProductList = new ArrayList();

            try
            {
                // Missing month keys leave these fields null; HaveEveryRequiredMonth then skips
                // its month check.
                _calendarFirstMonth = (string)State["CALENDARFIRSTMONTH"];
                _calendarLastMonth = (string)State["CALENDARLASTMONTH"];
                LogDebugInfo("Calendar months " + _calendarFirstMonth + " to " + _calendarLastMonth);
            }
            catch (Exception e)
            {
                // Exception thrown above may end up indicating there wasn't a
                // choice on the calendar duration page.in this case
                // porductComp will always use some huge range.
                _logger.LogWarn("LoadCreatives: exception near the beginning\n{0}", e.ToString());
            }

            if (_haveSets)
            {
                // See if the creative categories variable has been set.  The category
                // names will be the "value" column of all possible values for the
                // "unlocked-creative-category" element under the globals element for
                // a product. e.g. SUBJECT or KITCHEN.
                // Remember that a user can select a specific category, but ADMIN might
                // have changed what is available there... so best to just see for
                // ourselves.
                string tmp = (string)State["creative-categories"];

                // An empty category in State means all categories are fetched; otherwise only the
                // stored one is used.
                if (tmp == null || tmp.Equals(""))
                {
                    LogDebugInfo("Get Creative Categories....");
                    _categories = ProductSupportMgr.Mgr.getCreativeCategories();
                }
                else
                {
                    _categories = new ArrayList();
                    _categories.Add(tmp);
                }

                tmp = null;

                try
                {
                    // A missing PromotionBorder key is tolerated and passed on as null.
                    tmp = (string)State["PromotionBorder"];
                }
                catch
                {
                }
                string lang = ContentLanguageHelper.Language;
                ArrayList categoryBorders = null;
                for (int j = 0; j < _categories.Count; ++j)
                {
                    // Given the product and category, find the Border Variations.
                    LogDebugInfo("Get Borders for " + _productIdentifier + " " + _categories[j].ToString());

                    // Every set returned for each category is appended in turn, so sets from all
                    // categories share one flat list.
                    categoryBorders = ProductSupportMgr.Mgr.GetBorderSetsFor(_productIdentifier, _categories[j].ToString(), lang, _productUsage, tmp, _imageHoleCount);

                    if ((categoryBorders != null) && (categoryBorders.Count > 0))
                    {
                        for (int i = 0; i < categoryBorders.Count; ++i)
                            _currentProductList.Add(categoryBorders[i]);
                    }
                }

                // Pruning runs before products are created so _products is sized to the sets that
                // remain.
                PareDisabledBorders();

                _products = new IProductInstance[_currentProductList.Count];
                ProductDefinition[] pds = new ProductDefinition[_currentProductList.Count];
                ProductSelectionList pdl = new ProductSelectionList();

                _numProducts = 0;

                for (int j = 0; j < _currentProductList.Count; ++j)
                {
                    // A set is perpetual when its first item's sort order divided by 100 is 9999,
                    // for example 999900 / 100 = 9999.
                    if ((((ProductSelectionList)_currentProductList[j]).Item(0)).SortOrder / 100 == 9999)
                    {
                        // The cover code is the first month's year followed by 00, so "202411"
                        // gives 202400.
                        int cover = int.Parse(_calendarFirstMonth.Substring(0, 4) + "00");
                        PerpetualCalendars.CreatePerpetualBorderProductDefinitions(cover, cover, (ProductSelectionList)_currentProductList[j], ref pdl, _productIdentifier, ref pds, ref _products, ref _numProducts, _mike, State);
                        int firstMonth = int.Parse(_calendarFirstMonth);
                        int lastMonth = int.Parse(_calendarLastMonth);
                        // _numProducts is passed by reference above, so the cover product just
                        // created is read back at _numProducts - 1.
                        PerpetualCalendars.SetCoverYearString(_products[_numProducts - 1].RenderProduct() as IProductInfo14, firstMonth, lastMonth);
                    }
                    else
                    {
                        // A non-perpetual set still takes a position, keeping set indexes in line
                        // with _products; its slot stays null.
                        _numProducts++;
                    }
                }

                return;
                //end of has sets if statement

            }//rest is for non borders

            // Outside sets mode the creatives come from the selection list stored by an earlier
            // form.
            ProductSelectionList items = State["product-selection-list"] as ProductSelectionList;

            if ((items != null) && (0 < items.Count))
            {
                if (((items.Item(0)).SortOrder) / 100 == 9999)
                {
                    _products = new IProductInstance[items.Count];
                    _numProducts = 0;
                    ProductDefinition[] pds = new ProductDefinition[items.Count];
                    ProductSelectionList pdl = new ProductSelectionList();
                    // A perpetual list gets a cover built first, its year text set, and then one
                    // product for each month from first to last.
                    int cover = int.Parse(_calendarFirstMonth.Substring(0, 4) + "00");
                    PerpetualCalendars.CreatePerpetualBorderProductDefinitions(cover, cover, items, ref pdl, _productIdentifier, ref pds, ref _products, ref _numProducts, _mike, State);
                    int firstMonth = int.Parse(_calendarFirstMonth);
                    int lastMonth = int.Parse(_calendarLastMonth);
                    PerpetualCalendars.SetCoverYearString(_products[0].RenderProduct() as IProductInfo14, firstMonth, lastMonth);
                    PerpetualCalendars.CreatePerpetualBorderProductDefinitions(firstMonth, lastMonth, items, ref pdl, _productIdentifier, ref pds, ref _products, ref _numProducts, _mike, State);
                }

                // The list is added as the single entry whether or not products were created.
                _currentProductList.Add(items);
            }
        }

        /// <summary>
        /// Looks up the DefaultCalendarBack property for this product and its output destination,
        /// returning null and logging when no row matches.
        /// </summary>
        protected string GetDefaultBackPage()
        {
            string resolution;
            string selectionCriteria;
            RetailPlatform.BusinessObjects.IRow[] rows;


            // The property collection is created once and reused on later calls.
            if (productPropertyCollection == null)
            {
                RetailPlatform.BusinessObjects.IBOFactory boFactory = new BOFactory();
                productPropertyCollection =
                    (IRowCollectionBase)boFactory.GetBO("ProductPropertyCollection");
            }

            resolution = State["media-type"] as string;

            //Get destination
            string destination = SelectOutputDestination(_productIdentifier, resolution);

            StringBuilder sb = new StringBuilder();
            sb.Append("ProductIdentifier = '");
            sb.Append(EscapeFilterValue(_productIdentifier));
            sb.Append("' AND ");
            sb.Append("Destination = '");

            sb.Append(EscapeFilterValue(destination));
            sb.Append("' AND ");
            sb.Append("PropertyName = 'DefaultCalendarBack'");
            selectionCriteria = sb.ToString();

            // Only the first matching row is used.
            rows = productPropertyCollection.GetRows(true, selectionCriteria);
            if (rows.Length == 0)
            {
                _logger.LogErr("GetRows against ProductPropertyCollection with filter \"{0}\" returned no rows", selectionCriteria);
                return null;
            }

            return rows[0]["PropertyValue"].ToString();
        }

        /// <summary>
        /// Reorders each border set, drops disabled monthly borders, adds a placeholder cover, then
        /// keeps a set only if it covers every month and appends the default back page.
        /// </summary>
        protected virtual void PareDisabledBorders()
        {
            if (0 == _currentProductList.Count)
                return;

            // i advances only when a set is kept; a removed set shifts the next one into position
            // i.
            for (int i = 0; i < _currentProductList.Count; )
            {
                // SortSet puts month 00 items first and month 99 items last.
                ProductSelectionItem[] sorted = SortSet((ProductSelectionList)_currentProductList[i]);

                ProductSelectionList aSet = new ProductSelectionList();

                int where = 0;
                for (int j = 0; j < sorted.Length; ++j)
                {
                    // Month 0 or above 12 marks intro, frame or back pages, which are placed
                    // instead of appended.
                    int month = theMonth(sorted[j].SortOrder);
                    if (month == 0 || month > 12)
                    {
                        // We want -Frame- to always follow -Intro- and precede all monthly borders
                        // We want -Back- to always follow all monthly borders

                        int index = where;
                        // Items are matched on the last digit of the sort order: an item with the
                        // same digit found at or after where is replaced, otherwise the new one is
                        // inserted there.
                        int order = sorted[j].SortOrder % 10;
                        while ((index < aSet.Count) && (order != aSet.Item(index).SortOrder % 10))
                            ++index;
                        if (index < aSet.Count)
                            aSet.RemoveAt(index);
                        aSet.Insert(index, sorted[j]);
                        continue;
                    }

                    // A disabled placeholder cover is put in front of the first monthly page. Its
                    // sort order is rounded down to a hundred, for example 202403 becomes 202400,
                    // so it sorts first and keeps its year (999903 gives the perpetual 999900).
                    if (aSet.Count == 0)
                    {
                        // Start out with an always-disabled interior cover to hold the place
                        ProductSelectionItem cover
                            = new ProductSelectionItem();
                        cover.UIName = sorted[j].UIName;
                        cover.Enabled = false;
                        // stash it to sort first
                        cover.SortOrder = (((sorted[j].SortOrder) / 100) * 100);
                        cover.ProductID = sorted[j].ProductID;
                        aSet.Add(cover);
                    }

                    // Disabled monthly borders are dropped, but the first monthly item still
                    // creates the cover even when disabled.
                    if (sorted[j].Enabled)
                    {
                        where = aSet.Count; // re-anchor where to put the back cover
                        aSet.Add(sorted[j]);
                    }
                } //end foreach border from same category

                // A set needs more than one member to be kept; HaveEveryRequiredMonth may also
                // shrink aSet by reference to the months in range.
                if (aSet.Count > 1)
                {
                    // add backcover

                    if (HaveEveryRequiredMonth(ref aSet))
                    {
                        //add the back cover.
                        string backPageId = GetDefaultBackPage();

                        // The back page comes from GetDefaultBackPage and its spec file from that
                        // product's definition.
                        ProductSelectionItem back = new ProductSelectionItem();
                        back.ProductID = backPageId;
                        back.Enabled = true;
                        ProductDefinition pd = ProductInfo.GetDefinition(backPageId);
                        back.SpecFileName = pd.CtsFileName;
                        aSet.Add(back);
                        // The rebuilt set replaces the original and i moves on.
                        _currentProductList[i++] = aSet;
                    }
                    else
                    {
                        // A set missing a month is removed without advancing i.
                        _currentProductList.RemoveAt(i);  //ruined it, toss it and reposition
                    }
                }
                else // we can only have zero or one members now.
                {
                    // there was no aSet...
                    // probably this category won't have any.

                    _currentProductList.RemoveAt(i); //copy over it and shorten the list...roll over the new guy
                }
            }
        }

        /// <summary>
        /// Reads characters 4 and 5 of the decimal sort order as the month, so 202403 gives 3 and
        /// 999999 gives 99; orders shorter than six digits give -1.
        /// </summary>
        private int theMonth(int sort)
        {
            int month = -1;
            try
            {
                month = Int16.Parse(sort.ToString().Substring(4, 2));
            }
            catch
            {
            }
            return month;
        }

        /// <summary>
        /// Reads the first four digits as the year, so 202403 gives 2024; shorter values give -1.
        /// </summary>
        private int theYear(int sort)
        {
            int year = -1;
            try
            {
                year = Int16.Parse(sort.ToString().Substring(0, 4));
            }
            catch
            {
            }
            return year;
        }

        /// <summary>
        /// Returns whether the set has a border for each month from _calendarFirstMonth to
        /// _calendarLastMonth and replaces set with the intro, the matched months and the back
        /// page.
        /// </summary>
        private bool HaveEveryRequiredMonth(ref ProductSelectionList set)
        {
            bool retval = true;
            ProductSelectionList ret = new ProductSelectionList();

            // "9999" is magical, in that it is a perpetual border.

            string evenSort = set.Item(0).SortOrder.ToString(); /* at least we know the first will be an
                                                                 * even month -- intro! -- so see if it's
                                                                 * the same format check... */
            if ((evenSort == null) || (6 > evenSort.Length) || (7 < evenSort.Length))
            {
                // Suspect sort order
                _logger.LogWarn("HaveEveryRequiredMonth: suspect SortOrder {0} for product {1}", evenSort, set.Item(0).ProductID);
            }
            // A leading 9999 marks the set as perpetual, so month borders match in any year.
            bool perpetual = (evenSort.Substring(0, 4) == "9999");

            // Without both month strings the set is kept as it is and true is returned.
            if ((null != _calendarFirstMonth) && (null != _calendarLastMonth))
            {
                // We'll only get here for calendars.
                // Perpetual needs every border,
                // regular needs every month
                retval = false; /* assume we do not have each month */
                try
                {
                    // A parse failure here leaves retval false and set unchanged.
                    int firstYear = int.Parse(_calendarFirstMonth.Substring(0, 4));
                    int firstMonth = int.Parse(_calendarFirstMonth.Substring(4));
                    int lastYear = int.Parse(_calendarLastMonth.Substring(0, 4));
                    int lastMonth = int.Parse(_calendarLastMonth.Substring(4));
                    retval = true; //going to assume we have enough... then we'll challenge that if we find we don't
                    // A first item with month 00, such as the placeholder cover made by
                    // PareDisabledBorders, is kept as the intro.
                    if ((null != evenSort) && (6 <= evenSort.Length) && (evenSort.Substring(4, 2) == "00"))
                        ret.Add(set.Item(0));      // pick up the intro page
                    // Walks each month inclusively, for example 202411 to 202502 checks 202411,
                    // 202412, 202501 and 202502.
                    while ((firstYear < lastYear) || ((firstYear == lastYear) && (firstMonth <= lastMonth)))
                    {
                        bool gotMonth = false;
                        // The wanted month is four-digit year plus two-digit month, for example
                        // year 2025 and month 1 give 202501.
                        string want = String.Format("{0:0000}{1:00}", firstYear, firstMonth);
                        for (int j = 0; j < set.Count; ++j)
                        {
                            ProductSelectionItem theBorder = set.Item(j);

                            string borderMonth = theBorder.SortOrder.ToString();
                            string sortOrder = borderMonth;

                            // Only the first six digits are compared; a seventh digit affects how
                            // many matches are collected.
                            if (borderMonth.Length > 6)
                                borderMonth = borderMonth.Substring(0, 6);
                            string theMonth = borderMonth.Substring(4);
                            if (theMonth != "00" && theMonth != "99")
                            {
                                // For perpetual sets the border's year is replaced by the year
                                // being checked, so 999911 matches 202411.
                                if (perpetual)
                                {
                                    // Hack for perpetuals -- assume border is for the given year, regardless
                                    // of the year indicated in the border metadata.
                                    borderMonth = firstYear.ToString() + theMonth;
                                }

                                if (borderMonth == want)
                                {
                                    gotMonth = true;
                                    ret.Add(theBorder);

                                    // A six-digit order or a seventh digit of 1 ends the search
                                    // for this month; other seventh digits let later borders for
                                    // the same month be added too.
                                    if (sortOrder.Length == 6 || sortOrder[6] == '1')
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        // The first missing month makes the set fail and stops the walk.
                        if (!gotMonth)
                        {
                            retval = false;
                            LogDebugInfo(set.Item(0).ProductID + " is missing " + want);
                            break;  // ....  getting through all these if statements was ugly
                        }
                        // Month 12 rolls over to month 1 of the next year.
                        if (++firstMonth > 12)
                        {
                            firstMonth = 1;
                            ++firstYear;
                        }
                    }

                    // A last item with month 99 is kept as the back page.
                    evenSort = set.Item(set.Count - 1).SortOrder.ToString();
                    if ((evenSort != null) && (6 <= evenSort.Length) && evenSort.Substring(4, 2) == "99")
                        ret.Add(set.Item(set.Count - 1));      // pick up the back page
                    // set is replaced even when a month was missing, but PareDisabledBorders then
                    // discards it.
                    set = ret;
                }
                catch (Exception ex)
                {
                    // A failure after the month strings were parsed keeps the current retval.
                    LogDebugInfo(ex.ToString());
                }
            }
            return retval;
        }

        /// <summary>
        /// Returns the items ordered by adjusted sort key, or null for null or empty input or on
        /// error.
        /// </summary>
        private ProductSelectionItem[] SortSet(ProductSelectionList inSet)
        {
            ProductSelectionItem[] sorted = null;

            try
            {

                if ((inSet == null)
                    || (inSet.Count == 0))
                {
                    return null;
                }

                sorted = new ProductSelectionItem[inSet.Count];
                int[] sortKeys = new int[inSet.Count];
                int i = 0;

                foreach (ProductSelectionItem item in inSet)
                {
                    sorted.SetValue(item, i);
                    // Shifting by 200000 moves month 00 before and month 99 after all months, for
                    // example 202400 becomes 2400 and 202499 becomes 402499, while 202401 stays as
                    // is.
                    if (theMonth(item.SortOrder) == 0)
                    {
                        // push month 00 to the front (but not FIRST page)
                        sortKeys.SetValue(item.SortOrder - 200000, i);
                    }
                    else if (theMonth(item.SortOrder) > 12)
                    {
                        // push month 99 to the back (don't need to check odd/even here)
                        sortKeys.SetValue(item.SortOrder + 200000, i);
                    }
                    else
                    {
                        sortKeys.SetValue(item.SortOrder, i);
                    }
                    ++i;
                }
                // Sorts the items by their adjusted keys; the items array is reordered in step
                // with sortKeys.
                Array.Sort(sortKeys, sorted);
            }
            catch (Exception ex)
            {
                _logger.LogErr("Could not sort the calendars. " + "\n" + ex.Message);
                return null;
            }
            return sorted;
        }

        /// <summary>
        /// Reads the number of product pages and the multi-page product
        /// instance from the task state.
        /// </summary>
        void LoadProducts()
        {
            try
            {
                // The page count and product are read from State; on failure the error is logged
                // and the earlier values stay.
                _numProducts = (int)State["num-productInstance"];
                _multiPageProduct = State["productInstance-array"] as IMultiPageProductInstance;
            }
            catch (Exception ex)
            {
                _logger.LogErr(
                    "FormCreativeViewsDuplexDesktopCalendarController:: error creating products "
                    + ex.ToString());
            }
        }

        /// <summary>
        /// Used to get the destination based on "PreferedDestination" atrribute from product.xml
        /// </summary>
        /// <returns>Destination</returns>
        string SelectOutputDestination(string product, string genericDestination)
        {
            // Picks the first destination reported for the product and generic destination, or an
            // empty string when there is none.
            string[] destinations = null;
            string destination = "";
            bool backupDefinition = false;

            try
            {
                // Only the BehindTheCounterThermal destination sets the flag; a missing key throws
                // inside the try and leaves it false.
                if (((string)State["Destination"]).Equals("BehindTheCounterThermal"))
                {
                    backupDefinition = true;
                }
            }
            catch
            {
            }

            ProductSupportMgr.Mgr.GetProductDestinationsAvailable(product, genericDestination, backupDefinition, out destinations);
            if ((destinations != null) && (destinations.Length != 0))
            {
                destination = destinations[0];
            }
            return destination;
        }

        void LogDebugInfo(string debugMessage)
        {
        }

        /// <summary>
        /// Maps a list position to a page: 0 gives page 0, the last position gives the last page,
        /// others double, so with 5 positions index 2 gives page 4.
        /// </summary>
        private int MapProductToPageIndex(int index)
        {
            if (index == 0)
                return 0;

            if (index == _numProducts - 1)
                return (_multiPageProduct.NumberofPagesInProduct - 1);

            return index * 2;
        }
    }
}
