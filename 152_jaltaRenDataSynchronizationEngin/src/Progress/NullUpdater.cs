using System;
using System.Collections.Generic;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.SyncServices.MediaSync;

namespace jaltaRen.DataSynchronizationEngine.Progress
{
	internal class NullUpdater : IProgressUpdater
	{
		public void ResetCancels() { }
		public void CancelJob(bool cancelAllJobs) { }
		/// <summary>
		/// Never true, so callers checking for cancels keep running.
		/// </summary>
		public bool WasCanceled() => false;
		public void SendProgressUpdate(Guid mediaServerId, SubPhase.SubPhaseStep step) { }
		public void SendFinishedAllJobs() { }
		public void SendFinishedJob(DSYourSite yourSite, Exception exception) { }
		public void SendProgressUpdate(Phase.PhaseStep step) { }
		public void SendProgressUpdate(Phase.PhaseStep step, List<Guid> mediaServerIds, TimeSpan estimatedDuration) { }
	}
}
