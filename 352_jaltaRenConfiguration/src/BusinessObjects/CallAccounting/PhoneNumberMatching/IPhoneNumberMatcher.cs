/*
 * Contract for matching dialled numbers: internal matching against a trunk reporting number,
 * general matching, hidden-number detection, and building an OutboundPhoneNumber for a dialer's
 * area code. The area-city-code lookup delegate is optional and is null when omitted.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumberMatching
{
    public interface IPhoneNumberMatcher
    {
        string MatchInternal(string aNumber, string aTrunkReportingNumber);
        string MatchNumber(string aNumber);
        bool IsHiddenNumber(string aNumber);
        OutboundPhoneNumber GetOutboundFromPhoneNumber(string aNumber, Guid aAreaCodeIdOfDialer, Func<string, IEnumerable<AreaCityCode>> aGetAreaCityCodesByName = null);
    }
}
