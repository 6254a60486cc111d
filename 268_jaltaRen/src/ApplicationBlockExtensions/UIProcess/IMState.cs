/*
 * Presence states with fixed values, zero meaning the state is unknown.
 */
namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
    public enum IMState
    {
        Unknown = 0,
        Online = 1,
        Busy = 2,
        DND = 3
    }
}
