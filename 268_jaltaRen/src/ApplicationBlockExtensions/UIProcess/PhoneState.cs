/*
 * Phone states with fixed values, zero meaning the state is unknown.
 */
namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
    public enum PhoneState
    {
        Unknown = 0,
        Idle = 1,
        MakeBusy = 2,
        DND = 3,
        OnACall = 4
    }
}
