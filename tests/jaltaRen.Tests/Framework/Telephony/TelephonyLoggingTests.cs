using System.Collections.Generic;
using jaltaRen.Framework.Telephony;
using jaltaRen.IQFramework;
using jaltaRen.IQFramework.Ownership;
using jaltaRen.IQInterfaces;
using Xunit;

namespace jaltaRen.Tests.Framework.Telephony
{
    /// <summary>
    /// The telephony framework hands log lines up to its engine: a message buffer that overflows
    /// drops the new message and tells its log subscribers (the driver auditor) under its header.
    /// </summary>
    public class TelephonyLoggingTests
    {
        [Fact]
        public void AFullBufferDropsTheNewMessage_AndReportsItToTheLogSubscribersAsAWarning()
        {
            var buffer = new MessageBuffer<string>(200, 500, false, 1) { LoggingHeader = "Auditing" };
            TelephonyLogEventArgs logged = null;
            buffer.LogEvent += (sender, e) => logged = e;

            buffer.Enqueue("first");
            Assert.Null(logged);
            buffer.Enqueue("second");

            Assert.NotNull(logged);
            Assert.Equal(eLogLevel.Warning, logged.LogLevel);
            Assert.Equal("Auditing", logged.ClassMethod);
            Assert.Contains("Dropping record [second]", logged.Message);
        }

        private class TestPort : Port
        {
            public override void Start() { }
            public override void Stop() { }
            public override TelephonyResponse ExecuteCommand(TelephonyRequest request) { return null; }
        }

        [Fact]
        public void APortHeldByOneCallerIsRefusedToTheNext()
        {
            Port port = new TestPort();

            ICertificate first = port.Acquire(new Certificate());
            ICertificate second = port.Acquire(new Certificate());

            Assert.Equal(eAccessStatus.Acquired, first.AccessStatus);
            Assert.Equal(eAccessStatus.Blocked, second.AccessStatus);
        }

        [Fact]
        public void NumbersThatAreNoDigitAreLeftOutOfTheDigitList()
        {
            var digits = TelephonyEnums.GetDigits(new List<int> { 1, 12, 11 });

            Assert.Equal(new List<eDigit> { eDigit.ONE, eDigit.POUND }, digits);
        }
    }
}
