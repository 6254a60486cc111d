/*
 * Describes one queue member: ids and media servers for both the member and the queue, whether it
 * exists on the PBX and on the media server, and skill, overflow and answer settings.
 */
using NodeTypes = jaltaRen.Lookup.NodeTypes;
using DeviceTypes = jaltaRen.Lookup.DeviceTypes;
using jaltaRen.BAL;
using jaltaRen.Lookup;
using System;

namespace Elderix.DralelioConfig.Models
{
    public class QueueMemberModel : MediaDeviceModel
    {
        /// <summary>
        /// These are public fields rather than properties, so reflection over properties alone does
        /// not find them. NodeTypes and DeviceTypes are aliases for types in jaltaRen.Lookup.
        /// </summary>
        public Guid? MemberRefId;
        public Guid? ID;
        public NodeTypes? NodeType;
        public Guid? MemberMediaServerRefId;
        public bool? ExistsOnPBX;
        public bool? ExistsOnMediaServer;
        public int? SkillPriority;
        public int? PredictiveOverflowAverageCallSeconds;
        public int? OverflowTimerSeconds;
        public int? AnswerByPosition;
        public string QueueReporting;
        public DeviceTypes? MemberType;
        public string QueueName;
        public Guid? QueueMediaServerRefId;
        public Guid? SiteRefId;
        public Guid? QueueRefId;
    }
}
