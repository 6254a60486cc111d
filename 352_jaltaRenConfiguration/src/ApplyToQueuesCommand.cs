/*
 * Copies settings from one source queue onto other queues, as a CSLA command run through the data
 * portal. Each constructor sets the mode that DataPortal_Execute switches on: one mode targets
 * every other queue on a media server, the other an explicit list of queue IDs with the source
 * removed. Execute loads the targets and copies either the spectrum thresholds or the
 * business-hours reference onto each valid queue. It then saves the loaded collection and gathers
 * the names of invalid queues into MessageInvalidQueueList, which the caller reads after
 * execution.
 */
using System;
using System.Collections.Generic;
using Csla;
using System.Data.SqlClient;
using System.Data;
using System.Linq;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Enums;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;

namespace jaltaRen.Configuration
{
	[Serializable()]
	public class ApplyToQueuesCommand : CommandBase
	{
		/// <summary>
		/// Used only in OnSameMediaServer mode; the other constructor leaves it as Guid.Empty.
		/// </summary>
		private readonly Guid mMediaServerRefID;
		/// <summary>
		/// Used only in OnSelectedQueues mode and null otherwise.
		/// </summary>
		private readonly List<Guid> mSelectedQueuesID;
		private readonly Guid mQueueID;
		/// <summary>
		/// Any option other than QueueSpectrum or BusinessHour changes no queue, but the collection
		/// is still saved.
		/// </summary>
		private ApplyToQueuesOption mOption;

		private ApplyToQueuesMode mMode;

		#region ApplyToQueuesCommand method for applying changes to queues only on the same media server.
		public ApplyToQueuesCommand(Guid mediaServerRefID, Guid queueId, ApplyToQueuesOption option)
		{
			mMode = ApplyToQueuesMode.OnSameMediaServer;
			mMediaServerRefID = mediaServerRefID;
			mQueueID = queueId;
			mOption = option;
			// Starts empty, so a caller sees an empty string when every target queue is valid.
			MessageInvalidQueueList = string.Empty;
		}
		#endregion

		#region ApplyToQueuesCommand Method for custom queues selection.
		public ApplyToQueuesCommand(List<Guid> selectedQueuesID, Guid queueId, ApplyToQueuesOption option)
		{
			mMode = ApplyToQueuesMode.OnSelectedQueues;
			// Copied so that removing the source ID below leaves the caller's list untouched.
			mSelectedQueuesID = new List<Guid>(selectedQueuesID);
			mQueueID = queueId;
			mOption = option;

			if (mSelectedQueuesID.Contains(mQueueID))
			{
                // List.RemoveAll takes out every match, so no duplicate of the source ID
                // stays in the selection.
                mSelectedQueuesID.RemoveAll(id => id == mQueueID);
            }

			MessageInvalidQueueList = string.Empty;
		}
		#endregion

		#region DataPortal Execute method

		protected override void DataPortal_Execute()
		{
			QueueCollection lQueueCollection = null;

			switch (mMode)
			{
				case ApplyToQueuesMode.OnSameMediaServer:
				{
					// Excludes the source queue so it is never overwritten with its own values.
					lQueueCollection = (QueueCollection)new QueueCollection()
							.Where(QueueBase.Properties.MediaServerRefId, mMediaServerRefID)
							.WhereNotIn(QueueBase.Properties.ID, new List<Guid> { mQueueID }).Load();

					break;
				}
				case ApplyToQueuesMode.OnSelectedQueues:
				{
					lQueueCollection = new QueueCollection().WhereIn(QueueBase.Properties.ID, mSelectedQueuesID).Load();
					
					break;
				}
			}

			// Used only to report names; invalid queues are never edited.
			QueueCollection invalidQueueCollection = new QueueCollection();
			// Loaded once and shared by every target queue.
			var sourceQueue = EntityMembership<QueueBase, QueueMember, QueueMemberCollection>.GetByID(mQueueID);
			
			foreach (QueueBase  lQueue in lQueueCollection)
			{
				// Invalid queues are skipped but stay in the collection that is saved below.
				if (lQueue.IsValid)
				{
					if (mOption == ApplyToQueuesOption.QueueSpectrum)
					{
						ExecutionForQueueSpectrum(lQueue, sourceQueue);
					}
					else if(mOption == ApplyToQueuesOption.BusinessHour)
					{
						//business hours
						ExecutionForBusinessHours(lQueue, sourceQueue);
					}
				}
				else
				{
					invalidQueueCollection.Add(lQueue);
				}
			}

			// Runs once, after every target has been edited.
			lQueueCollection.Save();

			CreateDialogForUnsavedQueues(invalidQueueCollection);
		}
		#endregion

