/*
 * Writes ring groups and their member lists to a media server and deletes them from it through a
 * RingGroupFacade. WriteBack loads the members, deletes removed members on the server, sends the
 * group settings, and then sends the full ordered member list as extension dialables. It uses the
 * paging state's removed and dirtied members to build that list. Connect and the lookup helpers
 * resolve the server, class of service and extensions by ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Facades;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Utils;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml
{
    class RingGroupAdapter : MediaSyncBase<RingGroup>
    {
        /// <summary>
        /// The last entry is a literal string, not a RingGroup property Name.
        /// </summary>
        private static readonly IList<string> mWriteBackProperties = new List<string>
				{
					RingGroup.Properties.IsRealTime.Name,
					RingGroup.Properties.Dialable.Name,
					RingGroup.Properties.Name.Name,
					RingGroup.Properties.RingAlgorithm.Name,
					RingGroup.Properties.CallQueuedTimer.Name,
					RingGroup.Properties.CascadeRingTimer.Name,
					RingGroup.Properties.CallRingingTimer.Name,
					RingGroup.Properties.CosRefID.Name,
					RingGroup.Properties.CallCoverageServiceNumber.Name,
					RingGroup.Properties.OverflowPoint.Name,
                    RingGroup.Properties.FailOverMediaServerRefId.Name,
                    "Members"
				};

		public RingGroupAdapter() : base(mWriteBackProperties) {}

		public override void Delete(RingGroup entity)
		{
			using( RingGroupFacade lRingGroupFacade = Connect(entity.MediaServerRefId))
			{
				// ExistsOnMediaServer is cleared only if the facade Delete call returns without
				// throwing.
				lRingGroupFacade.Delete(entity.Dialable, MediaSyncUtil.ShouldUpdateNameFor(entity));
				entity.ExistsOnMediaServer = false;
			}
		}

		protected override void WriteBack(RingGroup entity)
		{
			// Link entity members and maintain paging state since we are writing to database
			entity.LoadMembers();

			using (RingGroupFacade lRingGroupFacade = Connect(entity.MediaServerRefId))
			{

				// Removed members are deleted on the server before the group settings and the new
				// member list are sent.
				entity.PagingStateHelper.MembersRemoved.Cast<QueueMember>().ForEach(
					member => lRingGroupFacade.DeleteMember(entity.Dialable, GetExtensionDialable(member.MemberRefId)));

				int lOverflowPoint;
				// CallCoverageServiceNumber "7" gives 7; an empty or non-numeric value gives 1.
				// The result is passed after OverflowPoint.
				lOverflowPoint = int.TryParse(entity.CallCoverageServiceNumber, out lOverflowPoint) ? lOverflowPoint : 1;

                MediaServerBase lCoverageServer = entity.GetFailOverMediaServer();
			    // Null when the group has no fail-over media server.
			    string lFailOver = lCoverageServer != null ? lCoverageServer.IPAddress : null;

				lRingGroupFacade.InsertUpdate(entity.Dialable,
				                              entity.MediaEntityName, 
				                              MediaSyncUtil.ShouldUpdateNameFor(entity),
                                              GetCosNumber(entity.CosRefID), 
											  MixmlUtility.ToMode(
													entity.RingAlgorithm,
													MixmlUtility.ToVersion(((ICP3300MediaServer)entity.GetMediaServer()).PbxVersion)),
                                               entity.CallQueuedTimer, 
											   entity.CascadeRingTimer, 
											   entity.CallRingingTimer, 
											   entity.OverflowPoint, 
											   lOverflowPoint,
											   lFailOver);

				// Example: sorted members A(pos 1), B(pos 2), C(pos 3); B is removed and C is
				// edited to position 0. Step one removes B and C, leaving A. Step two adds the
				// edited C. Ordering by AnswerByPosition then gives C, A.
				List<QueueMember> lMembers = entity.SortedMembers.ToList();

				IEnumerable<Guid> removedMemberIds = entity.PagingStateHelper.MembersRemoved.Cast<QueueMember>().Select(aMember => aMember.MemberRefId);
				IEnumerable<Guid> editedMemberIds = entity.PagingStateHelper.MembersDirtied.Cast<QueueMember>().Select(aMember => aMember.MemberRefId);

				lMembers.RemoveAll(aMember => removedMemberIds.Contains(aMember.MemberRefId) || editedMemberIds.Contains(aMember.MemberRefId));
				lMembers.AddRange(entity.PagingStateHelper.MembersDirtied.Cast<QueueMember>());


				// A member whose extension no longer exists is sent as an empty dialable.
				lRingGroupFacade.InsertUpdateMembers(entity.Dialable, lMembers.OrderBy(member => member.AnswerByPosition).Select(member => GetExtensionDialable(member.MemberRefId)).ToList());
				entity.ExistsOnMediaServer = true;
			}
		}

		private static RingGroupFacade Connect(Guid mediaServerRefId)
		{
			var lMediaServer = (ICP3300MediaServer)MediaServerBase.GetByID(mediaServerRefId);
			return new RingGroupFacade(lMediaServer.IPAddress, lMediaServer.Username, lMediaServer.Password, lMediaServer.IsInGdmMode);
        }

		private static int GetCosNumber(Guid classOfServiceId)
		{
			var lClassOfService = Entity<COS>.GetByID(classOfServiceId);
			if (null == lClassOfService)
			     return -1; // Invalid class of service number, so that we do not wipe out 1 on the media server
			// A non-numeric class of service name makes int.Parse throw FormatException.
			return int.Parse(lClassOfService.Name);
		}

		private static string GetExtensionDialable(Guid extensionId)
		{
			var lExtension = Entity<Extension>.GetByID(extensionId);
			if (null == lExtension) return string.Empty;
			return lExtension.Dialable;
		}
	}
}
