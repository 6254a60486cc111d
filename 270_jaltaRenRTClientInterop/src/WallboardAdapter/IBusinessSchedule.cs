using System;
using System.Runtime.InteropServices;

namespace jaltaRen.RTClient.Interop.WallboardAdapter
{
    /// <summary>
    /// COM-visible interface for the IBusinessSchedule that is used to allow
    /// unmanaged applications to communicate with the managed library.
    /// </summary>
    [
        ComVisible(true),

        // Since this interface definition is officially defined external to this
        // assembly, we want to assign a specific GUID that advertises its identity
        // and purpose to the outside world.  Note that if you use an existing
        // interface definition then you should find out what GUID they've used
        // (if any) and adhere to their convention rather than using this attribute.
        Guid("D382A3B6-66CA-4584-A1D4-E55405EBA848"),

        //
        // %PORT% THIS MUST BE SET TO THE SAME VALUE (ALONG WITH THE GUID ITSELF )
        //        IN THE ASSEMBLYINFO.<LANG> FILE, LOCATED UNDER THE PROPERTIES FOLDER.
        //
        // Mark the interface as IDispatch-enabled since we're expecting this .NET
        // class to be used by COM applications. 
        InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface IBusinessSchedule
    {
        string Description { get; }

        /// <summary>
        /// Start and end times are given as keys to time intervals, not as clock values, so they
        /// must be resolved before any comparison.
        /// </summary>
        int FridayEndTimeIntervalPkey { get; }
        int FridayStartTimeIntervalPkey { get; }
        /// <summary>
        /// A day's start and end keys apply only when that day's Is...Enabled flag is true.
        /// </summary>
        bool IsFriEnabled { get; }
        bool IsMonEnabled { get; }
        bool IsSatEnabled { get; }
        bool IsSunEnabled { get; }
        bool IsThuEnabled { get; }
        bool IsTueEnabled { get; }
        bool IsWedEnabled { get; }
        int MondayEndTimeIntervalPkey { get; }
        int MondayStartTimeIntervalPkey { get; }
        int SaturdayEndTimeIntervalPkey { get; }
        int SaturdayStartTimeIntervalPkey { get; }
        int SundayEndTimeIntervalPkey { get; }
        int SundayStartTimeIntervalPkey { get; }
        int ThursdayEndTimeIntervalPkey { get; }
        int ThursdayStartTimeIntervalPkey { get; }
        int TuesdayEndTimeIntervalPkey { get; }
        int TuesdayStartTimeIntervalPkey { get; }
        int WednesdayEndTimeIntervalPkey { get; }
        int WednesdayStartTimeIntervalPkey { get; }
    }
}
