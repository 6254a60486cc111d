/*
 * Serializable event data reporting a host's name, SIP session count and engine count, all set by
 * the constructor. SendSIPData on the in-queue proxy sends it to the data service.
 */
using System;
using System.Runtime.Serialization;

namespace Elderix.Routing.Common.Reporting.Data
{
	[Serializable]
	[DataContract(Namespace = "http://www.jaltaren.com/ivr")]
	public class SIPDataEventArgs : EventArgs
	{
		public SIPDataEventArgs(string hostName, int sessionCount, int engineCount)
		{
			this.HostName = hostName;
			this.SessionCount = sessionCount;
			this.EngineCount = engineCount;
		}

		[DataMember]
		public string HostName { get; set; }

		[DataMember]
		public int SessionCount { get; set; }

		[DataMember]
		public int EngineCount { get; set; }
	}
}
