/*
 * Enumerates idle-state modifiers for agents. The explicit numbers 5 through 24 continue the
 * implicit 0–4 run with no gap, so ActionWork is 5 and RINGING is 24.
 */
namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
    public enum IdleAgentModifier
    {
       Unknown,
       NoDNDNoMKBSet,
       DNDSet,
       MKBSet,
       MKBAndDNDSet,
       ActionWork = 5,
       AfterACD = 6,
       AfterManualACD = 7,
       Default = 8,
       FinishIdle = 9,
       Idle = 10,
       Terminal = 11,
       WhenCallEnds = 12,
       WorkTimer = 13,
       Default__JustIdle = 14,
       Direct = 15,
       EndAcdWork = 16,
       IdleMod2 = 17,
       IdlingZeroCalls = 18,
       Other = 19,
       PosttoPreRing = 20,
       Work = 21,
       AUX = 22,
       JourneyLogout = 23,
       RINGING = 24,
    }
}
