/*
 * Sends and receives media sync messages over remote events. Progress updates and cancel requests
 * are fired by qualified event name through RemoteEventUtil. Subscribers attached to
 * ProgressUpdate or CancelJobs get them back as typed arguments. For each event, the add and
 * remove accessors update a local handler chain and a RemoteEvent registration by reference and
 * hook the matching Received method. Phase describes the step, media servers and estimated time
 * sent with a progress update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Communications;
using jaltaRen.Configuration.EnterpriseServices.Types;

namespace jaltaRen.Configuration.EnterpriseServices.SyncServices.MediaSync
{
	public class MediaSyncMessager
	{
		#region Events

		private const string mEventHeader = "MediaSync";
		private readonly static string mProgressUpdateEventName = MessagingConsts.QualifyEventName(mEventHeader + "ProgressUpdate");
		private EventHandler<ProgressUpdateEventArgs> mProgressUpdateEventHandler;
		private RemoteEvent mProgressUpdateEvent;
		public event EventHandler<ProgressUpdateEventArgs> ProgressUpdate
		{
			add
			{
				RemoteEventUtil.AddEvent(value, ref mProgressUpdateEventHandler, ref mProgressUpdateEvent, ProgressUpdateReceived, mProgressUpdateEventName);
			}
			remove
			{
				RemoteEventUtil.RemoveEvent(value, ref mProgressUpdateEventHandler, ref mProgressUpdateEvent, ProgressUpdateReceived);
			}
		}

		public void SendProgressUpdate(Phase phase, SubPhase subPhase)
		{
			// An in-progress update with no site delta and no error.
			SendProgressUpdate(phase, subPhase, ProgressStatus.InProgress, null, null);
		}

		public void SendFinishedJob(ProgressStatus status, DSYourSite yourSite, Exception error)
		{
			// Uses the Finish step with no sub-phase; the final status, site delta and error
			// travel together.
			SendProgressUpdate(new Phase { Step = Phase.PhaseStep.Finish }, null, status, yourSite, error);
		}

		private readonly static string mCancelJobEventName = MessagingConsts.QualifyEventName(mEventHeader + "CancelJobs");
		private EventHandler<CancelJobEventArgs> mCancelJobEventHandler;
		private RemoteEvent mCancelJobEvent;
		public event EventHandler<CancelJobEventArgs> CancelJobs
		{
			add
			{
				RemoteEventUtil.AddEvent(value, ref mCancelJobEventHandler, ref mCancelJobEvent, CancelJobReceived, mCancelJobEventName);
			}
			remove
			{
				RemoteEventUtil.RemoveEvent(value, ref mCancelJobEventHandler, ref mCancelJobEvent, CancelJobReceived);
			}
		}

		public void SendCancelJob()
		{
			// Default arguments mean CancelAllJobs is false, so only the current job is cancelled;
			// SendCancelAllJobs sends true instead.
			RemoteEventUtil.FireEvent(mCancelJobEventName, new CancelJobEventArgs(), true);
		}

		public void SendCancelAllJobs()
		{
			RemoteEventUtil.FireEvent(mCancelJobEventName, new CancelJobEventArgs(true), true);
		}
		#endregion

		#region EventReceived Implementations
        private void CancelJobReceived(object sender, ReceivedEventArgs args)
        {
            InvokeHandler(mCancelJobEventHandler, args);
        }

		private void ProgressUpdateReceived(object sender, ReceivedEventArgs args)
		{
			InvokeHandler(mProgressUpdateEventHandler, args);
		}

        /// <summary>
        /// Does nothing when there is no local subscriber; otherwise it converts the received
        /// arguments to T and raises them with this instance as sender.
        /// </summary>
        private void InvokeHandler<T>(EventHandler<T> eventHandler, ReceivedEventArgs args) where T : EventArgs
		{
			if (eventHandler != null)
			{
				eventHandler(this, RemoteEventUtil.GetEventArgs<T>(args));
			}
		}
		#endregion

		#region Private Methods
		private static void SendProgressUpdate(Phase phase, SubPhase subPhase, ProgressStatus status, DSYourSite yourSite, Exception failedException)
		{
			var pue = new ProgressUpdateEventArgs
			{
				Phase = phase,
				SubPhase = subPhase,
				Status = status,
				FailedException = failedException != null ? ESException.FromException(failedException) : null
			};
			pue.SetYourSiteDelta(yourSite);
		    RemoteEventUtil.FireEvent(mProgressUpdateEventName, pue, true);
		}
		#endregion
	}

	#region Phase
	[Serializable]
	public class Phase
	{
		[Serializable]
		[System.ComponentModel.TypeConverter(typeof(LocalizedEnumConverter<PhaseStep>))]
		public enum PhaseStep
		{
			Initialize,
			Read,
			Synchronize,
			Backup,
			Commit,
			VerifyLicensing,
			Finish,
			/// <summary>
			/// The explicit values 7, 8 and 9 match the implicit numbering, since Finish is 6, so
			/// no two steps share a value.
			/// </summary>
			ValidatingZenvafenConfig = 7,
			ActiveDirectorySync = 8,
			WritingToYourSite = 9,
		}

		public List<Guid> MediaServers { get; set; }
		public TimeSpan EstimatedSyncTime { get; set; }
		public PhaseStep Step { get; set; }

		public override string ToString()
		{
			// A null MediaServers list is shown as 0 servers.
			return String.Format("Phase {0}, NumMediaServers {1}, Estimated duration {2}", Step, MediaServers == null ? 0 : MediaServers.Count, EstimatedSyncTime);
		}
	}
	#endregion
}
