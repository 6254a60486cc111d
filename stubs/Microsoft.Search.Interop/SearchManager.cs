// Stand-in for the Windows Search COM interop (Microsoft.Search.Interop): the interfaces of the
// search manager, catalog manager and crawl scope manager that the program calls. A plain
// stand-in: the Windows Search service is part of the host system; the program creates the COM
// object itself by its CLSID, which only Windows provides.
using System.Runtime.InteropServices;

namespace Microsoft.Search.Interop
{
    [ComImport, Guid("AB310581-AC80-11D1-8DF3-00C04FB6EF69"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface CSearchManager
    {
        CSearchCatalogManager GetCatalog([MarshalAs(UnmanagedType.LPWStr)] string pszCatalog);
    }

    [ComImport, Guid("AB310581-AC80-11D1-8DF3-00C04FB6EF50"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface CSearchCatalogManager
    {
        CSearchCrawlScopeManager GetCrawlScopeManager();
    }

    [ComImport, Guid("AB310581-AC80-11D1-8DF3-00C04FB6EF55"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface CSearchCrawlScopeManager
    {
        void AddUserScopeRule([MarshalAs(UnmanagedType.LPWStr)] string pszUrl, int fInclude, int fOverrideChildren, uint fFollowFlags);
        void RemoveScopeRule([MarshalAs(UnmanagedType.LPWStr)] string pszRule);
        int IncludedInCrawlScope([MarshalAs(UnmanagedType.LPWStr)] string pszUrl);
        void RevertToDefaultScopes();
        void SaveAll();
    }
}
