using System;
using jaltaRen.BAL.DataAnalysis.Engine.Oranda.DataStream.Acd;
using Xunit;

namespace jaltaRen.Tests.DataAnalysis
{
    /// <summary>
    /// An Oranda ACD record read by the collector's own deserializer: pipe-separated fields,
    /// the Oranda mnemonic translated to the ZENVAFEN function code the ACD parsers take.
    /// </summary>
    public class OrandaAcdRecordTests
    {
        [Fact]
        public void RingingRecordGivesItsFieldsAndTheTranslatedFunctionCode()
        {
            var rec = new OrandaAcdRecordDeserializer("07|RINGACD|2026-12-13T10:15:30.250 +02:00|Q%7C100|A200|03");

            Assert.True(rec.IsOrandaAcdRecord);
            Assert.False(rec.IsRawOrandaRecord);
            Assert.Equal("07", rec.SequenceNumber);
            Assert.Equal('T', rec.FunctionCode);
            Assert.Equal(new DateTimeOffset(2026, 12, 13, 10, 15, 30, 250, TimeSpan.FromHours(2)), rec.Timestamp);
            Assert.Equal("Q|100", rec.QueueReporting);
            Assert.Equal("A200", rec.AgentReporting);
            Assert.Equal(3, rec.Line);
        }

        [Fact]
        public void TimestampWithoutMillisecondsIsRead()
        {
            var rec = new OrandaAcdRecordDeserializer("--|IDLE|2026-12-13T10:15:30 Z|E300");
            Assert.Equal(new DateTimeOffset(2026, 12, 13, 10, 15, 30, TimeSpan.Zero), rec.Timestamp);
            Assert.Equal('J', rec.FunctionCode);
        }

        [Fact]
        public void BadRecordsThrow()
        {
            var rec = new OrandaAcdRecordDeserializer("07|NOSUCH|2026-12-13T10:15:30 Z|Q100|A200|xx");
            Assert.Throws<OrandaAcdGeneratorException>(() => rec.FunctionCode);
            Assert.Throws<FormatException>(() => rec.Line);
            Assert.Throws<ArgumentOutOfRangeException>(() => new OrandaAcdRecordDeserializer("07|IDLE").Timestamp);
            Assert.Throws<OrandaAcdGeneratorException>(() => new AcdFunctionCodeTranslator().GetOrandaFunctionCode((AcdFunctionCode)(-1)));
        }
    }
}
