using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.Framework.Common.Reflection;

namespace BAL.DataAnalysis.UnitTests
{
    // The piece of ClassificationCodeQueueTests that ClassificationCodeTests.cs calls for
    // (written as the agent and extension fixtures read their per-code intervals).
    public partial class ClassificationCodeQueueTests
    {
        AccountCodeByQueueInterval GetAccountCodeByQueueInterval(AccCode classCode)
        {
            var accCodeByQueueData = TypeUtil.Invoke(queue.DeviceByDeviceManager, "GetCreateData", new object[] { classCode }) as AccountCodeByQueueData;
            var interval = TypeUtil.Invoke(accCodeByQueueData, "GetCreateInterval", new object[] { DateTime.Today }) as AccountCodeByQueueInterval;
            return interval;
        }
    }
}
