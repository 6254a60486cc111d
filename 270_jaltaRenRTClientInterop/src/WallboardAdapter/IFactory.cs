using System;

using System.Runtime.InteropServices;

namespace jaltaRen.RTClient.Interop.WallboardAdapter
{
    /// <summary>
    /// COM-visible interface for the Factory that is used to allow
    /// unmanaged applications to communicate with the managed library.
    /// </summary>
    [
        ComVisible(true),

        // Since this interface definition is officially defined external to this
        // assembly, we want to assign a specific GUID that advertises its identity
        // and purpose to the outside world.  Note that if you use an existing
        // interface definition then you should find out what GUID they've used
        // (if any) and adhere to their convention rather than using this attribute.
        Guid("05B78C80-626E-409a-A46D-38E1DE4A3E45"),

        //
        // %PORT% THIS MUST BE SET TO THE SAME VALUE (ALONG WITH THE GUID ITSELF )
        //        IN THE ASSEMBLYINFO.<LANG> FILE, LOCATED UNDER THE PROPERTIES FOLDER.
        //
        // Mark the interface as IDispatch-enabled since we're expecting this .NET
        // class to be used by COM applications. 
        InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface IFactory
    {
        /// <summary>
        /// Empty until a site has been loaded through GetWallBoarderSite.
        /// </summary>
        string CurrentSiteComputerName { get; }
        /// <summary>
        /// Holds the last failure text; check it when a call returns null or a non-OK code.
        /// </summary>
        string Error { get; }

        /// <summary>
        /// Get and Put methods are used instead of a read-write property, so COM callers call them
        /// as plain methods.
        /// </summary>
        string GetIPAddress();
        void PutIPAddress(string value);

        /// <summary>
        /// ComputerName is passed by reference and the method may change it. The load outcome comes
        /// back through success and wallBoarderErrorMessage, not through exceptions.
        /// </summary>
        ISite GetWallBoarderSite(ref string ComputerName, ref eNumWallboarderLoadErrorCode success, ref string wallBoarderErrorMessage);
        /// <summary>
        /// Loads the site again for the computer that was already selected; call GetWallBoarderSite
        /// first.
        /// </summary>
        ISite ReloadCurrentSiteFromEnterprise(ref eNumWallboarderLoadErrorCode success, ref string wallBoarderErrorMessage);

        /// <summary>
        /// Returns the real-time client that the loaded site uses to feed live statistics to its
        /// signs.
        /// </summary>
        IWallboardRTClient GetWallboardRTClient();
        void InitializeLogging(String path, Int32 loggingLevel);
    }
}
