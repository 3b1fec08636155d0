// CCovCellXL imports it, and uses none of its types.
namespace Velneto.PM.GUIComponentsXL
{
}
