/*
 * Carries a phone number lookup to the server and back. A caller fills the inputs through a
 * constructor, runs the command, then reads TimeZoneRegion or OutboundPhoneNumber. Functions picks
 * which of the two lookups DataPortal_Execute performs, and only that lookup's result property is
 * assigned.
 */
using System;
using System.Transactions;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.DigitTree;
using jaltaRen.Lookup;

using Csla;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
	[Serializable]
	public class PhoneNumberDataCommand : CommandBase
	{
		public enum PhoneNumberFunctions
		{
			GetTimeZoneRegion,
			GetOutboundFromPhoneNumber
		}
		public string PhoneNumber { get; set; }
		public string ANI { get; set; }
		public string DN { get; set; }
		public TimeZoneRegion TimeZoneRegion { get; set; }
		public PhoneNumberFunctions Functions { get; set; }
		public PhoneNumberMatching.IPhoneNumberMatcher PhoneNumberMatcher { get; set; }
		public OutboundPhoneNumber OutboundPhoneNumber { get; set; }
		public Guid AreaCodeIdOfDialer { get; set; }

		public PhoneNumberDataCommand() { }
		/// <summary>
		/// Chains with Guid.Empty as the dialer area code, which the time zone lookup does not
		/// read.
		/// </summary>
		public PhoneNumberDataCommand(string phoneNumber, string ani, string dn, PhoneNumberFunctions function)
			: this(phoneNumber, ani, dn, Guid.Empty, function) { }

		public PhoneNumberDataCommand(string phoneNumber, string ani, string dn, Guid areaCodeOfDialer, PhoneNumberFunctions function)
		{
			PhoneNumber = phoneNumber;
			ANI = ani;
			DN = dn;
			AreaCodeIdOfDialer = areaCodeOfDialer;
			Functions = function;
		}
		/// <summary>
		/// Leaves ANI and DN unset. It suits the outbound lookup, which reads only the matcher, the
		/// number and the dialer area code.
		/// </summary>
		public PhoneNumberDataCommand(PhoneNumberMatching.IPhoneNumberMatcher phoneNumberMatcher, string phoneNumber, Guid areaCodeOfDialer, PhoneNumberFunctions function)
		{
			PhoneNumber = phoneNumber;
			PhoneNumberMatcher = phoneNumberMatcher;
			Functions = function;
			AreaCodeIdOfDialer = areaCodeOfDialer;
		}

		/// <summary>
		/// ForceRunServer makes the data portal run this on the server side. With a null matcher,
		/// the outbound case does nothing and OutboundPhoneNumber keeps its prior value.
		/// </summary>
		[Csla.ForceRunServer]
		protected override void DataPortal_Execute()
		{
			switch (Functions)
			{
				case PhoneNumberFunctions.GetTimeZoneRegion:
					TimeZoneRegion = CallAccounting.PhoneNumber.GetTimeZoneRegion(PhoneNumber, ANI, DN);
					break;
				case PhoneNumberFunctions.GetOutboundFromPhoneNumber:
					if(PhoneNumberMatcher != null)
					{
						OutboundPhoneNumber = PhoneNumberMatcher.GetOutboundFromPhoneNumber(PhoneNumber, AreaCodeIdOfDialer, null);
					}
					break;
			}
		}
	}
}
