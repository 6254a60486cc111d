using System;
using System.Linq;

namespace Elderix.Routing.Common
{
    /// <summary>
    /// Helper class for the current process.
    /// </summary>
    public static class CurrentProcessHelper
    {
        public static bool IsRoutingMediaService()
        {
            return jaltaRen.Framework.Common.ProcessInfoHelper.CurrentProcessName.Contains("RoutingMediaService");
        }
    }
}
