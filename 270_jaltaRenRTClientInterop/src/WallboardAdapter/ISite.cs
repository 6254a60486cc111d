using System;
using System.Runtime.InteropServices;

namespace jaltaRen.RTClient.Interop.WallboardAdapter
{
    /// <summary>
    /// COM-visible interface for the ISite that is used to allow
    /// unmanaged applications to communicate with the managed library.
    /// </summary>
    [
        ComVisible(true),

        // Since this interface definition is officially defined external to this
        // assembly, we want to assign a specific GUID that advertises its identity
        // and purpose to the outside world.  Note that if you use an existing
        // interface definition then you should find out what GUID they've used
        // (if any) and adhere to their convention rather than using this attribute.
        Guid("3C690304-C969-48d1-97D8-C065EDC2B0E9"),

        //
        // %PORT% THIS MUST BE SET TO THE SAME VALUE (ALONG WITH THE GUID ITSELF )
        //        IN THE ASSEMBLYINFO.<LANG> FILE, LOCATED UNDER THE PROPERTIES FOLDER.
        //
        // Mark the interface as IDispatch-enabled since we're expecting this .NET
        // class to be used by COM applications. 
        InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface ISite
    {
        /// <summary>
        /// Settable so that a caller can tie the site to a computer record other than the one it
        /// was loaded for.
        /// </summary>
        string ComputerNamePKey { get; set; }
        IMessages Messages { get; }

        /// <summary>
        /// Decides whether a beep sounds when a priority message is shown.
        /// </summary>
        bool PriorityBeep { get; set; }

        bool PriorityMessageActive { get; }
        /// <summary>
        /// Holds a meaningful value only while PriorityMessageActive is true.
        /// </summary>
        string PriorityMessagePkey { get; }

        ISignGroups SignGroups { get; }
        ISignPlans SignPlans { get; }

        string SiteName { get; }
        string SitePkey { get; }
        IVariables Variables { get; }
        /// <summary>
        /// Sets how often, in seconds, sign diagnostics are gathered and written back through the
        /// Update methods.
        /// </summary>
        int WallboardDiagnosticIntervalSecs { get; }


        /// <summary>
        /// ComportString passes the port description by reference; the bool result tells whether
        /// the write succeeded.
        /// </summary>
        bool UpdateComportStatus(string SignPkey, bool ComportOk, ref string ComportString);
        /// <summary>
        /// LogInfo comes back with detail on the write, whether it succeeded or failed.
        /// </summary>
        bool UpdateDBLastLoaded(DateTime LoadedDate, ref string LogInfo);
        /// <summary>
        /// SignType is passed by reference and may come back changed.
        /// </summary>
        bool UpdateWallSignResponse(int ErrorsInReporting, DateTime ResponseDate, ref string ComportString, string SignPkey, int SignReportedAddress, ref string SignType);
        /// <summary>
        /// This records a full status report for one sign; the ref strings may be changed by the
        /// call, and the return value reports whether it was saved.
        /// </summary>
        bool UpdateWallSignStatistics(string SignPkey,
                                                            ref string SignType,
                                                            int SignAddress,
                                                            DateTime LastResponse,
                                                            DateTime LastRequestDate,
                                                            ref string FirmWareRelease,
                                                            bool ClockIs24Format,
                                                            bool SKREnabled,
                                                            int TotalMemory,
                                                            int FreeMemory,
                                                            int IllegalCommandsToday,
                                                            int CheckSumErrorsToday,
                                                            int SerialBufferOverflowToday,
                                                            int BitFramingErrorsToday,
                                                            int BitParityErrorsToday,
                                                            int CorruptedResponsesToday,
                                                            int ResetDueToNoResponseToday,
                                                            int DayOfWeek,
                                                            int CurrentYear,
                                                            int CurrentMonth,
                                                            int CurrentDay,
                                                            int CurrentHour,
                                                            int CurrentMinute,
                                                            int NumberOfActiveFiles,
                                                            string messagePkey,
                                                            DateTime DateMsgLastChanged,
                                                            DateTime DateMsgLastRefreshed,
                                                            DateTime DateVarLastRefreshed,
                                                            WallboardMessagePlayingTypes MsgPlayType,
                                                            WallboardRunningState MsgRunningState,
                                                            ref string VariablesForMessage);
    }
}
