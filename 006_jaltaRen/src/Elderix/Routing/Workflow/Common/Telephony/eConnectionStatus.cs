/*
 * Connection states numbered 0 to 3 by position; UNINITIALIZED is 0 and so is the default.
 */
namespace Elderix.Routing.Workflow.Common.Telephony
{
    public enum eConnectionStatus
    {
        UNINITIALIZED,
        CONNECTED,
        DISCONNECTED,
        RECOVERING
    }
}
