using System;
using System.Runtime.InteropServices;

namespace jaltaRen.RTClient.Interop.WallboardAdapter
{
    /// <summary>
    /// COM-visible interface for the variables container that is used to allow
    /// unmanaged applications to communicate with the managed library.
    /// </summary>
    [
        ComVisible(true),

        // Since this interface definition is officially defined external to this
        // assembly, we want to assign a specific GUID that advertises its identity
        // and purpose to the outside world.  Note that if you use an existing
        // interface definition then you should find out what GUID they've used
        // (if any) and adhere to their convention rather than using this attribute.
        Guid("04073985-3B79-49ff-9EE0-6F9DC8D828B0"),

        //
        // %PORT% THIS MUST BE SET TO THE SAME VALUE (ALONG WITH THE GUID ITSELF )
        //        IN THE ASSEMBLYINFO.<LANG> FILE, LOCATED UNDER THE PROPERTIES FOLDER.
        //
        // Mark the interface as IDispatch-enabled since we're expecting this .NET
        // class to be used by COM applications. 
        InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface IVariables
    {
        /// <summary>
        /// Reads the variable at the cursor without moving it.
        /// </summary>
        IVariable GetCurrentVariable();

        /// <summary>
        /// Looks up a variable by key without moving the cursor.
        /// </summary>
        IVariable Item(String Pkey);

        /// <summary>
        /// Moves the cursor forward and returns false once no variables remain.
        /// </summary>
        bool NextVariable();

        /// <summary>
        /// Rewinds the cursor so the next pass starts from the first variable.
        /// </summary>
        void ResetToFront();
    }
}
