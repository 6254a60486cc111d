/*
 * Holds the members of queues, agent groups and extensions, loaded from a data reader or queried
 * through criteria built by the Where overloads. The overloads add filters for either the current
 * members or the eligible non-members. They also set mReturnUniqueGroups, which
 * CreateCollectionCriteria passes on as AddUnique and CloneCriteria copies. Each list change and
 * each load reassigns TimeToGroup to every member as a running total of overflow times in
 * AnswerByPosition order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

using Csla;

using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
	[Serializable]
	public class QueueMemberCollection : EntityCollection<QueueMemberCollection, QueueMember>
	{
		#region Business Properties

		private bool mReturnUniqueGroups;

		#endregion Business Properties

		#region Factory Methods

		private QueueMemberCollection(IDataReader aDataReader)
			: base(aDataReader)
		{
			// Subscribes first, then computes times once for the rows just read, because they were
			// loaded before the handler was attached.
			ListChanged += UpdateMemberTimes;
			UpdateMemberTimes(null, null);
		}

		#endregion

		#region Factory and List Initializers

		internal static QueueMemberCollection Get(IDataReader aDataReader)
		{
			return new QueueMemberCollection(aDataReader);
		}

		#endregion Factory and List Initializers

		#region List Events

		public void UpdateMemberTimes(object sender, ListChangedEventArgs e)
		{
			// List events are off while TimeToGroup is set, so these edits do not raise
			// ListChanged and re-enter this handler; events are turned back on even when the list
			// is empty.
			RaiseListChangedEvents = false;
			if (Count > 0)
			{
				UpdateTimeToGroup();
			}
			RaiseListChangedEvents = true;
		}

		public void UpdateTimeToGroup()
		{
			// Running offset: members at positions 1, 2 and 3 with overflow times of 10, 20 and 30
			// seconds get TimeToGroup values of 0, 10 and 30 seconds.
			var lCurrentTime = TimeSpan.Zero;
			foreach (var lQueueMember in SortedMembers())
			{
				lQueueMember.TimeToGroup = lCurrentTime;
				lCurrentTime += lQueueMember.OverflowTime;
			}
		}

		#endregion List Events

		#region Factory Methods

		public QueueMemberCollection()
		{
			ListChanged += UpdateMemberTimes;
		}

		public QueueMemberCollection WhereHasLinkedQueue()
		{
			return WhereIsNotNull(QueueMember.Properties.QueueMediaServerRefId);
		}

		//Allow the queue member collection to return all members or all non-members
		public QueueMemberCollection Where(QueueBase aQueue, bool aReturnNonMembers)
		{
			// As RingGroups and PickupGroups overlap (for PA devices), need to ensure we don't return more than one instance of the same GUID from a collection
			mReturnUniqueGroups = true;
				
			// For members, this keeps rows whose QueueRefId is this queue. For non-members, it
			// keeps unassigned rows of the matching member type, minus any IDs the queue already
			// lists; the NOT IN filter is skipped when that list is empty.
			if (!aReturnNonMembers)
			{
				Where(QueueMember.Properties.QueueRefId, aQueue.ID);
			}
			else
			{
				WhereIsNull(QueueMember.Properties.QueueRefId);
				Where(QueueMember.Properties.MemberType, (aQueue is RingGroup ? DeviceTypes.RingGroup : DeviceTypes.PA));
				if (aQueue.MemberIds.Any())
				{
					WhereNotIn(QueueMember.Properties.ID, aQueue.MemberIds);
				}
			}

			var lMediaServer = aQueue.GetMediaServerLookupValue();
			if (aReturnNonMembers)
			{
				// For a ring group, both this server filter and the node type filter below can
				// apply.
				if ((aQueue is RingGroup) && (lMediaServer != null))
				{
					Where(QueueMember.Properties.MemberMediaServerRefId, lMediaServer.ID);
				}

				// Servers of a voice node type narrow the results by node type; otherwise only
				// members with no media server are offered.
				if ((lMediaServer != null) && MediaServerCollection.VoiceNodeTypes.Contains(lMediaServer.MediaServerType))
				{
					Where(QueueMember.Properties.NodeType, lMediaServer.MediaServerType);
				}
				else
				{
					Where(QueueMember.Properties.MemberMediaServerRefId, Guid.Empty);
				}
			}

			return this;
		}

		public IList<QueueMember> SortedMembers()
		{
			var tempList = new List<QueueMember>(this);
			// Sorts a copy, so the collection's own order is untouched; List.Sort is not stable,
			// so members with equal positions may come out in any order.
			tempList.Sort((aMember1, aMember2) => aMember1.AnswerByPosition.CompareTo(aMember2.AnswerByPosition));
			return tempList;
		}

		//Allow the queue member collection to return all members or all non-members
		public QueueMemberCollection Where(AgentGroup aGroup, bool aReturnNonMembers)
		{
			// Unlike the queue overload, uniqueness is requested only for members; when members
			// are requested or no server is found, no filter is added here.
			mReturnUniqueGroups = !aReturnNonMembers;
			var lMediaServer = aGroup.GetMediaServerLookupValue();
			if ((lMediaServer != null) && aReturnNonMembers)
			{
				// MiNET servers offer members on the same server, and any other type offers
				// members whose node type is in ElderixNodeTypes.
				if (lMediaServer.MediaServerType == NodeTypes.MiNET)
				{
					Where(QueueMember.Properties.MemberMediaServerRefId, lMediaServer.ID);
				}
				else if (lMediaServer.MediaServerType != NodeTypes.MiNET)
				{
					WhereIn(QueueMember.Properties.NodeType, MediaServerCollection.ElderixNodeTypes);
				}
			}

			return this;
		}

		//Allow the queue member collection to return all members or all non-members
		public QueueMemberCollection Where(Extension aExtension, bool aReturnNonMembers)
		{
			// Filters the same way as the AgentGroup overload.
			mReturnUniqueGroups = !aReturnNonMembers;
			var lMediaServer = aExtension.GetMediaServerLookupValue();
			if ((lMediaServer != null) && aReturnNonMembers)
			{
				if (lMediaServer.MediaServerType == NodeTypes.MiNET)
				{
					Where(QueueMember.Properties.MemberMediaServerRefId, lMediaServer.ID);
				}
				else if (lMediaServer.MediaServerType != NodeTypes.MiNET)
				{
					WhereIn(QueueMember.Properties.NodeType, MediaServerCollection.ElderixNodeTypes);
				}
			}

			return this;
		}

		#endregion Factory Methods

		#region Criteria Clone

		public override QueueMemberCollection CloneCriteria()
		{
			var lCopy = base.CloneCriteria();
			// Carries the uniqueness flag into the clone so that a copied query still asks for
			// unique rows.
			lCopy.mReturnUniqueGroups = mReturnUniqueGroups;
			return lCopy;
		}

		#endregion

		#region Entity Interface Requirements

		protected override QueueMemberCollection WhereAssociatedToSite()
		{
			return this.WhereStandardAssociatedToSiteClause<QueueMemberCollection, QueueMember>();
		}

		#endregion Entity Interface Requirements

		#region Members

		protected override string TableName { get { return Entity<QueueMember>.TableName; } }

		#endregion Members

		#region Criteria Object

		protected override EntityCollectionCriteria CreateCollectionCriteria()
		{
			var lCriteria = base.CreateCollectionCriteria();
			lCriteria.AddUnique = mReturnUniqueGroups;
			return lCriteria;
		}

		#endregion

		protected override void DataPortal_Fetch(object aCriteria)
		{
			base.DataPortal_Fetch(aCriteria);
			// Recomputes the times after a fetch so that the fetched rows get TimeToGroup values.
			UpdateMemberTimes(null, null);
		}
	}
}
