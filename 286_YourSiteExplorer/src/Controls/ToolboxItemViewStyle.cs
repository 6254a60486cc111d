/*
 * How toolbox items are drawn: icons, names, both, or an icon with details.
 */
namespace YourSiteExplorer.Controls
{
    public enum ToolboxItemViewStyle
    {
        IconsAndNames = 0,
        IconsOnly = 1,
        NamesOnly = 2,
        IconAndDetails = 3,
    }
}
