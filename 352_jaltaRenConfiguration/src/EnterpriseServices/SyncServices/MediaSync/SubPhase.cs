/*
 * Names the media server and the sync step currently in progress. The step enum is shown through a
 * localized type converter.
 */
using System;
using System.ComponentModel;
using jaltaRen.Framework.Common;

namespace jaltaRen.Configuration.EnterpriseServices.SyncServices.MediaSync
{
    [Serializable]
    public class SubPhase
    {
        public SubPhase()
        {
        }

        public SubPhase(Guid aMediaServerId, SubPhaseStep aStep)
        {
            MediaServerId = aMediaServerId;
            Step = aStep;
        }

        public Guid MediaServerId { get; set; }

        public SubPhaseStep Step { get; set; }

        public override string ToString()
        {
            return string.Format("MediaServerId {0}, SubPhase {1}", MediaServerId, Step);
        }

        [TypeConverter(typeof(LocalizedEnumConverter<SubPhaseStep>))]
        public enum SubPhaseStep
        {
            ActiveDirectoryUsers,
            NetworkElements,
            LicenseOptions,
            ClusterElements,
            FeatureAccessCodes,
            SystemOptions,
            SmdrOptions,
            ClassOfServices,
            ClassOfRestrictions,
            DndCodes,
            Extensions,
            Agents,
            AgentGroups,
            Queues,
            HuntGroups,
            RingGroups,
            Trunks,
            TrunkGroups,
            TelephoneDirectory,
            RemoteDirectory,
            Finished,
            /// <summary>
            /// Counting ActiveDirectoryUsers as 0, Finished is 20, so 21 and 22 follow on from it.
            /// A member added before Finished would shift Finished to 21, the same value as
            /// StatusPageMediaSyncStart.
            /// </summary>
            StatusPageMediaSyncStart = 21,
            StatusPageMediaSyncStop = 22,
        }
    }
}