		private void ExecutionForQueueSpectrum(QueueBase currentQueue, QueueBase sourceQueue)
		{
			// Existing spectrums are loaded first; a queue with none gets defaults, so thresholds
			// still have somewhere to land.
			currentQueue.LoadQueueSpectrums();

			if (currentQueue.SpectrumCollection == null || currentQueue.SpectrumCollection.Count == 0)
			{
				currentQueue.SetDefaultQueueSpectrums();
			}
			
			foreach (QueueSpectrum lSpectrum in currentQueue.SpectrumCollection)
			{
				SetThresholdValuesForSpectrum(lSpectrum, sourceQueue);
				// Marked dirty so the spectrum is saved even when the copied thresholds already
				// matched.
				lSpectrum.MarkDirty();
			}
		}

		private void ExecutionForBusinessHours(QueueBase currentQueue, QueueBase sourceQueue)
		{
			currentQueue.BusinessHoursRefId = sourceQueue.BusinessHoursRefId;
		}

		private static void SetThresholdValuesForSpectrum(QueueSpectrum aSpectrum, QueueBase aSourceQueue)
		{
			// Reloaded on every call, which is once for each spectrum of each target queue.
			aSourceQueue.LoadQueueSpectrums();
			
			foreach (QueueSpectrum lCustomSpectrum in aSourceQueue.SpectrumCollection)
			{
				// Spectrums are matched by type. A target type with no match in the source keeps
				// its thresholds, and if several source spectrums share a type, the last one wins.
				if (lCustomSpectrum.SpectrumTypeRefID == aSpectrum.SpectrumTypeRefID)
				{
					aSpectrum.ThreshHold1 = lCustomSpectrum.ThreshHold1;
					aSpectrum.ThreshHold2 = lCustomSpectrum.ThreshHold2;
					aSpectrum.ThreshHold3 = lCustomSpectrum.ThreshHold3;
					aSpectrum.ThreshHold4 = lCustomSpectrum.ThreshHold4;
					aSpectrum.ThreshHold5 = lCustomSpectrum.ThreshHold5;
					aSpectrum.ThreshHold6 = lCustomSpectrum.ThreshHold6;
					aSpectrum.ThreshHold7 = lCustomSpectrum.ThreshHold7;
					aSpectrum.ThreshHold8 = lCustomSpectrum.ThreshHold8;
					aSpectrum.ThreshHold9 = lCustomSpectrum.ThreshHold9;
				}
			}
		}

		/// <summary>
		/// Each name gets a leading newline, so invalid queues A and B give "\nA\nB". With none,
		/// the property keeps its earlier value.
		/// </summary>
		private void CreateDialogForUnsavedQueues(QueueCollection aInvalidQueueCollection)
		{
			var lStringBuilder = new System.Text.StringBuilder();
			
			if (aInvalidQueueCollection.Count > 0)
			{
				foreach(QueueBase q in aInvalidQueueCollection)
				{
					lStringBuilder.Append("\n");
					lStringBuilder.Append(q.Name);
				}
				MessageInvalidQueueList = lStringBuilder.ToString();
			}
		}

		#region Properties

		public string MessageInvalidQueueList { get; set; }
		#endregion
	}
}
