using System;

using System.Runtime.InteropServices;

namespace jaltaRen.RTClient.Interop.WallboardAdapter
{
    /// <summary>
    /// COM-visible interface for the ISignGroup that is used to allow
    /// unmanaged applications to communicate with the managed library.
    /// </summary>
    [
        ComVisible(true),

        // Since this interface definition is officially defined external to this
        // assembly, we want to assign a specific GUID that advertises its identity
        // and purpose to the outside world.  Note that if you use an existing
        // interface definition then you should find out what GUID they've used
        // (if any) and adhere to their convention rather than using this attribute.
        Guid("A71ACAFD-6443-426a-92EF-61EDB2BC63DD"),

        //
        // %PORT% THIS MUST BE SET TO THE SAME VALUE (ALONG WITH THE GUID ITSELF )
        //        IN THE ASSEMBLYINFO.<LANG> FILE, LOCATED UNDER THE PROPERTIES FOLDER.
        //
        // Mark the interface as IDispatch-enabled since we're expecting this .NET
        // class to be used by COM applications. 
        InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface ISignGroup
    {
        /// <summary>
        /// When true, each transmission is sent to one sign rather than to the whole group at once.
        /// </summary>
        bool AllTransSingleSign { get; }
        /// <summary>
        /// This interval and the others in this interface are whole numbers; their unit is not
        /// stated here except where the name gives it.
        /// </summary>
        int FullRefreshAllACDVariables { get; }
        int FullRefreshAllWallSigns { get; }
        string GetName();
        int MinDisplayTimeForAMessage { get; }
        int MinQuietTimeAfterBeepIsSent { get; }
        /// <summary>
        /// Sets the least gap allowed between any two updates sent to the wallboarder, so updates
        /// are spaced out on the shared line.
        /// </summary>
        int MinQuietTimeBetweenAnyUpdateToWallboarder { get; }
        string Pkey { get; }
        int SecondsToUpdateWallSigns { get; }
        /// <summary>
        /// A cursor over this group's signs; it keeps its own position.
        /// </summary>
        ISigns Signs { get; }
        string SitePkey { get; }
        /// <summary>
        /// This is the variable-update counterpart of AllTransSingleSign.
        /// </summary>
        bool VariableUpdatesToSingleSign { get; }
    }
}
