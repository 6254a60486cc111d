/*
 * CallEventDevice stub whose Id and UniqueId overrides return settable properties, so tests choose
 * a device's identity directly.
 */
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.CallControl.Events;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using System;

namespace BAL.DataAnalysis.UnitTests.CallLinkingTests
{
    public class TestingCallEventDevice : CallEventDevice
    {
        public override string Id
        {
            // This is null until TestingId is assigned.
            get { return TestingId; }
        }

        public String TestingId { get; set; }

        public override Guid UniqueId
        {
            // This is Guid.Empty until TestingUniqueId is assigned.
            get { return TestingUniqueId; }
        }

        public Guid TestingUniqueId { get; set; }
    }
}
