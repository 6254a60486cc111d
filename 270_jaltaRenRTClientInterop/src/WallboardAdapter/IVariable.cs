using System;

using System.Runtime.InteropServices;

namespace jaltaRen.RTClient.Interop.WallboardAdapter
{
    /// <summary>
    /// COM-visible interface for the IVariable that is used to allow
    /// unmanaged applications to communicate with the managed library.
    /// </summary>
    [
        ComVisible(true),

        // Since this interface definition is officially defined external to this
        // assembly, we want to assign a specific GUID that advertises its identity
        // and purpose to the outside world.  Note that if you use an existing
        // interface definition then you should find out what GUID they've used
        // (if any) and adhere to their convention rather than using this attribute.
        Guid("3B80EA68-1509-433a-AFA9-82E9DCE30096"),

        //
        // %PORT% THIS MUST BE SET TO THE SAME VALUE (ALONG WITH THE GUID ITSELF )
        //        IN THE ASSEMBLYINFO.<LANG> FILE, LOCATED UNDER THE PROPERTIES FOLDER.
        //
        // Mark the interface as IDispatch-enabled since we're expecting this .NET
        // class to be used by COM applications. 
        InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface IVariable
    {
        /// <summary>
        /// Chooses which statistic feeds this variable, while VariableSourceType says whether it
        /// comes from a queue, a queue group or an agent group.
        /// </summary>
        ACDVariableType ACDVariableSourceType { get; }
        /// <summary>
        /// The display colour follows the thresholds: Color1 applies past Color1ThreshHold, Color2
        /// past Color2ThreshHold, and ElseColor otherwise.
        /// </summary>
        Colors Color1 { get; }
        int Color1ThreshHold { get; }
        Colors Color2 { get; }
        int Color2ThreshHold { get; }
        /// <summary>
        /// Used with MediaServerID and GetReporting to find the monitored device.
        /// </summary>
        string DeviceKey { get; }
        Colors ElseColor { get; }
        bool IsActive { get; }
        SignJustification Justification { get; }
        string LongName { get; }
        int MediaServerID { get; }
        string Name { get; }
        string ParentSitePKey { get; }
        string Pkey { get; }
        /// <summary>
        /// Exposed as a method rather than a property; callers use GetReporting to get the
        /// reporting value.
        /// </summary>
        string GetReporting();
        VariableSource VariableSourceType { get; }
        /// <summary>
        /// The field width on the sign, with text placed according to Justification.
        /// </summary>
        int Width { get; }
        String VariableID { get; }
    }
}
