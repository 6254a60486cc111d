/*
 * Options for placing a call. The constructor sets a normal call type and a one-minute limit to
 * establish. It also creates an empty SIP header map, so callers can add headers straight away.
 */
using System;
using System.Collections.Generic;
using Elderix.PlatformGateway;

namespace Elderix.PlatformGateway
{
	public class CallOriginateOptions
	{
		#region Public Properties

		public CallType CallType { get; set; }

		public string SupervisedTargetCallId { get; set; }

		public TimeSpan MaximumTimeToEstablish { get; set; }

		public Dictionary<string, string> SipHeaders { get; set; }

		#endregion Public Properties

		#region Public Constructors

		public CallOriginateOptions()
		{
			CallType = CallType.Normal;
			MaximumTimeToEstablish = TimeSpan.FromMinutes(1);
			SipHeaders = new Dictionary<string, string>();
		}

		#endregion Public Constructors
	}
}
