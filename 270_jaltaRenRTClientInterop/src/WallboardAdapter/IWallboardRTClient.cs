using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace jaltaRen.RTClient.Interop.WallboardAdapter
{
    /// <summary>
    /// pkey names the sign or group the command is aimed at, and data holds any text the command
    /// needs, such as a message.
    /// </summary>
    public delegate void WallboardCommandHandler(WallboardCommandType command, String pkey, String data);

    /// <summary>
    /// Backed by short so the value fits a 16-bit COM integer; keep the numbers stable, because
    /// callers compare raw values.
    /// </summary>
    public enum WallboardCommandType : short
    {
        Unknown = 0,
        GetStatus = 1,
        ResetSign = 2,
        ResetSignGrp = 3,
        DisplayMsg = 4,
        QueryAllSigns = 5,
        SetCurrentTime = 6,
        ReloadDB = 7
    }

    /// <summary>
    /// State stays Int16 while the other fields are int, matching the OnQueueNowData event
    /// signature.
    /// </summary>
    public delegate void WallboardQueueNowDataHandler(String pkey, int AvailableAgents, int ACD, int CW, int Idle, int LW, int NonACD, int Out, Int16 State, int Unavailable);
    /// <summary>
    /// The percentage fields are sbyte, so each must fit -128..127; a percentage of 0..100 fits.
    /// </summary>
    public delegate void WallboardQueueTotalsDataHandler(String pkey, int AbandonedCalls, int AnsweredCalls, sbyte AnsweredPercentage, int AverageTalkTime, int AverageTimeToAbandon, int AverageTimeToAnswer, int CurrentUnavailable, int InterFlowedCalls, int RequeudedCalls, sbyte ServicePercentage, int TotalTalk, int TotalUnavailable, sbyte TotalAbandonedPercentage);
    public delegate void WallboardServerTimeChangedHandler(int seconds);

    /// <summary>
    /// Returned by reference from the factory load methods; 0 means the load succeeded and any
    /// other value is a failure kind.
    /// </summary>
    public enum eNumWallboarderLoadErrorCode : int
    {
        jaltaRenWallBoarderOK = 0,
        jaltaRenWallBoarderNoIPAddress = 1,
        jaltaRenWallBoarderUnknown = 2,
        jaltaRenWallBoarderSoapException = 3,
        jaltarenWallBoarderDataException = 4,
        jaltarenWallBoarderDataNoData = 5
    }

    /// <summary>
    /// Starts at 1, so a zero value matches no named member.
    /// </summary>
    public enum SignMemory : int
    {
        EightK = 1, //eSignSpec_8K
        ThirtyTwoK = 2
    }

    /// <summary>
    /// The values are not consecutive, so do not treat them as array indexes or as a contiguous
    /// range.
    /// </summary>
    public enum VariableSource : int
    {
        AgentGroup = 3,
        Queue = 11,
        QueueGroup = 12
    }

    /// <summary>
    /// Values 0..17 are consecutive and appear to be used as indexes in the unmanaged code, so
    /// members must not be reordered or renumbered.
    /// </summary>
    public enum ACDVariableType : int
    {
        /*eAVT_Calls_Waiting_in_Queue*/
        CallsWaitingInQueue = 0,

        /*eAVT_Longest_Caller_Waiting_in_Queue*/
        LongestCallerWaitingInQueue = 1,

        /*eAVT_ACD_Agents_Logged_On*/
        ACDAgentLoggedOn = 2,

        /*eAVT_Offered_Calls_Today*/
        OfferedCallsToday = 3,

        /*eAVT_Answered_Calls_Today*/
        AnsweredCallsToday = 4,

        /*eAVT_Abandoned_Calls_Today*/
        AbandonedCallsToday = 5,

        /*eAVT_Answer_Percentage_Today*/
        AnswerPercentageToday = 6,

        /*eAVT_Service_Percentage_Today*/
        ServicePercentageToday = 7,

        /*eAVT_Agents_Idle*/
        AgentsIdle = 8,

        /*eAVT_Agents_On_ACD*/
        AgentsOnACD = 9,

        /*eAVT_Agents_On_Non_ACD*/
        AgentsOnNonACD = 10,

        /*eAVT_Agents_On_Outbound*/
        AgentsOnOutbound = 11,

        /*eAVT_Agents_On_Unavailable*/
        AgentsOnUnavailable = 12,

        /*eAVT_Average_Speed_Of_Answer*/
        AverageSpeedOfAnswer = 13,

        /*eAVT_Average_Time_To_Abandon*/
        AverageTimeToAbandon = 14,

        /*eAVT_Agent_Talk_Time*/
        AgentTalkTime = 15,

        /*eAVT_Total_Interflowed_Calls Today*/
        TotalInterflowedCalls = 16,

        /*eAVT_Total_Unavailable_Calls Today*/
        TotalUnavailableCalls = 17
    }

    /// <summary>
    /// Unknown is 0, so a field that was never set reads as Unknown rather than Red.
    /// </summary>
    public enum Colors : int
    {
        Unknown = 0,

        /*eColor_Red*/
        Red = 1,

        /*eColor_Green*/
        Green = 2,

        /*eColor_Amber*/
        Amber = 3,

        /*eColor_Rainbow1*/
        Rainbow1 = 4,

        /*eColor_Rainbow2*/
        Rainbow2 = 5,

        /*eColor_Mix*/
        ColorMix = 6,

        /*eColor_Autmatic*/
        ColorAutomatic = 7
    }

    /// <summary>
    /// Starts at 1 with no zero member; a zero value from storage matches none of the comparison
    /// kinds.
    /// </summary>
    public enum EvaluationType : int
    {
        EvaluateLessThan = 1,
        EvaluateEqual = 2,
        EvaluateGreaterThan = 3,
        EvaluateLessThanEqual = 4,
        EvaluateGreaterThanEqual = 5
    }

    public enum SignJustification : int
    {
        Unknown = 0,

        /*eJustify_Left*/
        Left = 1,

        /*eJustify_Right*/
        Right = 2,

        /*eJustify_Center*/
        Center = 3,
    }

    /// <summary>
    /// Reports which kind of message a sign is playing when statistics are written through
    /// ISite.UpdateWallSignStatistics.
    /// </summary>
    public enum WallboardMessagePlayingTypes : int
    {
        eWALLBOARD_MSGPLAYING_TYPE_UNKNOWN = 0,
        eWALLBOARD_MSGPLAYING_DIRECTED_MSG = 1,
        eWALLBOARD_MSGPLAYING_PRIORITY_MSG = 2,
        eWALLBOARD_MSGPLAYING_OUTOFHOURS_MSG = 3,
        eWALLBOARD_MSGPLAYING_INHOURS_MSG = 4,
        eWALLBOARD_MSGPLAYING_VARTRIGGERED_MSG = 5,
        eWALLBOARD_MSGPLAYING_DEFAULT_MSG = 6
    }

    /// <summary>
    /// Sent with the playing type in UpdateWallSignStatistics to record the sign's state at that
    /// moment.
    /// </summary>
    public enum WallboardRunningState : int
    {
        eWALLBOARD_RUNNING_STATE_UNKNOWN = 0,
        eWALLBOARD_RUNNING_STATE_RESETTING = 1,
        eWALLBOARD_RUNNING_STATE_SETCONFIG = 2,
        eWALLBOARD_RUNNING_STATE_INITIALIZING = 3,
        eWALLBOARD_RUNNING_STATE_CONNECTING = 4,
        eWALLBOARD_RUNNING_STATE_RUNNING = 5,
        eWALLBOARD_RUNNING_STATE_QUERYING = 6,
        eWALLBOARD_RUNNING_STATE_GETSTATUS = 7
    }

    /// <summary>
    /// COM-visible interface for the Wallboard that is used to allow
    /// unmanaged applications to communicate with the managed library.
    /// </summary>
    /// 
    [
        ComVisible(true),

        // Since this interface definition is officially defined external to this
        // assembly, we want to assign a specific GUID that advertises its identity
        // and purpose to the outside world.  Note that if you use an existing
        // interface definition then you should find out what GUID they've used
        // (if any) and adhere to their convention rather than using this attribute.
        Guid("35DFBA8D-CABA-455d-910C-1666F503452E"),

        //
        // %PORT% THIS MUST BE SET TO THE SAME VALUE (ALONG WITH THE GUID ITSELF )
        //        IN THE ASSEMBLYINFO.<LANG> FILE, LOCATED UNDER THE PROPERTIES FOLDER.
        //
        // Mark the interface as IDispatch-enabled since we're expecting this .NET
        // class to be used by COM applications. 
        InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]

    public interface IWallboardRTClient
    {
        /// <summary>
        /// Dual interface: both vtable and IDispatch callers see these members, so changing the
        /// member order breaks binding for early-bound clients.
        /// </summary>
        bool IsConnected { get; }
        void Connect(String host, int port);
        void Disconnect();
        void Login(string username, string password);

        /// <summary>
        /// devicePkey names the queue, group or agent to watch; the kind of monitor decides which
        /// data event will fire.
        /// </summary>
        void SetMonitor(MonitorType monitorType, string devicePkey);
        /// <summary>
        /// Pair each RemoveMonitor call with an earlier SetMonitor call that used the same type and
        /// key.
        /// </summary>
        void RemoveMonitor(MonitorType monitorType, string devicePkey);

        void PingWrapper();
    }

    /// <summary>
    /// Passed through to the monitoring library by value, so the numbers must match what the server
    /// expects.
    /// </summary>
    public enum MonitorType : int
    {
        AGTSTATE_MONITOR = 0,
        AGTSHIFT_MONITOR = 1,
        QBYPERIOD_MONITOR = 2,
        QNOW_MONITOR = 3,
        QTOTALS_MONITOR = 4,
        SYSTEM_MONITOR = 5,
        AGTGRP_MONITOR = 6,
        QGRP_NOW_MONITOR = 7,
        QGRP_TOTALS_MONITOR = 8,
        AGRP_NOW_MONITOR = 9,
        EXTN_STATE_MONITOR = 10
    }

    /// <summary>
    /// COM-visible Events-specific interface for clients of the Wallboarder wrapper class that can be
    /// used to receive callbacks when certain events occur.
    /// </summary>
    /// 
    [
        ComVisible(true),

        // Since this interface definition is officially defined external to this
        // assembly, we want to assign a specific GUID that advertises its identity
        // and purpose to the outside world.  Note that if you use an existing
        // interface definition then you should find out what GUID they've used
        // (if any) and adhere to their convention rather than using this attribute.
        Guid("1C8621FE-8ED3-4ca9-92BB-543AADE80A38"),

        //
        // %PORT% THIS MUST BE SET TO THE SAME VALUE (ALONG WITH THE GUID ITSELF )
        //        IN THE ASSEMBLYINFO.<LANG> FILE, LOCATED UNDER THE PROPERTIES FOLDER.
        //
        // Set the interface type to IDispatch-only, so that COM components
        // can use it as a client to our interface only.
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
    ]
    public interface IWallboardRTClientEvents
    {
        /// <summary>
        /// The DispIds are fixed explicitly so that script sinks keep working if members are
        /// reordered or inserted.
        /// </summary>
        [DispId(1)]
        void OnConnect();

        [DispId(2)]
        void OnDisconnect();

        [DispId(3)]
        void OnLoginStatus(int returnCode);

        [DispId(4)]
        void OnWallboardCommand(WallboardCommandType command, String pkey, String data);

        [DispId(5)]
        void OnQueueNowData(String pkey, int AvailableAgents, int ACD, int CW, int Idle, int LW, int NonACD, int Out, Int16 State, int Unavailable);

        [DispId(6)]
        void OnQueueTotalsData(String pkey, int AbandonedCalls, int AnsweredCalls, sbyte AnsweredPercentage, int AverageTalkTime, int AverageTimeToAbandon, int AverageTimeToAnswer, int CurrentUnavailable, int InterFlowedCalls, int RequeudedCalls, sbyte ServicePercentage, int TotalTalk, int TotalUnavailable, sbyte TotalAbandonedPercentage);

        /// <summary>
        /// Queue-group data uses the same layout as single-queue data, with pkey naming the group
        /// instead of a queue.
        /// </summary>
        [DispId(7)]
        void OnQueueGroupNowData(String pkey, int AvailableAgents, int ACD, int CW, int Idle, int LW, int NonACD, int Out, Int16 State, int Unavailable);

        [DispId(8)]
        void OnQueueGroupTotalsData(String pkey, int AbandonedCalls, int AnsweredCalls, sbyte AnsweredPercentage, int AverageTalkTime, int AverageTimeToAbandon, int AverageTimeToAnswer, int CurrentUnavailable, int InterFlowedCalls, int RequeudedCalls, sbyte ServicePercentage, int TotalTalk, int TotalUnavailable, sbyte TotalAbandonedPercentage);

        /// <summary>
        /// Carries the server time as a count of seconds; its epoch is not stated in this
        /// interface.
        /// </summary>
        [DispId(9)]
        void OnServerTimeChanged(int seconds);
    }
}
