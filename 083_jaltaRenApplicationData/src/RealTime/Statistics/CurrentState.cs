/*
 * Lists availability codes, each with an explicit value running without gaps from Unknown = 0 to
 * EXECUTE = 92. Reordering the lines changes no value, and a new member needs an unused value such
 * as 93.
 */
namespace jaltaRen.Application.Data.RealTime.Statistics
{
    public enum CurrentState
    {
        /// <summary>
        /// default(CurrentState) is Unknown, which is distinct from Undefined (64), NotSet (72) and
        /// INVALID (32).
        /// </summary>
        Unknown                     = 0,

        LoggedOut                   = 1,
        Idle                        = 2,
        Acd                         = 3,
        AcdHold                     = 4,
        NonAcd                      = 5,
        NonAcdHold                  = 6,
        Outbound                    = 7,
        OutboundHold                = 8,
        DoNotDisturb                = 9,
        WorkTimer                   = 10,
        MakeBusy                    = 11,
        Incoming                    = 12,
        SystemMakeBusy              = 13,
        OffHook                     = 14,
        CampOn                      = 15,
        ForwardedTo                 = 16,
        LoggedInNotPresent          = 17,

        IncomingNonAcd = 18,

        // an agent ringing from an SCS, which Ignite's extensions (243 Extensions ToAvailabilityState) show as Ringing
        RingingScs = 19,
        ACW = 20,
        ANAV = 21,
        Active = 22,
        AfterWork = 23,
        Alerting = 24,
        Available = 25,
        AvailableOnCall = 26,
        AvailableWithMusic = 27,
        /// <summary>
        /// Several names are all capitals, such as CALLING, OFFLINE and INBOUND, so Enum.Parse
        /// without ignoreCase rejects a string like "Offline".
        /// </summary>
        CALLING = 28,
        Consulting = 29,
        Disconnected = 30,
        Holding = 31,
        INVALID = 32,
        NotReady = 33,
        NotReadyBreak = 34,
        NotReadyEngaged = 35,
        /// <summary>
        /// NotReadyMBusy (36), NotReadyMakeBusy (37) and MakeBusy (11) are separate members, as are
        /// Talking (48) and TalkingExternal (49), so any matching must use the exact name or
        /// number.
        /// </summary>
        NotReadyMBusy = 36,
        NotReadyMakeBusy = 37,
        NotReadyNonicd = 38,
        NotReadyWork = 39,
        OFFLINE = 40,
        OutBoundDialing = 41,
        OutBoundPaused = 42,
        OutboundVoicemailCampaign = 43,
        PendingAnswer = 44,
        PreviewDialing = 45,
        Ready = 46,
        Ringing = 47,
        Talking = 48,
        TalkingExternal = 49,
        Working = 50,
        ActiveNotReady = 51,
        AcceptingCall = 52,
        AcceptingPersonalCall = 53,
        AcceptingVoip = 54,
        ConsultationE = 55,
        ConsultationT = 56,
        MakingCall = 57,
        MakingPersonalCall = 58,
        MakingVoip = 59,
        NeedsConfiguration = 60,
        NotReadyWorkTimerExpired = 61,
        OutboundCallPending = 62,
        ReadyForCall = 63,
        Undefined = 64,
        WorkingOffline = 65,
        OnVoiceConversation = 66,
        OnChatSession = 67,
        OnEmailInteraction = 68,
        OnSocialMediaInteraction = 69,
        LoggedIn = 70,
        ProgressianlType2 = 71,
        NotSet = 72,
        ForwardIndication = 73,
        Dialing = 74,
        Reserved = 75,
        PassiveMedia = 76,
        WaitingForGrant = 77,
        Queued = 78,
        PendingDial = 79,
        NotSupported = 80,
        Unavailable = 81,
        CTIFailure = 82,
        Engaged = 83,
        SilentMonitoring = 84,
        ConsultingSilentMonitor = 85,
        BargeIn = 86,
        Whisper = 87,
        RoutingUntilFirstReject = 88,
        OnHook = 89,
        InUse = 90,
        // the visual queue's agents busy on an inbound call or executing a task (Monitor_VisualQ leaves them out of the send-to list)
        INBOUND = 91,
        EXECUTE = 92,
    }
}
