/*
 * Device kinds for a mode-of-operation setting; Any is zero and the default, and no member has the
 * value 2.
 */
namespace Elderix.Routing.Workflow.Common
{
    public enum eSetDeviceModeOfOperationType
    {
        Any = 0,
        HuntGroup = 1,
        Extension = 3,
        Node = 4,
        Agent = 5,
        Attendant = 6,
        HuntGroupOrExtension = 7,
        Station = 8,
        VirtualAgent = 9,
    }
}
