/*
 * Holds installer-wide state: the routed commands that pages bind their buttons and links to, the
 * ordered list of wizard pages, and the shared configuration data. LoadPages rebuilds the page
 * list from the PageInfo entries in ConfigurationData, creating each page by reflection from an
 * assembly beside the entry executable. GetNextPage and GetPreviousPage then walk that list by
 * position, passing over pages whose ShouldSkip is set. PageList and ConfigurationData are both
 * created lazily on first read, so code that reads them before anything is assigned gets the
 * defaults.
 */
using System.Windows.Input;
using DraleLio.Installer.Core.Pages;
using jaltaRen.Framework.Common.Logging;

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace DraleLio.Installer.Core.Data
{
    public static class GlobalData
    {
        /// <summary>
        /// The commands are shared static instances, so handlers and bindings in every page refer
        /// to the same objects.
        /// </summary>
        public static readonly RoutedUICommand cProcessHyperlink = new RoutedUICommand("Process Hyperlink", "ProcessHyperlink", typeof(BasePage));

        public static readonly RoutedUICommand cProcessNextClick = new RoutedUICommand("Process Next Click", "ProcessNextClick", typeof(BasePage));

        public static readonly RoutedUICommand cProcessBackClick = new RoutedUICommand("Process Back Click", "ProcessBackClick", typeof(BasePage));

        public static readonly RoutedUICommand cTestEmailClick = new RoutedUICommand("Test Email Click", "TestEmailClick", typeof(BasePage));

        public static readonly RoutedUICommand cRecheckButtonClick = new RoutedUICommand("Recheck Button Click", "RecheckButtonClick", typeof(BasePage));

        public static readonly RoutedUICommand cElasticRecheckButtonClick = new RoutedUICommand("Recheck Button Click", "ElasticRecheckButtonClick", typeof(BasePage));

        public static readonly RoutedUICommand cRetryButtonClick = new RoutedUICommand("Retry Button Click", "RecheckButtonClick", typeof(BasePage));

        public static readonly RoutedUICommand cEndSelectedButtonClick = new RoutedUICommand("End Selected Button Click", "RecheckButtonClick", typeof(BasePage));

        public static readonly RoutedUICommand cEndAllButtonClick = new RoutedUICommand("End All Button Click", "RecheckButtonClick", typeof(BasePage));

        public static readonly RoutedUICommand cDisplayLicenseInformation = new RoutedUICommand("Display License Information", "DisplayLicenseInformation", typeof(BasePage));

        public static readonly RoutedUICommand cClickOnCEPText = new RoutedUICommand("Toggle Customer Experience Program", "ToggleCustomerExperienceProgram", typeof(BasePage));

        public static readonly RoutedUICommand cAddAdUserButtonClick = new RoutedUICommand("Add Active Directory User to Sync", "AddActiveDirectoryUserToSync", typeof(BasePage));

        public static readonly RoutedUICommand cRemoveAdUserButtonClick = new RoutedUICommand("Remove Active Directory User from Sync", "RemoveActiveDirectoryUserFromSync", typeof(BasePage));

        private static List<BasePage> mPageList;

        public static List<BasePage> PageList
        {
            get
            {
                // Before anything is assigned or loaded, the list holds a single
                // WorkflowBrowserPage.
                if (mPageList == null)
                {
                    mPageList = new List<BasePage>();
                    mPageList.Add(new WorkflowBrowserPage());
                }

                return mPageList;
            }
            set
            {
                mPageList = value;
            }
        }

        private static IConfigurationData mConfigurationData;

        public static IConfigurationData ConfigurationData
        {
            get
            {
                // Falls back to a new ConfigurationData the first time it is read while
                // unassigned.
                if (mConfigurationData == null)
                {
                    mConfigurationData = new ConfigurationData();
                }

                return mConfigurationData;
            }
            set
            {
                mConfigurationData= value;
            }
        }
        
        /// <summary>
        /// Returns the first page when there is no current page. Otherwise it steps forward past
        /// skipped pages and logs each one. Stepping past the last page wraps to page 0, which is
        /// returned even if it is marked to skip. For example, with four pages, the current page at
        /// 1 and page 2 skipped, the loop logs page 2 and returns page 3. With the current page at
        /// 3, the index reaches 4 and page 0 is returned.
        /// </summary>
        public static BasePage GetNextPage(BasePage currentPage)
        {
            if (currentPage == null)
            {
                return PageList[0];
            }
            int index = PageList.IndexOf(currentPage);
            while ((index = index + 1) <= PageList.Count)
            {
                if (index == PageList.Count)
                {
                    index = 0;
                    break;
                }
                if(!PageList[index].ShouldSkip)
                {
                    break;
                }
                Logger.Log( Level.Info, "Bypassing page {0} completely.", PageList[index].Name );
            }

            return PageList[index];
        }

        public static BasePage GetPreviousPage(BasePage currentPage)
        {
            if (currentPage == null)
            {
                return null;
            }
            // If currentPage is the first page or not in the list, the loop never runs and the
            // index is held at 0 when the list is read, so page 0 is returned.
            int index = PageList.IndexOf(currentPage);
            while ((index = index - 1) >= 0)
            {
                // Stops at the first earlier page not marked to skip, or at page 0 whatever its
                // ShouldSkip value, so going back never passes the start.
                if (!PageList[index].ShouldSkip || index == 0)
                {
                    break;
                }
            }
            return PageList[Math.Max(index, 0)];
        }

        /// <summary>
        /// Builds pages in the order of ConfigurationData.Pages. A page whose assembly or type
        /// cannot be loaded is logged and left out, so later pages move up one place and that
        /// PageInfo keeps its previous Page reference.
        /// </summary>
        public static void LoadPages()
        {
            Logger.Log(Level.Debug, "Started GlobalData.LoadPages()");
            //This is required because loading the pages happens a couple times and clearing the list is the only way to avoid dupes.
            PageList.Clear();
            
            // Because the list was cleared after the getter ran, it starts empty even on first
            // use; the default WorkflowBrowserPage the getter adds when the list is null is
            // removed as well.
            foreach (PageInfo pageInfo in ConfigurationData.Pages)
            {
                try
                {
                    Logger.Log(Level.Debug, "Loading page: " + pageInfo.FriendlyName);

                    string nSpace = pageInfo.NSpace;
                    string assemblyName = pageInfo.AssemblyName;
                    // The assembly path is built from the folder of the entry executable, not the
                    // current directory.
                    Assembly pageAssembly = Assembly.LoadFrom(Path.Combine(new FileInfo(Assembly.GetEntryAssembly().Location).DirectoryName, assemblyName));
                    Type typ = pageAssembly.GetType(nSpace);
                    // NSpace serves as the full type name inside the assembly. The type must have
                    // a public parameterless constructor and derive from BasePage, or this line
                    // throws into the catch below.
                    BasePage page = (BasePage)Activator.CreateInstance(typ);

                    PageList.Add(page);
                    pageInfo.Page = page;
                }
                catch (Exception e)
                {
                    Logger.Log( Level.Error, "Exception caught while loading pages: " + e);
                }
            }
            Logger.Log(Level.Debug, "Finished GlobalData.LoadPages()");
        }

    }
}
