using System;
using Elderix.Routing.Common;
using jaltaRen.Ivr.Common.DataContracts;

namespace jaltaRen.Ivr.Common.Client
{
	/// <summary>
	/// Gives the IVR the client of the enterprise's phone number service: one outbound client,
	/// made on first use (240's CallControlHelper finds a destination's area and country with it).
	/// </summary>
	public class IvrDataServerProxyFactory
	{
		private static readonly IvrDataServerProxyFactory sInstance = new IvrDataServerProxyFactory();
		private readonly object mLock = new object();
		private OutboundIvrClient mOutboundClient;

		public static IvrDataServerProxyFactory Instance
		{
			get { return sInstance; }
		}

		public OutboundIvrClient CreateOutboundIvrClientIfNeeded()
		{
			lock (mLock)
			{
				return mOutboundClient ?? (mOutboundClient = new OutboundIvrClient());
			}
		}
	}

	/// <summary>
	/// The outbound IVR's data client: the area and country of a destination come from the
	/// enterprise's phone number service (192's PhoneNumberApiProxy, the service 091 hosts).
	/// </summary>
	public class OutboundIvrClient
	{
		private readonly PhoneNumberApiProxy mPhoneNumbers = new PhoneNumberApiProxy();

		/// <summary>
		/// The area code and country ids of the request's destination as dialled from its port;
		/// null when the service gives no answer.
		/// </summary>
		public DestInfoResponse FindAreadAndCountryCodeOfDestination(DestInfoRequest request)
		{
			return mPhoneNumbers.GetAreaAndCountryCodeOfDestination(request.destinationNumber, request.Port);
		}
	}
}
