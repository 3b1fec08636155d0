// Namespaces the theme, cover and collage background screens import, of which they use no type.
namespace Velneto.PM.GUIComponentsXL { }
namespace Velneto.PM.Views.Preview { }
