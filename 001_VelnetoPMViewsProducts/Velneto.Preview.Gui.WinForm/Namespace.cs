// The preview controls' namespace: the screens import it, and use none of its types.
namespace Velneto.Preview.Gui.WinForm
{
}
