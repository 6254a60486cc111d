using jaltaRen.CallControl.Events;
using jaltaRen.CallControl.Events.Formatters;
using Xunit;

namespace jaltaRen.Tests.Framework.CallControl
{
    // MiTAI events of the ACD2 group class become group events with their state, call ID, devices
    // and global call ID.
    public class PipeDelimitedFormatterTests
    {
        [Fact]
        public void AnAcd2GroupAnsweredEventCarriesItsDevicesAndState()
        {
            string line = "xyy134501|2026-12-13 13:45:01|7|5|0|1000|42|3031|545|2|77"
                + "|7|9204|2000|Bob|2000||5"
                + "|7|9204|3001|Agent|||6"
                + "|G1|P1|S1";

            var evt = Assert.IsType<GroupCallAnsweredEvent>(PipeDelimitedFormatter.Deserialize(line));

            Assert.Equal(EventState.EstablishedState, evt.State);
            Assert.Equal(new CallID(77), evt.CallID);
            Assert.Equal("1000", evt.DN);
            Assert.Equal("2000", evt.CallingDevice.Dn);
            Assert.Equal("3001", evt.GroupMemberDevice.Dn);
            Assert.Equal("G1", evt.GlobalCallId.GlobalCallId);
        }

        [Fact]
        public void AClearedCallWithoutGlobalCallIdKeepsItsOtherDevice()
        {
            string line = "xyy134501|2026-12-13 13:45:01|7|1|0|1000|42|3001|0|6|77|0|2000|Bob";

            var evt = Assert.IsType<CallClearedEvent>(PipeDelimitedFormatter.Deserialize(line));

            Assert.Null(evt.GlobalCallId);
            Assert.Equal("2000", evt.OtherDevice.Dn);
            Assert.Equal("Bob", evt.OtherDevice.Name);
        }
    }
}
