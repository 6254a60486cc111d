/*
 * The screen edge an app bar docks to, or None at zero.
 */
namespace jaltaRen.WinForms.Controls.ExtenderProviders
{
    public enum AppBarDockStyle
    {
        None = 0,
        ScreenLeft = 1,
        ScreenTop = 2,
        ScreenRight = 3,
        ScreenBottom = 4
    }
}
