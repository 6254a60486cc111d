/*
 * Kinds of button a control can show, with None as the zero default.
 */
namespace YourSiteExplorer.Controls
{
    public enum ButtonType
    {
        None,
        Browse,
        Check,
        Down,
        Left,
        Leftend,
        Redo,
        Right,
        Rightend,
        Undo,
        Up,
        Image,
        Play
    }
}
