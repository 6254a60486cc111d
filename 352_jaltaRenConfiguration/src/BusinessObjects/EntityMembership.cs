/*
 * Models a group entity whose members are child entities of type C, held in collections of type G
 * and saved through a separate membership table. The Members and NonMembers collections hold the
 * pages loaded so far. The paging helper keeps MembersDirtied (added) and MembersRemoved lists
 * that survive paging, and mMemberIds holds the raw child ids read from the membership table.
 * AddToGroup and RemoveFromGroup move entities between the two collections, record the change with
 * the helper and update the ids. On save, InsertUpdateQueryPostOp deletes removed relations,
 * inserts dirtied ones and reloads a page. OnBeforeSave parks the members in mTempMembers, and
 * OnAfterSave, which reads that collection, restores them so bound UI keeps the same collection
 * objects.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Csla;
using Csla.Serialization;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Security;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.ContactCenterManagement;
using Helper = jaltaRen.Configuration.BusinessObjects.Util.Helper;

#endregion

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// T is the concrete subclass itself, so static helpers such as GetByID can return it typed. C
    /// is the member entity type, and G is its collection, whose parameterless constructor lets the
    /// lazy getters below create empty collections on demand.
    /// </summary>
    [Serializable]
    public abstract class EntityMembership<T, C, G> : Entity<T>, IEntityMembership
        where T : EntityMembership<T, C, G>, IEntityMembership
        where C : Entity<C>, IEntity
        where G : EntityCollection<G, C>, IEntityCollection, new()
    {
        /// <summary>
        /// These names are passed to PropertyHasChanged so that bindings refresh; the third matches
        /// the MemberIds property.
        /// </summary>
        internal const string MembersPropertyName = "Members";
        internal const string NonMembersPropertyName = "NonMembers";
        internal const string MembersIdsPropertyName = "MemberIds";

        #region Instance Variables

        /// <summary>
        /// Filled by DeleteGroupRelations and cleared in OnAfterSave; because it is not serialized
        /// it comes back null after a DataPortal round trip, and the MembersDeleted getter
        /// recreates it.
        /// </summary>
        [NonSerialized]
        [NotUndoable]
        private G mMembersDeleted;
        /// <summary>
        /// Filled by UpdateMember with each inserted member and cleared in OnAfterSave; not
        /// serialized, so it is rebuilt lazily like mMembersDeleted.
        /// </summary>
        [NonSerialized]
        [NotUndoable]
        private G mMembersChanged;
        /// <summary>
        /// Holds the members between OnBeforeSave and either OnAfterSave or a failed Save, which
        /// both copy them back into Members.
        /// </summary>
        [NonSerialized]
        [NotUndoable]
        private G mTempMembers;
        /// <summary>
        /// The only member collection that is serialized with the object; NotUndoable keeps it out
        /// of CSLA undo snapshots.
        /// </summary>
        [NotUndoable]
        private G mMembers;
        [NonSerialized]
        [NotUndoable]
        private G mNonMembers;

        /// <summary>
        /// Guards against attaching OnMembersListChanged twice; it is not serialized, so it reads
        /// false after deserialization, which OnDeserialized relies on to attach the handler again.
        /// </summary>
        [NonSerialized]
        private bool mListChangedWired;

        /// <summary>
        /// Serialized with the object, so the pending added and removed members survive a
        /// DataPortal trip and paging between loads.
        /// </summary>
        [NotUndoable]
        private MembershipPagingStateHelper<G, C> mPagingStateHelper;
        /// <summary>
        /// Child ids from the membership table; for queue and security-list members it holds the
        /// referenced id rather than the member entity's own ID. It is changed in place and exposed
        /// only through the read-only MemberIds wrapper.
        /// </summary>
        private readonly List<Guid> mMemberIds = new List<Guid>();

        #endregion

        #region Properties

        /// <summary>
        /// Used by RefreshMemberIds: rows of this table whose ParentIdField equals this entity's ID
        /// are read, and their ChildIdField values become mMemberIds.
        /// </summary>
        protected abstract string MembersTableName { get; }
        protected abstract string ChildIdField { get; }
        protected abstract string ParentIdField { get; }

        #endregion

        #region Operations

        /// <summary>
        /// Fetch the Entity by its ID
        /// </summary>
        /// <param name="id"></param>
        public static T GetByID(Guid id)
        {
            // Memberships are not requested here, so the -1 page size is never used for loading.
            return GetByID(id, false, -1);
        }

        /// <summary>
        /// Fetch the Entity by its ID
        /// </summary>
        /// <param name="id"></param>
        /// <param name="includeMemberships"></param>
        /// <param name="membershipPageSize"></param>
        public static T GetByID(Guid id, bool includeMemberships, int membershipPageSize)
        {
            EntityMembershipCriteria criteria = new EntityMembershipCriteria(id, includeMemberships, membershipPageSize);
            // AdditionalFetches reads this criteria object during the fetch. The result is handed
            // back only when the fetch found a row and produced a non-empty ID; otherwise the
            // caller gets null.
            T entity = DataPortal.Fetch<T>(criteria);
            // can't fetch anything without an ID 
            return (!entity.mFetchWithNoResults && entity.ID != Guid.Empty) ? entity : null;

        }

        /// <summary>
        /// Serializable because it travels through the DataPortal with the fetch request.
        /// </summary>
        [Serializable]
        protected class EntityMembershipCriteria : EntityCriteria
        {
            /// <summary>
            /// For reflection
            /// </summary>
            internal EntityMembershipCriteria() { }

            /// <summary>
            /// Leaves IncludeMemberships false, so a fetch with this criteria loads no member
            /// pages.
            /// </summary>
            internal EntityMembershipCriteria(Guid id) : base(id) { }

            /// <summary>
            /// Overloaded constructor
            /// </summary>
            /// <param name="id"></param>
            internal EntityMembershipCriteria(Guid id, bool includememberships, int membershipPageSize)
                : base(id)
            {
                IncludeMemberships = includememberships;
                MembershipsPageSize = membershipPageSize;
            }

            /// <summary>
            /// Does the result set include group memberships
            /// </summary>
            public bool IncludeMemberships { get; set; }

            /// <summary>
            /// No constructor sets this, so criteria built by GetByID carry 0, which
            /// AdditionalFetches passes to LoadMembers and LoadNonMembers as the page index.
            /// </summary>
            public int MembershipsPageIndex { get; set; }
            public int MembershipsPageSize { get; set; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Overloaded constructor for use by system
        /// </summary>
        protected EntityMembership()
            : base()
        {
        }


        /// <summary>
        /// Overloaded constructor for use by system
        /// </summary>
        /// <param name="id"></param>
        protected EntityMembership(Guid id)
            : base(id)
        {
        }

        protected EntityMembership(IQueryResult result, bool isChild)
            : base(result, isChild)
        {
        }

        #endregion

        #region Operations

        /// <summary>
        /// HasFkSiteProperty compares mapped field names against this; subclasses can name a
        /// different site column.
        /// </summary>
        protected virtual string SiteRefIdPropertyFieldName { get { return Entity<T>.SiteRefIdPropertyFieldName; } }

        #endregion

        #region IEntityMembership Implementation

        /// <summary>
        /// Each explicit interface member casts the IEntity to C, so passing an entity of another
        /// type throws InvalidCastException.
        /// </summary>
        void IEntityMembership.AddToGroup(IEntity nonMember)
        {
            AddToGroup((C)nonMember);
        }

        void IEntityMembership.MarkMemberDirty(IEntity dirtyMember)
        {
            MarkMemberDirty((C)dirtyMember);
        }


        IEntityCollection IEntityMembership.Members
        {
            get { return Members; }
        }

        IEntityCollection IEntityMembership.NonMembers
        {
            get { return NonMembers; }
        }

        void IEntityMembership.RemoveFromGroup(IEntity member)
        {
            RemoveFromGroup((C)member);
        }

        /// <summary>
        /// Members added since the last save are the helper's MembersDirtied list.
        /// </summary>
        IEntityCollection IEntityMembership.MembersAdded
        {
            get { return PagingStateHelper.MembersDirtied; }
        }

        IEntityCollection IEntityMembership.MembersRemoved
        {
            get { return PagingStateHelper.MembersRemoved; }
        }

        IMembershipPagingStateHelper IEntityMembership.PagingStateHelper { get { return PagingStateHelper; } }

        #endregion

        #region Methods

        /// <summary>
        /// Clears filtering and sorting, loads members with -1 page settings and queues every
        /// loaded member for rewrite on the next save. List events are muted during the bulk work,
        /// and the finally block restores them and raises one Members change even if loading
        /// throws.
        /// </summary>
        public void MarkAllMembersDirty()
        {
            Members.RaiseListChangedEvents = false;
            try
            {
                Members.ClearOrderBy().ClearWhere();
                LoadMembers();
                MarkMemberDirty(Members.ToArray());
            }
            finally
            {
                Members.RaiseListChangedEvents = true;
                PropertyHasChanged(MembersPropertyName);
            }
        }

        /// <summary>
        /// For each previously removed member, the matching non-member is found by the referenced
        /// id (MemberRefId for QueueMember) and given the removed entity's ID, so re-adding it
        /// reuses that identity. The non-members are then copied into a list before AddToGroup
        /// runs.
        /// </summary>
        public void AddAllToGroup()
        {
            Members.RaiseListChangedEvents = false;
            NonMembers.RaiseListChangedEvents = false;
            try
            {
                NonMembers.ClearOrderBy().ClearWhere();
                LoadNonMembers();
                foreach (var entity in PagingStateHelper.MembersRemoved)
                {
                    var newGuid = entity.ID;
                    if (entity is QueueMember)
                    {
                        newGuid = (entity as QueueMember).MemberRefId;
                    }
                    NonMembers[newGuid].SetId(entity.ID);
                }
                // A copy is needed because AddToGroup erases each entity from NonMembers, which
                // would change the collection while it was being enumerated.
                List<IEntity> nonMembers = new List<IEntity>();
                nonMembers.AddAll(NonMembers);
                AddToGroup(nonMembers.ToArray());
            }
            finally
            {
                Members.RaiseListChangedEvents = true;
                NonMembers.RaiseListChangedEvents = true;
            }
        }

        /// <summary>
        /// Loads members with filters cleared and removes them all. They are copied first because
        /// RemoveFromGroup erases from Members during the loop.
        /// </summary>
        public void RemoveAllFromGroup()
        {
            Members.RaiseListChangedEvents = false;
            NonMembers.RaiseListChangedEvents = false;
            try
            {
                Members.ClearOrderBy().ClearWhere();
                LoadMembers();
                List<IEntity> members = new List<IEntity>();
                members.AddAll(Members);
                RemoveFromGroup(members.ToArray());
            }
            finally
            {
                Members.RaiseListChangedEvents = true;
                NonMembers.RaiseListChangedEvents = true;
            }
        }

        /// <summary>
        /// Overridden only to attach the FKSite column mapping; the value itself is handled by the
        /// base property.
        /// </summary>
        [PropertyMetadata("FKSite")]
        public override Guid SiteRefId
        {
            get
            {
                return base.SiteRefId;
            }
            set
            {
                base.SiteRefId = value;
            }
        }

        [Browsable(false)]
        public override bool IsValid
        {
            get
            {
                // Added members that are not on a loaded page still count toward validity through
                // MembersDirtied.
                return base.IsValid && Members.IsValid && PagingStateHelper.MembersDirtied.IsValid;
            }
        }

        [Browsable(false)]
        public override bool IsDirty
        {
            get
            {
                // Uses the same lock as LoadMembers, so dirtiness is not read while a page is
                // being merged in. Any pending removal alone makes the object dirty.
                lock (Members)
                {
                    return base.IsDirty || PagingStateHelper.MembersDirtied.IsDirty || PagingStateHelper.MembersRemoved.Any() || Members.IsDirty;
                }

            }
        }

        public G MembersChanged
        {
            get { return mMembersChanged ?? (mMembersChanged = new G()); }
        }

        public G MembersDeleted
        {
            get { return mMembersDeleted ?? (mMembersDeleted = new G()); }
        }

        [Browsable(false)]
        public G Members
        {
            get
            {
                // mMembers is assigned before WireListChangedEvent reads Members, so the getter
                // does not recurse.
                if (mMembers == null)
                {
                    mMembers = new G();
                    WireListChangedEvent();
                }

                return mMembers;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public IList<C> SortedMembers
        {
            get
            {
                // Falls back to the added-members list when no page is loaded. It returns a new
                // list, so sorting leaves the collection's order alone, and it uses C's default
                // comparison.
                var list = new List<C>(Members.Any() ? Members : PagingStateHelper.MembersDirtied);
                list.Sort();
                return list;

            }
        }

        [Browsable(false)]
        public G NonMembers
        {
            // The setter lets callers replace the non-member collection; mNonMembers is not
            // serialized, so it is empty again after a DataPortal trip.
            get { return mNonMembers ?? (mNonMembers = new G()); }
            set { mNonMembers = value; }
        }

        public MembershipPagingStateHelper<G, C> PagingStateHelper
        {
            get { return mPagingStateHelper ?? (mPagingStateHelper = new MembershipPagingStateHelper<G, C>()); }
        }

        public IList<Guid> MemberIds
        {
            get
            {
                // A live read-only view: later adds and removes show through it, but callers
                // cannot change the list.
                return mMemberIds.AsReadOnly();
            }
        }

        /// <summary>
        /// Mark a given member as dirty
        /// </summary>
        /// <param name="dirtyMember"></param>
        public void MarkMemberDirty(C dirtyMember)
        {
            MarkMemberDirty(new IEntity[] { dirtyMember });
        }

        /// <summary>
        /// Mark the given members as dirty
        /// </summary>
        /// <param name="dirtyMembers"></param>
        public void MarkMemberDirty(IEntity[] dirtyMembers)
        {
            // An entity whose ID is already in MembersDirtied is skipped, so marking a member
            // twice queues it once. A change notification is raised for each entity actually
            // added, and an element that is not a C throws during the cast.
            foreach (C entity in dirtyMembers.Cast<C>().Where(entity => !PagingStateHelper.MembersDirtied.Contains(entity.ID)))
            {
                PagingStateHelper.MembersDirtied.Add(entity);
                OnPropertyChanged(MembersPropertyName);
            }
        }

        /// <summary>
        /// Add the given nonMembers all to the current group (make members)
        /// </summary>
        /// <param name="nonMembers"></param>
        public virtual void AddToGroup(IEntity[] nonMembers)
        {
            bool arePropertiesChanged = false;
            try
            {
                Members.RaiseListChangedEvents = false;
                NonMembers.RaiseListChangedEvents = false;
                foreach (C member in nonMembers.Cast<C>())
                {
                    // Records the move with the paging helper so the addition persists across page
                    // loads and is written by UpdateAddedMembers on save.
                    PagingStateHelper.SynchronizeMemberChangeLists(member, true);
                    //
                    // If we are dealing with an AgentGroupMember
                    // we need to maintain the FKAgent information
                    if (member is AgentGroupMember)
                    {
                        (member as AgentGroupMember).AgentRefID = member.ID;
                    }

                    // The id recorded in mMemberIds is normally the entity's own ID. For
                    // QueueMember it is the referenced MemberRefId, and the queue reference is
                    // pointed at this group.
                    var memberID = member.ID;
                    //
                    // If we are dealing with a Queue Member
                    // we need to maintain the FKAgent and FKQueue information
                    if (member is QueueMember)
                    {
                        memberID = (member as QueueMember).MemberRefId;
                        (member as QueueMember).QueueRefId = this.ID;
                    }

                    this.Members.Add(member);

                    // Whatever AddUnique returns is OR-ed into the flag, so one newly recorded id
                    // is enough for all three notifications after the loop. If every id was
                    // already present, the entities still move and the object is marked dirty, but
                    // nothing is raised.
                    arePropertiesChanged |= mMemberIds.AddUnique(memberID);

                    member.MarkAsNewGroupMember();
                    // Links the member to this group's collection as its parent.
                    member.Parent = this.Members;
                    this.MarkDirty();
                    NonMembers.Erase(member);
                }
            }
            finally
            {
                // The finally block restores list events even when a cast or helper call throws
                // partway through the batch.
                Members.RaiseListChangedEvents = true;
                NonMembers.RaiseListChangedEvents = true;

                if (arePropertiesChanged)
                {
                    PropertyHasChanged(MembersPropertyName);
                    PropertyHasChanged(NonMembersPropertyName);
                    PropertyHasChanged(MembersIdsPropertyName);
                }
            }
        }

        /// <summary>
        /// Add the given member ids all to the current group (make members)
        /// </summary>
        /// <param name="memberIds"></param>
        public void AddToGroup(IEnumerable<Guid> memberIds)
        {
            bool memberIdsUpdated = false;
            try
            {
                // AddUnique sits to the left of ||, so it runs for every id. For ids {a, b} where
                // only a is new, the flag goes false, true, true, and b is still tried; a
                // duplicate id in the input simply adds nothing the second time. Only mMemberIds
                // changes, not Members or NonMembers.
                memberIdsUpdated = memberIds.Aggregate(false, (current, memberId) => mMemberIds.AddUnique(memberId) || current);
            }
            finally
            {
                if (memberIdsUpdated)
                {
                    MarkDirty();
                    PropertyHasChanged(MembersIdsPropertyName);
                }
            }
        }

        public void AddToGroup(Guid memberId)
        {
            AddToGroup(new[] { memberId });
        }

        public void RemoveFromGroup(IEnumerable<Guid> memberIds)
        {
            bool memberIDsUpdated = false;
            try
            {
                // Same pattern as above: Remove runs for each id before the OR, and List.Remove
                // deletes only the first matching entry.
                memberIDsUpdated = memberIds.Aggregate(false, (current, memberId) => mMemberIds.Remove(memberId) || current);
            }
            finally
            {
                if (memberIDsUpdated)
                {
                    MarkDirty();
                    PropertyHasChanged(MembersIdsPropertyName);
                }
            }
        }

        public void RemoveFromGroup(Guid memberId)
        {
            RemoveFromGroup(new[] { memberId });
        }

        /// <summary>
        /// Add the given nonMember to the current group (make member)
        /// </summary>
        /// <param name="nonMember"></param>
        public void AddToGroup(C nonMember)
        {
            AddToGroup(new IEntity[] { nonMember });
        }

        /// <summary>
        /// Remove the given members all from the current group (make non member)
        /// </summary>
        /// <param name="members"></param>
        public virtual void RemoveFromGroup(IEntity[] members)
        {
            bool arePropertiesChanged = false;

            try
            {
                Members.RaiseListChangedEvents = false;
                NonMembers.RaiseListChangedEvents = false;
                foreach (C member in members.Cast<C>())
                {
                    // Records the removal with the paging helper so DeleteGroupRelations deletes
                    // the relation row on save.
                    PagingStateHelper.SynchronizeMemberChangeLists(member, false);

                    Guid memberId = member.ID;

                    //
                    // If we are dealing with a Queue Member
                    // we need to maintain the FKAgent and FKQueue information
                    var queueMember = member as QueueMember;
                    if (queueMember != null)
                    {
                        // The recorded id for a queue member is its referenced id, and the queue
                        // reference is cleared because the member no longer belongs to this group.
                        memberId = queueMember.MemberRefId;
                        queueMember.QueueRefId = Guid.Empty;
                    }

                    var securityListMember = member as SecurityListMember;
                    if (securityListMember != null)
                    {
                        // Security list members are tracked in mMemberIds by their
                        // ListMemberRefId.
                        memberId = securityListMember.ListMemberRefId;
                    }


                    this.Members.Erase(member);

                    // Remove is evaluated first, so it runs for every member, and notifications
                    // follow only if at least one id was actually in the list.
                    arePropertiesChanged = this.mMemberIds.Remove(memberId) || arePropertiesChanged;
                    this.MarkDirty();
                    NonMembers.Add(member);

                }
            }
            finally
            {
                Members.RaiseListChangedEvents = true;
                NonMembers.RaiseListChangedEvents = true;

                if (arePropertiesChanged)
                {
                    PropertyHasChanged(NonMembersPropertyName);
                    PropertyHasChanged(MembersPropertyName);
                    PropertyHasChanged(MembersIdsPropertyName);
                }
            }
        }

        /// <summary>
        /// Remove the given member from the current group (make non member)
        /// </summary>
        /// <param name="member"></param>
        public void RemoveFromGroup(C member)
        {
            RemoveFromGroup(new IEntity[] { member });
        }

        #endregion

        #region Methods - load members

        public void LoadMembers()
        {
            // Passes -1 for page index and page size. In the loop below, Members.Count < -1 is
            // never true, so extra pages are fetched only while Members is empty.
            LoadMembers(-1, -1);
        }

        public void LoadNonMembers()
        {
            LoadNonMembers(-1, -1);
        }

        /// <summary>
        /// Loads **ONLY** the members of this collection as detail records
        /// Wired for paging
        /// </summary>
        /// <param name="pageIndex">Page Index</param>
        /// <param name="pageSize">Page Size</param>
        public virtual void LoadMembers(int pageIndex, int pageSize)
        {
            lock (Members)
            {
                // The page size is kept on the helper so that InsertUpdateQueryPostOp can reload
                // the first page with the same size after saving.
                PagingStateHelper.PageSize = pageSize;
                // The second argument is true only when the caller asked for page 1, and the loop
                // passes that same flag for every later page it checks.
                PagingStateHelper.SynchronizeMembersCollection(Members.Load(pageIndex, pageSize),
                    pageIndex == 1);

                // since the MembersDirtied collection actually makes them the parent of these 
                // members, then we want to include them when looking for more members to load
                var pageOfMembersChecked = pageIndex;
                // Further pages are fetched while nothing is loaded, or while the page is short of
                // pageSize and holds exactly as many items as MembersDirtied. The total must also
                // be above zero and more pages must exist. Example: pageSize 10, page 1 empty,
                // total 25, HasMorePages true, so page 2 is loaded.
                while ((!Members.Any() || (PagingStateHelper.MembersDirtied.Any() &&
                                           Members.Count < pageSize && PagingStateHelper.MembersDirtied.Count == Members.Count))
                    && PagingStateHelper.TotalNumberOfMemberRecords(this) > 0 &&
                    Members.HasMorePages)
                {
                    pageOfMembersChecked++;
                    PagingStateHelper.SynchronizeMembersCollection(Members.Load(pageOfMembersChecked, pageSize),
                        pageIndex == 1);
                }
            }
        }

        /// <summary>
        /// Loads **ONLY** the non-members of this collection as detail records
        /// </summary>
        public virtual void LoadNonMembers(int pageIndex, int pageSize)
        {
            // The first page goes through LoadOnePage with the removed members passed in; later
            // pages are merged through the helper's synchronize method.
            PagingStateHelper.PageSize = pageSize;
            NonMembers.LoadOnePage(pageIndex, pageSize, PagingStateHelper.MembersRemoved);

            var pageOfNonMembersChecked = pageIndex;
            // Uses the same stopping rule as LoadMembers, measured against MembersRemoved instead
            // of MembersDirtied.
            while ((!NonMembers.Any() || (PagingStateHelper.MembersRemoved.Any() &&
                                          NonMembers.Count < pageSize && PagingStateHelper.MembersRemoved.Count == NonMembers.Count))
                && PagingStateHelper.TotalNumberOfNonMemberRecords(this) > 0 &&
                NonMembers.HasMorePages)
            {
                pageOfNonMembersChecked++;
                PagingStateHelper.SynchronizeNonMembersCollection(NonMembers.Load(pageOfNonMembersChecked, pageSize), pageIndex == 1);
            }
        }


        public int GetTotalNumberOfMemberRecords()
        {
            // Delegates to the helper with this entity, while OnBeforeSave passes the NonMembers
            // collection to the same helper.
            return PagingStateHelper.TotalNumberOfMemberRecords(this);
        }

        public int GetTotalNumberOfNonMemberRecords()
        {
            return PagingStateHelper.TotalNumberOfNonMemberRecords(this);
        }


        #endregion

        #region Data Related Overrides


        public override void OnBeforeSave()
        {
            base.OnBeforeSave();
            // Stores the helper's non-member total on the collection before the save.
            NonMembers.TotalNumberOfRecords = PagingStateHelper.TotalNumberOfNonMemberRecords(NonMembers);
            Members.RaiseListChangedEvents = false;
            UnwireListChangedEvent();
            // All loaded members move into a muted temporary collection and Members is emptied
            // with its change handler detached. Members is therefore empty while the object is
            // saved, and the membership writes come from the helper's lists in
            // InsertUpdateQueryPostOp.
            mTempMembers = new G { RaiseListChangedEvents = false };
            foreach (var member in Members.Cast<C>())
            {
                mTempMembers.Add(member);
            }
            Members.EraseAll();
        }


        public override T Save()
        {
            try
            {
                return (base.Save());
            }
            catch
            {
                // The null check covers failures before OnBeforeSave ran; otherwise the parked
                // members are put back and the handler reattached before the exception is rethrown
                // with its stack intact.
                if (mTempMembers != null)
                {
                    foreach (var member in mTempMembers.Cast<C>())
                    {
                        Members.Add(member);
                    }
                }
                Members.RaiseListChangedEvents = true;
                WireListChangedEvent();
                throw;
            }

        }

        // need to iterate their collections and copy to our collections ...
        // that way the UI stays bound to our collections (ours remain the same object)
        public override void OnAfterSave(T updatedItem)
        {
            base.OnAfterSave(updatedItem);
            // The helper is reset only when the saved copy is clean, so pending adds and removals
            // are kept if the saved object is still dirty.
            if (!updatedItem.IsDirty) PagingStateHelper.ResetState();
            // The parked members go back into this instance's own Members, marked old, so bound UI
            // keeps working with the same collection; AddUnique prevents duplicates.
            foreach (C member in mTempMembers.Cast<C>())
            {
                member.MarkOld();
                Members.AddUnique(member);
            }
            // Non-members are copied into the returned object. Then the member total flows from
            // the returned object to this one, and the non-member total flows the other way.
            foreach (C member in NonMembers.Cast<C>())
            {
                ((EntityCollection<G, C>)((EntityMembership<T, C, G>)updatedItem).NonMembers).AddUnique(member);
            }
            ((EntityCollection<G, C>)Members).TotalNumberOfRecords = ((EntityCollection<G, C>)((EntityMembership<T, C, G>)updatedItem).Members).TotalNumberOfRecords;
            ((EntityCollection<G, C>)((EntityMembership<T, C, G>)updatedItem).NonMembers).TotalNumberOfRecords = ((EntityCollection<G, C>)NonMembers).TotalNumberOfRecords;
            ((EntityCollection<G, C>)mTempMembers).EraseAll();
            // Clearing the reference keeps a later failed Save from restoring members that are
            // already back in place.
            mTempMembers = null;
            Members.RaiseListChangedEvents = true;
            updatedItem.Members.RaiseListChangedEvents = true;
            MembersDeleted.Clear();
            MembersChanged.Clear();
            // The added-members list is emptied and marked old so IsDirty no longer counts it.
            PagingStateHelper.MembersDirtied.Clear();
            PagingStateHelper.MembersDirtied.MarkOld();
            // Reattaches the handler that OnBeforeSave detached.
            WireListChangedEvent();
        }

        public override IEntity Copy()
        {
            // First call base to get the actual copy
            EntityMembership<T, C, G> copyOfEntity = (EntityMembership<T, C, G>)base.Copy();

            try
            {
                // We need full control over which members are placed on 
                // the collection
                copyOfEntity.Members.RaiseListChangedEvents = false;

                // Duplicating an existing queue is causing it to think that it has children 
                // who have been saved after a new queue has been saved - the mMemberIds list is incorrectly containing 
                // guids from the other queue (mMemberID seems pretty important when it comes to determining whether or not something 
                // can be done directly with the database, so we need to clear this list out and the underlying collection 
                // so that they can be repopulated after the object has actually been saved
                if (copyOfEntity is QueueBase && !(copyOfEntity is VoiceQueue))
                {
                    copyOfEntity.mMemberIds.Clear();
                    // mMembers is not null here because the Members getter ran two statements
                    // earlier. In the other branch, only members on loaded pages are marked dirty
                    // and so written for the copy.
                    copyOfEntity.mMembers.Clear();
                }
                else
                {
                    // We need to mark the list of members as all dirty
                    // so they all get saved to the new child item when 
                    // the copy is saved
                    copyOfEntity.MarkMemberDirty(copyOfEntity.Members.ToArray());
                }

            }
            finally
            {
                // Restores list events even if clearing or marking throws.
                copyOfEntity.Members.RaiseListChangedEvents = true;
            }

            return copyOfEntity;
        }

        /// <summary>
        /// Serves to reload the object from the data source
        /// </summary>
        public override T Reload()
        {
            // Reloads without memberships and returns null when the row no longer exists.
            return GetByID(this.ID);
        }

        internal override void MarkOld()
        {
            base.MarkOld();
            // The helper and collections are touched only if they already exist, so marking old
            // does not create them. Child property-changed events are muted while each collection
            // is marked old.
            if (mPagingStateHelper != null)
            {
                PagingStateHelper.ResetState();
            }
            if (mMembers != null)
            {
                Members.RaisePropertyChangedEventOnChildren = false;
                Members.MarkOld();
                Members.RaisePropertyChangedEventOnChildren = true;
            }
            if (mNonMembers != null)
            {
                NonMembers.RaisePropertyChangedEventOnChildren = false;
                NonMembers.MarkOld();
                NonMembers.RaisePropertyChangedEventOnChildren = true;
            }
        }

        #endregion

        #region DataPortal Overrides

        protected override void LoadFields(IQueryResult queryResult)
        {
            // Each field load runs a separate query against the membership table to rebuild
            // mMemberIds before the site field is read.
            RefreshMemberIds();
            LoadSiteField(queryResult);
        }

        protected virtual void LoadSiteField(IQueryResult queryResult)
        {
            if (HasFkSiteProperty())
            {
                LoadSiteFieldFromResults(queryResult);
            }
        }

        private bool HasFkSiteProperty()
        {
            // Matches the field name ignoring case against the site field (the entity's FKSite unless a subclass names another).
            return GetAllPropertyInfos().Where(strPropInfo => strPropInfo.Value.FieldName.EqualsIgnoreCase(SiteRefIdPropertyFieldName)).Any();
        }

        protected override void AddRedundantParams(IDictionary<string, object> parameters)
        {
            base.AddRedundantParams(parameters);
            // The site parameter is added only when the entity maps the site column.
            AddSiteFieldParam(parameters);
        }

        protected virtual void AddSiteFieldParam(IDictionary<string, object> parameters)
        {
            if (HasFkSiteProperty())
            {
                AddFkSiteFieldParam(parameters);
            }
        }

        protected override void AdditionalFetches(object criteria)
        {
            // The cast throws if a fetch is made with another criteria type. Only root objects
            // that asked for memberships load member and non-member pages.
            var entityCriteria = (EntityMembershipCriteria)criteria;
            if (!IsChild && entityCriteria.IncludeMemberships)
            {
                LoadMembers(entityCriteria.MembershipsPageIndex, entityCriteria.MembershipsPageSize);
                LoadNonMembers(entityCriteria.MembershipsPageIndex, entityCriteria.MembershipsPageSize);
            }
        }

        protected override void InsertUpdateQueryPostOp(IDbConnection connection)
        {
            IMediaEntity mediaEntity = this as IMediaEntity;
            // True only when the property named RealtimeMonitoringDisabled changed (the name is
            // upper-cased to match ChangedProperties) and the entity is a real-time media entity.
            var flippedRealTimeSwitch = ChangedProperties.Contains("RealtimeMonitoringDisabled".ToUpper())
                                         && mediaEntity != null
                                         && mediaEntity.IsRealTime;

            // Removed relations are deleted before added ones are inserted, so a member removed
            // and then re-added ends up with its relation row written last.
            DeleteGroupRelations(connection);
            //Do this up here to get the changed stuff
            //before we reload all the data after the Insert/Update
            if (flippedRealTimeSwitch)
            {
                // Loads every member and queues them all, so the insert step below rewrites the
                // full membership.
                MarkAllMembersDirty();
            }
            UpdateAddedMembers(connection);
            // The helper's added and removed lists are cleared once the writes are done.
            PagingStateHelper.ResetState();

            if (!flippedRealTimeSwitch)
            {
                // Skipped after a full rewrite because every member is already loaded; otherwise
                // the first page is reloaded with the remembered page size.
                LoadMembers(1, PagingStateHelper.PageSize);
            }

            // Runs last, after the membership rows are written.
            SecurityRole.UpdateChangedSecurityRolesForGroup(mDbWrapper, ID, LastModifiedBy);
        }

        #endregion

        protected override void OnDeserialized(StreamingContext context)
        {
            base.OnDeserialized(context);
            // The handler flag deserializes as false, so the handler is attached again here.
            WireListChangedEvent();
        }

        #region Utility Methods

        protected virtual Type GetMemberType()
        {
            // Returns null here; subclasses supply the member type that picks the insert and
            // delete commands.
            return null;
        }

        protected void UpdateMember(IDbConnection connection, C member)
        {
            Type memberType = GetMemberType();
            // Each added member gets an insert command built from this entity's parameters plus
            // the member's own, set by the subclass. The member is then recorded in
            // MembersChanged, and a change notification is published.
            using (IDbCommand command = mDbWrapper.CommandFrom(connection, memberType, CommandTypes.Insert))
            {
                AddParams(command);
                SetupAddedMemberCommand(command, member);
                command.ExecuteNonQuery();
                MembersChanged.AddUnique(member);
                Enterprise.NotifyEntityChanged(Helper.CreateChangeData(member, memberType));
            }
        }

        protected abstract void SetupDeleteItemCommand(IDbCommand command, C deletedItem);

        protected abstract void SetupAddedMemberCommand(IDbCommand command, C member);

        private void RefreshMemberIds()
        {
            mMemberIds.Clear();
            // A Guid property mapping for the parent column, used both to select the column and to
            // filter rows to this entity's ID.
            var childRefIdPropInfo = new PropertyInfo<Guid>(ParentIdField) { FieldType = typeof(Guid), FieldName = ParentIdField };

            using (IQueryResult queryResult = DataProviderManager.GetProvider().GetResultFor(
                new DataProviderCriteria(GetType(), MembersTableName,
                new Dictionary<string, Csla.Core.IPropertyInfo>()
                            {
                                { ParentIdField, childRefIdPropInfo },
                                { ChildIdField, new PropertyInfo<Guid>(ChildIdField){FieldType = typeof(Guid), FieldName = ChildIdField}}
                            },
                            new WhereInfo(childRefIdPropInfo, this.ID))))
            {


                while (queryResult.NextRecord())
                {
                    // AddUnique keeps one entry per child id even if the table holds duplicate
                    // rows.
                    mMemberIds.AddUnique(queryResult.GetField<Guid>(ChildIdField));
                }
            }
        }

        private void WireListChangedEvent()
        {
            // Subscribes once; the flag stops repeated calls from doing so again.
            if (!mListChangedWired && Members != null)
            {
                Members.ListChanged += OnMembersListChanged;
                mListChangedWired = true;
            }
        }

        private void UnwireListChangedEvent()
        {
            // Clears the flag so a later WireListChangedEvent subscribes again.
            if (Members != null)
            {
                Members.ListChanged -= OnMembersListChanged;
                mListChangedWired = false;
            }
        }

        private void OnMembersListChanged(object sender, ListChangedEventArgs args)
        {
            // Only property changes inside a member are forwarded, first as a Members change and
            // then under the child property's name. Adds and removals are not forwarded here;
            // AddToGroup and RemoveFromGroup raise their own notifications.
            if (args.ListChangedType == ListChangedType.ItemChanged)
            {
                PropertyHasChanged(MembersPropertyName);
                if (args.PropertyDescriptor != null)
                {
                    PropertyHasChanged(args.PropertyDescriptor.Name);
                }
            }
        }

        private void UpdateAddedMembers(IDbConnection connection)
        {
            // Reads from MembersDirtied, which also holds members marked dirty by
            // MarkAllMembersDirty and Copy, not only newly added ones.
            foreach (C member in PagingStateHelper.MembersDirtied.Cast<C>())
            {
                UpdateMember(connection, member);
            }
        }

        private void DeleteGroupRelations(IDbConnection connection)
        {
            // Each removed member gets its own delete command. The entity is recorded in
            // MembersDeleted, and a delete notification is published for it.
            foreach (C item in PagingStateHelper.MembersRemoved.Cast<C>())
            {
                Type entityType = GetMemberType();
                using (IDbCommand command = mDbWrapper.CommandFrom(connection, entityType, CommandTypes.Delete))
                {
                    SetupDeleteItemCommand(command, item);
                    command.ExecuteNonQuery();
                    MembersDeleted.Add(item);
                    Enterprise.NotifyEntityChanged(Helper.CreateChangeData(item, EntityDataChangeType.Delete, entityType));
                }
            }

        }

        #endregion
    }
}
