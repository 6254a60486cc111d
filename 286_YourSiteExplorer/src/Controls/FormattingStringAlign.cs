/*
 * Left or right alignment for formatted strings; Left is the zero default.
 */
namespace YourSiteExplorer.Controls
{
    public enum FormattingStringAlign
    {
        Left,
        Right
    }
}
