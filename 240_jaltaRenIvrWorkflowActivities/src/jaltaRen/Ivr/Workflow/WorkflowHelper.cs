using System;

namespace jaltaRen.Ivr.Workflow
{
    /// <summary>
    /// Where the activities run: in the IVR service (no user session), or in a designer.
    /// </summary>
    public static class WorkflowHelper
    {
        /// <summary>
        /// True in a service process; the validators then report missing devices as alarms.
        /// </summary>
        public static bool IsRunningInService()
        {
            return !Environment.UserInteractive;
        }
    }
}
