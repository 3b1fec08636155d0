// FormSelectPhotoGiftGroupXL imports it, and uses none of its types.
namespace Velneto.RetailPlatform.BusinessObjects.Enumerations
{
}
