using System;
using System.Runtime.InteropServices;

namespace jaltaRen.RTClient.Interop.WallboardAdapter
{
    /// <summary>
    /// COM-visible interface for the ISign that is used to allow
    /// unmanaged applications to communicate with the managed library.
    /// </summary>
    [
        ComVisible(true),

        // Since this interface definition is officially defined external to this
        // assembly, we want to assign a specific GUID that advertises its identity
        // and purpose to the outside world.  Note that if you use an existing
        // interface definition then you should find out what GUID they've used
        // (if any) and adhere to their convention rather than using this attribute.
        Guid("14DA181B-59BB-4e24-928A-E2085EA73CC6"),

        //
        // %PORT% THIS MUST BE SET TO THE SAME VALUE (ALONG WITH THE GUID ITSELF )
        //        IN THE ASSEMBLYINFO.<LANG> FILE, LOCATED UNDER THE PROPERTIES FOLDER.
        //
        // Mark the interface as IDispatch-enabled since we're expecting this .NET
        // class to be used by COM applications. 
        InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface ISign
    {
        /// <summary>
        /// This is the address on the shared serial line that is used to route commands to this
        /// sign; it is separate from PKey.
        /// </summary>
        int Address { get; }
        /// <summary>
        /// Reports whether the serial ports serving this sign were last seen working; it is set
        /// through ISite.UpdateComportStatus.
        /// </summary>
        bool ComportsOK { get; }
        string Connectivity { get; }
        /// <summary>
        /// Limits how much message and variable content the sign can hold; see SignMemory.
        /// </summary>
        SignMemory Memory { get; }
        string Name { get; }
        /// <summary>
        /// Points to the group this sign belongs to; look it up through ISite.SignGroups.Item.
        /// </summary>
        string ParentSignGroupPKey { get; }
        string PKey { get; }
        /// <summary>
        /// When true, a sign that has stopped responding is reset at midnight.
        /// </summary>
        bool ResetSignNoRespondMidnight { get; }
    }
}
