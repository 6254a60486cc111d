/*
 * Manages which M items belong to a parent P. It keeps a lazily created Members collection, a
 * NonMembers collection of candidates, a list of member IDs, and a MembershipPagingStateHelper
 * that records members added (MembersDirtied) and removed (MembersRemoved) across pages.
 * AddToGroup and RemoveFromGroup move items between the two collections, mark the parent dirty and
 * record each move. Saving relies on this call order: OnBeforeSave snapshots the members,
 * InsertUpdateQueryPostOp runs the delete and insert commands and reloads page one, and then
 * either OnAfterSave or SaveFailed restores the snapshot. The owner must assign the three
 * delegates and Parent first, and subclasses supply the ID query and the command parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Properties;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Collections;

using Csla;
using Csla.Core;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// C needs a parameterless constructor because Members, NonMembers and the save snapshot are
    /// all created with new C().
    /// </summary>
    [Serializable]
    public abstract class MembershipHelper <P, C, M> 
        where P : Entity <P> 
        where C : EntityCollection <C, M> , new() 
        where M : Entity <M>
    {
        protected MembershipHelper ()
        {
            
        }
        
        #region Delegates

        //EXCLUSIVELY required to allow for Context wrapping, which could otherwise be overwritten
        // if simply provided parent instance object, i.e. not at runtime but as part of state
        
        public delegate void VoidStringDelegate(string value);
        
        public delegate void VoidDbCommandDelegate(IDbCommand value);

        #region Accessors and Properties

        //accessors
        [Browsable(false)]
        public VoidStringDelegate PropertyHasChanged { get; set; }

        /// <summary>
        /// MarkMemberDirty invokes this once for each newly dirtied member. PropertyHasChanged is
        /// used instead by the list-changed handler, AddToGroup and RemoveFromGroup. Neither
        /// delegate is null-checked before it is invoked, so both must be assigned before those
        /// paths run.
        /// </summary>
        [Browsable(false)]
        public VoidStringDelegate OnPropertyChanged { get; set; }

        /// <summary>
        /// UpdateMember invokes this on every insert command before the subclass sets its own
        /// parameters, so shared parameters can be added first.
        /// </summary>
        [Browsable(false)]
        public VoidDbCommandDelegate AddParams { get; set; }

        #endregion

        #endregion

        #region Fields
        
        /// <summary>
        /// RefreshMemberIds rebuilds this list, and AddToGroup and RemoveFromGroup update it.
        /// NotUndoable keeps CSLA n-level undo from rolling it back.
        /// </summary>
        [NotUndoable]
        protected readonly List <Guid> mMemberIds = new List <Guid> ();

        /// <summary>
        /// Guards WireListChangedEvent so the handler is attached only once. Because the field is
        /// NonSerialized, a deserialized copy starts with it set to false.
        /// </summary>
        [NonSerialized]
        protected bool mListChangedWired;

        #endregion

        #region Accessors and Properties

        /// <summary>
        /// AddToGroup and RemoveFromGroup call MarkDirty on this, and subclasses read its ID, so it
        /// must be set before those calls.
        /// </summary>
        [Browsable(false)]
        public P Parent { get; set; }

        #region Naming Identifiers

        /// <summary>
        /// These names are passed to the change delegates. Overriding them lets a subclass report
        /// changes under its own property names.
        /// </summary>
        protected virtual string MembersPropertyName { get { return "Members"; } }

        protected virtual string NonMembersPropertyName { get { return "NonMembers"; } }

        protected virtual string MembersIdsPropertyName { get { return "MemberIds"; } }

        #endregion

        #region Paging State

        [NotUndoable]
        protected MembershipPagingStateHelper<C, M> m_PagingStateHelper;

        [Browsable(false)]
        public MembershipPagingStateHelper<C, M> PagingStateHelper
        {
            // Created on first read, so the paging state exists even when no setter call has been
            // made.
            get { return m_PagingStateHelper ?? (m_PagingStateHelper = new MembershipPagingStateHelper<C, M>()); }
            set { m_PagingStateHelper = value; }
        }

        #endregion
        
        #region Members

        /// <summary>
        /// The first read creates the collection and attaches the list-changed handler. m_Members
        /// is assigned before WireListChangedEvent runs because that method reads Members again,
        /// and the field is already non-null on that second read.
        /// </summary>
        [Browsable (false)]
        public virtual C Members
        {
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
                // When Members is empty, the dirtied list is used instead. For example, with no
                // loaded members and two added ones, both added ones are returned. The copy is
                // sorted with M's default comparer, so the source collection's order is untouched.
                List<M> lSet = new List<M>(Members.Any() ? Members : PagingStateHelper.MembersDirtied);
                lSet.Sort();
                return lSet;
            }
        }

        #endregion

        #region NonMembers

        [NonSerialized]
        [NotUndoable]
        protected C m_NonMembers;

        [Browsable(false)]
        public virtual C NonMembers
        {
            get
            {
                C lNonMembers = m_NonMembers;
                if (lNonMembers == null)
                {
                    lNonMembers = m_NonMembers = new C ();
                }
                return lNonMembers;
            }
        }

        #endregion


        public IList<Guid> MemberIds
        {
            // Callers get a read-only wrapper over the live list, so later changes to the list
            // show through it, but callers cannot modify it.
            get { return mMemberIds.AsReadOnly (); }
        }

        /// <summary>
        /// These two properties expose the paging helper's added and removed lists directly.
        /// </summary>
        public C MembersChanged
        {
            get { return PagingStateHelper.MembersDirtied; }
        }

        public C MembersDeleted
        {
            get { return PagingStateHelper.MembersRemoved; }
        }

        [Browsable(false)]
        public IDbWrapper DbWrapper
        {
            get;
            set;
        }

        #endregion

        #region Data Retrieval

        public int GetTotalNumberOfMemberRecords()
        {
            // The paging helper computes the total from the loaded collection. How it does so is
            // not visible here.
            return PagingStateHelper.TotalNumberOfMemberRecords(Members);
        }

        public int GetTotalNumberOfNonMemberRecords()
        {
            return PagingStateHelper.TotalNumberOfNonMemberRecords(NonMembers);
        }

        #endregion

        #region Abstract members

        /// <summary>
        /// Implementations must rebuild mMemberIds from storage for the current Parent.
        /// </summary>
        public abstract void RefreshMemberIds();

        /// <summary>
        /// Fills the parameters of an insert command that UpdateMember has created and already
        /// passed to AddParams.
        /// </summary>
        public abstract void SetupAddedMemberCommand(IDbCommand aCommand, M aMember);

        public abstract void SetupDeleteItemCommand(IDbCommand aCommand, M aDeletedItem);

        #endregion

        #region Manipulative operations

        /// <summary>
        /// Throws InvalidCastException if the entity is not an M.
        /// </summary>
        public void MarkMemberDirty(IEntity dirtyMember)
        {
            MarkMemberDirty((M) dirtyMember);
        }

        public void MarkMemberDirty(M dirtyMember)
        {
            MarkMemberDirty(new IEntity[] { dirtyMember });
        }

        public void MarkMemberDirty(IEntity[] dirtyMembers)
        {
            // Entities whose ID is already in MembersDirtied are skipped. Where is evaluated
            // lazily inside the loop, so a duplicate later in the same array is also skipped,
            // because its first copy was added before the duplicate is checked. Each newly added
            // entity raises one notification.
            foreach (IEntity entity in dirtyMembers.Where(entity => !PagingStateHelper.MembersDirtied.Contains(entity.ID)))
            {
                PagingStateHelper.MembersDirtied.Add(entity);
                OnPropertyChanged(MembersPropertyName);
            }
        }


        public Type GetMemberType()
        {
            return typeof(M);
        }

        public void UpdateMember(IDbConnection connection, M member)
        {
            // Builds an insert command for M's type on the caller's connection. The using block
            // disposes only the command; the connection stays open and belongs to the caller.
            using (IDbCommand lCommand = DbWrapper.CommandFrom(connection, GetMemberType(), CommandTypes.Insert))
            {
                AddParams(lCommand);
                SetupAddedMemberCommand(lCommand, member);

                lCommand.ExecuteNonQuery();

                // Change listeners are notified only after the insert has executed without
                // throwing.
                Enterprise.NotifyEntityChanged(Helper.CreateChangeData(member, null));
            }
        }

        /// <summary>
        /// Runs one delete command for each entry in the removed list and raises a Delete change
        /// notification after each one.
        /// </summary>
        public void DeleteGroupRelations(IDbConnection connection)
        {
            foreach (IEntity lItem in PagingStateHelper.MembersRemoved)
            {
                M lDeletedItem = (M) lItem;
                using (IDbCommand lCommand = DbWrapper.CommandFrom(connection, GetMemberType(), CommandTypes.Delete))
                {
                    SetupDeleteItemCommand(lCommand, lDeletedItem);

                    lCommand.ExecuteNonQuery();

                    Enterprise.NotifyEntityChanged(lDeletedItem, EntityDataChangeType.Delete);
                }
            }
        }

        public void UpdateAddedMembers(IDbConnection connection)
        {
            // Every entry in the dirtied list is inserted, one command per entry, through
            // UpdateMember.
            foreach (IEntity lItem in PagingStateHelper.MembersDirtied)
            {
                M lMember = (M) lItem;
                UpdateMember(connection, lMember);
            }

        }

        #endregion

        #region Work arounds

        #region WFT issues

        public void OnMembersListChanged(object sender, ListChangedEventArgs args)
        {
            // Only ItemChanged is forwarded. Adds and removes are not reported here; AddToGroup
            // and RemoveFromGroup raise their own notifications once events are turned back on.
            if (args.ListChangedType == ListChangedType.ItemChanged)
            {
                PropertyHasChanged(MembersPropertyName);

                if (args.PropertyDescriptor != null)
                {
                    // Also reports the changed member property, when the event names one, in
                    // addition to the collection as a whole.
                    PropertyHasChanged(args.PropertyDescriptor.Name);
                }
            }
        }

        public void WireListChangedEvent()
        {
            if (!mListChangedWired && Members != null)
            {
                Members.ListChanged += OnMembersListChanged;
                mListChangedWired = true;
            }
        }

        public void UnwireListChangedEvent()
        {
            // Detaching a handler that is not attached has no effect, so this can be called more
            // than once. It resets the flag so a later wire call attaches again.
            if (Members != null)
            {
                Members.ListChanged -= OnMembersListChanged;
                mListChangedWired = false;
            }
        }

        public void InsertUpdateQueryPostOp(IDbConnection connection)
        {
            // Deletes run before inserts. Afterwards the paging state is reset and page 1 is
            // reloaded with the current page size, so the loaded members reflect what was just
            // written.
            DeleteGroupRelations(connection);
            UpdateAddedMembers(connection);

            PagingStateHelper.ResetState();
            LoadMembers(1, PagingStateHelper.PageSize);
        }

        public void SaveFailed()
        {
            // Does nothing unless OnBeforeSave has created the snapshot. Otherwise the snapshot
            // members are put back through AddUnique, which avoids duplicates, and list events and
            // the handler are restored.
            if (mTempMembers != null)
            {
                foreach (IEntity lMember in mTempMembers)
                {
                    Members.AddUnique((M)lMember);
                }

                Members.RaiseListChangedEvents = true;
                WireListChangedEvent();
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Backing field for Members; filled lazily by the getter.
        /// </summary>
        [NotUndoable]
        protected C m_Members;

        #region temporary members logic
        /// <summary>
        /// The save snapshot. It is non-null only from OnBeforeSave until OnAfterSave sets it back
        /// to null. As a NonSerialized field, it is null in any deserialized copy.
        /// </summary>
        [NonSerialized]
        [NotUndoable]
        protected C mTempMembers;

        

        #endregion

        #region CSLA properties

        #region IsDirty
        public bool IsDirty
        {
            get
            {
                // The removed list is not consulted, so IsDirty reflects only the added list and
                // the loaded Members collection.
                return PagingStateHelper.MembersDirtied.IsDirty ||
                // only get whether this group is dirty
                       Members.IsDirty;
            }
        }
        #endregion


        /// <summary>
        /// Records the non-member total, turns off Members events and detaches the handler. It then
        /// copies every current member into a fresh snapshot, which OnAfterSave or SaveFailed later
        /// uses to restore the collection.
        /// </summary>
        public void OnBeforeSave()
        {
            NonMembers.TotalNumberOfRecords = PagingStateHelper.TotalNumberOfNonMemberRecords(NonMembers);
            Members.RaiseListChangedEvents = false;
            UnwireListChangedEvent();
            mTempMembers = new C();
            mTempMembers.RaiseListChangedEvents = false;

            foreach (IEntity lMember in Members)
            {
                mTempMembers.Add((M) lMember);
            }
        }

        public void MarkOld()
        {
            // Clears the recorded added and removed lists before both collections are marked old.
            PagingStateHelper.ResetState();
            //group is not seen as He is Dirty when MarkOld is called
            if (Members != null)
            {
                Members.RaisePropertyChangedEventOnChildren = false;
                Members.MarkOld();
                Members.RaisePropertyChangedEventOnChildren = true;
            }

            //group is not seen as He is Dirty when MarkOld is called
            if (NonMembers != null)
            {
                NonMembers.RaisePropertyChangedEventOnChildren = false;
                NonMembers.MarkOld();
                NonMembers.RaisePropertyChangedEventOnChildren = true;
            }
        }

        /// <summary>
        /// Needs OnBeforeSave to have run first, because it iterates mTempMembers without a null
        /// check.
        /// </summary>
        public void OnAfterSave(P updatedItem)
        {
            if (!updatedItem.IsDirty)
            {
                // If the saved parent still reports dirty, the recorded added and removed lists
                // are kept.
                PagingStateHelper.ResetState();
            }

            foreach (IEntity lMember in mTempMembers)
            {
                M lMemberAsM = (M) lMember;
                // Each restored member is marked old before it is re-added, so it does not show up
                // as a pending change after the save.
                lMemberAsM.MarkOld();
                Members.AddUnique(lMemberAsM);
            }

            foreach (IEntity lNonMember in NonMembers)
            {
                M lNonMemberAsM = (M)lNonMember;
                m_NonMembers.AddUnique(lNonMemberAsM);
            }

            Members.TotalNumberOfRecords = Members.TotalNumberOfRecords;
            NonMembers.TotalNumberOfRecords = NonMembers.TotalNumberOfRecords;
            // Empties and releases the snapshot, then turns list events back on and reattaches the
            // handler that OnBeforeSave detached.
            mTempMembers.EraseAll();
            mTempMembers = null;
            Members.RaiseListChangedEvents = true;
            WireListChangedEvent();
        }

        #endregion

        #region Data access

        #region Load by default paging settings

        public virtual C LoadMembers()
        {
            // Passes -1 as both page index and page size, and PageSize is stored as -1. With size
            // -1 the "Members.Count < aPageSize" test can never hold, so further pages are read
            // only while the loaded collection is empty.
            return LoadMembers (-1, -1);
        }

        #endregion

        #region Loading paged records

        public virtual C LoadMembers(int aPageIndex, int aPageSize)
        {
            PagingStateHelper.PageSize = aPageSize;
            //get members from the data collection
            PagingStateHelper.SynchronizeMembersCollection(Members.Load(aPageIndex, aPageSize), aPageIndex == 1);

            // this required because: 
            // if i have left the activity and gone to another and came back to this activity
            // results are synced together as you can see when moving pages (you cannot use page 2 because there might be records marked for deletion)
            int lPageIndex = aPageIndex;

            // Keeps reading the next page while the member list is empty, or while the only
            // members on hand are the dirtied ones. The loop also needs the total count above 0
            // and more pages available. Example: with page size 10 and 3 added members making up
            // all 3 loaded rows, page 2 is loaded and merged in.
            while ((Members.Count == 0 || ((PagingStateHelper.MembersDirtied.Count > 0 && Members.Count < aPageSize && PagingStateHelper.MembersDirtied.Count == Members.Count))) && PagingStateHelper.TotalNumberOfMemberRecords(Members) > 0 && Members.HasMorePages)
            {
                lPageIndex++;
                // The "first page" flag stays tied to the requested index, so follow-on pages are
                // synchronized with the same flag as the page the caller asked for.
                PagingStateHelper.SynchronizeMembersCollection( Members.Load(lPageIndex, aPageSize), aPageIndex == 1);
            }

            return Members;
        }

        public virtual C LoadNonMembers(int aPageIndex, int aPageSize)
        {
            PagingStateHelper.PageSize = aPageSize;
            // Non-members follow the same pattern as LoadMembers and share the single PageSize
            // value in the paging helper.
            PagingStateHelper.SynchronizeNonMembersCollection(NonMembers.Load(aPageIndex, aPageSize), aPageIndex == 1);

            // this required because: 
            // if i have left the activity and gone to another and came back to this activity
            // results are synced together as you can see when moving pages (you cannot use page 2 because there might be records marked for deletion)
            int lPageIndex = aPageIndex;

            // Same walk as for members, but the trigger here depends on the removed count and
            // compares it against the non-member count.
            while ((NonMembers.Count == 0 || ((PagingStateHelper.MembersRemoved.Count > 0 && NonMembers.Count < aPageSize && PagingStateHelper.MembersRemoved.Count == NonMembers.Count))) && PagingStateHelper.TotalNumberOfNonMemberRecords(NonMembers) > 0 && NonMembers.HasMorePages)
            {
                lPageIndex++;
                PagingStateHelper.SynchronizeNonMembersCollection(NonMembers.Load(lPageIndex, aPageSize), aPageIndex == 1);
            }

            return NonMembers;
        }

        #endregion

        // side-effect causing members add operation
        // hoping we can live without the AddAllToGroup properly defined

        public virtual void AddToGroup(IEntity[] nonMembers)
        {
            // Only a change in the member ID list sets this flag, so the three notifications fire
            // only if at least one added ID was not already present.
            bool lHasCollectionChanged = false;

            try
            {
                // List events are turned off during the batch so individual adds and erases do not
                // raise events. The finally block turns them back on even if a cast throws partway
                // through.
                Members.RaiseListChangedEvents = false;
                NonMembers.RaiseListChangedEvents = false;

                foreach (IEntity lNonMember in nonMembers)
                {
                    //Allow us to determine if anything has been achieved
                    M lMember = (M) lNonMember;
                    // The entity is added to Members without an ID check; only the ID list uses
                    // AddUnique.
                    Members.Add(lMember);
                    lHasCollectionChanged |= mMemberIds.AddUnique(lMember.ID);
                    lMember.MarkAsNewGroupMember();

                    lMember.Parent = Members;
                    Parent.MarkDirty();
                    NonMembers.Erase(lMember);

                    // Records the move as an addition (true) so it appears among the pending
                    // inserts at save time.
                    PagingStateHelper.SynchronizeMemberChangeLists(lMember, true);

                }
            }
            finally
            {
                Members.RaiseListChangedEvents = true;
                NonMembers.RaiseListChangedEvents = true;


                // this operation does not auto notify when using protected functions
                if (lHasCollectionChanged)
                {
                    PropertyHasChanged(MembersPropertyName);
                    PropertyHasChanged(NonMembersPropertyName);
                    PropertyHasChanged(MembersIdsPropertyName);
                }

            }
        }

        public virtual void RemoveFromGroup(IEntity[] members)
        {
            // Remove returns true only for an ID that was present, so notifications fire only when
            // at least one real member was removed.
            bool lHasCollectionChanged = false;

            try
            {
                Members.RaiseListChangedEvents = false;
                NonMembers.RaiseListChangedEvents = false;

                foreach (IEntity lMemberItem in members)
                {
                    //Allow us to determine if anything has been achieved
                    M lMember = (M) lMemberItem;

                    Members.Erase(lMember);
                    lHasCollectionChanged |= mMemberIds.Remove(lMember.ID);
                    lMember.MarkAsNewGroupMember();
                    // The member is marked dirty and the parent as well, so the removal counts as
                    // a pending change.
                    lMember.MarkDirty();

                    Parent.MarkDirty();
                    NonMembers.Add(lMember);
                    // Records the move as a removal (false) so DeleteGroupRelations issues a
                    // delete for it.
                    PagingStateHelper.SynchronizeMemberChangeLists(lMember, false);
                }

            }
            finally
            {
                Members.RaiseListChangedEvents = true;
                NonMembers.RaiseListChangedEvents = true;

                // this operation does not auto notify when using protected functions
                if (lHasCollectionChanged)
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
