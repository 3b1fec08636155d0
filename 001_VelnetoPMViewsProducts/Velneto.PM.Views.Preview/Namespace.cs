// FormCreativeViewsDuplexDesktopCalendarController and FormSelectThemeXL import it, and use none of its types.
namespace Velneto.PM.Views.Preview
{
}
