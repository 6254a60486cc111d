/*
 * Builds query criteria for lists of agent group members. Each Where variant adds filters to this
 * collection and returns it for chaining. Every variant also sets mReturnUniqueAgents, which
 * CreateCollectionCriteria turns into AddUnique on the criteria and CloneCriteria copies to
 * clones.
 */
using System;
using System.Data;
using System.Linq;

using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Lookup;

using Csla;
using Csla.Serialization;
using Csla.Core;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    [Serializable()]
    public class AgentGroupMemberCollection : EntityCollection<AgentGroupMemberCollection, AgentGroupMember>
    {
        #region Public Constructors

        public AgentGroupMemberCollection() : base()
        {
        }

        private AgentGroupMemberCollection(IDataReader aDataReader) : base(aDataReader)
        {
        }

        #region Variables
        /// <summary>
        /// Set to true by each Where variant and never cleared here.
        /// </summary>
        private bool mReturnUniqueAgents;
        #endregion
        #endregion


        #region PublicMethods
        /// <summary>
        /// Get method for Collection
        /// </summary>
        /// <param name="aDataReader"></param>
        /// <returns></returns>
        internal static AgentGroupMemberCollection Get(IDataReader aDataReader)
        {
            // Internal factory around the private reader constructor.
            return new AgentGroupMemberCollection(aDataReader);
        }


        /// <summary>
        /// Refine the query to return agents from the specified group or agents that are not members in the specified group
        /// </summary>
        /// <param name="aGroup"></param>
        /// <param name="aReturnNonMembers"></param>
        /// <returns></returns>
        public AgentGroupMemberCollection Where(AgentGroup aGroup, bool aReturnNonMembers)
        {
            mReturnUniqueAgents = true;

            if (!aReturnNonMembers)
            {
                // Members only: rows whose join-table FKAgentGroup equals the group id.
                Where(AgentGroupMember.Properties.AgentGroupRefID, aGroup.ID);
            }
            else
            {
                // Non-members: agents whose ID is not among the group's MemberIds.
                WhereNotIn(AgentGroupMember.Properties.ID, aGroup.MemberIds);
            }

            IMediaServer lMediaServer = aGroup.GetMediaServerLookupValue();

            // The media-server filter applies only to non-members of a group that has a server.
            if (aReturnNonMembers && lMediaServer != null)
            {
                if (lMediaServer.MediaServerType == NodeTypes.MediaServer_BCM)
                {
                    // For a BCM server, candidates must sit on a server with the same IP address.
                    Where(AgentGroupMember.Properties.MediaServerIpAddress, lMediaServer.IPAddress);
                }
                else
                {
                    // For any other server type, candidates' node type must be one the group
                    // supports.
                    WhereIn(QueueMember.Properties.NodeType, aGroup.SupportedMediaServerTypes());
                }
            }

            return this;
        }

        public AgentGroupMemberCollection WhereAll(AgentGroup aGroup, bool aReturnNonMembers)
        {
            // Same member and non-member split as Where, without the media-server filter.
            mReturnUniqueAgents = true;
            if (!aReturnNonMembers)
            {
                Where(AgentGroupMember.Properties.AgentGroupRefID, aGroup.ID);
            }
            else
            {
                WhereNotIn(AgentGroupMember.Properties.ID, aGroup.MemberIds);
            }

            return this;
        }

        public AgentGroupMemberCollection WherePotential(AgentGroup aGroup, bool aReturnNonMembers)
        {
            mReturnUniqueAgents = true;
            if (!aReturnNonMembers)
            {
                Where(AgentGroupMember.Properties.AgentGroupRefID, aGroup.ID);
            }
            else if (aGroup.MediaServerIds().Count > 0)
            {
                // Non-members are further limited to agents on one of the group's media servers.
                WhereNotIn(AgentGroupMember.Properties.ID, aGroup.MemberIds)
                .WhereIn(Agent.Properties.MediaServerRefId, aGroup.MediaServerIds());
            }
            else
            {
                // With no media servers on the group, the non-member case falls back to WhereAll,
                // which only excludes current members.
                WhereAll(aGroup, aReturnNonMembers);
            }

            return this;
        }
        #endregion


        #region OverrideMethods
        public override AgentGroupMemberCollection CloneCriteria()
        {
            AgentGroupMemberCollection lTemp = base.CloneCriteria();

            // Without this copy, a cloned criteria set would drop the unique-agents flag.
            lTemp.mReturnUniqueAgents = mReturnUniqueAgents;

            return lTemp;
        }

        protected override String TableName
        {
            // Uses the table set by AgentGroupMember's static constructor through SetTableName.
            get { return Entity<AgentGroupMember>.TableName; }
        }

        protected override EntityCollectionCriteria CreateCollectionCriteria()
        {
            EntityCollectionCriteria lCriteria = base.CreateCollectionCriteria();
            // Carries the unique-agents flag into the criteria used for the query.
            lCriteria.AddUnique = mReturnUniqueAgents;

            return lCriteria;
        }

        #endregion



    }
}
