using System;
using System.Globalization;
using System.Threading;
using jaltaRen.DataAccess.Commands.Reporting.Data;
using Xunit;

namespace jaltaRen.Tests.DataAccess
{
    // The statistics writers queue each command's ToString, an exec line that the SQL writer
    // service runs, or call Execute; these check what the commands hand on, with no SQL Server.
    public class ReportingDataCommandsTests
    {
        [Fact]
        public void CustomerFactsWithoutACallerNumberSendPrivateNumber()
        {
            // StatisticWriterStream passes a missing caller number on as a null string.
            var cmd = new Cmd_proc_InsertUpdateCustomerFacts { CallerNumber = (string)null };

            Assert.Equal("Private number", cmd.CallerNumber.Value);
        }

        [Fact]
        public void MultimediaDeviceByDeviceDateIsMonthFirstWhateverTheCulture()
        {
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("nl-NL");
                var cmd = new Cmd_proc_InsertUpdateData_Multimedia_DeviceByDevice
                {
                    PIn_MidnightStartDate = new DateTime(2024, 3, 5),
                };

                Assert.Contains(" '03/05/2024 00:00:00' ,", cmd.ToString());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = before;
            }
        }

        [Fact]
        public void RawEventWithoutAnInteractionWritesNullForItsId()
        {
            var cmd = new Cmd_proc_InsertUpdateDralelioRawReportingEvents
            {
                SequenceNumber = 1,
                EventTime = new DateTime(2024, 3, 5, 14, 15, 0),
                ServerTime = new DateTime(2024, 3, 5, 14, 15, 0),
                NodeID = 1,
                MonitoredDN = "2001",
                InteractionID = Guid.Empty,
            };

            string text = cmd.ToString();

            Assert.EndsWith(" null,  null ", text);
            Assert.DoesNotContain(Guid.Empty.ToString(), text);
        }
    }
}
