using System;

using System.Runtime.InteropServices;

namespace jaltaRen.RTClient.Interop.WallboardAdapter
{
    /// <summary>
    /// COM-visible interface for the sign plans container that is used to allow
    /// unmanaged applications to communicate with the managed library.
    /// </summary>
    [
        ComVisible(true),

        // Since this interface definition is officially defined external to this
        // assembly, we want to assign a specific GUID that advertises its identity
        // and purpose to the outside world.  Note that if you use an existing
        // interface definition then you should find out what GUID they've used
        // (if any) and adhere to their convention rather than using this attribute.
        Guid("6F9CB63D-034A-4d68-9016-D6316AC773E9"),

        //
        // %PORT% THIS MUST BE SET TO THE SAME VALUE (ALONG WITH THE GUID ITSELF )
        //        IN THE ASSEMBLYINFO.<LANG> FILE, LOCATED UNDER THE PROPERTIES FOLDER.
        //
        // Mark the interface as IDispatch-enabled since we're expecting this .NET
        // class to be used by COM applications. 
        InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface ISignPlans
    {
        /// <summary>
        /// Reads the plan at the cursor without moving it.
        /// </summary>
        ISignPlan GetCurrentSignPlan();

        /// <summary>
        /// Looks up a plan by key without moving the cursor.
        /// </summary>
        ISignPlan Item(String Pkey);

        /// <summary>
        /// Moves the cursor forward and returns false after the last plan.
        /// </summary>
        bool NextSignPlan();

        /// <summary>
        /// Rewinds the cursor so the next pass begins with the first plan.
        /// </summary>
        void ResetToFront();
    }
}
