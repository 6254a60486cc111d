/*
 * Adds items, sub-groups, separators and line-break images to a CYBERAKT ASPnetMenu. Top-level
 * entries go into the menu's TopGroup; AddMenuItem returns the new item so the caller can hand it
 * to AddMenuGroup and fill the returned sub-group, which is how nested menus are built. Optional
 * string arguments other than urlTarget are tested with .Length, so an empty string leaves the
 * property unset while null throws NullReferenceException. The ref parameters are never
 * reassigned, but callers must still pass variables.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CYBERAKT.WebControls.Navigation;
using Resources;

namespace DalvoRia
{
    public class MenuHelper
    {
        public MenuHelper()
        {
        }

        /// <summary>
        /// Adds a "|" label with no URL to the top bar, styled like a top item.
        /// </summary>
        public static void AddMenuSeparator(ref ASPnetMenu oMenu)
        {
            CYBERAKT.WebControls.Navigation.MenuItem menuItem = oMenu.TopGroup.Items.Add();
            menuItem.Label = "|";
            menuItem.CssClass = "ASPMenuTopMenuItem";
            menuItem.CssClassOver = "ASPBarMenuMenuItemOver";
        }

        public static void AddTopGroupMenuItem(ref ASPnetMenu oMenu, string sLabel, string sClass, string sMouseOverClass, string sURL, string sRightIcon = "", string sID = "")
        {
            CYBERAKT.WebControls.Navigation.MenuItem menuItem = oMenu.TopGroup.Items.Add();
            menuItem.Label = sLabel;
            menuItem.CssClass = sClass;
            // Unlike AddMenuItem, the pressed style here reuses the normal class rather than the
            // hover class.
            menuItem.CssClassDown = sClass;
            menuItem.CssClassOver = sMouseOverClass;
            menuItem.NoWrap = true;

            if (sID.Length > 0)
            {
                menuItem.ID = sID;
            }

            if (sURL.Length > 0)
            {
                menuItem.URL = sURL;
            }

            if (sRightIcon.Length > 0)
            {
                menuItem.RightIcon = sRightIcon;
                // The right icon width is fixed at 3 here; AddMenuItem takes it as an argument.
                menuItem.RightIconWidth = 3;
            }
        }


        public static CYBERAKT.WebControls.Navigation.MenuItem AddMenuItem(ref MenuGroup oGroup, string sClass, string sMouseOverClass, string sLabel, string sLeftIcon, int iLeftIconWidth, string sLeftIconOver, string sURL, string sRightIcon, int iRightIconWidth, string sClientSideOnClick = "", bool bNoWrap = true, string sID = "", string urlTarget = null)
        {
            CYBERAKT.WebControls.Navigation.MenuItem menuItem = oGroup.Items.Add();
            menuItem.Label = sLabel;
            menuItem.CssClass = sClass;
            menuItem.NoWrap = bNoWrap;
            menuItem.CssClassOver = sMouseOverClass;
            menuItem.CssClassDown = sMouseOverClass;

            if (sID.Length > 0)
            {
                menuItem.ID = sID;
            }

            if (sURL.Length > 0)
            {
                menuItem.URL = sURL;
            }

            if (sLeftIcon.Length > 0)
            {
                menuItem.LeftIcon = sLeftIcon;
                // The hover icon and width are applied only together with a non-empty left icon,
                // so sLeftIconOver alone has no effect.
                menuItem.LeftIconOver = sLeftIconOver;
                menuItem.LeftIconWidth = iLeftIconWidth;
            }

            if (sRightIcon.Length > 0)
            {
                menuItem.RightIcon = sRightIcon;
                menuItem.RightIconWidth = iRightIconWidth;
            }
            if (sClientSideOnClick.Length > 0)
            {
                menuItem.ClientSideOnClick = sClientSideOnClick;
            }
            // Null leaves URLTarget unset; an empty string is still assigned.
            if (urlTarget != null)
            {
                menuItem.URLTarget = urlTarget;
            }

            return menuItem;
        }

        public static MenuGroup AddMenuGroup(ref CYBERAKT.WebControls.Navigation.MenuItem oMenuItem, string sClass, int iMenuSpacing = 1)
        {
            MenuGroup oNewMenuGroup = oMenuItem.AddSubGroup();

            oNewMenuGroup.CssClass = sClass;

            return oNewMenuGroup;
        }

        public static void AddLineBreak(ref MenuGroup oGroup)
        {
            CYBERAKT.WebControls.Navigation.MenuItem menuItem = oGroup.Items.Add();
            menuItem.Image = "/ZENVAFENWeb/Images/menu_line2.gif";
            // A 1-pixel-high, 110-pixel-wide image item acts as a divider, and the same class on
            // hover makes it look the same under the mouse.
            menuItem.Height = "1";
            menuItem.Width = "110";
            menuItem.CssClass = "ASPMenuMenuBreak";
            menuItem.CssClassOver = "ASPMenuMenuBreak";
        }
    }
}
