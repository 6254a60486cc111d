/*
 * Query helpers over a keyed collection of tabs, read through the inherited m_lookupTable. Each
 * lookup checks a tab's top-level page first, then searches its nested controls depth-first with
 * one of two recursive helpers. One helper matches a page instance and its data source container;
 * the other matches an exact page type. The category filters build new collections from tabs whose
 * container is, or is not, a Category.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel.Base;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer
{
    public class TabCollection : BindingDictionary<Tab> 
    {

        public List<Tab> FindAllTabsContainingBusinessObjectContainer(IBusinessObjectContainer aContainer)
        {

            // Each tab decides through ContainsContainer; the result is a new list, empty when
            // nothing matches.
            return m_lookupTable.Values.Where(aTab => aTab.ContainsContainer(aContainer)).ToList();
        }

        /// <summary>
        /// Matches the exact runtime type, not subclasses. The loop stops at the first match, so
        /// the result holds at most one tab: the first matching tab in the table's enumeration
        /// order.
        /// </summary>
        public IEnumerable<Tab> FindTabsWithPageOfType(System.Type aPageType)
        {
            var result = new List<Tab>();
            foreach (Tab aTab in m_lookupTable.Values)
            {
                if (aTab.Page.GetType().Equals(aPageType))
                {
                    result.Add(aTab);
                    break;
                }
                if (FindPageTypeInSubPages(aTab.Page.Controls, aPageType))
                {
                    result.Add(aTab);
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// A top-level page matches by Equals alone, while a nested page must also have a non-null
        /// data source container equal to aPage's. Returns null when no tab holds the page.
        /// </summary>
        public Tab FindTabForPage(IEntityPage aPage)
        {
            Tab result = null;

            foreach (Tab aTab in m_lookupTable.Values)
            {
                if (aTab.Page.Equals(aPage))
                {
                    result = aTab;
                    break;
                }
                if (FindPageInSubPages(aTab.Page.Controls, aPage))
                {
                    result = aTab;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Tabs with a null container are left out here and in the non-category variant, so the two
        /// results together can miss tabs.
        /// </summary>
        public TabCollection GetAllCategoryContainerTabs()
        {
            var tabs = new TabCollection();
            foreach (Tab aTab in m_lookupTable.Values)
            {
                if (aTab.BusinessObjectContainer != null)
                {
                    if (aTab.BusinessObjectContainer is Category)
                    {
                        tabs.Add(aTab);
                    }
                }
            }
            return tabs;
        }

        public TabCollection GetAllNonCategoryContainerTabs()
        {
            var tabs = new TabCollection();

            foreach (Tab aTab in m_lookupTable.Values)
            {
                if (aTab.BusinessObjectContainer != null)
                {
                    if (!(aTab.BusinessObjectContainer is Category))
                    {
                        tabs.Add(aTab);
                    }
                }
            }
            return tabs;
        }

        /// <summary>
        /// Children are searched before the control itself; either way the caller gets only true or
        /// false.
        /// </summary>
        static bool FindPageInSubPages(Control.ControlCollection aControls, IEntityPage aPage)
        {
            foreach (Control page in aControls)
            {
                if (FindPageInSubPages(page.Controls, aPage))
                {
                    return true;
                }
                var subPage = page as IEntityPage;
                if (subPage != null 
                    && subPage.DataSourceContainer != null 
                    && subPage.Equals(aPage)
                    && subPage.DataSourceContainer.Equals(aPage.DataSourceContainer))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same depth-first walk as FindPageInSubPages, but it matches only the exact type, with no
        /// data source check.
        /// </summary>
        static bool FindPageTypeInSubPages(Control.ControlCollection aControls, System.Type aPageType)
        {
            foreach (Control page in aControls)
            {
                if (FindPageTypeInSubPages(page.Controls, aPageType))
                {
                    return true;
                }
                var subPage = page as IEntityPage;
                if (subPage != null
                    && subPage.GetType().Equals(aPageType))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
