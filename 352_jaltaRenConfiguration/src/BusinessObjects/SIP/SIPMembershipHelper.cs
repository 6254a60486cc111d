/*
 * Tracks group membership for a SIP media server owner with a paged Members collection, a
 * NonMembers collection, a list of member ids, and a paging state helper that records added
 * (dirtied) and removed members. AddToGroup and RemoveFromGroup move entities between the two
 * collections and record each move in the paging state. A save runs OnBeforeSave to snapshot
 * Members into mTempMembers. InsertUpdateQueryPostOp then deletes removed relations, inserts added
 * ones and reloads page 1, and OnAfterSave restores the snapshot and rewires list-change handling;
 * SaveFailed instead re-adds the snapshot. Subclasses build the database commands, and the owner
 * must set Parent, DbWrapper and the delegates before use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Csla;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.Configuration.BusinessObjects.SIP
{
    /// <summary>
    /// P is the owning server type, C the collection type and M the member entity. C needs a
    /// parameterless constructor because Members, NonMembers and the save snapshot are created with
    /// new C().
    /// </summary>
    [Serializable]
    public abstract class SIPMembershipHelper<P, C, M>
        where P : SIPMediaServer
        where C : EntityCollection<C, M>, new()
        where M : Entity<M>
    {
        #region Protected instance fields

        /// <summary>
        /// Ids gain entries through AddToGroup, where AddUnique keeps duplicates out, and lose them
        /// through RemoveFromGroup. Callers see the list only through the read-only MemberIds.
        /// </summary>
        [NotUndoable]
        protected readonly List<Guid> mMemberIds = new List<Guid>();

        /// <summary>
        /// Created lazily by the PagingStateHelper property. It holds the dirtied and removed lists
        /// and the last page size.
        /// </summary>
        [NotUndoable]
        protected MembershipPagingStateHelper<C, M> m_PagingStateHelper;

        [NotUndoable]
        protected C m_Members;

        /// <summary>
        /// Not serialized, so after deserialization it is null and the NonMembers getter creates an
        /// empty collection.
        /// </summary>
        [NonSerialized]
        [NotUndoable]
        protected C m_NonMembers;

        /// <summary>
        /// Guards against subscribing OnMembersListChanged twice. Being non-serialized, it starts
        /// false again on a deserialized copy.
        /// </summary>
        [NonSerialized]
        protected bool mListChangedWired;

        /// <summary>
        /// Snapshot of Members taken in OnBeforeSave and consumed by OnAfterSave or SaveFailed. It
        /// is null outside a save.
        /// </summary>
        [NonSerialized]
        [NotUndoable]
        protected C mTempMembers;

        #endregion

        #region Constructors

        protected SIPMembershipHelper()
        {
        }

        #endregion

        #region Public abstract methods

        public abstract void RefreshMemberIds();
        /// <summary>
        /// Called by UpdateMember on an Insert command after AddParams has run, to add the
        /// parameters for one member.
        /// </summary>
        public abstract void SetupAddedMemberCommand(IDbCommand aCommand, M aMember);
        /// <summary>
        /// Called once per removed member on its own Delete command.
        /// </summary>
        public abstract void SetupDeleteItemCommand(IDbCommand aCommand, M aDeletedItem);

        #endregion

        #region Properties

        /// <summary>
        /// Names passed to PropertyHasChanged and OnPropertyChanged; subclasses can override them
        /// to match their own property names.
        /// </summary>
        protected virtual string MembersPropertyName
        {
            get { return "Members"; }
        }

        protected virtual string NonMembersPropertyName
        {
            get { return "NonMembers"; }
        }

        protected virtual string MembersIdsPropertyName
        {
            get { return "MemberIds"; }
        }

        [Browsable(false)]
        public MembershipPagingStateHelper<C, M> PagingStateHelper
        {
            get { return m_PagingStateHelper ?? (m_PagingStateHelper = new MembershipPagingStateHelper<C, M>()); }
            set { m_PagingStateHelper = value; }
        }

        [Browsable(false)]
        public virtual C Members
        {
            // The first read creates the collection and subscribes the list-changed handler, so
            // even a read has a side effect.
            get
            {
                if (m_Members == null)
                {
                    m_Members = new C();
                    WireListChangedEvent();
                }

                return m_Members;
            }
        }

        [Browsable(false)]
        public IList<M> SortedMembers
        {
            get
            {
                // Sorts a copy of Members when it has any items and otherwise a copy of the
                // dirtied members, so Members itself is never reordered.
                List<M> returnList = new List<M>(((((Members as IEnumerable<M>).Any())
                                              ? Members
                                              : PagingStateHelper.MembersDirtied) as IEnumerable<M>));
                returnList.Sort();
                return returnList;
            }
        }

        [Browsable(false)]
        public virtual C NonMembers
        {
            get { return m_NonMembers ?? (m_NonMembers = new C()); }
        }

        public IList<Guid> MemberIds
        {
            // The read-only wrapper blocks callers from modifying the list but still reflects
            // later adds and removes.
            get { return mMemberIds.AsReadOnly(); }
        }

        public C MembersChanged
        {
            get { return PagingStateHelper.MembersDirtied; }
        }

        public C MembersDeleted
        {
            get { return PagingStateHelper.MembersRemoved; }
        }

        public delegate void VoidStringDelegate(string value);

        public delegate void VoidDbCommandDelegate(IDbCommand value);

        /// <summary>
        /// PropertyHasChanged, OnPropertyChanged, AddParams, Parent and DbWrapper are used without
        /// null checks, so they must be assigned before the methods that call them.
        /// </summary>
        [Browsable(false)]
        public VoidStringDelegate PropertyHasChanged { get; set; }

        [Browsable(false)]
        public VoidStringDelegate OnPropertyChanged { get; set; }

        [Browsable(false)]
        public VoidDbCommandDelegate AddParams { get; set; }

        [Browsable(false)]
        public P Parent { get; set; }

        [Browsable(false)]
        public IDbWrapper DbWrapper { get; set; }

        #endregion

        #region Public methods

        public int GetTotalNumberOfMemberRecords()
        {
            return PagingStateHelper.TotalNumberOfMemberRecords(Members);
        }

        public int GetTotalNumberOfNonMemberRecords()
        {
            return PagingStateHelper.TotalNumberOfNonMemberRecords(NonMembers);
        }

        public void MarkMemberDirty(IEntity dirtyMember)
        {
            // The cast throws InvalidCastException when the entity is not an M.
            MarkMemberDirty((M)dirtyMember);
        }

        public void MarkMemberDirty(M dirtyMember)
        {
            MarkMemberDirty(new IEntity[] { dirtyMember });
        }

        public void MarkMemberDirty(IEntity[] dirtyMembers)
        {
            // Where is evaluated lazily, so Contains sees each earlier Add. For the array [a, a]
            // with a not yet dirtied, the first a is added and the second is skipped.
            // OnPropertyChanged fires once per newly added member.
            foreach (IEntity dirtyMember in dirtyMembers.Where(entity => !PagingStateHelper.MembersDirtied.Contains(entity.ID)))
            {
                PagingStateHelper.MembersDirtied.Add(dirtyMember);
                OnPropertyChanged(MembersPropertyName);
            }
        }

        public Type GetMemberType()
        {
            return typeof(M);
        }

        public void UpdateMember(IDbConnection connection, M member)
        {
            // AddParams adds the owner's parameters before SetupAddedMemberCommand adds the
            // member's. The change notification is sent only after the insert succeeds.
            using (IDbCommand command = DbWrapper.CommandFrom(connection, GetMemberType(), CommandTypes.Insert))
            {
                AddParams(command);

                SetupAddedMemberCommand(command, member);

                command.ExecuteNonQuery();

                Enterprise.NotifyEntityChanged(Helper.CreateChangeData(member));
            }
        }

        public void DeleteGroupRelations(IDbConnection connection)
        {
            // Each removed member gets its own Delete command on the shared connection, followed
            // by a delete notification.
            foreach (IEntity deleted in PagingStateHelper.MembersRemoved)
            {
                M deletedItem = (M)deleted;

                using (IDbCommand command = DbWrapper.CommandFrom(connection, GetMemberType(), CommandTypes.Delete))
                {
                    SetupDeleteItemCommand(command, deletedItem);

                    command.ExecuteNonQuery();

                    Enterprise.NotifyEntityChanged(deletedItem, EntityDataChangeType.Delete);
                }
            }
        }

        public void UpdateAddedMembers(IDbConnection connection)
        {
            // Every dirtied member is written through UpdateMember, one Insert command each.
            foreach (IEntity dirty in PagingStateHelper.MembersDirtied)
            {
                M dirtyMember = (M)dirty;

                UpdateMember(connection, dirtyMember);
            }
        }

        public void OnMembersListChanged(object sender, ListChangedEventArgs args)
        {
            // Only ItemChanged, an edit to an existing item, is forwarded. Adds and removes are
            // reported by AddToGroup and RemoveFromGroup themselves. The Members name is raised
            // first, then the edited property's name when a descriptor is present.
            if (args.ListChangedType == ListChangedType.ItemChanged)

            {
                PropertyHasChanged(MembersPropertyName);

                if (args.PropertyDescriptor != null)
                {
                    PropertyHasChanged(args.PropertyDescriptor.Name);
                }
            }
        }

        public void WireListChangedEvent()
        {
            // The Members getter calls this on first creation; by then m_Members is set, so the
            // nested getter call returns it without recursing.
            if (!mListChangedWired && Members != null)
            {
                Members.ListChanged += OnMembersListChanged;
                mListChangedWired = true;
            }
        }

        public void UnwireListChangedEvent()
        {
            if (Members != null)
            {
                Members.ListChanged -= OnMembersListChanged;
                mListChangedWired = false;
            }
        }

        /// <summary>
        /// ResetState must follow both loops because they read the dirtied and removed lists. The
        /// reload then fetches page 1 with the stored page size.
        /// </summary>
        public void InsertUpdateQueryPostOp(IDbConnection connection)
        {
            DeleteGroupRelations(connection);

            UpdateAddedMembers(connection);

            PagingStateHelper.ResetState();

            LoadMembers(1, PagingStateHelper.PageSize);
        }

        public void SaveFailed()
        {
            // Restores the snapshot into Members after a failed save. Nothing happens if
            // OnBeforeSave never ran.
            if (mTempMembers != null)
            {
                foreach (IEntity current in mTempMembers)
                {
                    M valueToAdd = (M)current;

                    Members.Add(valueToAdd);
                }
            }
        }

        public bool IsDirty
        {
            get
            {
                // Dirty when any added members are pending or the Members collection itself
                // reports changes.
                return PagingStateHelper.MembersDirtied.IsDirty
                    || Members.IsDirty;
            }
        }

        /// <summary>
        /// Records the non-member total before saving. It then switches off list events and unhooks
        /// the handler so edits made during the save do not propagate, and copies Members into a
        /// snapshot that also raises no events.
        /// </summary>
        public void OnBeforeSave()
        {
            NonMembers.TotalNumberOfRecords = PagingStateHelper.TotalNumberOfNonMemberRecords(NonMembers);
            Members.RaiseListChangedEvents = false;
            UnwireListChangedEvent();
            mTempMembers = new C { RaiseListChangedEvents = false };

            foreach (IEntity current in Members)
            {
                M valueToAdd = (M)current;

                mTempMembers.Add(valueToAdd);
            }
        }

        /// <summary>
        /// Child property-change events are suppressed while the collections are marked old, then
        /// switched back on.
        /// </summary>
        public void MarkOld()
        {
            PagingStateHelper.ResetState();

            if (Members != null)
            {
                Members.RaisePropertyChangedEventOnChildren = false;
                Members.MarkOld();
                Members.RaisePropertyChangedEventOnChildren = true;
            }

            if (NonMembers != null)
            {
                NonMembers.RaisePropertyChangedEventOnChildren = false;
                NonMembers.MarkOld();
                NonMembers.RaisePropertyChangedEventOnChildren = true;
            }
        }

        /// <summary>
        /// Requires a prior OnBeforeSave, since mTempMembers is used without a null check. Paging
        /// state is reset only if the saved owner is no longer dirty. Snapshot members are marked
        /// old and added with AddUnique, so members already reloaded by InsertUpdateQueryPostOp are
        /// not duplicated.
        /// </summary>
        public void OnAfterSave(P updatedItem)
        {
            if (!updatedItem.IsDirty)
            {
                PagingStateHelper.ResetState();
            }

            foreach (IEntity r in mTempMembers)
            {
                M item = (M)r;

                item.MarkOld();

                Members.AddUnique(item);
            }

            foreach (IEntity r in NonMembers)
            {
                M item = (M)r;

                m_NonMembers.AddUnique(item);
            }

            Members.TotalNumberOfRecords = Members.TotalNumberOfRecords;
            NonMembers.TotalNumberOfRecords = NonMembers.TotalNumberOfRecords;

            // The snapshot is emptied and dropped before events are re-enabled and the handler is
            // rewired.
            mTempMembers.EraseAll();
            mTempMembers = null;
            Members.RaiseListChangedEvents = true;

            WireListChangedEvent();
        }

        public virtual C LoadMembers()
        {
            // Passes -1 as both page index and page size to Load and stores -1 as the page size.
            return LoadMembers(-1, -1);
        }

        public virtual C LoadMembers(int aPageIndex, int aPageSize)
        {
            PagingStateHelper.PageSize = aPageSize;

            // The second argument is true only when page 1 was requested. Later pages fetched by
            // the loop keep that same flag.
            PagingStateHelper.SynchronizeMembersCollection(Members.Load(aPageIndex, aPageSize), aPageIndex == 1);

            int pageIndex = aPageIndex;

            // Loads further pages while the page is empty, or while every loaded item is a dirtied
            // member and the page is short. Records must exist and more pages must remain.
            // Example: page size 10, 3 loaded items and 3 dirtied members, so page 2 is loaded.
            while ((Members.Count == 0
                || PagingStateHelper.MembersDirtied.Count > 0
                && Members.Count < aPageSize
                && PagingStateHelper.MembersDirtied.Count == Members.Count)
                && PagingStateHelper.TotalNumberOfMemberRecords(Members) > 0
                && Members.HasMorePages)
            {
                pageIndex += 1;

                PagingStateHelper.SynchronizeMembersCollection(Members.Load(pageIndex, aPageSize), aPageIndex == 1);
            }

            return Members;
        }

        public virtual C LoadNonMembers(int aPageIndex, int aPageSize)
        {
            PagingStateHelper.PageSize = aPageSize;

            // Mirrors LoadMembers for NonMembers, using the removed-member list in place of the
            // dirtied list.
            PagingStateHelper.SynchronizeNonMembersCollection(NonMembers.Load(aPageIndex, aPageSize), aPageIndex == 1);

            int pageIndex = aPageIndex;

            while ((NonMembers.Count == 0
                || PagingStateHelper.MembersRemoved.Count > 0
                && NonMembers.Count < aPageSize
                && PagingStateHelper.MembersRemoved.Count == NonMembers.Count)
                && PagingStateHelper.TotalNumberOfNonMemberRecords(NonMembers) > 0
                && NonMembers.HasMorePages)
            {
                pageIndex += 1;

                PagingStateHelper.SynchronizeNonMembersCollection(NonMembers.Load(pageIndex, aPageSize), aPageIndex == 1);
            }

            return NonMembers;
        }

        /// <summary>
        /// List events stay off for the whole batch. The finally block restores them even if a cast
        /// throws. Each entity is added to Members, flagged as a new group member, given Members as
        /// its parent and erased from NonMembers, the owner is marked dirty, and the paging state
        /// records it as added.
        /// </summary>
        public virtual void AddToGroup(IEntity[] nonMembers)
        {
            bool didChangeMemberIDs = false;

            try
            {
                Members.RaiseListChangedEvents = false;
                NonMembers.RaiseListChangedEvents = false;

                foreach (IEntity current in nonMembers)
                {
                    M valueToAdd = (M)current;

                    Members.Add(valueToAdd);

                    didChangeMemberIDs |= mMemberIds.AddUnique(valueToAdd.ID);

                    valueToAdd.MarkAsNewGroupMember();
                    valueToAdd.Parent = Members;
                    Parent.MarkDirty();
                    NonMembers.Erase(valueToAdd);

                    PagingStateHelper.SynchronizeMemberChangeLists(valueToAdd, true);
                }
            }
            finally
            {
                Members.RaiseListChangedEvents = true;
                NonMembers.RaiseListChangedEvents = true;

                // Notifications are raised only when at least one id was new to mMemberIds.
                if (didChangeMemberIDs)
                {
                    PropertyHasChanged(MembersPropertyName);
                    PropertyHasChanged(NonMembersPropertyName);
                    PropertyHasChanged(MembersIdsPropertyName);
                }
            }
        }

        /// <summary>
        /// Mirrors AddToGroup. Each entity leaves Members, is flagged and marked dirty, joins
        /// NonMembers and is recorded as removed. didChangeMemberIDs becomes true when any id was
        /// present in mMemberIds.
        /// </summary>
        public virtual void RemoveFromGroup(IEntity[] members)
        {
            bool didChangeMemberIDs = false;

            try
            {
                Members.RaiseListChangedEvents = false;
                NonMembers.RaiseListChangedEvents = false;

                foreach (IEntity current in members)
                {
                    M valueToRemove = (M)current;

                    Members.Erase(valueToRemove);
                    didChangeMemberIDs |= mMemberIds.Remove(valueToRemove.ID);

                    valueToRemove.MarkAsNewGroupMember();
                    valueToRemove.MarkDirty();
                    Parent.MarkDirty();
                    NonMembers.Add(valueToRemove);

                    PagingStateHelper.SynchronizeMemberChangeLists(valueToRemove, false);
                }
            }
            finally
            {
                Members.RaiseListChangedEvents = true;
                NonMembers.RaiseListChangedEvents = true;

                if (didChangeMemberIDs)
                {
                    PropertyHasChanged(MembersPropertyName);
                    PropertyHasChanged(NonMembersPropertyName);
                    PropertyHasChanged(MembersIdsPropertyName);
                }
            }
        }

        #endregion

    }
}
