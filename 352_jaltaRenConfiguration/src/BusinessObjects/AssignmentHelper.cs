using Csla;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.Util;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;

namespace jaltaRen.Configuration.BusinessObjects
{
	/// <summary>
	/// This is generic class that helps with assigning and unassigning of
	/// members from a collection in an efficient manner.
	/// Example: of using this is when you have an AgentGroup entity that  references
	/// a collection of Agents and you want to be able to add or remove agents from
	/// the reference collection in a way that the collection is not loaded from the database
	/// until user wants to see it. Using this class you can mark an agent dirty and delete it
	/// from the unassiged collection when user clicks on the assign button. To unassign
	/// an agent, add it to the unassigned collection and remove it from the assigned collection.
	/// This object provides generic paging functionality on Assigned and Unassigned collections.
	/// Each time a page is fetched (eg: when you call LoadAssinged or LoadUnassinged) then only
	/// that collection is refreshed and the in memory assigned changes are still preserved. Paging
	/// on Assigned and unassigned collection is independant.
	/// </summary>
	/// <typeparam name="T">The entity collection type that holds entities of type C</typeparam>
	/// <typeparam name="C">Any read/write valid entity type that user wants to fetch</typeparam>
	[Serializable]
	public class AssignmentHelper<T, C>: INotifyPropertyChanged
		where T:EntityCollection<T, C>, new() where C:Entity<C>
	{
		/// <summary>
		/// Holds the current set of assigned entities after the ifection
		/// </summary>
		[NotUndoable]
		T m_assigned;

		/// <summary>
		/// Holds the current set of unassigned entities after the ifection
		/// </summary>
		[NonSerialized]
		[NotUndoable]
		T m_unassigned;

		/// <summary>
		/// Take care of the logic of assigning/unassining and counting
		/// members/nonmembers.
		/// </summary>
		[NotUndoable]
		MembershipPagingStateHelper<T, C> m_pagingStateHelper;

		/// <summary>
		/// An empty unassigned collection for current page which is being displayed
		/// </summary>
		public T Unassigned
		{
			get { return m_unassigned ?? (m_unassigned = new T()); }
		}

		/// <summary>
		/// An empty assigned collection for current page which is being displayed.
		/// </summary>
		public T Assigned
		{
			get { return m_assigned ?? (m_assigned = new T()); }
		}

		/// <summary>
		/// Holds some state that is required to be maintained for paging on Assigned/Unassinged
		///  entity collection.
		/// </summary>
		public MembershipPagingStateHelper<T, C> PagingStateHelper
		{
			get { return m_pagingStateHelper ?? (m_pagingStateHelper = new MembershipPagingStateHelper<T, C>()); }
			set { m_pagingStateHelper = value; }
		}

		/// <summary>
		///  Just like LoadUnassigned this function helps in paging assigned entities.
		///  Read LoadUnAssigned for further infomation
		/// </summary>
		/// <param name="aPageIndex">defines the page index that is required to be loaded</param>
		/// <param name="aPageSize">defines the number of records that should be in the page</param>
		/// <returns>
		///		An Assigned set of entities after takersomg paging in consideration.
		///		Result may not have Count = aPageSize when more records are still availabe
		///		when records are marked dirty.
		/// </returns>
		public T LoadAssigned(int aPageIndex, int aPageSize)
		{
			// The page size is recorded before syncing so the paging helper's counts use the
			// requested size; passing -1 for both arguments loads without paging.
			PagingStateHelper.PageSize = aPageSize;
			// The last argument is true only when the first page is requested, and it is kept the
			// same for the follow-on pages fetched below.
			PagingStateHelper.SynchronizeMembersCollection(Assigned.Load(aPageIndex, aPageSize), aPageIndex == 1);

			int lPageIndex = aPageIndex;

			//lets start fetching more pages until aPageSize no of records are 
			//present in the and there are still more pages availabe to be fetched
			while ((Assigned.Count == 0 || //first attempt
				(PagingStateHelper.MembersDirtied.Count > 0 && Assigned.Count < aPageSize && 
				PagingStateHelper.MembersDirtied.Count == Assigned.Count)) && //else attemps
				PagingStateHelper.TotalNumberOfMemberRecords(Assigned) > 0 && Assigned.HasMorePages)
			{
				//depending upon how many records are marked dirty now change the pageIndex for fetching next page
				++lPageIndex;

				PagingStateHelper.SynchronizeMembersCollection(Assigned.Load(lPageIndex,aPageSize), aPageIndex == 1);
			}

			return Assigned;
		}

		/// <summary>
		/// Loads memebers that belong to this membership group (uses the reference collection).
		/// </summary>
		/// <returns>Entity collection of type [T] that has members that belongs TO the current 
		/// [AssignmentHelper] instance.</returns>
		public T LoadAssigned()
		{
			return this.LoadAssigned(-1, -1);
		}

		/// <summary>
		/// This method loads "Unassigned" collectin in a hybrid fashion.
		/// Collection [Unassigned] is the set that is displayed to user, that
		/// is perceived as unassigned.
		/// When user uses 'Assign' button on the UI, instead of marking 'AgenGroup' dirty
		/// persist the change memebership with markAsNewGroupMember, delete it in memory removing
		/// from the [Unassigned] set and readd it to the [Assigned] set.
		/// Now when this method is called agian (with any pageIndex and pageSize) we are not hitting
		/// the databse entirly, going against the principles of paging, but rather we compare the 
		/// 'Assigned' into unassigned and removed records set. We substraed from the unassigned
		/// page the removed records count to deterinme whether we need to go to database to get
		/// nexet page. (Refer Unit Tests more cases)
		/// 
		/// Note: Below method does not take into acount threading. Please do not run methods
		/// of assignment helper in a multi thread architecture.
		/// </summary>
		/// <param name="aPageIndex">defines the page index that is required to be loaded</param>
		/// <param name="aPageSize">defines the number of records that should be in the page</param>
		/// <returns>
		///		An Unassigned set of entities after takersomg paging in consideration.
		///		Result may not have Count = aPageSize when only few records are available to satisfy
		///		requested [PageSize]
		///	</returns>
		public T LoadUnassigned(int aPageIndex, int aPageSize)
		{
			PagingStateHelper.PageSize = aPageSize;
			PagingStateHelper.SynchronizeNonMembersCollection(Unassigned.Load(aPageIndex, aPageSize), aPageIndex == 1);

			int lPageIndex = aPageIndex;

			//lets start fetching more pages until aPageSize no of records are 
			//present in the and there are still more pages availabe to be fetched
			while ((Unassigned.Count == 0 || //first attempt
				(PagingStateHelper.MembersRemoved.Count > 0 && Unassigned.Count < aPageSize && 
				PagingStateHelper.MembersRemoved.Count == Unassigned.Count)) && //else attemps
				PagingStateHelper.TotalNumberOfNonMemberRecords(Unassigned) > 0 && Unassigned.HasMorePages)
			{
				//depending upon how many records are marked dirty now change the pageIndex for fetching next page
				++lPageIndex;

				PagingStateHelper.SynchronizeNonMembersCollection(Unassigned.Load(lPageIndex,aPageSize), aPageIndex == 1);
			}

			return Unassigned;
		}

		/// <summary>
		/// Loads the unassigned collection without paging.
		/// </summary>
		/// <returns>Unassigned collection of type [T].</returns>
		public T LoadUnassigned()
		{
			return this.LoadUnassigned(-1, -1);
		}

		/// <summary>
		/// Assigns a single member to a particular entity set.
		/// </summary>
		public bool Assign(C entity)
		{
			return Assign(new C[] { entity });
		}

		/// <summary>
		/// Assigns all the members passed to this method to a particular entity set.
		/// </summary>
		public bool Assign(C[] entities)
		{
			bool lIsAssigned = false;

			//batch member assignment and dont fire events while
			//changes are done to the 2 collections
			try
			{
				// List events are turned off during the batch so bound UI does not refresh for
				// each move; the finally block turns them back on even if an item throws.
				Assigned.RaiseListChangedEvents = Unassigned.RaiseListChangedEvents = false;

				//Now move all records from unassigned to assigned
				foreach (C item in entities)
				{
					if (Unassigned.Contains(item))
						Unassigned.Erase(item);

					// Membership is checked by ID, so assigning an entity already on the assigned
					// side does nothing and does not report a change.
					if (!Assigned.Contains(item.ID))
					{
						Assigned.Add(item);
						// The item is flagged as a group-membership change and marked dirty so a
						// save persists the move; the paging helper records it so later page loads
						// can make up for it.
						item.MarkAsNewGroupMember();
						item.MarkDirty();
						lIsAssigned = true;
						PagingStateHelper.SynchronizeMemberChangeLists(item, true);
					}
				}
			}
			finally
			{
				Assigned.RaiseListChangedEvents = Unassigned.RaiseListChangedEvents = true;
				OnPropertyChanged("Assigned");
			}
			// The result is true if at least one entity actually moved.
			return lIsAssigned;
		}

		/// <summary>
		/// Unassigns a single member as passed to this method.
		/// </summary>
		public bool Unassign(C entity)
		{
			return Unassign(new C[] { entity });
		}

		/// <summary>
		/// Unassigns all the memebers as passed to this method.
		/// </summary>
		public bool Unassign(C[] entities)
		{
			bool lIsUnAssigned = false;

			try
			{
				Assigned.RaiseListChangedEvents = Unassigned.RaiseListChangedEvents = false;

				//Now move all records from assigned to unassigned
				foreach (C item in entities)
				{
					// The item is removed from the assigned side without first checking that it is
					// there, unlike Assign, which checks Unassigned.Contains first.
					Assigned.Erase(item);

					if (!Unassigned.Contains(item.ID))
					{
						Unassigned.Add(item);
						// Unassigning also calls MarkAsNewGroupMember; the direction is carried
						// only by the false passed to SynchronizeMemberChangeLists.
						item.MarkAsNewGroupMember();
						item.MarkDirty();
						lIsUnAssigned = true;
						PagingStateHelper.SynchronizeMemberChangeLists(item, false);
					}
				}
			}
			finally
			{
				Assigned.RaiseListChangedEvents = Unassigned.RaiseListChangedEvents = true;
				OnPropertyChanged("Unassigned");
			}
			return lIsUnAssigned;
		}

		public void MarkOld()
		{
			if (Assigned.IsDirty)
			{
				// Child property-change events are muted while the collection is marked clean,
				// then restored; the property-changed notice below is raised whether or not
				// anything was dirty.
				Assigned.RaisePropertyChangedEventOnChildren = false;
				Assigned.MarkOld();
				Assigned.RaisePropertyChangedEventOnChildren = true;
			}
			OnPropertyChanged("Assigned");

			if (Unassigned.IsDirty)
			{
				Unassigned.RaisePropertyChangedEventOnChildren = false;
				Unassigned.MarkOld();
				Unassigned.RaisePropertyChangedEventOnChildren = true;
			}
			OnPropertyChanged("Unassigned");
		}

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

        public event PropertyChangedEventHandler PropertyChanged;
	}
}
