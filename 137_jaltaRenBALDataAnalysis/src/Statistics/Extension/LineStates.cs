/*
 * Line states for extensions. Implicit values run from Idle at 0 to Unknown at 11, then explicit
 * values 12 to 23 continue without gaps. Unknown (11) and NotKnown (13) are different values.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.Extension
{
    public enum LineStates
    {
        Idle,            
        Ringing,
        ACD,              
        ACDHold,
        NonACDRinging,
        NonACD,  
        NonACDHold,
        Outbound,
        OutboundHold,
        Worktimer,
        OffHook,
        Unknown,
        Initial = 12,
        NotKnown = 13,
        Not_Monitored = 14,
        Dialing = 15,
        OnDial = 16,
        Hold = 17,
        LocalHoldInitiated = 18,
        RemoteHold = 19,
        IN_THE_MIDDLE__LEFT_WITH_OTHERS = 20,
        Retrieving = 21,
        Talking = 22,
        Terminated = 23,
    }
}
