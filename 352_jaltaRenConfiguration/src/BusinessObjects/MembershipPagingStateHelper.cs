using System;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.Configuration.BusinessObjects
{
	/// <summary>
	/// This class uses the Template design pattern to enable sharing of code between various BusinessObject types that
	/// share many of the same properties and methods which deal with Add/Remove functionality between grid types, and also
	/// keep track of the state between paged server data retrievals, to ensure accurate reflection of the targeted BL
	/// object's state between retrievals.
	/// </summary>
	/// <typeparam name="T">Represents an <see cref="EntityCollection&lt;T, C&gt;"/> type that the 'BL' object has a relationship with.</typeparam>
	/// <typeparam name="C">Represents a related <see cref="Entity&lt;T&gt;"/> type that the <see cref="EntityCollection&lt;T, C&gt;"/> type contains.</typeparam>
	[Serializable]
	public class MembershipPagingStateHelper<T, C> : IMembershipPagingStateHelper where T : EntityCollection<T, C>, new()
		where C : Entity<C>
	{
		#region Data Members

		/// <summary>Can not be changed by developer directly since this property/field will be accessed by the private SynchronizeCollection(...) method. If needed, call 'SynchronizeCollection(...) by passing parameters.</summary>
		private T m_membersDirtied; // dirtied means: items that will be added to the database

		/// <summary>Can not be changed by developer directly since this property/field will be accessed by the private SynchronizeCollection(...) method. If needed, call 'SynchronizeCollection(...) by passing parameters.</summary>
		private T m_membersRemoved; // items that will be removed from the database

		/// <summary>
		/// Stored for the caller's paged retrievals and not used inside this class.
		/// </summary>
		private int m_pageSize;

		private int mTotalNumberOfTimesAMemberWasAdded;
		private int mTotalNumberOfTimesAMemberWasRemoved;
		#endregion

		#region Public Properties

		#region Read
		/// <summary>
		/// Entities added to a grid, but not yet persisted.
		/// </summary>
		/// <value>The members dirtied.</value>
		public T MembersDirtied
		{
			// Created lazily, so ResetState can tell a list that was never used from an empty one.
			get
			{
				if ( m_membersDirtied == null )
					m_membersDirtied = new T();

				return m_membersDirtied;
			}
		}

		/// <summary>
		/// Entities removed from a grid, but not yet persisted.
		/// </summary>
		/// <value>The members removed.</value>
		public T MembersRemoved
		{
			get
			{
				if ( m_membersRemoved == null )
					m_membersRemoved = new T();

				return m_membersRemoved;
			}
		}
		#endregion

		#region Read/Write
		/// <summary>
		/// How many records the server should retrieve pertaining to the allowed members or non members for a given BL instance.
		/// </summary>
		/// <value>The size of the page.</value>
		public int PageSize
		{
			get { return m_pageSize; }
			set { m_pageSize = value; }
		}
		#endregion

		#endregion
		#region Public Methods
		#region Synchronization of child collections

		/// <summary>
		/// Moves an entity between the pending lists so it is never both added and removed. An add
		/// and a removal are each recorded once per ID.
		/// </summary>
		public void SynchronizeMemberChangeLists( C anEntity, bool memberWasAdded )
		{
			if ( memberWasAdded )
			{
				MembersRemoved.Remove( anEntity );
				if ( !MembersDirtied.Contains( anEntity.ID ) )
				{
					MembersDirtied.Add( anEntity );
					this.mTotalNumberOfTimesAMemberWasAdded++;
				}
			}
			else
			{
				MembersDirtied.Remove( anEntity );
				// The check is by ID, so a different instance with the same ID is not added a
				// second time.
				if ( !MembersRemoved.Contains( anEntity.ID ) )
				{
					MembersRemoved.Add( anEntity );
					this.mTotalNumberOfTimesAMemberWasRemoved++;
				}
			}
		}

		/// <summary>
		/// This method syncs the incoming target with new changes or remove changes, according to arguments given.
		/// </summary>
		/// <param name="target">Should be the <see cref="Members"/> property of Role, User and EmailGroup classes.</param>
		/// <param name="insertNewMembers">If true, inserts new entities and optionally overwrites corresponding facsimiles which are already in target. If false, removes those facsimiles from target.</param>
		/// <returns>Returns number of items removed from target.</returns>
		/// <remarks>When you use the SynchronizeMembersCollection() method the changes are saved in target, but the collections are then cleared.</remarks>
		public int SynchronizeMembersCollection( EntityCollection<T, C> target, bool insertNewMembers )
		{
			return SynchronizeCollection( insertNewMembers, target, MembersDirtied, MembersRemoved );
		}

		/// <summary>
		/// This method syncs the incoming target with removed or new changes, according to arguments given.
		/// </summary>
		/// <param name="target">Should be the <see cref="EntityCollection&lt;T, C&gt;"/> property of Role, User and EmailGroup classes named NonMembers.</param>
		/// <param name="insertNewMembers">If true, inserts removed entities and optionally overwrites corresponding facsimiles which are already in target. If false, removes those facsimiles from target.</param>
		/// <returns>Returns number of items removed from target.</returns>
		/// <remarks>When you use the SynchronizeNonMembersCollection() method the changes are saved in target, but the collections are then cleared.</remarks>
		public int SynchronizeNonMembersCollection( EntityCollection<T, C> target, bool insertNewMembers )
		{
			// The lists are passed in the opposite order: removed members are added to the
			// non-members list, and pending additions are taken out of it.
			return SynchronizeCollection( insertNewMembers, target, MembersRemoved, MembersDirtied );
		}
		#endregion

		#region Record count methods
		/// <summary>
		/// Counts the total number of member records associated with a <see cref="IEntityMembership"/> type.
		/// </summary>
		/// <param name="target">Pass this <see cref="MembershipPagingStateHelper&lt;T, C&gt;"/> instance to the <see cref="IEntityMembership"/> type's <see cref="IEntityMembership.Members"/> property.</param>
		/// <returns>Returns the total amount of records the server contains pertaining to the member records the target has</returns>
		public int TotalNumberOfMemberRecords( IEntityMembership target )
		{
			return TotalNumberOfMemberRecords( target.Members );
		}

		/// <summary>
		/// Counts the total number of member records known by the <see cref="IEntityCollection"/> type.
		/// </summary>
		/// <param name="target">Pass <see cref="IEntityCollection"/> type's collection of members to this instance.</param>
		/// <returns>Returns the total amount of records that the target knows of containing member records the target has</returns>
		public int TotalNumberOfMemberRecords( IEntityCollection target )
		{
			return target.TotalNumberOfRecords;
		}
		#endregion

		#region Nonrecord count methods
		/// <summary>
		/// Both overloads read the count the collection holds, which may cover records not loaded
		/// on the current page.
		/// </summary>
		public int TotalNumberOfNonMemberRecords( IEntityCollection target )
		{
			return target.TotalNumberOfRecords;
		}

		public int TotalNumberOfNonMemberRecords( IEntityMembership target )
		{
			return TotalNumberOfNonMemberRecords( target.NonMembers );
		}
		#endregion

		/// <summary>
		/// Clears only lists that already exist, so a reset does not create empty collections.
		/// </summary>
		public void ResetState()
		{
			if ( m_membersDirtied != null )
				MembersDirtied.EraseAll();
			if ( m_membersRemoved != null )
				MembersRemoved.EraseAll();

			mTotalNumberOfTimesAMemberWasAdded = 0;
			mTotalNumberOfTimesAMemberWasRemoved = 0;
		}
		#endregion
		#region Private helpers
		/// <summary>
		/// Inserting re-adds entries already present so the pending copy replaces the older one.
		/// Only removals that succeed are counted, and an insert alone adds nothing to the count.
		/// </summary>
		private static int SynchronizeCollection( bool aInsertNewMembers, EntityCollection<T, C> aTarget,
												 T aItemsDirtied, T aItemsRemoved )
		{
			int totalNumberOfItemsChanged = 0;

			if ( aTarget == null )
				return totalNumberOfItemsChanged;

			if ( aInsertNewMembers )
			{
				// sync members list
				for ( int i = 0; i < aItemsDirtied.Count; i++ )
				{
					// The existing entry is erased before the add so it does not appear twice.
					if ( aTarget.IndexOf( aItemsDirtied[i] ) != -1 )
						aTarget.Erase( aItemsDirtied[i] ); // take care of replacing old facsimiles

					aTarget.Add( aItemsDirtied[i] );
				}
			}
			else
			{
				// sync non-members list (i.e. let's remove stuff we haven't added yet)
				for ( int i = 0; i < aItemsDirtied.Count; i++ )
					if ( aTarget.Remove( ( aItemsDirtied[i] ).ID ) )
						totalNumberOfItemsChanged++;
			}

			// sync removals list
			for ( int i = 0; i < aItemsRemoved.Count; i++ )
				if ( aTarget.Remove( ( aItemsRemoved[i] ).ID ) )
					totalNumberOfItemsChanged++;

			return totalNumberOfItemsChanged;
		}

		#endregion

		#region IMembershipPagingStateHelper Members

		IEntityCollection IMembershipPagingStateHelper.MembersAdded
		{
			get { return MembersDirtied; }
		}

		IEntityCollection IMembershipPagingStateHelper.MembersRemoved
		{
			get { return MembersRemoved; }
		}

		int IMembershipPagingStateHelper.PageSize
		{
			get { return PageSize; }
			set { PageSize = value; }
		}

		void IMembershipPagingStateHelper.ResetState()
		{
			this.ResetState();
		}

		void IMembershipPagingStateHelper.SynchronizeMemberChangeLists( IEntity anEntity, bool memberWasAdded )
		{
			// If the entity is not a C, the cast gives null and the typed method is called with
			// null.
			this.SynchronizeMemberChangeLists( anEntity as C, memberWasAdded );
		}

		int IMembershipPagingStateHelper.SynchronizeMembersCollection( IEntityCollection target, bool insertNewMembers )
		{
			// A target of a different collection type becomes null, and the sync then returns 0.
			return this.SynchronizeMembersCollection( target as EntityCollection<T, C>, insertNewMembers );
		}

		int IMembershipPagingStateHelper.SynchronizeNonMembersCollection( IEntityCollection target, bool insertNewMembers )
		{
			return this.SynchronizeNonMembersCollection( target as EntityCollection<T, C>, insertNewMembers );
		}

		int IMembershipPagingStateHelper.TotalNumberOfMemberRecords( IEntityMembership target )
		{
			return this.TotalNumberOfMemberRecords( target );
		}

		int IMembershipPagingStateHelper.TotalNumberOfNonMemberRecords( IEntityMembership target )
		{
			return this.TotalNumberOfNonMemberRecords( target );
		}

		int IMembershipPagingStateHelper.TotalNumberOfMemberRecords( IEntityCollection target )
		{
			return this.TotalNumberOfMemberRecords( target );
		}

		int IMembershipPagingStateHelper.TotalNumberOfNonMemberRecords( IEntityCollection target )
		{
			return this.TotalNumberOfNonMemberRecords( target );
		}

		#endregion
	}
}
