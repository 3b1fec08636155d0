namespace Velneto.RetailPlatform.ShoppingCart
{
    /// <summary>
    /// What a rendered product shows: the creative's art, the customer's picture placed in it and the caption.
    /// </summary>
    public interface IProductInfo
    {
        string ArtFileName { get; }
        string PictureFileName { get; }
        string GetCaption(string language);
    }

    /// <summary>
    /// A calendar product (its cover carries the calendar's years).
    /// </summary>
    public interface IProductInfo14 : IProductInfo
    {
    }
}
