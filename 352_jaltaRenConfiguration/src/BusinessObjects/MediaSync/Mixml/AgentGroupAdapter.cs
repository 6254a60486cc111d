/*
 * Pushes agent-group changes to an ICP3300 media server and removes groups from it. Each public
 * operation opens a facade for the entity's media server through Connect. Write-back sends the
 * group record and then its voice-type member changes. ExistsOnMediaServer is set only after the
 * facade calls return. The static property list is handed to the MediaSyncBase constructor.
 */
#region Using Directives

using System.Collections.Generic;
using System.Linq;
using Csla;
using jaltaRen.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Facades;

#endregion

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml
{
    internal class AgentGroupAdapter : MediaSyncBase<AgentGroup>
    {
        public AgentGroupAdapter()
            : base(mWriteBackProperties)
        { }

        public override void Delete(AgentGroup entity)
        {
            // The using block disposes the facade even when Delete throws, and in that case
            // ExistsOnMediaServer keeps its old value.
            using (var agentGroupFacade = Connect(entity.MediaServerRefId))
            {
                agentGroupFacade.Delete(entity.Dialable, MediaSyncUtil.ShouldUpdateNameFor(entity));
                entity.ExistsOnMediaServer = false;
            }
        }

        protected override void WriteBack(AgentGroup entity)
        {
            // The as-cast gives null both when there is no fail-over server and when that server
            // is not an ICP3300 server; in either case an empty IP string is sent.
            ICP3300MediaServer failOverMediaServer = entity.GetFailOverMediaServer() as ICP3300MediaServer;

            try
            {
                using (var agentGroupFacade = Connect(entity.MediaServerRefId))
                {
                    string failOverMediaServerIPAddress = failOverMediaServer == null ? string.Empty : failOverMediaServer.IPAddress;
                        
                    agentGroupFacade.InsertUpdate(entity.Dialable, entity.MediaEntityName,
                        entity.Reporting, entity.RealTimeEventsEnabled, entity.QueueCallersToGroup,
                        entity.GroupUsesSkills, MediaSyncUtil.ShouldUpdateNameFor(entity), failOverMediaServerIPAddress);

                    // Only dirtied members whose node type is a voice type are sent. The skill
                    // level goes over as SkillLevel + 1, so a stored 0 arrives as 1, and presence
                    // becomes a true/false flag.
                    entity.PagingStateHelper.MembersDirtied.Where(member => MediaServerCollection.VoiceNodeTypes.Contains(member.NodeType))
                                                           .ForEach(member => agentGroupFacade.InsertUpdateMember(entity.Dialable, member.Reporting, member.SkillLevel + 1, member.Presence == EnumAgentPresence.Present));

                    // Removed members pass the same voice-type filter and are deleted by their
                    // Reporting value.
                    entity.PagingStateHelper.MembersRemoved.Where(member => MediaServerCollection.VoiceNodeTypes.Contains(member.NodeType))
                                                           .ForEach(member => agentGroupFacade.DeleteMember(entity.Dialable, member.Reporting));

                    // Set only after the group call and every member call succeed, so a failure
                    // part-way leaves the flag as it was.
                    entity.ExistsOnMediaServer = true;
                }
            }
            catch (BadFailOverMediaServerIpException)
            {
                // When a fail-over server is known, the caught exception is replaced by a new one
                // that carries that server's ID. Otherwise the original exception is rethrown
                // unchanged.
                if (failOverMediaServer != null)
                {
                    throw new BadFailOverMediaServerIpException(failOverMediaServer.ID);
                }

                throw;
            }
        }

        /// <summary>
        /// Looks up the media server by ID and opens a facade with its address, credentials and GDM
        /// mode. The explicit cast throws InvalidCastException if the record is not an ICP3300
        /// server, and the caller owns and disposes the facade.
        /// </summary>
        private static AgentGroupFacade Connect(System.Guid mediaServerId)
        {
            ICP3300MediaServer mediaServer = (ICP3300MediaServer) MediaServerBase.GetByID(mediaServerId);
            return new AgentGroupFacade(mediaServer.IPAddress, mediaServer.Username, mediaServer.Password, mediaServer.IsInGdmMode);
        }

        /// <summary>
        /// Being static, it is initialised before any constructor runs, so it can be passed to the
        /// base constructor; all instances share the one list.
        /// </summary>
        private static readonly IList<string> mWriteBackProperties = new List<string>
            {
                AgentGroup.Properties.IsRealTime.Name,
                AgentGroup.Properties.Dialable.Name,
                AgentGroup.Properties.Name.Name,
                AgentGroup.Properties.Reporting.Name,
                AgentGroup.Properties.RealTimeEventsEnabled.Name,
                AgentGroup.Properties.QueueCallersToGroup.Name,
                AgentGroup.Properties.GroupUsesSkills.Name,
                AgentGroup.Properties.Members.Name
            };
    }
}
