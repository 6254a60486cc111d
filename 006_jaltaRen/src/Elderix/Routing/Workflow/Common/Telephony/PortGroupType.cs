/*
 * Port group kinds numbered by position from 0, so reordering members changes their stored values.
 */
namespace Elderix.Routing.Workflow.Common.Telephony
{
    public enum PortGroupType
    {
        INBOUND_MESSAGING,
        INBOUND_RAD,
        INBOUND_UPIQ,

        OUTBOUND_CALLBACK,
    }
}
