using jaltaRen.CallControl.Events;
using jaltaRen.CallControl.Events.Formatters;
using Xunit;

namespace jaltaRen.Tests.Framework.CallControl
{
    // Visual queue call records travel to the clients in VisualQueueBinaryFormatter's binary form.
    public class VisualQueueBinaryFormatterTests
    {
        [Fact]
        public void AnExternalCallerKeepsItsCallingLineCategory()
        {
            var sent = new CallRecord(new CallID("77"))
            {
                CallerInfo = new ExternalDevice { Dn = "6135550100", TrunkNumber = "12", TrunkName = "PSTN", CallingLineCategory = CallingLineCategory.Clc_Pstn },
            };

            var read = VisualQueueBinaryFormatter.Deserialize(VisualQueueBinaryFormatter.Serialize(sent));

            var caller = Assert.IsType<ExternalDevice>(read.CallerInfo);
            Assert.Equal("12", caller.TrunkNumber);
            Assert.Equal(CallingLineCategory.Clc_Pstn, caller.CallingLineCategory);
        }
    }
}
