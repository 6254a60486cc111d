using System;
using jaltaRen.Ivr.Common;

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

        /// <summary>
        /// The telephony service the workflows are built for: appSettings "TelephonyServiceType"
        /// (a TelephonyServiceType name); Unknown when it is not set.
        /// </summary>
        public static TelephonyServiceType GetServiceType()
        {
            TelephonyServiceType serviceType;
            return Enum.TryParse(global::System.Configuration.ConfigurationManager.AppSettings["TelephonyServiceType"], true, out serviceType) ? serviceType : TelephonyServiceType.Unknown;
        }
    }
}
