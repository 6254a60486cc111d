/*
 * Window states, including docked, left and right snapping, full screen, close and remove.
 */
namespace Ignite.Extensibility.UI
{
    public enum UIWindowState
    {
        Normal,
        Minimized,
        Maximized,
        Fullscreen,
        Docked,
        Close,
        LeftSnapped,
        Remove,
        RightSnapped,
    }
}
