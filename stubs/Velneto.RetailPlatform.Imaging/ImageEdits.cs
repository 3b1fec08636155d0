// Plain stand-in for the product renderer (the real one is not rebuilt here): a picture with its
// edits, drawn as it is (the stand-in applies no edits).
using System.Drawing;
using Velneto.RetailPlatform.Imaging.Common;
using Velneto.RetailPlatform.Imaging.ImageObjects;

namespace Velneto.RetailPlatform.Imaging
{
    public class ImageEdits : IRenderable
    {
        private readonly ImageSource _source;

        public ImageEdits(ImageSource source)
        {
            _source = source;
        }

        public Image Render(uint size, ImageSize sourceRes)
        {
            using (Image picture = _source == null ? null : _source.Load())
            {
                Bitmap bitmap = Canvas.Blank(picture, size);
                if (picture != null)
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.DrawImage(picture, 0, 0, bitmap.Width, bitmap.Height);
                    }
                }
                return bitmap;
            }
        }
    }
}
