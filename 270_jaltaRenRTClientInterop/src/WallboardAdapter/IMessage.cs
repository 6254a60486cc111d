using System;
using System.Runtime.InteropServices;

namespace jaltaRen.RTClient.Interop.WallboardAdapter
{
    /// <summary>
    /// COM-visible interface for the IMessage that is used to allow
    /// unmanaged applications to communicate with the managed library.
    /// </summary>
    [
        ComVisible(true),

        // Since this interface definition is officially defined external to this
        // assembly, we want to assign a specific GUID that advertises its identity
        // and purpose to the outside world.  Note that if you use an existing
        // interface definition then you should find out what GUID they've used
        // (if any) and adhere to their convention rather than using this attribute.
        Guid("0B0CF80A-A11E-4c7e-ABFA-C8BD5948FB85"),

        //
        // %PORT% THIS MUST BE SET TO THE SAME VALUE (ALONG WITH THE GUID ITSELF )
        //        IN THE ASSEMBLYINFO.<LANG> FILE, LOCATED UNDER THE PROPERTIES FOLDER.
        //
        // Mark the interface as IDispatch-enabled since we're expecting this .NET
        // class to be used by COM applications. 
        InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface IMessage
    {
        /// <summary>
        /// Raw message text, which may hold variable references that are filled in before display.
        /// </summary>
        string MessageContents { get; }
        /// <summary>
        /// Exposed as a method rather than a property; callers use GetName to get the message name.
        /// </summary>
        string GetName();
        string Pkey { get; }
        /// <summary>
        /// The key of the site that owns this message; it matches ISite.SitePkey.
        /// </summary>
        string SitePkey { get;  }
    }
}
