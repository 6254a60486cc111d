using System;

using System.Runtime.InteropServices;

namespace jaltaRen.RTClient.Interop.WallboardAdapter
{
    /// <summary>
    /// COM-visible interface for the messages container that is used to allow
    /// unmanaged applications to communicate with the managed library.
    /// </summary>
    [
        ComVisible(true),

        // Since this interface definition is officially defined external to this
        // assembly, we want to assign a specific GUID that advertises its identity
        // and purpose to the outside world.  Note that if you use an existing
        // interface definition then you should find out what GUID they've used
        // (if any) and adhere to their convention rather than using this attribute.
        Guid("FD7ADF47-C462-4200-898A-4617F82B73A8"),

        //
        // %PORT% THIS MUST BE SET TO THE SAME VALUE (ALONG WITH THE GUID ITSELF )
        //        IN THE ASSEMBLYINFO.<LANG> FILE, LOCATED UNDER THE PROPERTIES FOLDER.
        //
        // Mark the interface as IDispatch-enabled since we're expecting this .NET
        // class to be used by COM applications. 
        InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface IMessages
    {
        /// <summary>
        /// Reads the entry at the cursor without moving it; call NextMessage to move on.
        /// </summary>
        IMessage GetCurrentMessage();

        /// <summary>
        /// Looks up a message by key without moving the cursor.
        /// </summary>
        IMessage Item(String Pkey);

        /// <summary>
        /// Moves the cursor forward one message and returns false once there are no messages left.
        /// </summary>
        bool NextMessage();

        /// <summary>
        /// Call this before each full pass, because the cursor stays where the last pass left it.
        /// </summary>
        void ResetToFront();
    }
}
