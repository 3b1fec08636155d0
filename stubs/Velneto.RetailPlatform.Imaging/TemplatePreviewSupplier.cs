// Plain stand-in for the product renderer (the real one is not rebuilt here): a product drawn from
// its template as the creative's art, the customer's picture placed inside it and the caption below.
using System.Drawing;
using Velneto.RetailPlatform.Imaging.Common;
using Velneto.RetailPlatform.ShoppingCart;

namespace Velneto.RetailPlatform.Imaging
{
    public class TemplatePreviewSupplier : IRenderable
    {
        private readonly IProductInfo _product;
        private readonly string _language;

        public TemplatePreviewSupplier(IProductInfo product, string language)
        {
            _product = product;
            _language = language;
        }

        public Image Render(uint size, ImageSize sourceRes)
        {
            using (Image art = Canvas.Load(_product.ArtFileName))
            using (Image picture = Canvas.Load(_product.PictureFileName))
            {
                Bitmap bitmap = Canvas.Blank(art, size);
                int width = bitmap.Width, height = bitmap.Height, margin = width / 10;
                // The picture sits inside the art's margin, above a caption strip of a sixth of the height.
                Rectangle hole = new Rectangle(margin, margin, width - 2 * margin, height - 2 * margin - height / 6);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    if (art != null)
                    {
                        g.DrawImage(art, 0, 0, width, height);
                    }
                    if (picture != null && hole.Width > 0 && hole.Height > 0)
                    {
                        g.DrawImage(picture, Canvas.Fit(picture, hole));
                    }
                    string caption = _product.GetCaption(_language);
                    if (!string.IsNullOrEmpty(caption))
                    {
                        RectangleF strip = new RectangleF(0, hole.Bottom, width, height - hole.Bottom);
                        using (Font font = new Font(FontFamily.GenericSansSerif, System.Math.Max(1, strip.Height / 2), GraphicsUnit.Pixel))
                        using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                        {
                            g.DrawString(caption, font, Brushes.Black, strip, format);
                        }
                    }
                }
                return bitmap;
            }
        }
    }
}
