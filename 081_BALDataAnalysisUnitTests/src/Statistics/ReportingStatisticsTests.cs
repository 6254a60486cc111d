/*
 * Adds shared constant caller details to the reporting statistics test fixture, built on its test
 * base class.
 */
using NUnit.Framework;
using Rhino.Mocks;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Framework.Common.Data;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    partial class ReportingStatisticsTests : ReportingStatisticsTestBase
    {
        /// <summary>
        /// A compile-time constant, so every test in the fixture sees the same caller name.
        /// </summary>
        private const string callerName = "Alex Sample";
        /// <summary>
        /// Held as a string, not a number.
        /// </summary>
        private const string callerNumber = "4010";
    }
}
