// FormCreativeViewsDuplexDesktopCalendarController and FormSelectPhotoGiftGroupXL import it, and use none of its types.
namespace Velneto.PM.Views.ImageEdit
{
}
