/*
 * Describes a plan that holds three digit-pattern trees (inbound, internal and outbound) plus an
 * inbound DNIS collection. Each tree is reachable through a Guid reference property and through a
 * get/set method pair. The interface does not say whether setting one of these updates the other.
 */
using System;
using Csla;
using Csla.Serialization;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
    public interface IDigitPatternPlan
    {
        Guid OutboundPatternRootRefId { get; set; }
        DigitPattern GetInboundPatternRoot();
        void SetInboundPatternRoot(DigitPattern value);

        Guid InternalPatternRootRefId { get; set; }

        Guid InboundPatternRootRefId { get; set; }
        DigitPattern GetInternalPatternRoot();
        void SetInternalPatternRoot(DigitPattern value);

        DigitPattern GetOutboundPatternRoot();
        void SetOutboundPatternRoot(DigitPattern value);
        void SetInboundDNISCollection(DNISCollection dnisCol);
        DNISCollection GetInboundDNISCollection();
    }
}
