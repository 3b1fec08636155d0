// Plain stand-in for the product renderer (the real one is not rebuilt here): where a picture
// comes from.
using System.Drawing;

namespace Velneto.RetailPlatform.Imaging.ImageObjects
{
    public abstract class ImageSource
    {
        /// <summary>
        /// The picture, or null when there is none.
        /// </summary>
        internal abstract Image Load();
    }
}
