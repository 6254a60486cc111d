/*
 * Hold kinds with explicit values 0 to 5; HOLD and Hold are distinct members.
 */
namespace Elderix.Routing.Workflow.Common.Media
{
    public enum HoldTypes
    {
        HOLD = 0,
        HOLD_CANCEL = 1,
        Hold = 2,
        OriginationHold = 3,
        Retreive = 4,
        Silence = 5,
    }
}
