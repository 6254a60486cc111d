using System;
using System.Runtime.InteropServices;

namespace jaltaRen.RTClient.Interop.WallboardAdapter
{
    /// <summary>
    /// COM-visible interface for the signs container that is used to allow
    /// unmanaged applications to communicate with the managed library.
    /// </summary>
    [
        ComVisible(true),

        // Since this interface definition is officially defined external to this
        // assembly, we want to assign a specific GUID that advertises its identity
        // and purpose to the outside world.  Note that if you use an existing
        // interface definition then you should find out what GUID they've used
        // (if any) and adhere to their convention rather than using this attribute.
        Guid("ACE3CDDE-96CA-4b3d-836E-B303916C4B67"),

        // 
        // %PORT% THIS MUST BE SET TO THE SAME VALUE (ALONG WITH THE GUID ITSELF )
        //        IN THE ASSEMBLYINFO.<LANG> FILE, LOCATED UNDER THE PROPERTIES FOLDER.
        //
        // Mark the interface as IDispatch-enabled since we're expecting this .NET
        // class to be used by COM applications. 
        InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface ISigns
    {
        /// <summary>
        /// Returns the sign at the cursor; NextSign moves the cursor forward.
        /// </summary>
        ISign GetCurrentSign();
        /// <summary>
        /// Lookup by key; this does not change where the cursor stands.
        /// </summary>
        ISign Item(String Pkey);
        /// <summary>
        /// Returns false past the last sign, and also at once when the collection is empty.
        /// </summary>
        bool NextSign();
        /// <summary>
        /// Rewinds the cursor for a fresh pass over the signs.
        /// </summary>
        void ResetToFront();
    }
}
