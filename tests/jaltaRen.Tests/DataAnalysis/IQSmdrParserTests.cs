using System;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using Xunit;

namespace jaltaRen.Tests.DataAnalysis
{
    /// <summary>
    /// An IQ SMDR record read by the statistics engine's own parser: fixed columns, the ring start
    /// taken back from the time to answer, the ANI split into area and office codes.
    /// </summary>
    public class IQSmdrParserTests
    {
        const string Inbound =
            "IQ_IN->2026/03/14 10:15:30 0000:02:05 2001    0012 4100                       3005    77           001 6135551234 8005550100 CALL00000000001";

        [Fact]
        public void InboundRecordGivesItsPartiesTimesAndDigits()
        {
            var parser = new IQSMDRParser();

            Assert.True(parser.Parse(Inbound));
            Assert.Equal(SMDRParserErrors.NoError, parser.LastError);
            Assert.True(parser.IsInboundCall);
            Assert.True(parser.IsAnsweredCall);
            Assert.Equal("2001", parser.CallingParty);
            Assert.Equal("3005", parser.CalledParty);
            Assert.Equal(12, parser.TimeToAnswerSecs);
            Assert.Equal(125, parser.CallDurationTotalSecs);
            Assert.Equal(new DateTime(2026, 3, 14, 10, 15, 30), parser.RecordTime);
            Assert.Equal(new DateTime(2026, 3, 14, 10, 15, 18), parser.RecordStarted);
            Assert.Equal(new DateTime(2026, 3, 14, 10, 17, 35), parser.RecordGenerated);
            Assert.Equal("4100", parser.SmartChoiceQueue);
            Assert.Equal("77", parser.AccCode);
            Assert.Equal("613", parser.ANIAreaCode);
            Assert.Equal("5551234", parser.ANIAreaOfficeCode);
            Assert.Equal("8005550100", parser.DNISDigits);
            Assert.Equal("CALL00000000001", parser.CallID);
        }

        [Fact]
        public void InboundRecordWithAnEightCharacterCallingPartyReadsTheShiftedDialedDigits()
        {
            var parser = new IQSMDRParser();
            string shifted = Inbound.Substring(0, 38) + "20011234 " + Inbound.Substring(46);

            Assert.True(parser.Parse(shifted));
            Assert.Equal("20011234", parser.CallingParty);
            Assert.Equal(12, parser.TimeToAnswerSecs);
            Assert.Equal("4100", parser.DigitsDialed);
            Assert.Equal("4100", parser.SmartChoiceQueue);
            Assert.Equal("3005", parser.CalledParty);
        }

        [Fact]
        public void OutboundRecordWithNoDurationIsUnansweredAndStartsAtItsRecordTime()
        {
            var parser = new IQSMDRParser();

            Assert.True(parser.Parse("IQOUT->2026/03/14 10:15:30 0000:00:00 2001         96135551234"));
            Assert.False(parser.IsInboundCall);
            Assert.False(parser.IsAnsweredCall);
            Assert.Equal(new DateTime(2026, 3, 14, 10, 15, 30), parser.RecordStarted);
        }

        [Fact]
        public void BadRecordsAreRefusedWithTheirError()
        {
            var parser = new IQSMDRParser();

            Assert.False(parser.Parse(null));
            Assert.Equal(SMDRParserErrors.BadDataField, parser.LastError);
            Assert.False(parser.Parse("IQ_IN->2026/03/14"));
            Assert.Equal(SMDRParserErrors.BadLength, parser.LastError);
            Assert.False(parser.Parse("XX" + Inbound.Substring(2)));
            Assert.Equal(SMDRParserErrors.NotSMDR, parser.LastError);
            Assert.False(parser.Parse(Inbound.Replace("2026/03/14", "2026-03-14")));
            Assert.Equal(SMDRParserErrors.BadDataField, parser.LastError);
        }
    }
}
