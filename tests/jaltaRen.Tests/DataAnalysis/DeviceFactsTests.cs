using System;
using System.Collections.Generic;
using Elderix.DraleLio.Reporting;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;
using Xunit;

namespace jaltaRen.Tests.DataAnalysis
{
    /// <summary>
    /// 137's DeviceFacts.MergeDeviceFacts, which folds an interaction's device legs into one record
    /// each before they are filed: legs of different devices and calls stay apart even when the
    /// device and call IDs run together into the same text.
    /// </summary>
    public class DeviceFactsTests
    {
        [Fact]
        public void LegsWhoseDeviceAndCallIdsRunTogetherAreNotMerged()
        {
            var time = new DateTime(2026, 1, 5, 10, 0, 0);
            var first = new MCCDeviceFacts("2001", new DralelioRawReportingEvent { MonitoredDN = "2001", GlobalCallID = "15", EventTime = time }, Guid.NewGuid(), Guid.Empty, string.Empty);
            var second = new MCCDeviceFacts("20011", new DralelioRawReportingEvent { MonitoredDN = "20011", GlobalCallID = "5", EventTime = time }, Guid.NewGuid(), Guid.Empty, string.Empty);
            var all = new Dictionary<string, Dictionary<string, DeviceFacts>>
            {
                { "2001", new Dictionary<string, DeviceFacts> { { "15", first } } },
                { "20011", new Dictionary<string, DeviceFacts> { { "5", second } } },
            };

            List<DeviceFacts> merged = DeviceFacts.MergeDeviceFacts(all);

            Assert.Equal(2, merged.Count);
            Assert.Contains(merged, f => f.DeviceID == "2001");
            Assert.Contains(merged, f => f.DeviceID == "20011");
        }
    }
}
