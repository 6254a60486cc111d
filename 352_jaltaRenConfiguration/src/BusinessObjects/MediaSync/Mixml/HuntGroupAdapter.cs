/*
 * Synchronises hunt groups with an ICP3300 media server. Write-back first deletes removed members,
 * then inserts or updates the group itself, then sends the complete member list in priority order.
 * Delete removes the group by its dialable. Each operation opens a facade through Connect. The
 * helpers turn COS and extension IDs into the numbers and dialables the facade expects.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Facades;

#endregion

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml
{
    internal class HuntGroupAdapter : MediaSyncBase<HuntGroup>
    {
        public HuntGroupAdapter()
            : base(mWriteBackProperties)
        { }

        public override void Delete (HuntGroup entity)
        {
            using (var huntGroupFacade = Connect(entity.MediaServerRefId))
            {
                huntGroupFacade.Delete(entity.Dialable, MediaSyncUtil.ShouldUpdateNameFor(entity));
                entity.ExistsOnMediaServer = false;
            }
        }

        protected override void WriteBack(HuntGroup entity)
        {
            // Members are loaded here, before SortedMembers and the paging helper are read below.
            entity.LoadMembers();

            using (var huntGroupFacade = Connect(entity.MediaServerRefId))
            {
                // Removed members are deleted before the group update, each sent as its
                // extension's dialable.
                entity.PagingStateHelper.MembersRemoved.Cast<HuntGroupMember>().ForEach(aMember => huntGroupFacade.DeleteMember(entity.Dialable, GetExtensionDialable(aMember.ExtensionRefID)));

                // A missing fail-over server is sent as an empty IP string, and a PreAnnounce type
                // goes over as Voice.
                huntGroupFacade.InsertUpdate(entity.Dialable, entity.MediaEntityName,
                                             MediaSyncUtil.ShouldUpdateNameFor(entity), 
                                             entity.Mode, ToPbxType(entity.Type), entity.Priority, entity.PhaseTimerRing, 
                                             GetCosNumber(entity.CosRefId),
                                             (entity.GetFailOverMediaServer() == null ? string.Empty : entity.GetFailOverMediaServer().IPAddress));

                // Since updating a member that exists in the group causes an exception to be thrown, remove any existing or removed members and then insert them all
                List<HuntGroupMember> allMembers = entity.SortedMembers.ToList();
                // These are lazy queries, so they are re-run for each member that RemoveAll tests
                // below.
                IEnumerable<Guid> removedMemberIds = entity.PagingStateHelper.MembersRemoved.Cast<HuntGroupMember>().Select(aMember => aMember.ExtensionRefID);
                IEnumerable<Guid> editedMemberIds = entity.PagingStateHelper.MembersDirtied.Cast<HuntGroupMember>().Select(aMember => aMember.ExtensionRefID);
                // Example: with members A, B and C, where B is edited and C removed, only A is
                // left; the edited B is appended next, and C is never sent.
                allMembers.RemoveAll(member => removedMemberIds.Contains(member.ExtensionRefID) || editedMemberIds.Contains(member.ExtensionRefID));
                allMembers.AddRange(entity.PagingStateHelper.MembersDirtied.Cast<HuntGroupMember>());

                // The list is ordered by Priority before sending, so appended edits take their
                // priority position. An extension that cannot be found is sent as an empty
                // dialable.
                huntGroupFacade.InsertUpdateMembers(entity.Dialable, allMembers.OrderBy(aMember => aMember.Priority).Select(aMember => GetExtensionDialable(aMember.ExtensionRefID)).ToList());
                // Set only after every facade call has returned.
                entity.ExistsOnMediaServer = true;
            }
        }

        private static HuntGroupFacade Connect(Guid mediaServerRefId)
        {
            ICP3300MediaServer mediaServer = (ICP3300MediaServer)MediaServerBase.GetByID(mediaServerRefId);
            return new HuntGroupFacade(mediaServer.IPAddress, mediaServer.Username, mediaServer.Password, mediaServer.IsInGdmMode);
        }

        /// <summary>
        /// Parses the COS name as its number, so "7" gives 7. A missing COS gives -1, unlike the 1
        /// used by the extension adapter.
        /// </summary>
        private static int GetCosNumber(Guid classOfServiceId)
        {
            COS classOfService = Entity<COS>.GetByID(classOfServiceId);
            return classOfService == null ? -1 : int.Parse(classOfService.Name);
        }

        private static string GetExtensionDialable(Guid extensionId)
        {
            Extension extension = Entity<Extension>.GetByID(extensionId);
            return extension == null ? string.Empty : extension.Dialable;
        }

        /// <summary>
        /// Only PreAnnounce is changed, to Voice; every other type is passed through unchanged.
        /// </summary>
        private static HuntGroupType ToPbxType(HuntGroupType huntGroupType)
        {
            return huntGroupType == HuntGroupType.PreAnnounce
                ? HuntGroupType.Voice
                : huntGroupType;
        }

        /// <summary>
        /// The members entry is a literal string, unlike the others, which come from the property
        /// objects' names.
        /// </summary>
        private static readonly IList<string> mWriteBackProperties = new List<string>
            {
                HuntGroup.Properties.IsRealTime.Name,
                HuntGroup.Properties.Dialable.Name,
                HuntGroup.Properties.Name.Name,
                HuntGroup.Properties.Mode.Name,
                HuntGroup.Properties.Type.Name,
                HuntGroup.Properties.CosRefId.Name,
                "Members",
                HuntGroup.Properties.FailOverMediaServerRefId.Name,
                HuntGroup.Properties.Priority.Name,
                HuntGroup.Properties.PhaseTimerRing.Name,
            };
    }
}
