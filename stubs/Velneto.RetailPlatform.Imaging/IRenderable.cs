// Plain stand-in for the product renderer (the real one is not rebuilt here): what can be drawn
// into a thumbnail.
using System.Drawing;
using Velneto.RetailPlatform.Imaging.Common;

namespace Velneto.RetailPlatform.Imaging
{
    public interface IRenderable
    {
        /// <summary>
        /// Draws the item to fit a square of the given size. The stand-in draws every source
        /// straight at that size, whatever the source resolution asked for.
        /// </summary>
        Image Render(uint size, ImageSize sourceRes);
    }
}
