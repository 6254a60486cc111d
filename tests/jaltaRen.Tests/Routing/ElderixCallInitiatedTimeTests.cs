using System;
using Elderix.Routing.Elderix.Mitai;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.CallControl.Events;
using Xunit;

namespace jaltaRen.Tests.Routing
{
    /// <summary>
    /// A routing port stores when a call was received from the switch's event: an event stamped a
    /// few minutes ago keeps that time instead of the moment the record is updated.
    /// </summary>
    public class ElderixCallInitiatedTimeTests
    {
        [Fact]
        public void TheCallReceivedTimeIsTheEventTime()
        {
            var received = LittleCallVariable.New(Guid.NewGuid(), "<<CallReceivedTime>>");
            IMediaRecord record = new MediaRecord(null, null, new[] { received });
            var eventTime = DateTime.Now.AddMinutes(-5);
            var established = new CallEstablishedEvent { EventTime = eventTime };

            ElderixHelper.UpdateCallInitiatedTime(established, ref record, null);

            Assert.Equal(eventTime.ToString(), record.GetVariableData<string>("<<CallReceivedTime>>"));
        }
    }
}
