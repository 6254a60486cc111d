using System;

using System.Runtime.InteropServices;

namespace jaltaRen.RTClient.Interop.WallboardAdapter
{
    /// <summary>
    /// COM-visible interface for the sign groups container that is used to allow
    /// unmanaged applications to communicate with the managed library.
    /// </summary>
    [
        ComVisible(true),

        // Since this interface definition is officially defined external to this
        // assembly, we want to assign a specific GUID that advertises its identity
        // and purpose to the outside world.  Note that if you use an existing
        // interface definition then you should find out what GUID they've used
        // (if any) and adhere to their convention rather than using this attribute.
        Guid("2A667850-F563-4e68-8048-1F65DA229725"),

        //
        // %PORT% THIS MUST BE SET TO THE SAME VALUE (ALONG WITH THE GUID ITSELF )
        //        IN THE ASSEMBLYINFO.<LANG> FILE, LOCATED UNDER THE PROPERTIES FOLDER.
        //
        // Mark the interface as IDispatch-enabled since we're expecting this .NET
        // class to be used by COM applications. 
        InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface ISignGroups
    {
        /// <summary>
        /// Reads the group at the cursor without moving it.
        /// </summary>
        ISignGroup GetCurrentSignGroup();

        /// <summary>
        /// Direct lookup by key, which leaves the cursor where it was.
        /// </summary>
        ISignGroup Item(String Pkey);

        /// <summary>
        /// Moves the cursor forward and returns false once there are no groups left.
        /// </summary>
        bool NextSignGroup();

        /// <summary>
        /// Call this before each pass, since the cursor is not rewound by itself.
        /// </summary>
        void ResetToFront();
    }
}
