using jaltaRen.Services.Collector;
using Xunit;

namespace jaltaRen.Tests.Collector
{
    public class SerialCommTests
    {
        // A port that can't be opened (no such COM port, or no kernel32 off Windows) leaves the
        // object closed: no read thread, nothing written, and Open may be tried again.
        [Fact]
        public void FailedOpenLeavesThePortClosed()
        {
            var port = new SerialComm();

            Assert.False(port.Open(250, 9600, 8, Parity.None, StopBits.One, FlowControl.None));
            Assert.False(port.IsOpen());
            Assert.False(port.IsReading);
            Assert.Equal(0, port.Write(new byte[] { 65, 66 }, 2));
            Assert.False(port.Open(250, 9600, 8, Parity.None, StopBits.One, FlowControl.None));
        }
    }
}
