/*
 * Label placement beside a control; values start at 1, leaving zero unnamed.
 */
namespace YourSiteExplorer.Controls
{
    public enum LabelPosition
    {
        Above = 1,
        Below = 2,
        Left = 3,
        Right = 4,
    }
}
