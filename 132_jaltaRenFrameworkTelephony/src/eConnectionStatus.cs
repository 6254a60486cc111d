/*
 * Lists connection states, including RECOVERING alongside connected and disconnected.
 */
namespace jaltaRen.Framework.Telephony
{
    public enum eConnectionStatus
    {
        UNINITIALIZED,
        CONNECTED,
        DISCONNECTED,
        RECOVERING
    }
}
