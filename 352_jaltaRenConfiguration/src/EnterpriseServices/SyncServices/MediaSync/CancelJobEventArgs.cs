/*
 * Event arguments for a media sync cancel request: the parameterless form cancels only the current
 * job, and passing true asks to cancel all jobs.
 */
using System;
using System.Runtime.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;

namespace jaltaRen.Configuration.EnterpriseServices.SyncServices.MediaSync
{
	[Serializable()]
	[DataContract]
	public class CancelJobEventArgs : ReceivedEventArgs
	{
		public CancelJobEventArgs() : this(false) { }
		public CancelJobEventArgs(bool aCancelAllSyncs)
		{
			CancelAllJobs = aCancelAllSyncs;
		}

		public bool CancelAllJobs { get; set; }
	}
}
