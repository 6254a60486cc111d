using System;
using CloudLinkProxy.Models;
using Newtonsoft.Json.Linq;
using Xunit;

namespace jaltaRen.Tests.CloudLinkProxy
{
    /// <summary>
    /// Queues read from the configuration JSON and the text that describes a queue's business
    /// schedule.
    /// </summary>
    public class ModelExtensionsTests
    {
        [Fact]
        public void AQueueWhoseBusinessScheduleIsNullIsCreatedWithoutOne()
        {
            var json = JObject.Parse("{\"id\":\"" + Guid.NewGuid() + "\",\"name\":\"Sales\",\"dialable\":\"2000\",\"businessSchedule\":null}");

            Assert.True(json.TryCreateQueue(out var queue));
            Assert.Null(queue.BusinessSchedule);
        }

        [Fact]
        public void AScheduleStartingAtHalfPastEightIsDescribedSo()
        {
            // interval 34 starts at 08:30; interval 67 ends at 17:00
            var schedule = new BusinessScheduleModel { MonStartTime = 34, MonEndTime = 67 };

            Assert.Contains("Mon: 08:30 - 17:00", schedule.Description());
        }
    }
}
