// Plain stand-in for the product renderer (the real one is not rebuilt here): a picture read from
// a file. The stand-in reads every category of file the same way.
using System.Drawing;

namespace Velneto.RetailPlatform.Imaging.ImageObjects
{
    public class FileImageSource : ImageSource
    {
        private readonly string _path;

        public FileImageSource(string path, string category)
        {
            _path = path;
        }

        internal override Image Load()
        {
            return Canvas.Load(_path);
        }
    }
}
