/*
 * Pairs a monitor message with the time of its request; both are set by the constructor and can be
 * replaced later through public setters.
 */
using jaltaRen.RTStream;
using System;

namespace jaltaRen.RTServer
{
    public class IgnoredMessages
    {
        public IgnoredMessages(DateTime requestTime, MonitorMsg monitorMsg)
        {
            RequestTime = requestTime;
            MonitorMsg = monitorMsg;
        }
        public DateTime RequestTime
        {
            get; set;
        }
        public MonitorMsg MonitorMsg
        {
            get; set;
        }



    }
}
