namespace jaltaRen.Application.Data.RealTime.Statistics
{
    /// <summary>
    /// The explicit numbers let the same value be matched by number, so existing values must not be
    /// renumbered.
    /// </summary>
    public enum CurrentState
    {
        /// <summary>
        /// Zero is Unknown, so a state that was never set reads as Unknown rather than as any real
        /// state.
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

        /// <summary>
        /// IncomingNonAcd is appended after the original run at 18 instead of sitting beside
        /// Incoming, which keeps every earlier value unchanged.
        /// </summary>
        IncomingNonAcd = 18,

        // an agent ringing from an SCS, which Ignite's extensions (243 Extensions ToAvailabilityState) show as Ringing
        RingingScs = 19
    }
}
