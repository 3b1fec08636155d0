// FormCreativeViewsDuplexDesktopCalendarController imports it, and uses none of its types.
namespace Velneto.RetailPlatform.Input
{
}
