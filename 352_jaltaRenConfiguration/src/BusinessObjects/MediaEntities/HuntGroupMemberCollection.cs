/*
 * Holds hunt group members and builds queries for them through chained criteria calls that return
 * the same collection. Where(HuntGroup, bool) selects either a group's members or the candidate
 * extensions that are not yet members. It also sets a flag, which CreateCollectionCriteria turns
 * into AddUnique and CloneCriteria copies. The type filters restrict results by ExtensionType.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Lookup;
using IDataReader = System.Data.IDataReader;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
	[System.Serializable]
	public class HuntGroupMemberCollection : EntityCollection<HuntGroupMemberCollection, HuntGroupMember>
	{
        /// <summary>
        /// False until Where(HuntGroup, bool) is called. It is passed to the query criteria as
        /// AddUnique.
        /// </summary>
        private bool mReturnUniqueExtensions;

		public HuntGroupMemberCollection() { /* empty constructor */ }

		private HuntGroupMemberCollection(IDataReader aDataReader) : base(aDataReader) {}

		internal static HuntGroupMemberCollection Get(IDataReader aDataReader)
		{
			return new HuntGroupMemberCollection(aDataReader);
		}

        public HuntGroupMemberCollection Where(HuntGroup aGroup, bool aReturnNonMembers)
        {
            // The flag is set in both modes, so every group-based query asks for unique
            // extensions.
            mReturnUniqueExtensions = true;

            // In member mode, the query filters on the join table's group reference. In non-member
            // mode, it excludes the current MemberIds and keeps only extensions on the group's
            // media server.
            if (!aReturnNonMembers)
                Where(HuntGroupMember.Properties.HuntGroupRefID, aGroup.ID);
            else
                WhereNotIn(HuntGroupMember.Properties.ID, aGroup.MemberIds).Where(HuntGroupMember.Properties.MediaServerRefId, aGroup.MediaServerRefId);

            IMediaServer mediaServerObject = aGroup.GetMediaServerLookupValue();

            // Limit all member extensions to a given media server type. 

            // Usecase that `aReturnNonMembers` should be false while the and `mediaServerObject` is null.
            // This could happen if a hunt group is associated to a agent team. In this case the `aReturnNonMembers` 
            // is false so there is not need to limit all extension to a media server type.
            if (aReturnNonMembers && mediaServerObject != null)
                this.Where(HuntGroupMember.Properties.NodeType, mediaServerObject.MediaServerType);

            return this;
        }

        public HuntGroupMemberCollection WhereIsVWM()
        {
            // Keeps members whose ExtType is one of the five Vwm types.
            return this.WhereIn(HuntGroupMember.Properties.ExtType,
                                 new System.Collections.Generic.List<ExtensionType>()
                                     {
                                         ExtensionType.VwmRad,
                                         ExtensionType.VwmUpiq,
                                         ExtensionType.VwmMessaging,
                                         ExtensionType.VwmOutbound,
                                         ExtensionType.VwmHPiQ
                                     });
        }


        public HuntGroupMemberCollection WhereIsSpecificTypes(List<ExtensionType> types)
        {
            return this.WhereIn(HuntGroupMember.Properties.ExtType, 
                types);
        }

        public override HuntGroupMemberCollection CloneCriteria()
        {
            var clone = base.CloneCriteria();

            // Copied so that a cloned query keeps the uniqueness setting.
            clone.mReturnUniqueExtensions = mReturnUniqueExtensions;

            return clone;
        }

        protected override string TableName
		{
			get { return Entity<HuntGroupMember>.TableName; }
		}

		protected override EntityCollectionCriteria CreateCollectionCriteria()
		{
			var criteria = base.CreateCollectionCriteria();

			// AddUnique reflects whether Where(HuntGroup, bool) was called on this collection.
			criteria.AddUnique = mReturnUniqueExtensions;

		    return criteria;
		}
	}
}
