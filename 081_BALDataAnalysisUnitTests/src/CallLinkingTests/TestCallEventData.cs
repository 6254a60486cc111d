/*
 * Test double for MiTAICallEventData that passes its arguments to the base constructor and then
 * either stamps the current time or preloads call IDs.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.CallControl.Events;

namespace BAL.DataAnalysis.UnitTests.CallLinkingTests
{
    public class TestCallEventData : MiTAICallEventData
    {
        public TestCallEventData(BaseEvent baseEvent, MediaServer mediaServer, StatisticMgr deviceMgr)
            : base(baseEvent, mediaServer, deviceMgr)
        {
            // The event time starts at DateTime.Now; tests can override it through TestEventTime.
            EventTime = DateTime.Now;
        }

        public TestCallEventData(BaseEvent baseEvent, MediaServer mediaServer, StatisticMgr deviceMgr, IEnumerable<string> defaultCallIds)
            : base(baseEvent, mediaServer, deviceMgr)
        {
            // Call IDs are added one at a time in enumeration order. EventTime is left as the base
            // class sets it, unlike in the first constructor.
            foreach (var id in defaultCallIds)
            {
                AddCallId(id);
            }
        }

        /// <summary>
        /// Gives read and write access to EventTime.
        /// </summary>
        public DateTime TestEventTime
        {
            get { return EventTime; }
            set { EventTime = value; }
        }
    }
}
