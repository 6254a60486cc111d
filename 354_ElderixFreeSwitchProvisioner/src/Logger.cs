/*
 * Sends a message to the FreeSWITCH log at the given level in FS mode; otherwise, by default, it
 * goes to the console and the level is dropped.
 */
using System;
using FreeSWITCH;

namespace Elderix.FreeSwitch_Provisioner
{
    public static class Logger
    {
        public static LoggerType LoggerType = LoggerType.Console;
        public static void CustomLog(LogLevel level, string message)
        {
            if (LoggerType == LoggerType.FS)
            {
                Log.WriteLine(level, message);
            }
            else
            {
                Console.WriteLine(message);
            }
        }
    }
}
