/*
 * Fallback matcher that recognizes nothing: every match returns an empty name, no number counts as
 * hidden, and outbound lookups return an empty OutboundPhoneNumber.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumberMatching
{
	internal class NullMatcher : IPhoneNumberMatcher
	{
		/// <summary>
		/// Empty, whereas PhoneNumberMatcher returns the input number when nothing matches.
		/// </summary>
		const string cDefaultMatch = "";

		public string MatchInternal(string aNumber, string aTrunkReportingNumber)
		{
			return cDefaultMatch;
		}

		public string MatchNumber(string aNumber)
		{
			return cDefaultMatch;
		}

		public bool IsHiddenNumber(string aNumber)
		{
			return false;
		}

		public OutboundPhoneNumber GetOutboundFromPhoneNumber(string aNumber, Guid AreaCodeIdOfDialer, Func<string, IEnumerable<AreaCityCode>> aGetAreaCityCodesByName = null)
		{
			return new OutboundPhoneNumber();
		}
	}
}
