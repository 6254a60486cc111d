namespace jaltaRen.EnterpriseServices.SyncServices.MediaSync
{
	using System;

	/// <summary>
	/// Explicit values keep the numbers stable across regenerated references.
	/// </summary>
	[System.SerializableAttribute()]
	public enum InformationType
	{
		FinishedAllJobs = 0,
	}

	public enum ProgressStatus
	{
		InProgress = 0,

		Canceled = 1,

		Failed = 2,

		Succeeded = 3,
	}
}
