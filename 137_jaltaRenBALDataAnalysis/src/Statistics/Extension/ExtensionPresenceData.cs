/*
 * Tracks which queues and ring groups one voice extension is present in, and records each change
 * as a presence delta. Group presence events for the extension enter through
 * ProcessGroupPresenceEvent. It dispatches to join, leave, join-all, leave-all or refresh
 * handling, and each of these ends in SetPresence or ClearPresence. Those update QueuesPresentIn,
 * append to or reset Delta, and set Dirty.
 */
using System;
using System.Collections.Generic;

using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.CallControl.Events;

using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;
using static jaltaRen.BAL.DataAnalysis.Statistics.IntervalData;
using jaltaRen.Realtime;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Extension
{
#region Positional Device Data

	public class ExtensionPresenceData : IData
	{
		#region Private data members

		protected VoiceExtn mExtn;

		// Indicates whether presence information has been received for this extension at least once.
		public bool HasReceivedPresenceData { get; private set; }

		/// <summary>
		/// Changes since the last ResetDelta: an action plus a list of joined or left items keyed
		/// by queue PKey.
		/// </summary>
		protected jaltaRen.Realtime.PresenceData mDelta;
		protected Dictionary<string, jaltaRen.BAL.DataAnalysis.Devices.Queue> mQueuesPresentIn;

		#endregion

		#region IData Interface Implementation

		protected bool m_IsDirty = false;

		public bool Dirty
		{
			get { return m_IsDirty; }
			// Setting true bumps rtDirtyCount atomically, first putting it back to -1 at
			// Int64.MaxValue so it wraps to 0. Setting false leaves the count alone.
			set { m_IsDirty = value; if (value) { if (Int64.MaxValue == rtDirtyCount) { m_rtDirtyCount = -1; } System.Threading.Interlocked.Increment(ref m_rtDirtyCount); } }
		}

		protected Int64 m_rtDirtyCount = -1;
		public Int64 rtDirtyCount
		{
			get { return m_rtDirtyCount; }
		}

		public jaltaRen.Realtime.PresenceData Delta
		{
			get { return mDelta; }
			protected set { mDelta = value; }
		}

		public DataTypes Type
		{
			get { return DataTypes.AgentByGroupPresence; }
		}

		/// <summary>
		/// Clears only the dirty flag; Delta and its items stay until ResetDelta. Always returns
		/// true.
		/// </summary>
		public bool Flush()
		{
			this.Dirty = false;
			return true;
		}
		#endregion
			
		public Dictionary<string, jaltaRen.BAL.DataAnalysis.Devices.Queue> QueuesPresentIn
		{
			get { return this.mQueuesPresentIn; }
			protected set { this.mQueuesPresentIn = value; }
		}


		public ExtensionPresenceData(VoiceExtn extn)
		{
			this.Extn = extn;
			// Extn must already be set here because the delta is keyed by mExtn.PKey.
			this.Delta = new jaltaRen.Realtime.PresenceData(mExtn.PKey, jaltaRen.Realtime.PresenceActionTypes.Add, new List<jaltaRen.Realtime.PresenceDataItem>());
			this.HasReceivedPresenceData = false;
			this.QueuesPresentIn = new Dictionary<string, jaltaRen.BAL.DataAnalysis.Devices.Queue>();
		}

		public void ResetDelta()
		{
			this.Delta.Action = jaltaRen.Realtime.PresenceActionTypes.Add;
			this.Delta.Items.Clear();
		}

		/// <summary>
		/// Full current state rather than changes: one new Joined item per present queue, built on
		/// each read.
		/// </summary>
		public IList<jaltaRen.Realtime.PresenceDataItem> GroupListPresentIn
		{
			get
			{
				List<jaltaRen.Realtime.PresenceDataItem> items = new List<PresenceDataItem>(this.QueuesPresentIn.Count);
				foreach (Queue queue in this.QueuesPresentIn.Values)
				{
					items.Add(new PresenceDataItem(queue.PKey, PresenceItemActionTypes.Joined));
				}
				return items;
			}
		}

		internal void ProcessGroupPresenceEvent(GroupPresenceFeatureEvent evt)
		{
			if (evt == null)
			{
				Logger.Log(Level.Alert, "Set Presence called but the event is null");
				return;
			}

			// Events for other DNs are ignored; any matching event, even of an unhandled feature
			// type, marks presence as received.
			if (this.Extn != null && evt.DN.Equals(this.Extn.ID))
			{
				this.HasReceivedPresenceData = true;
				switch (evt.FeatureType)
				{
					case GroupPresenceFeatureType.JoinGroup:
						{
							JoinOrLeaveGroup(evt.Groups, true);
							break;
						}
					case GroupPresenceFeatureType.LeaveGroup:
						{
							JoinOrLeaveGroup(evt.Groups, false);
							break;
						}
					case GroupPresenceFeatureType.JoinAllAcdGroups:
						{
							JoinOrLeaveAllGroups(true);
							break;
						}
					case GroupPresenceFeatureType.LeaveAllAcdGroups:
						{
							JoinOrLeaveAllGroups(false);
							break;
						}
					case GroupPresenceFeatureType.Refresh:
						{
							RefreshPresence(evt);
							break;
						}
					default:
						{
							break;
						}
				}
			}
		}

		/// <summary>
		/// A change is recorded only when membership really flips, so a repeated join or a leave of
		/// an absent queue adds no item and leaves Dirty alone. For example, two joins of one queue
		/// give one Joined item. Ring groups are told in either case.
		/// </summary>
		public void SetPresence(Queue queue, bool present)
		{
			string key = queue.MakeKey();
			bool deltaUpdated = false;

			if (present && !this.QueuesPresentIn.ContainsKey(key))
			{
				this.QueuesPresentIn.Add(key, queue);
				deltaUpdated = true;
			}
			else if (!present && this.mQueuesPresentIn.ContainsKey(key))
			{
				this.QueuesPresentIn.Remove(key);
				deltaUpdated = true;
			}

			//If ext has MakeBusy=RG; ringgroup reports it is available if ext has one call.
			// This fixes the issue in current state.
			if (queue != null && queue.IsRingGroup)
			{
				(queue as RingGroup).QueueNow.SetPresence(this.Extn, present);
			}

			if (deltaUpdated)
			{
				this.Delta.Action = PresenceActionTypes.Add;
				this.Delta.Items.Add(new PresenceDataItem(queue.PKey, present ? PresenceItemActionTypes.Joined : PresenceItemActionTypes.Left));
				this.Dirty = true;
			}
		}
		
		public bool IsPresent(RingGroup toCheck)
		{
			return QueuesPresentIn.ContainsKey(toCheck.MakeKey());
		}

		private void JoinOrLeaveGroup(string [] groups, bool join) 
		{
			foreach (string groupId in groups)
			{
				Queue queue = this.Extn.DeviceManager.GetQueueAnyMediaServer(this.Extn.MediaServer.ID, groupId); 
				if (queue != null)
				{
					SetPresence(queue, join);
				}
			}
		}

		/// <summary>
		/// Joining all covers only the ring groups listed on the extension. Leaving all goes
		/// through ClearPresence, so the delta ends as an empty Refresh rather than Left items.
		/// </summary>
		private void JoinOrLeaveAllGroups(bool join)
		{
			if (this.mExtn == null)
			{
				return;
			}

			if (join)
			{
				//ConcurrenctDictionary creates problem while iterating
				//hence, used foreach instead of iterator.
				foreach(RingGroup group in this.Extn.RingGroups.Values)
				{	
					SetPresence(group, true);
				}
			}
			else 
			{
				ClearPresence();
			}
		}

		private void RefreshPresence(GroupPresenceFeatureEvent evt)
		{
			// A positive group count whose first id is blank is rejected, and current presence is
			// left unchanged.
			if (evt.NumberGroupsPresent > 0 && string.IsNullOrEmpty(evt.Groups[0]))
			{
				Logger.Log(Level.Alert, "Received an invalid Refresh Event with blank groups at {0} for extension {1}", evt.EventTime, this.Extn.ID);
				return;
			}
			ClearPresence();
			foreach (string groupId in evt.Groups)
			{
				Queue queue = this.Extn.DeviceManager.GetQueueAnyMediaServer(this.Extn.MediaServer.ID, groupId);
				if (queue != null)
				{
					SetPresence(queue, true);
				}
			}
			// Set last because each SetPresence call resets the action to Add. For example, groups
			// A and B give Joined A and Joined B under Refresh, so the list replaces the old
			// state.
			this.Delta.Action = PresenceActionTypes.Refresh;
		}

		/// <summary>
		/// Drops pending delta items, empties presence and tells each of the extension's ring
		/// groups it has left. Dirty is set even when nothing was present.
		/// </summary>
		protected void ClearPresence()
		{
			this.Delta.Action = PresenceActionTypes.Refresh;
			this.Delta.Items.Clear();
			this.QueuesPresentIn.Clear();
			
			//ConcurrenctDictionary creates problem while iterating
			//hence, used foreach instead of iterator.
			foreach(RingGroup agentByGroup in this.Extn.RingGroups.Values)
			{
				agentByGroup.SetPresence(this.Extn, false);
			}

			this.Dirty = true;
		}

		#region Public properties

		public VoiceExtn Extn
		{
			get { return mExtn; }
			set { mExtn = value; }
		}

		#endregion
	}

#endregion
}
