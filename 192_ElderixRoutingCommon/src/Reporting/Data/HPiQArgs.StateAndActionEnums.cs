/*
 * Declares the state values and the update actions used when reporting hold-position-in-queue
 * ports.
 */
using jaltaRen.Framework.Common;

namespace Elderix.Routing.Common.Reporting.Data
{
    public enum HPiQState
    {
        Idle = 0,
        Busy = 1,

        On_Hook = 2,
    }
    public enum HPiQAction
    {
        Update = 0,
        Remove = 1,
        AddRemove = 2,
        AddOrUpdatePort = 3,
        RemovePort = 4,
    }

}
