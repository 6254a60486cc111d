/*
 * Contract for editing a group's membership, where the group is an entity in its own right: it
 * extends IEntity and INotifyPropertyChanged. It exposes the current Members and NonMembers as
 * IEntityCollection and keeps pending changes in MembersAdded and MembersRemoved. Members can be
 * added or removed by entity, entity array, Guid or Guid list, and loaded whole or by page. A
 * separate IMembershipPagingStateHelper, reached through PagingStateHelper, exposes the same two
 * change lists and a page size. Its methods synchronize changes into target collections and count
 * member and non-member records. IEntityCollection.WhereMembership takes such a membership to
 * filter a collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Csla;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects
{
    public interface IEntityMembership : IEntity, INotifyPropertyChanged
    {
        #region State Management Functions
        void AddAllToGroup();
        void AddToGroup(IEntity nonMember);
        void AddToGroup(IEntity[] nonMember);

        void MarkMemberDirty(IEntity dirtyMember);
        void MarkMemberDirty(IEntity[] dirtyMembers);

        void MarkAllMembersDirty();

        void LoadMembers();
        void LoadMembers(int pageIndex, int pageSize);

        void LoadNonMembers();
        void LoadNonMembers(int pageIndex, int pageSize);

        
        IEntityCollection Members { get; }

        IEntityCollection NonMembers { get; }

        void RemoveAllFromGroup();
        void RemoveFromGroup(IEntity member);
        void RemoveFromGroup(IEntity[] member);

        IEntityCollection MembersAdded { get; }
        IEntityCollection MembersRemoved { get; }

        int GetTotalNumberOfMemberRecords();
        int GetTotalNumberOfNonMemberRecords();

        IMembershipPagingStateHelper PagingStateHelper{ get; }

        /// <summary>
        /// MemberIds gives the members as Guids, matching the Guid overloads of AddToGroup and
        /// RemoveFromGroup.
        /// </summary>
        IList<Guid> MemberIds { get; }

        void AddToGroup(IEnumerable<Guid> memberIds);

        void AddToGroup(Guid memberId);

        void RemoveFromGroup(IEnumerable<Guid> memberIds);

        void RemoveFromGroup(Guid memberId);
        #endregion
    }

    public interface IMembershipPagingStateHelper
    {
        IEntityCollection MembersAdded { get; }
        IEntityCollection MembersRemoved { get; }
        int PageSize { get; set; }

        void ResetState();
        void SynchronizeMemberChangeLists(IEntity anEntity, bool memberWasAdded);
        int SynchronizeMembersCollection(IEntityCollection target, bool insertNewMembers);
        int SynchronizeNonMembersCollection(IEntityCollection target, bool insertNewMembers);
        int TotalNumberOfMemberRecords(IEntityMembership target);
        int TotalNumberOfMemberRecords(IEntityCollection target);
        int TotalNumberOfNonMemberRecords(IEntityMembership target);
        int TotalNumberOfNonMemberRecords(IEntityCollection target);
    }


}
