using System;
using Csla;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using Xunit;

namespace jaltaRen.Tests.Configuration
{
    /// <summary>
    /// A queue's agent group members (352 MembershipPagingStateHelper): the pending additions and
    /// removals that the save writes.
    /// </summary>
    public class QueueMembershipTests
    {
        [Fact]
        public void A_member_added_twice_then_removed_is_no_longer_a_pending_addition()
        {
            var changes = new MembershipPagingStateHelper<QueueMemberCollection, QueueMember>();
            var member = DataPortal.Create<QueueMember>(Guid.NewGuid());
            changes.SynchronizeMemberChangeLists(member, true);
            changes.SynchronizeMemberChangeLists(member, true);
            changes.SynchronizeMemberChangeLists(member, false);

            Assert.Empty(changes.MembersDirtied);
            Assert.Single(changes.MembersRemoved);
        }
    }
}
