using jaltaRen.CallControl.Events;
using Xunit;

namespace jaltaRen.Tests.Framework.CallControl
{
    // The visual queue's snapshot hands out clones of the call records it tracks, each with its
    // own copy of the caller's device.
    public class CallRecordTests
    {
        [Fact]
        public void ACloneKeepsTheCallersNumberAndName()
        {
            var record = new CallRecord(new CallID(42)) { CallerInfo = new BaseDevice { Dn = "4001", Name = "Reception" } };

            var clone = record.Clone();

            Assert.Equal("4001", clone.CallerInfo.Dn);
            Assert.Equal("Reception", clone.CallerInfo.Name);
        }
    }
}
