/*
 * Describes where a media sync job stands. Phase holds the overall step, the media servers
 * involved and an estimated duration. SubPhase names the element currently being processed for one
 * media server. Both types are serializable so they can travel inside progress update messages,
 * and each ToString gives a one-line summary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace jaltaRen.EnterpriseServices.SyncServices.MediaSync
{
    [Serializable]
    public class Phase
    {
        /// <summary>
        /// Steps are listed in declaration order; MediaSyncMessager.SendFinishedJob sends Finish to
        /// mark the end of a job.
        /// </summary>
        [Serializable]
        [TypeConverter(typeof(LocalizedEnumConverter))]
        public enum PhaseStep
        {
            Initialize,
            Read,
            Synchronize,
            Backup,
            Commit,
            VerifyLicensing,
            Finish
        }

        public List<Guid> MediaServers { get; set; }
        public TimeSpan EstimatedSyncTime { get; set; }
        public PhaseStep Step { get; set; }

        /// <summary>
        /// A null server list counts as zero. For Step Read, two servers and five minutes this
        /// gives "Phase Read, NumMediaServers 2, Estimated duration 00:05:00".
        /// </summary>
        public override string ToString()
        {
            var numServerids = MediaServers == null ? 0 : MediaServers.Count;
            return string.Format("Phase {0}, NumMediaServers {1}, Estimated duration {2}", Step, numServerids, EstimatedSyncTime);
        }
    }

    [Serializable]
    public class SubPhase
    {
        [TypeConverter(typeof(LocalizedEnumConverter))]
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
            Trunks,            
            TrunkGroups,
            TelephoneDirectory,
            RemoteDirectory,
            Finished
        }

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
            return string.Format("MediaServerId {0}, SubPhase {1}",
                MediaServerId, Step);
        }
    }
}
