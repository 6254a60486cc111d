/*
 * Base fixture for classification code record tests that builds ClassificationCodeRecord instances
 * from the devices and codes of StatisticTesterBase. PostInit fetches the non-compliance account
 * code from m_stats, and the four builders pair either that code or classificationCode with an
 * inbound or outbound vector.
 */
using System;

using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.CallLifeCycle;

using NUnit.Framework;


namespace BAL.DataAnalysis.UnitTests
{
    /// <summary>
    /// Provides the testing capabilities for classification code records.
    /// </summary>
    public class ClassificationCodeRecordTestsBase : StatisticTesterBase
    {
        /// <summary>
        /// Stays null when the lookup in PostInit finds nothing, and the non-compliance builders
        /// then pass null as the code.
        /// </summary>
        protected AccCode defaultNonCompliance;

        public override void PostInit()
        {
            if (m_stats.GetAccCode("-1", Guid.Empty) != null)
            {
                defaultNonCompliance = m_stats.GetAccCode("-1", Guid.Empty);
            }
        }

        /// <summary>
        /// Every builder uses today's date, 10, true, the base agent and mediaServer1, with a new
        /// Guid per call, so no two built records share that identifier.
        /// </summary>
        protected ClassificationCodeRecord GetDefaultInboundClassificationRecord()
        {
            return new ClassificationCodeRecord(classificationCode,
                DateTime.Today, 10, true, CallVector.Inbound, null, null,
                null, agent, null, mediaServer1, Guid.NewGuid());
        }

        protected ClassificationCodeRecord GetDefaultOutboundClassificationRecord()
        {
            return new ClassificationCodeRecord(classificationCode, 
                DateTime.Today, 10, true, CallVector.Outbound, null, null,
                null, agent, null, mediaServer1, Guid.NewGuid());
        }

        protected ClassificationCodeRecord GetNonComplianceInboundClassificationRecord()
        {
            return new ClassificationCodeRecord(defaultNonCompliance,
                DateTime.Today, 10, true, CallVector.Inbound, null, null,
                null, agent, null, mediaServer1, Guid.NewGuid());
        }

        protected ClassificationCodeRecord GetNonComplianceOutboundClassificationRecord()
        {
            return new ClassificationCodeRecord(defaultNonCompliance,
                DateTime.Today, 10, true, CallVector.Outbound, null, null,
                null, agent, null, mediaServer1, Guid.NewGuid());
        }
    }
}
