namespace jaltaRen.Storage.Common.Helpers
{
    using Microsoft.Search.Interop;
    using jaltaRen.Framework.Common.Logging;
    using System;
    using System.IO;

    /// <summary>
    /// Helper class to ADD or REMOVE folder to the Indexing Service
    /// </summary>
    public class WindowsSearchHelper : IWindowsSearchHelper
    {
        /// <summary>
        /// Method to add a search/crawling folder against the Microsoft Indexing Service
        /// </summary>
        /// <param name="folder">Full path of the folder</param>
        public static void AddSearchFolder(string folder) {
            if (string.IsNullOrEmpty(folder))
                throw new ArgumentNullException(nameof(folder), $"no argument was supplied.");

            // The folder is created before the rule is added, so the crawl scope never points at a
            // missing directory.
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);

            // Each call builds its own crawl scope manager on the system catalog, and nothing is
            // applied until SaveAll runs.
            var csm = ((CSearchManager)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("7D096C5F-AC08-4F1F-BEB7-5C22C517CE39")))).GetCatalog("SystemIndex").GetCrawlScopeManager();
            var r = "file:///" + folder;

            Logger.Log(Level.Info, "Adding the following path {0} to the windows search crawler user scope rules...", r);
            // Rule changes are staged on the manager and are not applied until SaveAll.
            csm.AddUserScopeRule(r, 1, 1, 0);
            csm.SaveAll();
            Logger.Log(Level.Info, "Completed adding path {0} to the windows search crawler.", r);
        }

        /// <summary>
        /// Method to remove a search/crawling folder against the Microsoft Indexing Service
        /// </summary>
        /// <param name="folder">Full path of the folder</param>
        public static void RemoveSearchFolder(string folder)
        {
            if (string.IsNullOrEmpty(folder))
                throw new ArgumentNullException(nameof(folder), $"no argument was supplied.");

            // Logging only: execution continues, so a scope rule left behind for a deleted folder
            // is still removed.
            if (!Directory.Exists(folder))
            {
                Logger.Log(Level.Info, "Folder {0} doesn't exist.  No need to remove search index.", folder);
            }

            var csm = ((CSearchManager)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("7D096C5F-AC08-4F1F-BEB7-5C22C517CE39")))).GetCatalog("SystemIndex").GetCrawlScopeManager();
            var r = "file:///" + folder;

            // Any positive result counts as included here, while
            // IsStoragePathIncludedInCrawlerScope accepts only exactly 1.
            if (csm.IncludedInCrawlScope(r) > 0)
            {
                Logger.Log(Level.Info, "Removing the following path {0} to the windows search crawler user scope rules...", r);
                csm.RemoveScopeRule(r);
                csm.SaveAll();
                Logger.Log(Level.Info, "Completed removing path {0} to the windows search crawler.", r);
            } else
            {
                Logger.Log(Level.Info, "Search scope for {0} does not exist.", folder);
            }

        }

        /// <summary>
        /// Method that will revert the Microsoft Indexing Service to it's default scopes.  Use with caution,
        /// this method will remove any other paths that are on the indexing service.  Warning, this cannot be
        /// rolled back.
        /// </summary>
        public static void RevertToDefaultScopes()
        {
            Logger.Log(Level.Info, "Attempting to revert to default scope.");
            var csm = ((CSearchManager)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("7D096C5F-AC08-4F1F-BEB7-5C22C517CE39")))).GetCatalog("SystemIndex").GetCrawlScopeManager();
            // This removes every rule added by AddSearchFolder along with any other user scope
            // rules, and it cannot be undone.
            csm.RevertToDefaultScopes();
            csm.SaveAll();
            Logger.Log(Level.Info, "Completed reverting to default scope.");
        }

        /// <summary>
        /// Method to test if the search path is already included in the search index.
        /// </summary>
        /// <param name="searchPath">Test string to include in the search crawler.</param>
        /// <returns>True if already included, otherwise false.</returns>
        public static bool IsStoragePathIncludedInCrawlerScope (string searchPath)
        {
            var csm = ((CSearchManager)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("7D096C5F-AC08-4F1F-BEB7-5C22C517CE39")))).GetCatalog("SystemIndex").GetCrawlScopeManager();
            // Unlike the add and remove methods, a null or empty path is not rejected here.
            var r = "file:///" + searchPath;

            // Only a result of exactly 1 returns true; any other value, including other positive
            // ones, returns false.
            return csm.IncludedInCrawlScope(r) == 1;
        }

        #region Interface Implementation IWindowsSearchHelper

        /// <inheritdoc cref="IWindowsSearchHelper.RemoveSearchFolder(string)"/>
        void IWindowsSearchHelper.RemoveSearchFolder(string path) => RemoveSearchFolder(path);
        #endregion
    }
}
