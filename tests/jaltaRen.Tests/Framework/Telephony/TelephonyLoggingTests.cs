using jaltaRen.IQFramework;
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
    }
}
