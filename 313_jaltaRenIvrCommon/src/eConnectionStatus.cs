/*
 * Connection states, with UNINITIALIZED at 0 and the others numbered 1 to 3.
 */
namespace jaltaRen.Ivr.Common
{
    public enum eConnectionStatus
    {
        UNINITIALIZED = 0,
        CONNECTED,
        DISCONNECTED,
        RECOVERING
    }
}
