/*
 * Forwards sync progress to a MediaSyncMessager and tracks cancel requests from its CancelJobs
 * event. Every progress send checks the cancel flags first and throws SyncCanceledException if
 * either is set, so a cancel takes effect at the next progress report. The flags stay set until
 * ResetCancels clears them, so it must be called before a new run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.SyncServices.MediaSync;

namespace jaltaRen.DataSynchronizationEngine.Progress
{
	internal class ProgressUpdater : IProgressUpdater
	{
		private bool mCancelJob;
		private bool mCancelAllJobs;

		private readonly MediaSyncMessager mSyncMessager;

		public ProgressUpdater()
		{
			mSyncMessager = new MediaSyncMessager();
			// Cancels sent through the messager set the same flags as a direct CancelJob call.
			mSyncMessager.CancelJobs += (sender, args) => { CancelJob(args.CancelAllJobs); };
		}

		public void ResetCancels()
		{
			mCancelJob = false;
			mCancelAllJobs = false;
		}

		public void CancelJob(bool cancelAllJobs)
		{
			mCancelAllJobs = cancelAllJobs;
			mCancelJob = true;
		}

		public bool WasCanceled()
		{
			return mCancelJob || mCancelAllJobs;
		}

		public void SendProgressUpdate(Guid mediaServerId, SubPhase.SubPhaseStep step)
		{
			SendProgressUpdate(new Phase { Step = Phase.PhaseStep.Read }, new SubPhase { MediaServerId = mediaServerId, Step = step });
		}
		public void SendFinishedJob(DSYourSite yourSite, Exception exception)
		{
			// When not logged in, nothing is sent and no status is computed.
			if (Authentication.Instance.IsLoggedIn)
				mSyncMessager.SendFinishedJob(GetFinishedStatus(exception), yourSite, exception);
		}

		public void SendProgressUpdate(Phase.PhaseStep step)
		{
			SendProgressUpdate(new Phase { Step = step }, null);
		}
		public void SendProgressUpdate(Phase.PhaseStep step, List<Guid> mediaServerIds, TimeSpan estimatedDuration)
		{
			SendProgressUpdate(new Phase { Step = step, MediaServers = mediaServerIds, EstimatedSyncTime = estimatedDuration }, null);
		}

		private void SendProgressUpdate(Phase phase, SubPhase subPhase)
		{
			if (WasCanceled())
				throw new SyncCanceledException();

			mSyncMessager.SendProgressUpdate(phase, subPhase);
		}

		private ProgressStatus GetFinishedStatus(Exception exception)
		{
			var wasCanceled = true;
			var syncException = exception as SynchronizationException;
			// A non-SynchronizationException, or a null one, leaves wasCanceled true.
			if (syncException?.ChildExceptions != null)
			{
				// Any child that is not a cancel exception makes the result Failed rather than
				// Canceled.
				wasCanceled = syncException.ChildExceptions.Aggregate(true, (current, childException) => current && (childException is SyncCanceledException || childException is OperationCanceledException));
			}
			// For example, with a flag set, a SynchronizationException whose children are all
			// cancel exceptions gives Canceled, but one other child gives Failed. With no flag
			// set, any exception gives Failed and null gives Succeeded.
			if (wasCanceled && WasCanceled()) return ProgressStatus.Canceled;
			if (exception != null) return ProgressStatus.Failed;
			return ProgressStatus.Succeeded;
		}
	}
}
