/*
 * Agent ACD states as 18 implicitly numbered members, so Unknown is 0 and is the value of an unset
 * field. Inserting a member shifts every later value.
 */
namespace jaltaRen.Framework.ContactCenterManagement.DataTransferObjects {
    public enum AcdState {
        Unknown,
        LoggedOut,
        Idle,
        Acd,
        AcdHold,
        NonAcd,
        NonAcdHold,
        Outbound,
        OutboundHold,
        DoNotDisturb,
        WorkTimer,
        MakeBusy,
        Incoming,
        SystemMakeBusy,
        OffHook,
        CampOn,
        ForwardedTo,
        LoggedInNotPresent
    }
}
