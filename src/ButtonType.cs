/*
 * Kinds of menu button, with click as 0 and view as 1.
 */
namespace Selrerex.WX.Framework
{
    public enum ButtonType
    {
        click=0,view=1
    }
}
