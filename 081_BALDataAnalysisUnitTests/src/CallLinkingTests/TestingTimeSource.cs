/*
 * TimeSource stub whose CurrentTime returns the settable Time, giving tests a fixed clock.
 */
using System;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;

namespace BAL.DataAnalysis.UnitTests.CallLinkingTests
{
    public class TestingTimeSource : TimeSource
    {
        public DateTime Time { get; set; }

        public override DateTime CurrentTime
        {
            get { return Time; }
        }
    }
}
