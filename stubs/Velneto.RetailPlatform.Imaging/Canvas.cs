// Plain stand-in for the product renderer (the real one is not rebuilt here): the few drawing
// steps its renderables share.
using System;
using System.Drawing;
using System.IO;

namespace Velneto.RetailPlatform.Imaging
{
    internal static class Canvas
    {
        /// <summary>
        /// Reads a picture file without keeping it open; null when the file is not there.
        /// </summary>
        internal static Image Load(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return null;
            }
            using (Stream stream = File.OpenRead(path))
            using (Image image = Image.FromStream(stream))
            {
                return new Bitmap(image);
            }
        }

        /// <summary>
        /// A white bitmap of the picture's proportions (square without one) whose longer side is size.
        /// </summary>
        internal static Bitmap Blank(Image picture, uint size)
        {
            int width = (int)size, height = (int)size;
            if (picture != null && picture.Width > picture.Height)
            {
                height = (int)(size * picture.Height / picture.Width);
            }
            else if (picture != null)
            {
                width = (int)(size * picture.Width / picture.Height);
            }
            Bitmap bitmap = new Bitmap(Math.Max(1, width), Math.Max(1, height));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
            }
            return bitmap;
        }

        /// <summary>
        /// The largest rectangle of the picture's proportions centred in box.
        /// </summary>
        internal static Rectangle Fit(Image picture, Rectangle box)
        {
            float scale = Math.Min((float)box.Width / picture.Width, (float)box.Height / picture.Height);
            int width = (int)(picture.Width * scale), height = (int)(picture.Height * scale);
            return new Rectangle(box.X + (box.Width - width) / 2, box.Y + (box.Height - height) / 2, width, height);
        }
    }
}
