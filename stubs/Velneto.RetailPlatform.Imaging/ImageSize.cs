// Plain stand-in for the product renderer (the real one is not rebuilt here): the source
// resolution a thumbnail is rendered from.
namespace Velneto.RetailPlatform.Imaging.Common
{
    public enum ImageSize
    {
        Thumbnail,
        Size1_3
    }
}
