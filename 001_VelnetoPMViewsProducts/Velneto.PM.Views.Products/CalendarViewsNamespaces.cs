// Namespaces the calendar style and month screens and their controller import, of which they use
// no type.
namespace Velneto.RetailPlatform.Input { }
namespace Velneto.RetailPlatform.Imaging.Transforms { }
namespace Velneto.PM.Views.ImageEdit { }
namespace Velneto.PM.Views.Preview { }
