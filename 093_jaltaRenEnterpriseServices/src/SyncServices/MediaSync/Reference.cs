/*
 * Marked Serializable; FinishedAllJobs is the only member, value 0, so it is also the default.
 */
namespace jaltaRen.Configuration.EnterpriseServices.SyncServices.MediaSync
{
	using System;

	[System.SerializableAttribute()]
	public enum InformationType
	{
		FinishedAllJobs = 0,
	}
}
