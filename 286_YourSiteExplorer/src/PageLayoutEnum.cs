/*
 * Maps a DisplayLayout value to its localized text from the application resources. Any value other
 * than the three listed cases, including a combination of flags, falls through the switch and
 * returns the empty string.
 */
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer
{
    using YourSiteExplorer.Properties;
    public static class PageLayoutEnum
    {
        public static string GetPageLayoutEnumDescription(DisplayLayout pageLayout)
        {
            string enumstring = string.Empty;

            switch (pageLayout)
            {
                case DisplayLayout.Horizontal:
                    enumstring = Resources.PageLayoutHorizontalSplit;
                    break;
                case DisplayLayout.Vertical:
                    enumstring = Resources.PageLayoutVerticalSplit;
                    break;
                case DisplayLayout.Extended:
                    enumstring = Resources.PageLayoutExtendedGrid;
                    break;
            }

            return enumstring;
        }
    }
}
