/*
 * Shared format string: two-digit month, day and year, then an unpadded 24-hour hour, minutes and
 * seconds.
 */
using Elderix.Routing.Diagnostics.Properties;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging.Diagnostics;

namespace Routing.Diagnostics.Infrastructure
{
    static public class DiagnosticHelper
    {
        static public string ShortDateTimeFormat = "MM-dd-yy H:mm:ss";
    }
}
