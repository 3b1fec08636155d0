// Namespaces the photo-gift group screen imports (FormSelectPhotoGiftGroupXL.cs) without using a
// type from them.
namespace Velneto.PM.BusinessObjects { }
namespace Velneto.RetailPlatform.ShoppingCart.Databinding { }
namespace Velneto.RetailPlatform.ShoppingCart.Enumerations { }
namespace Velneto.RetailPlatform.BusinessObjects.Enumerations { }
namespace Velneto.PM.Views.ImageEdit { }
